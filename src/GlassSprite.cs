/*
 * Starts hidden. Show activates it and restarts a five-second timer after which Hide deactivates
 * it again, with active mirroring the state.
 */
using UnityEngine;

public class GlassSprite : MonoBehaviour {
	public bool active = false;
	
	void Awake() {
		gameObject.SetActive(false);
		active = false;
	}
	
	public void Show() {
		gameObject.SetActive(true);
		active = true;
		CancelInvoke("Hide");
		Invoke("Hide", 5);
	}
	
	void Hide() {
		gameObject.SetActive(false);
		active = false;	
	}
}
