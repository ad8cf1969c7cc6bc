using UnityEngine;

public class Utils
{
	/// <summary>
	/// The object's TweenScale, added when it has none.
	/// </summary>
	public static TweenScale GetScale(GameObject go)
	{
		TweenScale tween = go.GetComponent<TweenScale>();
		if (tween == null)
		{
			tween = go.AddComponent<TweenScale>();
		}
		return tween;
	}

	public static TweenRotation GetRotation(GameObject go)
	{
		TweenRotation tween = go.GetComponent<TweenRotation>();
		if (tween == null)
		{
			tween = go.AddComponent<TweenRotation>();
		}
		return tween;
	}

	/// <summary>
	/// Loads the picture at path from Resources onto the sprite's material.
	/// </summary>
	public static Texture SetSpriteTexture(tk2dSprite sprite, string path)
	{
		Texture texture = Resources.Load(path) as Texture;
		sprite.renderer.material.mainTexture = texture;
		return texture;
	}

	public static void SetSprite(tk2dSprite sprite, string path)
	{
		SetSpriteTexture(sprite, path);
	}
}
