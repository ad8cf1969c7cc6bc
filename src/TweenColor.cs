using UnityEngine;

/// <summary>
/// Tweens the colour of the object's tk2d sprite.
/// </summary>
public class TweenColor : UITweener
{
	public Color fromColor = Color.white;
	public Color toColor = Color.white;

	public static TweenColor Create(GameObject go)
	{
		return go.AddComponent<TweenColor>();
	}

	public void Play()
	{
		Play(true);
	}

	protected override void OnUpdate(float factor)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if (sprite != null)
		{
			sprite.color = Color.Lerp(fromColor, toColor, factor);
		}
	}
}
