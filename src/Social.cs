using System;
using UnityEngine;

/// <summary>
/// Sharing: a mail that carries the game's store page.
/// </summary>
public class Social : MonoBehaviour
{
	public void Feedback()
	{
		string page = "https://play.google.com/store/apps/details?id=" + Settings.PACKAGE_NAME;
		Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString("Try this game") + "&body=" + Uri.EscapeDataString(page));
	}
}
