using UnityEngine;

public class InfiniteRotation : MonoBehaviour {

	public float speed = 10f;

	// Update is called once per frame
	void Update () {
		// Turns around the object's own Y axis by speed degrees per second, independent of frame
		// rate.
		transform.Rotate(Vector3.up * Time.deltaTime * speed);
	}
}
