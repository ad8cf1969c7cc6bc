/*
 * Static helpers that add a fresh tween component to a GameObject on each call, set its start, end
 * and duration, and play it at once. AddTransition returns its tween, so a caller can change style
 * or easing afterwards.
 */
using UnityEngine;

public class Anime : MonoBehaviour
{		
	public static void AddScale(GameObject go, float fromScale, float toScale, float duration)
	{
		TweenScale tween = go.AddComponent<TweenScale>();
		
		tween.from = new Vector3(fromScale, fromScale, fromScale);
		
		tween.to = new Vector3(toScale, toScale, toScale);
		
		tween.duration = duration;
		
		tween.Play(true);
	}

	public static void AddScale(GameObject go, Vector3 fromScale, Vector3 toScale, float duration)
	{
		TweenScale tween = go.AddComponent<TweenScale>();
		
		tween.from = fromScale;
		
		tween.to = toScale;
		
		tween.duration = duration;
		
		tween.Play(true);
	}
	
	/// <summary>
	/// Built through TweenAlpha.Create instead of AddComponent, and played without the forward flag
	/// the other helpers pass.
	/// </summary>
	public static void AddAlpha(GameObject go, float fromAlpha, float toAlpha, float duration)
	{
		TweenAlpha tween = TweenAlpha.Create(go);
		
		tween.fromAlpha = fromAlpha;
		
		tween.toAlpha = toAlpha;
		
		tween.duration = duration;
		
		tween.Play();
	}
	
	public static TweenPosition AddTransition(GameObject go, Vector3 from, Vector3 to, float duration)
	{
		TweenPosition tween = go.AddComponent<TweenPosition>();

		tween.from = from;

		tween.to = to;

		tween.duration = duration;

		tween.Play(true);

		return tween;
	}
}
