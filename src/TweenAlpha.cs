using UnityEngine;

/// <summary>
/// Tweens the alpha of the object's tk2d sprite colour.
/// </summary>
public class TweenAlpha : UITweener
{
	public float fromAlpha = 1f;
	public float toAlpha = 1f;

	public static TweenAlpha Create(GameObject go)
	{
		return go.AddComponent<TweenAlpha>();
	}

	/// <summary>
	/// Sets the alpha at once.
	/// </summary>
	public static void Set(GameObject go, float alpha)
	{
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		if (sprite != null)
		{
			Color color = sprite.color;
			color.a = alpha;
			sprite.color = color;
		}
	}

	public void Play()
	{
		Play(true);
	}

	protected override void OnUpdate(float factor)
	{
		Set(gameObject, fromAlpha + (toAlpha - fromAlpha) * factor);
	}
}
