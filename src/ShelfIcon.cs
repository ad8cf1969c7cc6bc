using UnityEngine;

/// <summary>
/// An icon of the strip: shrinks while pressed and opens its item's store page on a click.
/// </summary>
public class ShelfIcon : MonoBehaviour
{
	private ShelfItem item;
	private tk2dSprite sprite;

	public void Init(ShelfItem item, string dataPath)
	{
		this.item = item;
		sprite = GetComponent<tk2dSprite>();
		Utils.SetSprite(sprite, dataPath + Constants.DELIMER + item.icon);
	}

	/// <summary>
	/// Whether the point, in the strip's coordinates, lies on the icon.
	/// </summary>
	public bool Contains(Vector2 position)
	{
		Vector3 extents = sprite.GetUntrimmedBounds().extents;
		Vector3 center = transform.localPosition;
		return Mathf.Abs(position.x - center.x) < extents.x && Mathf.Abs(position.y - center.y) < extents.y;
	}

	public void OnTouchDown()
	{
		transform.localScale = new Vector3(0.9f, 0.9f, 1f);
	}

	public void OnTouchUp()
	{
		transform.localScale = Vector3.one;
	}

	public void OnClick()
	{
		SoundManager.PlayClick();
		AFServerLib.OpenDetails(item.package);
	}
}
