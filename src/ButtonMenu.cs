/*
 * Drives a corner menu button that toggles a slide-out panel, and provides click handlers for the
 * options, help, rate and share actions. Each toggle runs as a chain of NGUI tweens. OnClick
 * nudges the button outward. The finish callback of that tween (MoveOpen or MoveClose) brings the
 * button back and slides the panel. OnAnimeFinish then clears the animated flag, so clicks are
 * ignored for the whole chain. Rest and open positions are captured from the transforms the first
 * time Open or OnClick runs, and the open state is kept in PlayerPrefs under "is_opened" so Start
 * can restore it.
 */
using UnityEngine;

public class ButtonMenu : MonoBehaviour {
	//--------------------------------------
	#region UI
	//--------------------------------------
	public GameObject arrow;
	public GameObject panel;

	//--------------------------------------
	#endregion
	//--------------------------------------
	//--------------------------------------
	#region Interface
	//--------------------------------------

	public Social social;

	//--------------------------------------
	#endregion
	//--------------------------------------
	//--------------------------------------
	#region 
	//--------------------------------------
	private bool inited = false;
	private bool opened = false;
	private Vector3 posClosed;
	private Vector3 posOpened;
	
	private Vector3 panelClosed;
	private Vector3 panelOpened;
	
	private Vector3 rotationFrom = new Vector3(0, 0, 0);
	/// <summary>
	/// Arrow rotation about z in degrees; the open state shows the arrow turned by 180.
	/// </summary>
	private Vector3 rotationTo = new Vector3(0, 0, 180);
	
	// 애니메이션이 동작중 이면 버튼 입력 무시
	private bool animated;
	
	public ControllerCommonDialog dialogOptions;
	public ControllerCommonDialog dialogHelp;
	public ControllerCommonDialog dialogRate;
	public ControllerCommonDialog dialogShare;
	
	
	//--------------------------------------
	#endregion
	//--------------------------------------
	
	private static bool isOpenedOnStart = true;
	
	void Start() {
		// The static flag survives scene reloads within one run, so only the first Start after
		// launch forces the stored state to open; later Starts use whatever OnClick last stored.
		if (isOpenedOnStart) {
			PlayerPrefs.SetInt("is_opened", 1);
			isOpenedOnStart = false;
		}
		
		bool is_opened = PlayerPrefs.GetInt("is_opened", 1) == 1;
		// A missing key counts as open. Restoring happens only in map-in-game mode and is delayed
		// by 0.1 s.
		if (is_opened && Settings.MAP_IN_GAME_MODE) {
			Invoke("Open", 0.1f);
		}
	}
	
	private void Open() {
		// Positions come from the current transforms, so the first call must happen while the
		// button and panel are at rest. A panel resting at (0, 0) gets an opened target of (-250,
		// -250), and the button's nudge target is 10 units up and right of its rest position.
		if (!inited) {
			posClosed = transform.localPosition;
			posOpened = new Vector3(posClosed.x + 10, posClosed.y + 10, posClosed.z);
			panelClosed = panel.transform.localPosition;
			panelOpened = new Vector3(panelClosed.x - 250, panelClosed.y - 250, panelClosed.z);
			inited = true;
		}

		opened = true;
		gameObject.transform.localPosition = posClosed;
		panel.transform.localPosition = panelOpened;
		
		arrow.transform.eulerAngles = rotationTo;
	}
	
	public void OnClickOptions() {
		SoundManager.PlayClick();
		dialogOptions.Show();
	}

	public void OnClickHelp() {
		SoundManager.PlayClick();
		dialogHelp.Show();
	}
	
	public void OnClickShare() {
		SoundManager.PlayClick();
		social.Feedback();
	}
	
	public void OnClickRate() {
		SoundManager.PlayClick();
		dialogRate.Show();
	}
	public void RateOk() {
		SoundManager.PlayClick();
		dialogRate.Hide();
		AFServerLib.OpenDetails(Settings.PACKAGE_NAME);
	}
	public void RateLater() {
		SoundManager.PlayClick();
		dialogRate.Hide();
	}
	
	
	public void OnClick() {
		SoundManager.PlayClick();
		
		// Same lazy capture as in Open; whichever runs first fixes the rest positions.
		if (!inited) {
			posClosed = transform.localPosition;
			posOpened = new Vector3(posClosed.x + 10, posClosed.y + 10, posClosed.z);
			panelClosed = panel.transform.localPosition;
			panelOpened = new Vector3(panelClosed.x - 250, panelClosed.y - 250, panelClosed.z);
			inited = true;
		}
		
		// A click during a running chain is dropped, and because it returns before the PlayerPrefs
		// write, nothing is stored.
		if (animated) {
			return;
		}
		animated = true;
		
		// The 0.2 s button tween here only nudges outward; MoveOpen, named as its finish callback,
		// brings the button back and slides the panel out. The arrow turns over 0.4 s in parallel.
		if (!opened) { // close to open
			opened = true;
			TweenPosition tween = gameObject.GetComponent<TweenPosition>();
			if (tween == null) {
				tween = gameObject.AddComponent<TweenPosition>();
			}
			tween.Reset();
			tween.from = posClosed;
			tween.to = posOpened;
			tween.duration = 0.2f;
			tween.method = UITweener.Method.EaseIn;
			tween.style = UITweener.Style.Once;
			tween.eventReceiver = gameObject;
			tween.callWhenFinished = "MoveOpen";
			tween.steeperCurves = true;
			tween.Play(true);
			
			TweenRotation tween2 = arrow.GetComponent<TweenRotation>();
			if (tween2 == null) {
				tween2 = arrow.AddComponent<TweenRotation>();
			}
			tween2.Reset();
			tween2.from = rotationFrom;
			tween2.to = rotationTo;
			tween2.duration = 0.4f;
			tween2.method = UITweener.Method.EaseInOut;
			tween2.style = UITweener.Style.Once;	
			// The rotation component is reused across toggles, so its receiver and callback are
			// cleared to keep it from firing a move step or OnAnimeFinish.
			tween2.eventReceiver = null;
			tween2.callWhenFinished = string.Empty;
			tween2.Play(true);
			
		} else { // open to closer
			// When closing, the panel slides back in parallel with the nudge, and MoveClose only
			// returns the button.
			opened = false;
			TweenPosition tween = gameObject.GetComponent<TweenPosition>();
			if (tween == null) {
				tween = gameObject.AddComponent<TweenPosition>();
			}
			tween.Reset();
			tween.from = posClosed;
			tween.to = posOpened;
			tween.duration = 0.2f;
			tween.method = UITweener.Method.EaseIn;
			tween.style = UITweener.Style.Once;
			tween.eventReceiver = gameObject;
			tween.callWhenFinished = "MoveClose";
			tween.Play(true);
			
			
			
			TweenRotation tween2 = arrow.GetComponent<TweenRotation>();
			if (tween2 == null) {
				tween2 = arrow.AddComponent<TweenRotation>();
			}
			tween2.Reset();
			tween2.from = rotationTo;
			tween2.to = rotationFrom;
			tween2.duration = 0.4f;
			tween2.method = UITweener.Method.EaseInOut;
			tween2.style = UITweener.Style.Once;
			tween2.eventReceiver = null;	
			tween2.callWhenFinished = string.Empty;
			tween2.Play(true);
			
			TweenPosition tween3 = panel.GetComponent<TweenPosition>();
			if (tween3 == null) {
				tween3 = panel.AddComponent<TweenPosition>();
			}
			tween3.Reset();
			tween3.from = panelOpened;
			tween3.to = panelClosed;
			tween3.duration = 0.2f;
			tween3.method = UITweener.Method.EaseInOut;
			tween3.style = UITweener.Style.Once;
			tween3.Play(true);
		}
		
		// This records the state being animated to, which Start reads back on the next load.
		PlayerPrefs.SetInt("is_opened", opened ? 1 : 0);
	}
	
	/// <summary>
	/// Finish callback of the opening nudge. It returns the button to rest and slides the panel
	/// from closed to opened over 0.2 s, and the button tween ends the chain through OnAnimeFinish.
	/// </summary>
	public void MoveOpen() {
		TweenPosition tween = gameObject.GetComponent<TweenPosition>();
		if (tween == null) {
			tween = gameObject.AddComponent<TweenPosition>();
		}
		tween.Reset();
		tween.from = posOpened;
		tween.to = posClosed;
		tween.duration = 0.2f;
		tween.method = UITweener.Method.EaseIn;
		tween.style = UITweener.Style.Once;
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "OnAnimeFinish";
		tween.Play(true);
		
		TweenPosition tween2 = panel.GetComponent<TweenPosition>();
		if (tween2 == null) {
			tween2 = panel.AddComponent<TweenPosition>();
		}
		tween2.Reset();
		tween2.from = panelClosed;
		tween2.to = panelOpened;
		tween2.duration = 0.2f;
		tween2.method = UITweener.Method.EaseInOut;
		tween2.style = UITweener.Style.Once;						
		tween2.Play(true);
	}
	
	/// <summary>
	/// Finish callback of the closing nudge. The panel is already sliding back, so only the button
	/// returns, and then animated is cleared.
	/// </summary>
	public void MoveClose() {
		TweenPosition tween = gameObject.GetComponent<TweenPosition>();
		if (tween == null) {
			tween = gameObject.AddComponent<TweenPosition>();
		}
		tween.Reset();
		tween.from = posOpened;
		tween.to = posClosed;
		tween.duration = 0.2f;
		tween.method = UITweener.Method.EaseIn;
		tween.style = UITweener.Style.Once;
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "OnAnimeFinish";
		tween.Play(true);
	}
	
	/// <summary>
	/// Last link of every toggle chain; OnClick ignores input until this runs.
	/// </summary>
	public void OnAnimeFinish() {
		animated = false;
	}
}
