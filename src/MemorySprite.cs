/*
 * A memory card that opens on touch by snapping its Y rotation to 180 degrees and then reports
 * itself to the MiniGameMemoryTest given to Init. The game then closes it or pulses it. While the
 * card is open, forward is false, so further touches are ignored.
 */
using UnityEngine;

public class MemorySprite : MonoBehaviour
{
	public tk2dSprite icon;

	private MiniGameMemoryTest game;
	private Vector3 closed = new Vector3(0,0,0);
	private Vector3 opened = new Vector3(0,180,0);
	private bool forward = true;
	private float duration = 0.2f;
	
	public int index;
	
	/// <summary>
	/// Must run before the first touch, since OnForwardFinished calls through the stored game.
	/// </summary>
	public void Init(MiniGameMemoryTest game)
	{
		this.game = game;
	}

	public void OnTouchDown(Vector3 position)
	{
		if (forward)
		{
			forward = false;
			
			SoundManager.PlayClick();
			
			transform.eulerAngles = opened;
			OnForwardFinished();
		}
	}
	
	public void OnForwardFinished()
	{
		game.ActivateCard(this);
	}
	
	public void OnTouchMove(Vector3 position)
	{
	}

	public void OnTouchUp(Vector3 position)
	{
	}
	
	/// <summary>
	/// The half-second delay keeps a wrong pair visible. forward stays false until _Reverse runs,
	/// so touches in that gap do nothing.
	/// </summary>
	public void Reverse()
	{
		Invoke("_Reverse", 0.5f);
	}
	
	public void _Reverse()
	{
		transform.eulerAngles = closed;
		OnReverseFinished();
	}
	
	public void OnReverseFinished()
	{
		forward = true;
	}
	
	/// <summary>
	/// Grows the card to 1.15 over one second. OnFinalAnimeFinished then shrinks it back to 1 and
	/// clears the callback, so the pulse runs once.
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
	
	/// <summary>
	/// A 140 by 100 texture gives factors 0.5 and 1, so koef is 0.5 and the icon scale becomes 160.
	/// A texture within 70 by 100 leaves the scale as it is.
	/// </summary>
	public void SetTexture(Texture texture)
	{
		float scaleX = Mathf.Min(70f / texture.width, 1f);
		float scaleY = Mathf.Min(100f / texture.height, 1f);
		float koef = Mathf.Min(scaleX, scaleY);
		if (koef != 1)
			icon.scale = new Vector3(320f * koef, 320f * koef, 320f * koef);
	}
}
