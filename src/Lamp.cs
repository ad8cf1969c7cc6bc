using UnityEngine;

/// <summary>
/// One candle of the Lights Out board at its row and column; lit and unlit show as two sprites.
/// </summary>
public class Lamp : MonoBehaviour
{
	public int row;
	public int col;

	/// <summary>
	/// The sprite on the lamp's own object, which also holds the lamp's button.
	/// </summary>
	public tk2dSprite sprite;

	private bool isOn;

	void Awake()
	{
		sprite = GetComponent<tk2dSprite>();
	}

	public void Init(int row, int col)
	{
		this.row = row;
		this.col = col;
	}

	public void on()
	{
		isOn = true;
		sprite.SetSprite("lamp_on");
	}

	public void off()
	{
		isOn = false;
		sprite.SetSprite("lamp_off");
	}

	public void invert()
	{
		if (isOn)
			off();
		else
			on();
	}

	public bool isOff()
	{
		return !isOn;
	}
}
