/*
 * Runs a shelf strip of icons that scrolls sideways and slides up or down. Init builds one
 * ShelfIcon per list entry and sets the scroll limit. Update sends touch or mouse input to
 * onTouchDown, onTouchMove and onTouchUp. These pick a horizontal or vertical drag mode, move
 * target positions and feed a velocity tracker. Every frame the content and the panel ease toward
 * those targets, fast while dragging and slower afterwards. Icons receive the press and release,
 * and a click when the release stays on them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WidgetHorizontalScrollView : MonoBehaviour {
	
	private const int NONE = 0;
	private const int MOVE = 1;
	private const int MOVE_VERTICAL = 2;
	
	public Transform content;
	public float VELOCITY = 10.0f;
	public GameObject itemPrefab;

	/// <summary>
	/// A released scroll or fling clamps between these; Init sets minX so the last icon can be reached.
	/// </summary>
	private float minX = 0;
	private float maxX = 0;
	
	private Vector3 downPosition;
	private Vector3 startPosition; 
	private Vector3 currentPosition = new Vector3();
	
	private Vector3 localPosition = new Vector3();
	
	/// <summary>
	/// One of NONE, MOVE or MOVE_VERTICAL; set on press and cleared on release.
	/// </summary>
	private int mode;
	private bool startMoving = false;
	
	private bool touched = false;
	
	private VelocityTracker tracker = new VelocityTracker();
	private float speed;
	
	/// <summary>
	/// Panel heights when hidden (minY) and shown (maxY).
	/// </summary>
	private float minY = -600f;
	private float maxY = -430f;
	
	private ShelfIcon touchedIcon;
	
	private ShelfIcon[] icons;
	
	private int finger_id = -1;
	
	private Vector2 touchPos = new Vector2(0f, 0f);

	void Awake ()
	{		
		mode = NONE;
		tracker.Reset();
		currentPosition = content.localPosition;
		localPosition = transform.localPosition;
	}	
	
	void Start ()
	{
	}	
	
	public void Init (List<ShelfItem> list, string dataPath, bool openOnStart)	
	{
		// Icons stand side by side from the left edge of the strip's touch space, 300 units left
		// of its origin, in the lower band.
		float width = itemPrefab.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x;
		icons = new ShelfIcon[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			GameObject go = (GameObject)Instantiate(itemPrefab);
			go.transform.parent = content;
			// With width 100, icon 0 is centred at -250 and icon 2 at -50.
			go.transform.localPosition = new Vector3(width * i + width / 2f - 300f, 70f, -1f);
			icons[i] = go.GetComponent<ShelfIcon>();
			icons[i].Init(list[i], dataPath);
		}
		// Scrolled fully left, the last icon ends at the right edge of the screen.
		minX = Mathf.Min(0f, Settings.GAME_WIDTH - width * list.Count);

		if (openOnStart)
		{
			localPosition.y = maxY;
			// The shown panel hides after five seconds unless a press cancels this in onTouchDown.
			Invoke("Hide", 5f);
		}
		else
		{
			Hide();
		}
	}

	private void Hide()
	{
		localPosition.y = minY;
	}

	void Update () 
	{
		if( Input.touchCount != 0)
		{
			for(int i = 0; i < Input.touchCount; ++i)
			{
				Touch touch = Input.touches[i];
				// When no finger is tracked, the first touch in the list claims the strip until it
				// lifts.
				if(finger_id == -1)
				{
					finger_id = touch.fingerId;
				}
				if(touch.fingerId == finger_id)
				{			
					if(touch.phase == TouchPhase.Began)
					{
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
						if(collider.Raycast(ray, out hit, 1000.0f))
						{
							if(!Physics.Raycast(ray, hit.distance - 0.01f) )
							{
								onTouchDown(Camera.main.ScreenToWorldPoint(touch.position));
							}
						}

					}
					else if(touch.phase == TouchPhase.Moved)							
					{
						onTouchMove(Camera.main.ScreenToWorldPoint(touch.position));
					}
					else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						onTouchUp(Camera.main.ScreenToWorldPoint(touch.position));
						finger_id = -1;					
						mode = NONE;				
					}				
				}					
			}
		}
		else if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(collider.Raycast(ray, out hit, 1000.0f))
			{
				if(!Physics.Raycast(ray, hit.distance - 0.01f) )
				{					
					onTouchDown(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				}
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{				
			onTouchUp(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			mode = NONE;
		}
		else if(touched) 
		{
			onTouchMove(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}

		if(mode == NONE)
		{
			// Past either horizontal limit the pull uses VELOCITY instead of 1, so overscroll
			// springs back faster.
			if(content.localPosition.x > maxX || content.localPosition.x < minX)
			{
				speed = VELOCITY;
			}
			else
			{
				speed = 1f;
			}
		}
			
		// The content follows at 50 × deltaTime while scrolling and at speed × deltaTime
		// otherwise; the panel uses twice speed when not sliding.
		content.localPosition = Vector3.Lerp(content.localPosition, currentPosition, mode == MOVE ? Time.deltaTime * 50f : Time.deltaTime * speed);
		transform.localPosition = Vector3.Lerp(transform.localPosition, localPosition, mode == MOVE_VERTICAL ? Time.deltaTime * 50f : Time.deltaTime * speed * 2f);
	}
	
	private float getX ()
	{
		return content.localPosition.x;
	}
	
	private void setX (float x)
	{
		currentPosition.x = x;
	}
	
	private void move (float newX)
	{ 
		if(mode != MOVE)
		{
			// Only while scrolling is the position left unclamped, so the content can be pulled
			// past its ends; the release fling runs after mode is cleared, so it is clamped.
			newX = Mathf.Min(Mathf.Max(newX, minX), maxX);	
		}
		
		setX(newX);
	}
	
	private void moveY (float newY) 
	{
		newY = Mathf.Min(Mathf.Max(newY, minY), maxY);
		localPosition.y = newY;
	}
	
	private void onTouchDown (Vector3 position)
	{	
		CancelInvoke("Hide");
		
		touchedIcon = null;
	
		// With the panel shown at -430, vertical equals the press y: under 140 scrolls sideways,
		// anything higher slides the panel.
		float vertical = maxY - transform.localPosition.y + position.y;
	
		if(mode == NONE)
		{
			touched = true;
		
			if(vertical < 140)
			{
				mode = MOVE;
			}
			else
			{
				mode = MOVE_VERTICAL;
			}
		
			downPosition = position;
			currentPosition = content.localPosition;
			localPosition = transform.localPosition;
			if(tracker != null) 
			{	
				tracker.Reset();
			}
		}
		
		// Converts the press into icon space by removing the 300 offset and the scroll, and
		// shifting y by how far the panel sits below its shown height.
		touchPos.x = position.x - 300f - currentPosition.x;
		touchPos.y = position.y + (localPosition.y - maxY);
		
		foreach (ShelfIcon icon in icons)
		{
			if(icon.Contains(touchPos))
			{
				icon.OnTouchDown();
				touchedIcon = icon;
				break;
			}
		}	
	}
	
	private void onTouchMove (Vector3 position)
	{
		if (touched == false) return;			
			
		if (mode == MOVE)
		{									
			move(getX() + (position.x - downPosition.x));		
			// Each move records its change per second divided by 100; onTouchUp scales the
			// tracker's velocity by 100 for scroll flings and by 20 for slides.
			tracker.AddEventX((position.x - downPosition.x) / Time.deltaTime / 100.0f);
			downPosition = position;	
		}
		
		if (mode == MOVE_VERTICAL)
		{									
			float diff = position.y - downPosition.y;
			float newY = localPosition.y + diff;
	
			moveY(newY);		
			tracker.AddEventX(diff / Time.deltaTime / 100.0f);
			downPosition = position;
		}
	}
	
	private void onTouchUp (Vector3 position)
	{	
		if (touched == false) return;
		
		 if (mode == MOVE)
		{
			mode = NONE;
			move(getX() + tracker.getVelocityX() * 100.0f);
			
			// The midpoint is -515; ending a sideways scroll also settles the panel to whichever
			// height is nearer.
			float mid = (minY + maxY)/2;
			if(transform.localPosition.y > mid)
			{
				localPosition.y = maxY;
			}
			else
			{
				localPosition.y = minY;
			}
		}
	
		if (mode == MOVE_VERTICAL)
		{
			mode = NONE;
			
			float mid = (minY + maxY)/2;
			// Adding the scaled velocity lets a flick carry the decision past the point where the
			// panel stopped.
			if(transform.localPosition.y + tracker.getVelocityX() * 20.0f  > mid)
			{
				localPosition.y = maxY;
			}
			else
			{
				localPosition.y = minY;
			}			
		}
		
		touched = false;	
		
		touchPos.x = position.x - 300f - currentPosition.x;
		touchPos.y = position.y + (localPosition.y - maxY);		
		
		
		if(touchedIcon != null)
		{
			touchedIcon.OnTouchUp();
			// The icon always gets its release, but a click only when the release still lies on
			// that icon.
			if(touchedIcon.Contains(touchPos))
			{
				touchedIcon.OnClick();
			}
		}
		
		touchedIcon = null;		
	}
	
	public void Reset()
	{	
		// Moves the content to x 0, y 0 at once, keeping z; currentPosition is unchanged, so
		// Update then eases toward that target.
		Vector3 pos = content.localPosition;
		content.localPosition = new Vector3(0f, 0f, pos.z);
	}
}
