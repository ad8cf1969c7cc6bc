// Stand-in for 2D Toolkit: sprites and text meshes hold what they would draw (no renderer), and a
// button reacts to presses on its own collider.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	/// <summary>The untrimmed size of the sprite at scale 1; the host may set it.</summary>
	public Vector3 size = new Vector3(100f, 100f, 0f);
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
	public string spriteName = string.Empty;

	public void SetSprite(string name) { spriteName = name; }

	public Bounds GetUntrimmedBounds() { return new Bounds(Vector3.zero, Vector3.Scale(size, scale)); }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;

	/// <summary>Builds the mesh for the text; nothing is drawn here.</summary>
	public void Commit() { }

	public void ForceBuild() { }
}

/// <summary>
/// A press on its own collider with nothing in front of it: ButtonDownEvent; the release:
/// ButtonUpEvent, and ButtonPressedEvent when released over it.
/// </summary>
public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);

	[field: System.NonSerialized] public event ButtonHandlerDelegate ButtonDownEvent;
	[field: System.NonSerialized] public event ButtonHandlerDelegate ButtonUpEvent;
	[field: System.NonSerialized] public event ButtonHandlerDelegate ButtonPressedEvent;

	public float targetScale = 1.1f;

	private bool pressed;

	private bool Over()
	{
		RaycastHit hit;
		return Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == gameObject;
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0) && Over())
		{
			pressed = true;
			if (ButtonDownEvent != null) ButtonDownEvent(this);
		}
		else if (Input.GetMouseButtonUp(0) && pressed)
		{
			pressed = false;
			if (ButtonUpEvent != null) ButtonUpEvent(this);
			if (Over() && ButtonPressedEvent != null) ButtonPressedEvent(this);
		}
	}
}
