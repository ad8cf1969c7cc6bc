/*
 * Show activates the object and tweens its scale up; the tween then calls OnShown here, which
 * sends message to target. Hide tweens it down, and OnHidden deactivates it. ShowImmediate skips
 * the tween.
 */
using UnityEngine;

/// <summary>
/// A dialog that scales in and out. Once it is in, it sends message to target when both are set.
/// </summary>
public class ControllerCommonDialog : MonoBehaviour
{
	public GameObject target;
	public string message;

	private const float DURATION = 0.3f;

	public void Show()
	{
		gameObject.SetActive(true);
		Animate(new Vector3(0.01f, 0.01f, 1f), Vector3.one, "OnShown");
	}

	public void ShowImmediate()
	{
		gameObject.SetActive(true);
		TweenScale tween = gameObject.GetComponent<TweenScale>();
		if (tween != null)
		{
			tween.enabled = false;
		}
		// Disabling the tween first stops a running one from overwriting this scale.
		transform.localScale = Vector3.one;
	}

	public void Hide()
	{
		// Starting from the current scale lets a Hide during a Show shrink from wherever it is.
		Animate(transform.localScale, new Vector3(0.01f, 0.01f, 1f), "OnHidden");
	}

	private void Animate(Vector3 from, Vector3 to, string callback)
	{
		TweenScale tween = Utils.GetScale(gameObject);
		tween.Reset();
		tween.from = from;
		tween.to = to;
		tween.duration = DURATION;
		tween.method = UITweener.Method.EaseOut;
		// OnShown and OnHidden are called on this object.
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = callback;
		tween.Play(true);
	}

	void OnShown()
	{
		if (target != null && !string.IsNullOrEmpty(message))
		{
			target.SendMessage(message);
		}
	}

	void OnHidden()
	{
		gameObject.SetActive(false);
	}
}
