/// <summary>
/// A hidden object's data; HOItem only keeps it.
/// </summary>
public class Item
{
}
