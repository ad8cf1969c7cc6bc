/*
 * Base controller for a mini-game scene: it routes back-key and dialog button clicks, tracks
 * finished and paused state, and shows the result dialog. Leaving or restarting goes through
 * dialogLoading, whose target is this object and whose message matches this class's LoadBack or
 * LoadRestart method. Once disabled is set it is never cleared here, so every later click is
 * ignored.
 */
using UnityEngine;

public class ControllerMiniGame : MonoBehaviour
{
	// Public
	public ControllerCommonDialog dialogSkip, dialogRestart, dialogComplete, dialogLoading;
	public tk2dTextMesh solvedText;

	// States.
	protected bool isFinished;
	protected bool isPaused;
	private int    gameResult;
	private bool   disabled;

	// Use this for initialization
	private void Awake()
	{
		isFinished = false;
		MusicManager.PlayMusicMini();
	}

	// Update is called once per frame
	void Update()
	{
		// The Escape, Home and Menu keys all act like the back button.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Menu))
		{
			EscapeClick();
		}
	}

	public void EscapeClick()
	{
		if (disabled) return;
		SoundManager.PlayClick();

		disabled = true;
		dialogLoading.target = gameObject;
		dialogLoading.message = "LoadBack";
		dialogLoading.Show();
	}

	public void OnSkipClick()
	{ 
		if (disabled) return;
		SoundManager.PlayClick();

		// The skip and reset dialogs open only during play, when no other dialog is showing.
		if (!isFinished && !isPaused)
		{
            isPaused = true;
            dialogSkip.Show();
        }
	}

	public void OnResetClick()
	{ 
		if (disabled) return;
		SoundManager.PlayClick();

		if (!isFinished && !isPaused)
		{
            isPaused = true;
            dialogRestart.Show();
        }
	}

	public void OnSkipOk()
	{
		if (disabled) return;
		SoundManager.PlayClick();

		if (isPaused)
		{
			dialogSkip.Hide();
			disabled = true;
			dialogLoading.target = gameObject;
			dialogLoading.message = "LoadBack";
			dialogLoading.Show();
		}
	}

	public void OnSkipCancel()
	{
		if (disabled) return;
		SoundManager.PlayClick();

		if (isPaused)
		{
			isPaused = false;
			dialogSkip.Hide();
		}
	}

	public void OnRestartOk()
	{
		if (disabled) return;
		SoundManager.PlayClick();
		
		dialogRestart.Hide();
		disabled = true;
		dialogLoading.target = gameObject;
		dialogLoading.message = "LoadRestart";
		dialogLoading.Show();
	}

	public void OnRestartCancel()
	{
		if (disabled) return;
		SoundManager.PlayClick();

		if (isPaused)
		{
			isPaused = false;
			dialogRestart.Hide();
		}
	}

	public void OnCompleteOk()
	{
		if (disabled) return;
		SoundManager.PlayClick();

		// Requires isPaused, which ShowComplete sets before showing this dialog.
		if (isPaused)
		{
			dialogComplete.Hide();
			disabled = true;
			dialogLoading.target = gameObject;
			dialogLoading.message = "LoadBack";
			dialogLoading.Show();
		}
	}

	public void OnCompleteRestart()
	{
		if (disabled) return;
		SoundManager.PlayClick();
		
		dialogComplete.Hide();
		disabled = true;
		dialogLoading.target = gameObject;
		dialogLoading.message = "LoadRestart";
		dialogLoading.Show();
	}

	public void LoadBack()
	{
		MusicManager.StopMusicMini();
		BannerController.scene = "SceneMap";
		Application.LoadLevel("SceneBanner");
	}

	public void LoadRestart()
	{
		// Stores the current scene's name, where LoadBack stores SceneMap, before loading
		// SceneBanner.
		BannerController.scene = Application.loadedLevelName;
		Application.LoadLevel("SceneBanner");
	}

	public void CompleteGame(int result)
	{
		if (!isFinished)
		{
			gameResult = result;
			isFinished = true;
			// ShowComplete is called by name through Invoke after one second, so renaming it
			// breaks this call.
			Invoke("ShowComplete", 1.0f);
		}
	}

	public void CompleteGame(int result, float delay)
	{
		if (!isFinished)
		{
			gameResult = result;
			isFinished = true;
			Invoke("ShowComplete", delay);
		}
	}

	public void ShowComplete()
	{
		if (solvedText != null)
		{
			// Results 1 to 4 pick the text; any other value leaves the previous text in place but
			// still commits it.
			if (gameResult == 1) solvedText.text = "Solved!";
			else if (gameResult == 2) solvedText.text = "You Won";
			else if (gameResult == 3) solvedText.text = "You Lost";
			else if (gameResult == 4) solvedText.text = "Game Draw";
			solvedText.Commit();
		}

		SoundManager.PlayWin();
		isPaused = true;
        dialogComplete.Show();
    }
}
