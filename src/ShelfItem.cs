/// <summary>
/// One entry of the icon strip: the store package it opens and its icon file.
/// </summary>
public class ShelfItem
{
	public string package;
	public string icon;

	public ShelfItem(string package, string icon)
	{
		this.package = package;
		this.icon = icon;
	}
}
