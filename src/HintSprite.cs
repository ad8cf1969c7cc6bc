/*
 * Plays a three-second star burst around a point. Show places COUNT large stars evenly on the
 * outer ring and COUNT small stars at random angles with random speed factors. Update then spins
 * them while the radius shrinks to the inner ring, holds and grows back, and finally parks them at
 * z 10.
 */
using UnityEngine;

public class HintSprite : MonoBehaviour {
	private const int COUNT = 12;
	
	private const int RADIUS_MIN = 100;
	private const int RADIUS_MAX = 600;
	
	private const float ANIME_TIME = 3;
	private const float FLY_TIME = 1;
	
	public Transform[] stars;
	public Transform[] starsSmall;
	
	private Vector3 position = new Vector3(0, 0, -3);
	
	private float[] velocity;
	private float[] velocitySmall;
	
	private float cx;
	private float cy;
	
	private float show_time;
	private float last_time;
	
	private bool showMe;

	/// <summary>
	/// The arrays are allocated here, so Show must not run before Start. stars and starsSmall need
	/// at least COUNT entries.
	/// </summary>
	void Start() {
		velocity = new float[COUNT];
		velocitySmall = new float[COUNT];
	}
	
	void Update() {
		if (showMe) {
			show_time += Time.deltaTime;
			
			if (show_time < ANIME_TIME) {
				showMe = true;
				// The angle grows by 500 degrees per second, and the large stars are spaced 360 /
				// 12 = 30 degrees apart.
				float d = show_time * 500;
				float r = RADIUS_MIN;
				
				// The radius eases from 600 to 100 in the first second as 100 + 500 * (1 - t)^2,
				// which is 225 at t = 0.5. It stays at 100 until t = 2, then mirrors back out (225
				// at t = 2.5).
				if (show_time <= FLY_TIME) {
					r = RADIUS_MIN + (RADIUS_MAX - RADIUS_MIN) * Mathf.Pow(1 - show_time / FLY_TIME, 2);
				} else if (show_time <= ANIME_TIME - FLY_TIME) {
					r = RADIUS_MIN;
				} else {
					r = RADIUS_MIN + (RADIUS_MAX - RADIUS_MIN) * Mathf.Pow((show_time - (ANIME_TIME - FLY_TIME)) / FLY_TIME, 2);
				}
				
				for (int i = 0; i < COUNT; i++) {
					float v = velocity[i];
					position.x = cx + r * v * Mathf.Cos(Mathf.Deg2Rad * d);
					position.y = cy + r * v * Mathf.Sin(Mathf.Deg2Rad * d);
					stars[i].localPosition = position;
						
					d += 360 / COUNT;
					
					// Small stars turn the opposite way, with angle and radius scaled by their own
					// factor, so each keeps its own pace.
					float dd = -d * velocitySmall[i];
					float rr = r * velocitySmall[i];
					
					position.x = cx + rr * Mathf.Cos(Mathf.Deg2Rad * dd);
					position.y = cy + rr * Mathf.Sin(Mathf.Deg2Rad * dd);
					
					starsSmall[i].localPosition = position;
				}
			} else {
				showMe = false;
				position.z = 10;
				for (int i = 0; i < COUNT; i++) {
					stars[i].localPosition = position;
					starsSmall[i].localPosition = position;
				}
			}
		}
	}
	
	public void Show(float x, float y) {
		cx = x;
		cy = y;
		
		show_time = 0;

		float d = 0;
		position.z = -10;
		
		for (int i = 0; i < COUNT; i++) {
			position.x = cx + RADIUS_MAX * Mathf.Cos(Mathf.Deg2Rad * d);
			position.y = cy + RADIUS_MAX * Mathf.Sin(Mathf.Deg2Rad * d);
			stars[i].localPosition = position;
			velocity[i] = RND.Range(98, 102) / 100f;
			
			d += 360 / COUNT;
			
			float r = RND.Range(0, 360 * 10);
			position.x = cx + RADIUS_MAX * Mathf.Cos(Mathf.Deg2Rad * r);
			position.y = cy + RADIUS_MAX * Mathf.Sin(Mathf.Deg2Rad * r);
			starsSmall[i].localPosition = position;
			velocitySmall[i] = RND.Range(70, 130) / 100f;
		}
		
		showMe = true;
	}
}
