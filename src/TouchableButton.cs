/*
 * Nudges a tk2d button by pressOffset while it is held: the down handler saves the local position
 * and shifts it, and the up handler puts the saved position back.
 */
using UnityEngine;

public class TouchableButton : MonoBehaviour {
	
	public Vector3 pressOffset;
	Vector3 localPosition;
	Transform trans;
	
	void Start () 
	{
		trans = transform;		
		tk2dButton button = GetComponent<tk2dButton>();
		button.ButtonDownEvent +=HandleButtonButtonDownEvent;
		button.ButtonUpEvent +=HandleButtonButtonUpEvent;
	}	

	private void HandleButtonButtonUpEvent (tk2dButton source)
	{
		trans.localPosition = localPosition;
	}	
	
	private void HandleButtonButtonDownEvent (tk2dButton source)
	{
		localPosition = trans.localPosition;
		trans.localPosition = localPosition + pressOffset;
	}
}
