/*
 * A number card that flips open by rotating 180 degrees about Y and closes by rotating back, with
 * NGUI-style tweens calling back by method name. At the start, Activate shows the number and then
 * hides it three seconds later. After that, a touch on a play card opens it and reports it to the
 * MiniGameNumberOrder from Init, which may call Reverse to close it again. forward is true only
 * while the card is closed. It guards against double flips and selects which cards Dark greys out.
 */
using UnityEngine;

public class NumberSprite : MonoBehaviour
{
	public tk2dTextMesh text;
	
	private MiniGameNumberOrder game;
	private Vector3 from = new Vector3(0,0,0);
	private Vector3 to = new Vector3(0,180,0);
	private bool forward = true;
	private float duration = 0.2f;
	
	
	public int index;
	public bool isPlay;
	public int number;
	
	public void Init(MiniGameNumberOrder game, int number)
	{
		this.game = game;
		this.number = number;
		text.text = "" + number;
		text.Commit();
	}
	
	/// <summary>
	/// Sets forward to false at once, so a Dark call in the same pass skips this card.
	/// </summary>
	public void Activate()
	{
		forward = false;
		TweenRotation tween = Utils.GetRotation(gameObject);
		tween.Reset();
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.Play(true);
		tween.callWhenFinished = "OnActivateFinished";
		tween.eventReceiver = gameObject;
	}
	
	public void Dark()
	{
		if (forward)
		{
			// Only closed cards are tinted, from white to 60 percent grey over half a second.
			TweenColor tween = TweenColor.Create(gameObject);
			tween.fromColor = new Color(1,1,1);
			tween.toColor = new Color(0.6f, 0.6f, 0.6f);
			tween.duration = 0.5f;
			tween.Play();
		}
	}
	
	public void OnTouchDown(Vector3 position)
	{
		// Cards not dealt into play stay inert, since isPlay is never set for them.
		if (!isPlay)
			return;
		if (forward)
		{
			forward = false;
			
			SoundManager.PlayClick();
			
			TweenRotation tween = Utils.GetRotation(gameObject);
			tween.Reset();
			tween.from = from;
			tween.to = to;
			tween.duration = duration;
			tween.Play(true);
			// The report to the game waits until the flip has finished.
			tween.callWhenFinished = "OnForwardFinished";
			tween.eventReceiver = gameObject;
		}
	}
	
	public void OnForwardFinished()
	{
		game.ActivateCard(this);
	}
	
	public void OnActivateFinished()
	{
		// Keeps the number visible for three seconds after the opening flip.
		Invoke("_Reverse", 3.0f);
	}
	
	public void OnTouchMove(Vector3 position)
	{
	}

	public void OnTouchUp(Vector3 position)
	{
	}
	
	public void Reverse()
	{
		// Ignores cards that are already closed, so a reset does not rotate a closed card the
		// wrong way.
		if (!forward)
			Invoke("_Reverse", 0.5f);
	}
	
	public void _Reverse()
	{
		TweenRotation tween = Utils.GetRotation(gameObject);
		tween.Reset();
		tween.from = to;
		tween.to = from;
		tween.duration = duration;
		tween.Play(true);
		tween.callWhenFinished = "OnReverseFinished";
		tween.eventReceiver = gameObject;
	}
	
	/// <summary>
	/// Re-enables touches after the opening reveal and after each reset.
	/// </summary>
	public void OnReverseFinished()
	{
		forward = true;
		isPlay = true;
	}
	
	/// <summary>
	/// Grows to 1.15 over one second, then OnFinalAnimeFinished returns to 1 and clears the
	/// callback so it runs once.
	/// </summary>
	public void FinalAnime()
	{
		TweenScale tween = Utils.GetScale(gameObject);
		tween.Reset();
		tween.from = transform.localScale;
		tween.to = new Vector3(1.15f, 1.15f, 1.15f);
		tween.duration	 = 1.0f;
		tween.method = UITweener.Method.EaseOut;
		tween.callWhenFinished = "OnFinalAnimeFinished";
		tween.eventReceiver = gameObject;
		tween.Play(true);
	}

	public void OnFinalAnimeFinished()
	{
		TweenScale tween = Utils.GetScale(gameObject);
		tween.Reset();
		tween.from = new Vector3(1.15f, 1.15f, 1.15f);
		tween.to = new Vector3(1, 1, 1);
		tween.duration	 = 0.15f;
		tween.callWhenFinished = string.Empty;
		tween.eventReceiver = null;
		tween.Play(true);		
	}
}
