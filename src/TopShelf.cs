/*
 * Drives a shelf that slides vertically between a closed height and an opened height. Update takes
 * touch or mouse input and starts a press only when the ray hits this collider first. It then
 * eases the real position toward currentPosition every frame. On release, a short tap toggles the
 * shelf, and a drag snaps it open or closed. Open and Close only set the target height.
 */
using UnityEngine;

public class TopShelf : MonoBehaviour {
	
	public const float CLOSED_Y = 1099f;
	public const float OPENED_Y = 931f;
	public const float CENTER = 1015f;
	
	private bool is_opened = false;
	
	private bool touched = false;
	private Vector3 startPosition;
	private Vector3 downPosition;
	private Vector3 currentPosition = new Vector3();
		
	/// <summary>
	/// -1 means no finger drives the shelf; a touch whose ray hits the shelf claims it.
	/// </summary>
	private int finger_id = -1 ;
	
	private void Start () 
	{
		currentPosition = transform.localPosition;
		Close();
	}
	
	private void Update ()	
	{
		if( Input.touchCount != 0)
		{
			for(int i = 0; i < Input.touchCount; ++i)
			{
				Touch touch = Input.touches[i];
			 						
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if(collider.Raycast(ray, out hit, 100.0f))
				{
					// A second cast that stops just short of the hit checks that no other collider
					// is in front of the shelf.
					if(!Physics.Raycast(ray, hit.distance - 0.01f) )
					{						
						finger_id = touch.fingerId;
					}			
				}	
									
				if(touch.fingerId == finger_id)
				{			
					if(touch.phase == TouchPhase.Began)
					{
						onTouchDown(Camera.main.ScreenToWorldPoint(touch.position));
					}
					else if(touch.phase == TouchPhase.Moved)							
					{
						onTouchMove(Camera.main.ScreenToWorldPoint(touch.position));
					}
					else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						onTouchUp(Camera.main.ScreenToWorldPoint(touch.position));
						finger_id = -1;					
					}				
				}					
			}	
		}
		else if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(collider.Raycast(ray, out hit, 100.0f))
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
		}
		else if(touched) 
		{
			onTouchMove(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}
		
		// Each frame closes a share of the remaining gap equal to 10 × deltaTime; at 60 fps that
		// is about one sixth.
		transform.localPosition = Vector3.Lerp(transform.localPosition, currentPosition, Time.deltaTime * 10f);		
	}
	
	public void Close()
	{
		currentPosition.y = CLOSED_Y;
		is_opened = false;
	}
	
	public void Open()
	{
		currentPosition.y = OPENED_Y;
		is_opened = true;
	}
	
	public bool IsOpened() 
	{
		return is_opened;
	}
	
	private void onTouchDown(Vector3 position)
	{
		startPosition = position;
		downPosition = position;		
		
		touched = true;	
	}
	
	private void onTouchMove(Vector3 position)
	{
		// Adds the pointer's vertical change to the target, clamped to 931..1099; for example,
		// target 1000 with a +150 move gives 1099.
		currentPosition.y = Mathf.Max(OPENED_Y, Mathf.Min(currentPosition.y + (position.y - downPosition.y), CLOSED_Y));		
		downPosition = position;
	}
	
	private void onTouchUp(Vector3 position)
	{				
		if (touched == false) return;		
		// A release less than 50 units from the press point counts as a tap.
		if(Vector3.Distance(position,startPosition) < 50)
		{	
			if(IsOpened())
			{
				Close();
			}
			else
			{
				Open();
			}		
		}
		else
		{					
			if(IsOpened())
			{
				// Otherwise it is a drag: moving the shelf more than 5 from where it rested flips
				// the state, and a smaller move keeps it.
				if(Mathf.Abs(currentPosition.y - OPENED_Y) > 5)
				{
					Close();
				}
				else
				{
					Open();
				}			
			}
			else
			{
				if(Mathf.Abs(currentPosition.y - CLOSED_Y) > 5)
				{
					Open();
				}
				else
				{
					Close();
				}			
			}
		}		
		
		touched = false;
	}
}
