/*
 * Calls miniGame.CompleteGame(1) when its trigger touches an object named MazeStar.
 */
using UnityEngine;

public class BallSprite : MonoBehaviour {
	

	[HideInInspector]
	public ControllerMiniGame miniGame;
	
	void  OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "MazeStar") {
						miniGame.CompleteGame (1);
				}
	}
}
