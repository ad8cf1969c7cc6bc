/*
 * Right-side counterpart of the left alignment: at Start the sprite's x becomes
 * Settings.GAME_WIDTH minus its untrimmed half-width times multy, plus offset.x; y gains offset.y
 * and z is kept.
 */
using UnityEngine;

public class AlignRight : MonoBehaviour 
{
	public Vector3 offset;

	public bool checkLocalScale;
	
	public bool hideAfterStart;
	
	public Vector3 hideOffset;

	private Vector3 initScale;

	void Awake()
	{
		initScale = transform.localScale;
	}

	void Start () 
	{
		tk2dSprite mySprite = GetComponent<tk2dSprite>();
		
		Bounds bounds = mySprite.GetUntrimmedBounds();
		
		// Compares screen proportions with the design size; with checkLocalScale it also follows
		// the x scale read in Awake, before Start.
		float multy = Screen.height * Settings.GAME_WIDTH / (Screen.width * Settings.GAME_HEIGHT);
		if(checkLocalScale)
		{
			multy = multy * initScale.x;
		}

		Vector3 localPos = gameObject.transform.localPosition;

		mySprite.transform.localPosition = new Vector3(Settings.GAME_WIDTH - bounds.extents.x * multy + offset.x, localPos.y + offset.y, localPos.z);
		
		if(hideAfterStart)
		{
			mySprite.transform.localPosition += hideOffset;			
		}
	}
}
