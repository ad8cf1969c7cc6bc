/*
 * At Start, places this tk2d sprite from the left. Its x becomes its untrimmed half-width times
 * multy, plus offset.x. Multy compares the screen's proportions with the game's design size. Y
 * gains offset.y, z is kept, and hideAfterStart adds hideOffset on top.
 */
using UnityEngine;

public class AlignLeft : MonoBehaviour 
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

		// With checkLocalScale, the factor also follows the x scale captured in Awake, before any
		// Start runs.
		float multy = Screen.height * Settings.GAME_WIDTH / (Screen.width * Settings.GAME_HEIGHT);
		if(checkLocalScale)
		{
			multy = multy * initScale.x;
		}

		Vector3 localPos = gameObject.transform.localPosition;
		
		mySprite.transform.localPosition = new Vector3(bounds.extents.x * multy + offset.x, localPos.y + offset.y, localPos.z);

		if(hideAfterStart)
		{
			mySprite.transform.localPosition += hideOffset;			
		}
	}
}
