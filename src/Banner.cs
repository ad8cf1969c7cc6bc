/*
 * When the full-screen banner loads, the game switches to SceneGame; the other callbacks do
 * nothing.
 */
using UnityEngine;

public class Banner : MonoBehaviour 
{
	public bool fullScreen;

	void Start()
	{
	}

	void OnFullscreenLoaded()
	{
		Application.LoadLevel("SceneGame");
	}
	
	void OnBannerClicked()
	{
	}
	
	void OnBannerLoaded()
	{
	}
}
