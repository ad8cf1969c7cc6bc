/*
 * At Start, widens only the x scale, of the tk2d sprite or else the transform, by the
 * long-to-short screen side ratio times GAME_WIDTH over GAME_HEIGHT.
 */
using UnityEngine;

public class Antiscale : MonoBehaviour 
{
	public bool isTk2dSprite;

	private Vector3 multy;

	void Start() 
	{	
		// Min and max make the factor the same in portrait and landscape.
		float multyHeight = Mathf.Min(Screen.height, Screen.width);
		float multyWidth = Mathf.Max(Screen.height, Screen.width);
		
		Vector3 localScale = gameObject.transform.localScale;

		if(isTk2dSprite)
		{
			tk2dSprite mySprite = GetComponent<tk2dSprite>();
			
			multy = new Vector3(multyWidth * Settings.GAME_WIDTH / (multyHeight * Settings.GAME_HEIGHT) * mySprite.scale.x, mySprite.scale.y, mySprite.scale.z);
			mySprite.scale = multy;
		}
		else
		{
			multy = new Vector3(multyWidth * Settings.GAME_WIDTH / (multyHeight * Settings.GAME_HEIGHT) * localScale.x, localScale.y, localScale.z);
			transform.localScale = multy;
		}		
	}
}
