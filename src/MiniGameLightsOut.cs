/*
 * Runs a Lights Out puzzle on a 5 by 5 grid of Lamp buttons. Start builds the grid and loads the
 * level saved under NEXT through LevelFactory. Each click inverts the pressed lamp and its four
 * side neighbours, and once all lamps are off a random next level is saved and CompleteGame(1) is
 * called.
 */
using UnityEngine;

public class MiniGameLightsOut : ControllerMiniGame {
	public Transform parent;
	public GameObject lampPrefab;

	private const string NEXT = "lights_out_next_level";

	private Lamp[,] lamps = new Lamp[5,5];


	void Start () {
		float x = -205f;
		float y = 200f;

		for (int row = 0; row<5; row++) {
			for (int col = 0; col<5; col++) {
				GameObject newButton = (GameObject) Instantiate (lampPrefab);
				newButton.transform.parent = parent;
				newButton.transform.localPosition = new Vector3 (x, y, -1);
				Lamp newLamp = newButton.GetComponent<Lamp> ();
				newLamp.Init (row, col);
				tk2dButton button = newButton.GetComponent<tk2dButton> ();
				button.ButtonPressedEvent += OnLampClick;

				// The gaps grow by 2 per column, so x runs -205, -105, -3, 101, 207.
				x += 100 + col * 2;

				lamps [row, col] = newLamp;

			}
			y -= 100;
			x = -205;
		}

		int level = PlayerPrefs.GetInt (NEXT, 1);
		LevelFactory.loadLevel (level, lamps);

	}
	public void OnLampClick(tk2dButton source)
	{
		if (isFinished)
			return;
		SoundManager.PlayClick ();
		Lamp lastLamp = null;

		for (int row = 0; row<5; row++)
			for (int col = 0; col<5; col++) {
				if (source.gameObject == lamps [row, col].sprite.gameObject) {
					lastLamp = lamps [row, col]; 
					// This leaves only the inner loop, so the outer loop goes on scanning the
					// remaining rows.
					break;
				}
			}
		if(lastLamp == null)
			return;
		lastLamp.invert (); // reverse the current lamp
		
		if (lastLamp.row > 0)
			lamps [lastLamp.row - 1, lastLamp.col].invert ();
		if (lastLamp.row < 4)
			lamps [lastLamp.row + 1, lastLamp.col].invert ();
		if (lastLamp.col > 0)
			lamps [lastLamp.row, lastLamp.col - 1].invert ();
		if (lastLamp.col < 4)
			lamps [lastLamp.row, lastLamp.col + 1].invert ();

		bool ok = true;
		for (int row = 0; row<5; row++)
						for (int col = 0; col<5; col++) {
								if (!lamps [row, col].isOff ()) {
										ok = false;
										break;
								}
						}
		if (ok) {
			// Saving the next level before CompleteGame means the next Start loads a different
			// pattern.
			rndLevel();
		
			CompleteGame (1);
		}
		
	}
	
	public void OnSkipOk()
	{
		rndLevel();
		SoundManager.PlayClick ();
		if (isPaused) {
			dialogSkip.Hide ();
			dialogLoading.target = gameObject;
			dialogLoading.message = "LoadBack";
			dialogLoading.Show ();
		}
	}
	
	

	
	
	private void rndLevel(){
		PlayerPrefs.SetInt(NEXT, RND.Range(2, 52));
	}
}
