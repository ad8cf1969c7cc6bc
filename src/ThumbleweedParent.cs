/*
 * In Awake, picks random extents and adds position tweens: a looping sweep from -x to x, a
 * ping-pong bob up to y2 with ease in and out, or both.
 */
using UnityEngine;

public class ThumbleweedParent: MonoBehaviour
{
	public bool isLeftRight;

	public bool isUpDown;

	public float x;
	public float y;
	public float y2;
	public float duration;

	void Awake() {
		TweenPosition tween = null;

		x = RND.Range(1000, 2000);
		y = RND.Range(0, 1700) - 850;
		y2 = RND.Range(75, 125);

		if(isLeftRight)
		{
			// Duration grows with x and shrinks with the random divisor: x = 1500 over 1000 gives
			// 45 seconds.
			duration = 30 * x / RND.Range(750, 1250);
			tween = Anime.AddTransition(gameObject, new Vector3(-x, y, -5), new Vector3(x, y, -5), duration);
			tween.style = UITweener.Style.Loop;
		}

		if(isUpDown)
		{
			duration = 2 * y2 / RND.Range(75, 125);
			tween = Anime.AddTransition(gameObject, new Vector3(0, 0, 0), new Vector3(0, y2, 0), duration);
			tween.style = UITweener.Style.PingPong;
			tween.method = UITweener.Method.EaseInOut;
		}	
	}
}
