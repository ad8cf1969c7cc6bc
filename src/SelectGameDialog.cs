/*
 * Runs a level dialog with four mode buttons and a dismiss button. PrepareSelf reads Settings to
 * find the first unsolved mode of the current level, blackens the stars not yet earned, locks
 * later modes when locking is on, and schedules star and particle animations with Invoke. A
 * delayed AnimeButtons then lights the chosen button and enlarges it while shrinking the rest. The
 * button handlers forward the choice to target by SendMessage, and OnTimeOut replaces the level
 * caption with a time-up result.
 */
using System.Linq;
using UnityEngine;

public class SelectGameDialog : MonoBehaviour 
{
	public GameObject buttonPlay1;
	public GameObject buttonPlay2;
	public GameObject buttonPlay3;
	public GameObject buttonPlay4;
	
	public GameObject lights1;
	public GameObject lights2;
	public GameObject lights3;
	public GameObject lights4;
	public GameObject lightsDismiss;
		
	public tk2dTextMesh textLevel;
	public tk2dTextMesh textLevelShadow;
	public tk2dTextMesh textDismiss;
	public tk2dTextMesh textResult;
	public tk2dTextMesh textResultShadow;
	
	public MeshRenderer button2;
	public MeshRenderer button3;
	public MeshRenderer button4;
	
	public MeshRenderer text2;
	public MeshRenderer text3;
	public MeshRenderer text4;
	
	public tk2dSprite star1;
	public tk2dSprite star2;
	public tk2dSprite star3;
	public tk2dSprite star4;
	
	public GameObject target;
	public string message1;
	public string message2;
	public string message3;
	public string message4;
	public string messageDismiss;
	
	public GameObject textLevelGo;
	public GameObject textTimeGo;
	
	public GameObject buttonDismiss;
	
	public GameObject locked2;
	public GameObject locked3;
	public GameObject locked4;
	
	public GameObject particles;
	public GameObject tipsText; 
	
	/// <summary>
	/// Set by PrepareSelf; while a flag is false, the matching PlayMode method ignores presses.
	/// </summary>
	private bool canPress2;
	private bool canPress3;
	private bool canPress4;
	
	/// <summary>
	/// Cached in Start, so PrepareSelf must not run before Start has run.
	/// </summary>
	private tk2dButton btn2;
	private tk2dButton btn3;
	private tk2dButton btn4;
	
	/// <summary>
	/// Which button AnimeButtons highlights: 1 to 4 for a mode, 5 for dismiss.
	/// </summary>
	private int animeMode;
	
	/// <summary>
	/// Read once in Awake from "search_mode_lock", defaulting to 1, so modes lock unless the key
	/// holds another value.
	/// </summary>
	private bool isLockModes;
	
	private Vector3 scale07 = new Vector3(0.7f, 0.7f, 1.0f);
	private Vector3 scale08 = new Vector3(0.8f, 0.8f, 1.0f);
	private Vector3 scale1  = new Vector3(1.0f, 1.0f, 1.0f);
	private Vector3 scale12 = new Vector3(1.2f, 1.2f, 1.0f);
		
	void Awake()
	{
		isLockModes = PlayerPrefs.GetInt("search_mode_lock", 1) == 1;
	}
	// Use this for initialization
	void Start()
	{
		btn2 = button2.gameObject.GetComponent<tk2dButton>();
		btn3 = button3.gameObject.GetComponent<tk2dButton>();
		btn4 = button4.gameObject.GetComponent<tk2dButton>();
	}
		
	public void Prepare(bool fromMapScene)
	{
		PrepareSelf(fromMapScene, true);
	}
	
	public void PrepareSelf(bool fromMapScene, bool animated)
	{
		textLevel.text = "Level " + Settings.LEVEL;
		textLevel.Commit();		
		if (textLevelShadow != null)
		{
			textLevelShadow.text =textLevel.text;
			textLevelShadow.Commit();
		}
		

		// From the map the second button only closes the dialog; otherwise it advances.
		if (fromMapScene)
		{
			textDismiss.text = "Dismiss";
		}
		else
		{
			textDismiss.text = "Next Level";	
		}
		textDismiss.ForceBuild();

		star1.SetSprite("star");
		star2.SetSprite("star");
		star3.SetSprite("star");
		star4.SetSprite("star");
		
		// Unlocked buttons get 0.95; the lock branches below set 1.0 instead.
		btn2.targetScale = 0.95f;
		btn3.targetScale = 0.95f;
		btn4.targetScale = 0.95f;
		
		canPress2 = true; 
		canPress3 = true; 
		canPress4 = true;
		
		// Captions start at x 0; the lock branches move a locked mode's caption to x 20.
		Vector3 text2Position = new Vector3(0f, 5f, -1f);
		Vector3 text3Position = new Vector3(0f, 5f, -1f);
		Vector3 text4Position = new Vector3(0f, 5f, -1f);
		
		locked2.SetActive(false);
		locked3.SetActive(false);
		locked4.SetActive(false);
		
		buttonPlay1.transform.localScale = scale1;
		buttonPlay2.transform.localScale = scale1;
		buttonPlay3.transform.localScale = scale1;
		buttonPlay4.transform.localScale = scale1;
		buttonDismiss.transform.localScale = scale1;

		// Stars animate only when not from the map: they are hidden now and brought in 0.1 s
		// apart, starting at 0.5 s.
		if (!fromMapScene && animated)
		{
			TweenAlpha.Set(star1.gameObject, 0f);
			TweenAlpha.Set(star2.gameObject, 0f);
			TweenAlpha.Set(star3.gameObject, 0f);
			TweenAlpha.Set(star4.gameObject, 0f);

			Invoke("StarAnime1", 0.5f);
			Invoke("StarAnime2", 0.6f);
			Invoke("StarAnime3", 0.7f);
			Invoke("StarAnime4", 0.8f);
		}
		
		// Finds the first unsolved mode. For example, with modes 1 and 2 solved this gives
		// animeMode 3, blackens stars 3 and 4, and, when locking is on, locks only mode 4.
		if (!Settings.IsMode1Solved(Settings.LEVEL))
		{
			animeMode = 1;
			if (isLockModes)
			{
				locked2.SetActive(true);
				locked3.SetActive(true);
				locked4.SetActive(true);
				
				canPress2 = false;	text2Position.x = 20f;
				canPress3 = false;	text3Position.x = 20f;
				canPress4 = false;	text4Position.x = 20f;
				
				btn2.targetScale = 1.0f;
				btn3.targetScale = 1.0f;
				btn4.targetScale = 1.0f;
			}
			
			star1.SetSprite("star_black");
			star2.SetSprite("star_black");
			star3.SetSprite("star_black");
			star4.SetSprite("star_black");
		}
		else if (!Settings.IsMode2Solved(Settings.LEVEL))
		{
			animeMode = 2;
			if (isLockModes)
			{
				locked3.SetActive(true);
				locked4.SetActive(true);
				canPress3 = false; text3Position.x = 20f;
				canPress4 = false; text4Position.x = 20f;
				
				btn3.targetScale = 1.0f;
				btn4.targetScale = 1.0f;
			}
			
			star2.SetSprite("star_black");
			star3.SetSprite("star_black");
			star4.SetSprite("star_black");
		}
		else if (!Settings.IsMode3Solved(Settings.LEVEL))
		{
			animeMode = 3;
			if (isLockModes)
			{
				locked4.SetActive(true);
				canPress4 = false; text4Position.x = 20f;

				btn4.targetScale = 1.0f;
			}
			
			star3.SetSprite("star_black");
			star4.SetSprite("star_black");
		}
		else if (!Settings.IsMode4Solved(Settings.LEVEL))
		{
			// Modes 1 to 3 are solved here, so nothing is locked.
			animeMode = 4;
			
			star4.SetSprite("star_black");
		}
		else
		{
			// With all four solved, the first button is highlighted from the map and the dismiss
			// button otherwise.
			animeMode = fromMapScene ? 1 : 5;
		}
		
		text2.gameObject.transform.localPosition = text2Position;
		text3.gameObject.transform.localPosition = text3Position;
		text4.gameObject.transform.localPosition = text4Position;
		
		if (animated)
		{
			if (particles != null)
			{
					Invoke("ShowParticles", 0.5f);
			}
		}
		// The highlight waits 0.5 s from the map and 1 s otherwise.
		Invoke("AnimeButtons", fromMapScene ? 0.5f : 1f);
	}
	void ShowParticles()
	{
		particles.SetActive(true);
	}
	
	private void AnimeButtons()
	{
		// Every light is switched off first, so only the chosen one stays on.
		lights1.SetActive(false);
		lights2.SetActive(false);
		lights3.SetActive(false);
		lights4.SetActive(false);
		lightsDismiss.SetActive(false);
		
		if (animeMode == 1)
		{
			lights1.SetActive(true);
			
			// The highlighted button grows to 1.2, the other modes shrink to 0.8 and dismiss
			// shrinks to 0.7.
			ScaleOn(buttonPlay1, scale12);
			ScaleOff(buttonPlay2, scale08);
			ScaleOff(buttonPlay3, scale08);
			ScaleOff(buttonPlay4, scale08);
			ScaleOff(buttonDismiss, scale07);
		}
		else if (animeMode == 2)
		{
			lights2.SetActive(true);
			ScaleOff(buttonPlay1, scale08);
			ScaleOn(buttonPlay2, scale12);
			ScaleOff(buttonPlay3, scale08);
			ScaleOff(buttonPlay4, scale08);
			ScaleOff(buttonDismiss, scale07);
		}
		else if (animeMode == 3)
		{
			lights3.SetActive(true);
			
			ScaleOff(buttonPlay1, scale08);
			ScaleOff(buttonPlay2, scale08);
			ScaleOn(buttonPlay3, scale12);
			ScaleOff(buttonPlay4, scale08);
			ScaleOff(buttonDismiss, scale07);
		}
		else if (animeMode == 4)
		{
			lights4.SetActive(true);
			
			ScaleOff(buttonPlay1, scale08);
			ScaleOff(buttonPlay2, scale08);
			ScaleOff(buttonPlay3, scale08);
			ScaleOn(buttonPlay4, scale12);
			ScaleOff(buttonDismiss, scale07);
		}
		else if (animeMode == 5)
		{
			lightsDismiss.SetActive(true);
			
			ScaleOff(buttonPlay1, scale08);
			ScaleOff(buttonPlay2, scale08);
			ScaleOff(buttonPlay3, scale08);
			ScaleOff(buttonPlay4, scale08);
			ScaleOn(buttonDismiss, scale12);
		}
	}
	
	void ScaleOn(GameObject go, Vector3 to)
	{
		// Reuses the object's TweenScale or adds one, then restarts it from scale 1 to the target
		// over 0.5 s with easing.
		TweenScale ts = go.GetComponent<TweenScale>();
		if (ts == null)
		{
			ts = go.AddComponent<TweenScale>();
		}
		
		ts.Reset();
		
		ts.from = scale1;
		ts.to = to;
		ts.duration = 0.5f;
		ts.method = UITweener.Method.EaseInOut;
		ts.Play(true);
	}
	
	void ScaleOff(GameObject go, Vector3 to)
	{
		// Same steps as ScaleOn, with the smaller target passed in.
		TweenScale ts = go.GetComponent<TweenScale>();
		if (ts == null)
		{
			ts = go.AddComponent<TweenScale>();
		}
		
		ts.Reset();
		
		ts.from = scale1;
		ts.to = to;
		ts.duration = 0.5f;
		ts.method = UITweener.Method.EaseInOut;
		ts.Play(true);
	}
	
	void StarAnime1()
	{
		// Each call adds a new TweenScale, so the star drops from size 2 to 1 while fading in over
		// 0.5 s.
		TweenScale ts = star1.gameObject.AddComponent<TweenScale>();
		ts.from = new Vector3(2f, 2f, 2f);
		ts.to = new Vector3(1f, 1f, 1f);
		ts.duration = 0.5f;
		ts.Play(true);
		
		TweenAlpha ta = TweenAlpha.Create(star1.gameObject);
		ta.fromAlpha = 0f;
		ta.toAlpha = 1f;
		ta.duration = 0.5f;
		ta.Play();
	}
	
	void StarAnime2()
	{
		// Same drop-in as StarAnime1, for the second star.
		TweenScale ts = star2.gameObject.AddComponent<TweenScale>();
		ts.from = new Vector3(2f, 2f, 2f);
		ts.to = new Vector3(1f, 1f, 1f);
		ts.duration = 0.5f;
		ts.Play(true);
		
		TweenAlpha ta = TweenAlpha.Create(star2.gameObject);
		ta.fromAlpha = 0f;
		ta.toAlpha = 1f;
		ta.duration = 0.5f;
		ta.Play();
	}
	
	void StarAnime3()
	{
		TweenScale ts = star3.gameObject.AddComponent<TweenScale>();
		ts.from = new Vector3(2f, 2f, 2f);
		ts.to = new Vector3(1f, 1f, 1f);
		ts.duration = 0.5f;
		ts.Play(true);
		
		TweenAlpha ta = TweenAlpha.Create(star3.gameObject);
		ta.fromAlpha = 0f;
		ta.toAlpha = 1f;
		ta.duration = 0.5f;
		ta.Play();
	}
	
	void StarAnime4()
	{
		TweenScale ts = star4.gameObject.AddComponent<TweenScale>();
		ts.from = new Vector3(2f, 2f, 2f);
		ts.to = new Vector3(1f, 1f, 1f);
		ts.duration = 0.5f;
		ts.Play(true);
		
		TweenAlpha ta = TweenAlpha.Create(star4.gameObject);
		ta.fromAlpha = 0f;
		ta.toAlpha = 1f;
		ta.duration = 0.5f;
		ta.Play();
	}
	
	public void PlayMode1()
	{
		
		// Mode 1 has no lock check and always forwards its message.
		target.SendMessage(message1);
	}

	public void PlayMode2()
	{
		if (canPress2)
		{
			target.SendMessage(message2);
		}
	}
	
	public void PlayMode3()
	{
		if (canPress3)
		{
			target.SendMessage(message3);
		}
	}
	
	public void PlayMode4()
	{
		if (canPress4)
		{
			target.SendMessage(message4);
		}
	}

	public void ClickDismiss()
	{
		target.SendMessage(messageDismiss);
	}	
	
	/// <summary>
	/// Replaces the level caption with the time display and tips, and hides dismiss. If a result
	/// text exists, it shows for example "You found 3 items out of 5" in both that text and its
	/// shadow.
	/// </summary>
	public void OnTimeOut(int count)
	{
		textLevelGo.SetActive(false);
		textTimeGo.SetActive(true);
		tipsText.SetActive(true);
		buttonDismiss.SetActive(false);
		
		if (textResult != null)
		{
			textResult.gameObject.SetActive(true);
			textResult.text = "You found "+count +" items out of "+Settings.ITEMS_TO_FIND;
			textResult.Commit();
			textResultShadow.text = "You found "+count +" items out of "+Settings.ITEMS_TO_FIND;
			textResultShadow.Commit();
		}
	}
}
