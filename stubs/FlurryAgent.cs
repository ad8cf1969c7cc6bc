// Stand-in for the Flurry analytics plug-in: the session is reported, nothing is sent.
using UnityEngine;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void OnStartSession(string androidId, string iosId) { Engine.Report("analytics: start session " + androidId + " " + iosId); }

	public void OnEndSession() { Engine.Report("analytics: end session"); }
}
