/*
 * Represents one findable item. init stores its Item and builds a hit rectangle, contains tests
 * points against that rectangle, ShowHint plays a yellow flash with a shrinking scale pulse, and
 * Destroy plays a fading version of the pulse before the object is removed after three seconds.
 */
using UnityEngine;

public class HOItem  : MonoBehaviour {
	
	//--------------------------------------
	#region Named from the inspector
	//--------------------------------------
	
	//--------------------------------------
	#endregion
	//--------------------------------------
	
	//--------------------------------------
	#region Inspector options
	//--------------------------------------
	[HideInInspector] public Item item;
	[HideInInspector] public HOItem hiddenObject;
	
	[HideInInspector] public bool isShadow;
	/// <summary>
	/// This field hides the inherited name property, so init's assignment does not rename the
	/// GameObject.
	/// </summary>
	[HideInInspector] public string name;	
	[HideInInspector] public int index;	
	//--------------------------------------
	#endregion
	//--------------------------------------
	
	//--------------------------------------
	#region Internal variables
	//--------------------------------------
	private Rect rect;
	private Transform trans;
	private float destroyTime;
	private tk2dSprite sprite;
	
	/// <summary>
	/// Rest scale captured on the first animation, with zero meaning not yet captured, so later
	/// pulses start from the rest size rather than from a scale partway through a tween.
	/// </summary>
	private Vector3 localScale = Vector3.zero;
	
	//--------------------------------------
	#endregion
	//--------------------------------------
		
	//--------------------------------------
	#region Unity functions
	//--------------------------------------
	void Awake() {
		trans = transform;
		sprite = GetComponent<tk2dSprite>();
	}
	//--------------------------------------
	#endregion
	//--------------------------------------
	//--------------------------------------
	#region Internal functions
	//--------------------------------------
	public void init(string name, int index, Transform position, Bounds bounds, Item item) {
		this.name = name;
		this.index = index;

		// The rectangle's top-right corner is the position plus the bounds' half extents, and each
		// side is at least 60. Position (100, 200) with size (40, 80) gives a rectangle from (60,
		// 160) that is 60 by 80.
		float x = position.localPosition.x + bounds.extents.x;
		float y = position.localPosition.y + bounds.extents.y;
		float width = Mathf.Max(bounds.size.x, 60);
		float height = Mathf.Max(bounds.size.y, 60);
		rect = new Rect(x - width, y - height, width, height);
		
		this.item = item;
	}
	
	public void init(Item item) {
		this.item = item;
	}
	
	public void ShowHint() {
		if (localScale == Vector3.zero) {
			localScale = transform.localScale;
		}
		Anime(3, 255);
	}
	
	private void Anime(float duration, float toAlpha) {
		TweenColor tc = TweenColor.Create(gameObject);
		tc.fromColor = Color.yellow;
		tc.toColor = Color.white;
		tc.toColor.a = toAlpha;
		tc.duration = duration;
		tc.Play();
		
		TweenScale ts = gameObject.GetComponent<TweenScale>();
		if (ts == null) {
			ts = gameObject.AddComponent<TweenScale>();
		}
		ts.Reset();
		if (localScale == Vector3.zero) {
			localScale = transform.localScale;
		}
		// Destroy uses a small 0.1 overshoot with alpha 0, and the hint uses 0.5 with full alpha.
		if (toAlpha == 0) {
			ts.from = new Vector3(localScale.x + 0.1f, localScale.y + 0.1f, localScale.z + 0.1f);		
		} else {
			ts.from = new Vector3(localScale.x + 0.5f, localScale.y + 0.5f, localScale.z + 0.5f);		
		}
		ts.to = localScale;
		ts.duration = duration;
		ts.Play(true);

		Vector3 position = transform.localPosition;
		transform.localPosition = new Vector3(position.x, position.y, -3);
	}
	
	public void SetShadowMaterial(Material material) {
		gameObject.renderer.material = material;
	}
	
	public bool contains(float x, float y) {
		return rect.Contains(new Vector2(x, y));
	}
	
	public void Destroy() {
		Anime(3, 0);
		// Inside this method the two-argument call resolves to Unity's Object.Destroy, which
		// removes the object when the three-second tweens end.
		Destroy(gameObject, 3);
	}
	
	//--------------------------------------
	#endregion
	//--------------------------------------
	
}
