using UnityEngine;

/// <summary>
/// Sends OnTouchDown, OnTouchMove and OnTouchUp, with the world point, to the object of the
/// front-most collider under the finger or mouse; move and up go to the object that got the down.
/// </summary>
public class TouchController : MonoBehaviour
{
	private GameObject touched;
	private Vector3 last;

	void Update()
	{
		bool down = Input.GetMouseButtonDown(0);
		bool up = Input.GetMouseButtonUp(0);
		Vector3 position = Input.mousePosition;
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			down = touch.phase == TouchPhase.Began;
			up = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
			position = touch.position;
		}

		Vector3 point = Camera.main.ScreenToWorldPoint(position);
		if (down)
		{
			RaycastHit hit;
			touched = Physics.Raycast(Camera.main.ScreenPointToRay(position), out hit) ? hit.collider.gameObject : null;
			last = point;
			if (touched != null) touched.SendMessage("OnTouchDown", point, SendMessageOptions.DontRequireReceiver);
		}
		else if (touched != null && up)
		{
			GameObject target = touched;
			touched = null;
			target.SendMessage("OnTouchUp", point, SendMessageOptions.DontRequireReceiver);
		}
		else if (touched != null && point != last)
		{
			last = point;
			touched.SendMessage("OnTouchMove", point, SendMessageOptions.DontRequireReceiver);
		}
	}
}
