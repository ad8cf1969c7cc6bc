/*
 * Pans and pinch-zooms its own transform from touches or the mouse, with fling inertia and
 * clamping to the content bounds, and reports short taps to a target object. Update reads input
 * each frame. It routes the first tracked finger to the onTouch handlers and the second to the
 * onTouchPointer handlers. These handlers only change the targets currentPosition and
 * currentScale, mostly through move, which clamps them; Update then eases the transforms toward
 * those targets. In black mode (in-game mode, Settings.MODE 4 and a black overlay assigned),
 * dragging moves the overlay within a fixed box instead, and zoom is disabled.
 */
using UnityEngine;

public class DraggablePanel : MonoBehaviour  {			
	private const int ZOOM = 2;
	private const int MOVE = 1;
	private const int NONE = 0;
	
	//--------------------------------------
	#region Settingable
	//--------------------------------------
	public float PADDING = 34.0f;
	public float ZOOM_MIN = 1.0f;
	public float ZOOM_MAX = 1.0f;
	
	public bool InGameMode = false;
	
	public float width = 0.0f;
    public float height = 0.0f;
    public float game_width = 0.0f;
    public float game_height = 0.0f;

	public GameObject targetObject;
	public string messageName;
	
	public Transform black;
	
	//--------------------------------------
	#endregion
	//--------------------------------------
	//--------------------------------------
	#region Internal Valuable
	//--------------------------------------
	private bool touched = false;
	
	private float ZOOM_MIN_Y;
    private float ZOOM_MIN_X;
	private float minScale;

	//Zoom
	private float lastScale;
	private float lastDistance;
	
	//Move
	private float velocityX;
	private float velocityY;
	private float startVelocityX;	
	private float startVelocityY;
	private float startAnimeTime;
	private Vector3 finger1Position;
	private Vector3 finger2Position;
	private Vector3 downPosition;
	private Vector3 startPosition;
    private Vector3 currentPosition = new Vector3();
	private Vector3 currentScale = new Vector3();
	
	private VelocityTracker tracker;
	
	private int mode;
	
	private int finger1_id = -1;
	private int finger2_id = -1;
	
	//OTHER
	private string test = string.Empty;
	
	private int zoomDir;
	
	private bool blackMode;

	//--------------------------------------
	#endregion
	//--------------------------------------

	//--------------------------------------
	#region Unity functions
	//--------------------------------------
	// Use this for initialization
	void Awake() {
		// View-to-texture size ratios that move divides by, so the sizes must be set to nonzero
		// values before move runs.
		ZOOM_MIN_Y = game_height/height;
        ZOOM_MIN_X = game_width/width;
		minScale = 1f;
		
		tracker = new VelocityTracker();
		mode = NONE;

		currentPosition = transform.localPosition;
		currentScale = transform.localScale;

		// Black mode starts the target at the overlay's position with z forced to -6, so the Lerp
		// in Update drives the overlay rather than this transform.
		if (InGameMode && Settings.MODE == 4 && black != null) {
			blackMode = true;
			black.gameObject.SetActive(true);
			currentPosition = black.localPosition;
			currentPosition.z = -6;
		}
	}
	
	public void init(float textureWidth, float textureHeight, float gameWidth, float gameHeight, float zoomMax) {
		width = textureWidth;
		height = textureHeight;
		
		game_width = gameWidth;
		game_height = gameHeight;
		ZOOM_MIN_Y = game_height/height;
        ZOOM_MIN_X = game_width/width;
		
		// minScale is the scale at which the texture height minus padding fills the view, capped
		// at 1. For a game height of 960, a texture height of 2048 and PADDING 34, it is 960 /
		// 1980 ≈ 0.485; a texture shorter than the view gives 1.
		minScale = Mathf.Min(game_height / (height - PADDING * 2), 1);
		ZOOM_MAX = zoomMax;
	}
	
	// Update is called once per frame
	void Update() {		
		if (Input.touchCount != 0) {
			test = string.Empty;
			
			// The first unclaimed finger becomes finger1 (pan), and the next distinct finger
			// becomes finger2 (pinch); each id is released on Ended or Canceled.
			for (int i=0; i<Input.touchCount; i++) {
				Touch touch = Input.touches[i];

	            if(finger1_id == -1) {
					finger1_id = touch.fingerId;
				}
				test += string.Empty + touch.fingerId + "[" + touch.phase.ToString() + "]   ";

	            if (touch.fingerId == finger1_id) {
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
	                    RaycastHit hit;
	                    // A press starts a gesture only if the ray hits this collider and no other
	                    // collider lies in front of it. The second raycast stops just short of the
	                    // hit distance to look for such a blocker.
	                    if(gameObject.collider.Raycast(ray, out hit, 1000f)){
	                        bool block = Physics.Raycast(ray, hit.distance - 0.01f);
	                        if(!block) {
	                            onTouchDown(Camera.main.ScreenToWorldPoint(touch.position));
	                        }
	                    }
					} else if (touch.phase == TouchPhase.Moved) {
						onTouchMove(Camera.main.ScreenToWorldPoint(touch.position));
					} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {	
						onTouchUp(Camera.main.ScreenToWorldPoint(touch.position));
	                    finger1_id = -1;
					}
	            } else if(finger2_id == -1) {
					finger2_id = touch.fingerId;
	            }

	            if (touch.fingerId == finger2_id) {
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
	                    RaycastHit hit;
	                    if(gameObject.collider.Raycast(ray, out hit, 1000f)){
	                        bool block = Physics.Raycast(ray, hit.distance - 0.01f);
	                        if(!block) {
	                            onTouchPointerDown(Camera.main.ScreenToWorldPoint(touch.position));
	                        }
	                    }
					} else if (touch.phase == TouchPhase.Moved) {
						onTouchPointerMove(Camera.main.ScreenToWorldPoint(touch.position));
					} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {	
						onTouchPointerUp(Camera.main.ScreenToWorldPoint(touch.position));
	                    finger2_id = -1;
					}
	            }
			}
		} else if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(gameObject.collider.Raycast(ray, out hit, 1000f)){
                bool block = Physics.Raycast(ray, hit.distance - 0.01f);
                if(!block) {
                   onTouchDown(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                }
            }
        } else if (Input.GetMouseButtonUp(0)) {
			onTouchUp(Camera.main.ScreenToWorldPoint(Input.mousePosition));				
		} else if (touched) {
			onTouchMove(Camera.main.ScreenToWorldPoint(Input.mousePosition));				
		}
		
		// After release, the fling velocity falls linearly to zero over one second and is added to
		// the position each frame. A start velocity of 10 is 5 at t = 0.5 s.
		if (velocityX != 0 || velocityY != 0) {
			float t = Time.time - startAnimeTime;
			if (t <= 1) {
				velocityX = startVelocityX - startVelocityX * t;
				velocityY = startVelocityY - startVelocityY * t;
				move(getX() + velocityX, getY() + velocityY, getScaleX());
			} else {
				velocityX = 0;
				velocityY = 0;				
			}
		}
		
		// The overlay eases slowly (rate 5) when idle and quickly (rate 40) while it is dragged.
		if (blackMode) {
			if (mode == NONE) {
				black.localPosition =  Vector3.Lerp(black.localPosition, currentPosition, Time.deltaTime * 5);
			} else {
				black.localPosition =  Vector3.Lerp(black.localPosition, currentPosition, Time.deltaTime * 40);
			}
		} else {
			transform.localPosition =  Vector3.Lerp(transform.localPosition, currentPosition, Time.deltaTime * 40);
		}
		
		if (currentScale.x < minScale) { currentScale.x = minScale; }
		if (currentScale.y < minScale) { currentScale.y = minScale; }		
		transform.localScale = Vector3.Lerp(transform.localScale, currentScale, Time.deltaTime * 20);
		
		// Button zoom only while no finger is active and not in black mode; it changes the scale by
		// about one unit per second within the zoom limits.
		if (mode == NONE && !blackMode) {
			if (zoomDir == 1) {
				move(currentPosition.x, currentPosition.y, Mathf.Min(ZOOM_MAX, currentScale.x + Time.deltaTime));
			} else if (zoomDir == -1) {
				move(currentPosition.x, currentPosition.y, Mathf.Max(minScale, currentScale.x - Time.deltaTime));
			}
		}
	}
		
	public void FocusTo(Vector2 position) {
        FocusTo(position.x, position.y);
    }

    public void FocusTo(float x, float y) {
		// The target is built from the texture and view sizes plus fixed offsets, then passed
		// through move, so it is clamped and keeps the current transform scale.
		float newX = width / 2 - x - game_width;
		float newY = height / 2 - y - game_height / 2;
		
		newX -= 57;
		newY += 63;
		
		move(newX, newY, getScaleX());
	}
	
	public void MoveBlackTo(float x, float y) {
		currentPosition.x = x;
		currentPosition.y = y;
	}

    private float getX() {
        return transform.localPosition.x;
    }

    private float getY() {
        return transform.localPosition.y;
    }
    
	private void setXY(float x, float y) {
		currentPosition.x = x;
		currentPosition.y = y;
	}
	
    private float getScaleX() {
        return transform.localScale.x;
    }
	
	public void setScale(float scale) {
		currentScale.x = scale;
		currentScale.y = scale;
	}
	
	/// <summary>
	/// Clamps the target so the scaled content keeps covering the view, with PADDING * scale left
	/// at each edge. With game_width 640, width 1280 and scale 1, ZOOM_MIN_X is 0.5 and adjust_x is
	/// 2, so x stays in [34, 606]. If the lower bound exceeds the upper one, Min wins and the upper
	/// bound is used.
	/// </summary>
	private void move(float newX, float newY, float scale) {
		float adjust_x = scale / ZOOM_MIN_X;
		float adjust_y = scale / ZOOM_MIN_Y;
		
		newX = Mathf.Min(Mathf.Max(newX, game_width / 2 * (2.0f - adjust_x) + PADDING * scale), game_width / 2 * adjust_x - PADDING * scale);
		newY = Mathf.Min(Mathf.Max(newY, game_height / 2 * (2.0f - adjust_y) + PADDING * scale), game_height / 2 * adjust_y - PADDING * scale);
		
		if (getScaleX() != scale) {			
			setScale(scale);
		}
		
		setXY(newX, newY);
	}

    /// <summary>
    /// A pan starts only from idle; it stops any running fling and clears the velocity samples.
    /// </summary>
    private void onTouchDown(Vector3 position) {
		if (mode == NONE) {
			downPosition = position;
			startPosition = position;
			velocityX = 0;
			velocityY = 0;
			mode = MOVE;
			touched = true;
			
			if (!blackMode && tracker != null) {
				tracker.Reset();
			}
		}
    }

    /// <summary>
    /// A second finger turns a pan into a pinch. The current scale and the distance from the first
    /// finger's last position are recorded as the baseline.
    /// </summary>
    private void onTouchPointerDown(Vector3 position) {
		if (mode == MOVE && !blackMode) {
            mode = ZOOM;
			lastScale = getScaleX();
			lastDistance = Vector3.Distance(downPosition, position);
		}
    }

    /// <summary>
    /// Applies the delta since the previous event. downPosition is updated even when not panning,
    /// so the next delta starts from here. In black mode the overlay target is clamped to ±256 in x
    /// and ±512 in y.
    /// </summary>
    private void onTouchMove(Vector3 position) {
        if (mode == MOVE) {
			if (blackMode) {
				float newX = currentPosition.x;
				float newY = currentPosition.y;
				
				newX += (position.x - downPosition.x);
				newY += (position.y - downPosition.y);
				
				currentPosition.x = Mathf.Max(-256, Mathf.Min(newX, 256));
				currentPosition.y = Mathf.Max(-512, Mathf.Min(newY, 512));
			} else {
				move(getX() + (position.x - downPosition.x), getY() + (position.y - downPosition.y), getScaleX());
				if (tracker != null) {
		            // Each sample is the delta per second divided by 100, which onTouchUp turns
		            // into the per-frame fling step.
		            tracker.AddEvent((position.x - downPosition.x) / Time.deltaTime / 100, (position.y - downPosition.y) / Time.deltaTime / 100);
				}
			}
        }
		
		downPosition = position;
    }

    private void onTouchPointerMove(Vector3 position) {
		if (mode == ZOOM && !blackMode) {
			float distance = Vector3.Distance(downPosition, position);
			// The scale follows the ratio of finger distances. A baseline of 100 at scale 1.2 and
			// a current distance of 150 give 1.8, before clamping to [minScale, ZOOM_MAX].
			float scale = distance/lastDistance * lastScale;
			if (scale < minScale) { scale = minScale; }
			if (scale > ZOOM_MAX) { scale = ZOOM_MAX; }
			move(getX(), getY(), scale);				
		}
    }

    private void onTouchUp(Vector3 position) {
        if (!touched) { return; }

		if (mode == MOVE) { // move to edge
			if (tracker != null) {
				startVelocityX = velocityX = tracker.getVelocityX();
				startVelocityY = velocityY = tracker.getVelocityY();
				startAnimeTime = Time.time;
				
				touched = false;
				
				// A release within 50 units of the press counts as a tap. The point is turned into
				// content-local space by removing the pan offset and dividing by the x scale, then
				// sent with SendMessage under messageName.
				if (targetObject != null && Vector3.Distance(startPosition, position) < 50) {
					position.x -= getX();
					position.y -= getY();
					position.x /= getScaleX();
					position.y /= getScaleX();
					targetObject.SendMessage(messageName, position);
				}
			}
		}
		
		mode = NONE;				
    }

    /// <summary>
    /// Lifting the second finger also returns to idle, so the first finger no longer pans until it
    /// is lifted and pressed again.
    /// </summary>
    private void onTouchPointerUp(Vector3 position) {
		mode = NONE;
    }

    //--------------------------------------
	#endregion
	//--------------------------------------
	public void ZoomInStart() {
		zoomDir = 1;
	}
	public void ZoomOutStart() {
		zoomDir = -1;
	}
	public void ZoomFinish() {
		zoomDir = 0;
	}

    public void ZoomOut() {
        setScale(minScale);
    }
	
	/// <summary>
	/// Snaps rather than eases back to the default view, writing both target and transform (the
	/// overlay's in black mode).
	/// </summary>
	public void Reset() {
        setScale(minScale);
		if (blackMode) {
			setXY(0, 0);
			black.localPosition = currentPosition;
		} else {
			setXY(300, 512);
			transform.localPosition = currentPosition;
		}
		transform.localScale = currentScale;
    }
}
