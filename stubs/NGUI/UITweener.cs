// Stand-in for NGUI's tweens: UITweener and the position, scale and rotation tweens. An enabled
// tween moves each Update by deltaTime/duration, eased by its method.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	/// <summary>
	/// This stub never reads steeperCurves, while NGUI uses it to make the eased curves steeper.
	/// </summary>
	public bool steeperCurves;
	public GameObject eventReceiver;
	public string callWhenFinished;

	private float factor;
	private float direction = 1f;

	/// <summary>Back to the start.</summary>
	public void Reset() { factor = direction > 0 ? 0f : 1f; }

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	private void Update()
	{
		factor += direction * (duration > 0f ? Time.deltaTime / duration : 1f);
		bool finished = false;
		if (style == Style.Loop && factor > 1f) factor -= 1f;
		else if (style == Style.PingPong && (factor > 1f || factor < 0f))
		{
			factor = factor > 1f ? 2f - factor : -factor;
			direction = -direction;
		}
		else if (factor >= 1f || factor <= 0f)
		{
			factor = Mathf.Clamp01(factor);
			finished = true;
		}
		OnUpdate(Ease(factor));
		if (finished)
		{
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
		}
	}

	private float Ease(float f)
	{
		if (method == Method.EaseIn) return 1f - Mathf.Cos(f * Mathf.PI / 2f);
		if (method == Method.EaseOut) return Mathf.Sin(f * Mathf.PI / 2f);
		if (method == Method.EaseInOut) return (1f - Mathf.Cos(f * Mathf.PI)) / 2f;
		return f;
	}

	/// <summary>Applies the tween at the eased factor, 0 at the start and 1 at the end.</summary>
	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.LerpUnclamped(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.LerpUnclamped(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float factor) { transform.eulerAngles = Vector3.LerpUnclamped(from, to, factor); }
}
