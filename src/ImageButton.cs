/*
 * Swaps icon between pressedImage and defaultImage as the tk2dButton on the same object reports
 * press and release.
 */
using UnityEngine;

public class ImageButton : MonoBehaviour {
	public tk2dSprite icon;
	public string pressedImage;
	public string defaultImage;
	
	// Use this for initialization
	void Start () {
		// Subscribing here requires a tk2dButton component on this object.
		tk2dButton btn = GetComponent<tk2dButton>();
		btn.ButtonDownEvent += new tk2dButton.ButtonHandlerDelegate(HandleButtonButtonDownEvent);
		btn.ButtonUpEvent += new tk2dButton.ButtonHandlerDelegate(HandleButtonButtonUpEvent);
	}
	
	private void HandleButtonButtonUpEvent (tk2dButton source)
	{
		icon.SetSprite(defaultImage);
	}

	private void HandleButtonButtonDownEvent (tk2dButton source)
	{
		icon.SetSprite(pressedImage);
	}	
}
