// Stand-in for the store plug-in: opens the store page of a package through Application.OpenURL.
using UnityEngine;

public static class AFServerLib
{
	public static void OpenDetails(string package) { Application.OpenURL("market://details?id=" + package); }
}
