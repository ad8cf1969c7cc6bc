/*
 * Scrolls child horizontally under a drag, with a fling after release. The touch handlers are
 * public and must be called by another component, because this one reads no input itself. A drag
 * moves the target currentPosition freely, and Update eases child toward it, quickly while
 * dragging and slowly otherwise. minX and maxX are both 0, so after release every fling step
 * clamps the target back to x 0.
 */
using UnityEngine;

public class HorizontalScrollView : MonoBehaviour {	
	private const int NONE = 0;
	private const int MOVE = 1;
	
	//--------------------------------------
	#region Settingable
	//--------------------------------------
	private float width = 0;
	//--------------------------------------
	#endregion
	//--------------------------------------
	//--------------------------------------
	#region Internal Valuable
	//--------------------------------------
	private float minX;
	private float maxX;
	
	public Transform child;
	private bool touched = false;
	private float velocityX;
	private float startVelocityX;	
	private float startAnimeTime;
	private Vector3 downPosition;
	private Vector3 startPosition;
	public Vector3 currentPosition;
	private VelocityTracker tracker;
	
	private int mode;
	
	private int finger_id = -1;
	
	//--------------------------------------
	#endregion
	//--------------------------------------
	
	//--------------------------------------
	#region Unity functions
	//--------------------------------------
	// Use this for initialization
	void Start() {
		minX = 0;
		maxX = 0;
		
		tracker = new VelocityTracker();
		mode = NONE;
		
		currentPosition = child.localPosition;
	}
	
	//--------------------------------------
	#endregion
	//--------------------------------------
	
	// Update is called once per frame	
	void Update() {		
		if (velocityX != 0) {
			float t = Time.time - startAnimeTime;
			// The fling lasts two seconds, with velocity falling linearly; at t = 1 s it is half
			// the start value.
			float ex = t/2;
			
			if (ex <= 1) {
				velocityX = startVelocityX - startVelocityX * ex;
				move(getX() + velocityX);
			} else {
				velocityX = 0;
			}
		}
		
		child.localPosition = Vector3.Lerp(child.localPosition, currentPosition, mode == MOVE ? Time.deltaTime * 50 : Time.deltaTime * 5);
	}
	
    private float getX() {
        return child.transform.localPosition.x;
    }

	private void setX(float x) {
		currentPosition.x = x;
	}
	
	private void move(float newX) {
		// Bounds apply only outside a drag, so a drag can pull past them and the release snaps
		// back.
		if (mode != MOVE) {
			newX = Mathf.Min(Mathf.Max(newX, minX), maxX);
		}
		
		setX(newX);
	}

    public void onTouchDown(Vector3 position) {
		if (mode == NONE) {
			downPosition = position;
			startPosition = position;
			mode = MOVE;
			velocityX = 0;
			touched = true;
			if (tracker != null) {
				tracker.Reset();
			}
		}
    }

    public void onTouchMove(Vector3 position) {
        if (mode == MOVE) {
            move(getX() + (position.x - downPosition.x));				
            tracker.AddEventX((position.x - downPosition.x) / Time.deltaTime / 100);
        }
		
		downPosition = position;
    }

    public void onTouchUp(Vector3 position) {
        if (!touched) { return; }

		if (mode == MOVE) { // move to edge
			startVelocityX = velocityX = tracker.getVelocityX();
			startAnimeTime = Time.time;
			
			// A zero release velocity is replaced by 1, so Update still runs move at least once,
			// which clamps the target into range.
			if (startVelocityX == 0) {
				startVelocityX = velocityX = 1;
			}
		}

		touched = false;
		mode = NONE;				
    }
	
	/// <summary>
	/// Hit test against a fixed 600 by 289 rectangle whose lower-left corner is this object's local
	/// position; pos must be in the same space.
	/// </summary>
	public bool Contains(Vector3 pos) {
		float x = transform.localPosition.x;
		float y = transform.localPosition.y;
		float w = 600;
		float h = 289;
		return new Rect(x, y, w, h).Contains(new Vector2(pos.x, pos.y));
	}
}
