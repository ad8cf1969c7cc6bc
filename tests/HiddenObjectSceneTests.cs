/*
 * Checks SceneGame's parts one by one: item hit boxes with their hint and removal animations, the
 * hint star ring, toast and glass timings, alignment and anti-scale on a taller screen, and
 * pressed buttons. Messages go in through Host.Send or direct method calls. Time is then moved on
 * with Engine.Run or single Engine.Step frames before each check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The SceneGame scene's own parts.</summary>
public class HiddenObjectSceneTests : SceneTest
{
	[Fact]
	public void ItemsHitTheirBoxAndAnimateForAHintAndOnRemoval()
	{
		Host.Start("SceneGame");
		HOItem item = Get<HOItem>("Item1");
		// The box takes in (200, 300) and (200, 265) but not x 140 or y 255.
		Assert.True(item.contains(200, 300) && item.contains(200, 265));
		Assert.False(item.contains(140, 300) || item.contains(200, 255));

		item.ShowHint();
		Engine.Step();
		tk2dSprite sprite = item.GetComponent<tk2dSprite>();
		// One frame into a hint, the item turns yellowish with blue below 0.1, grows past 1.45 and
		// moves forward to z −3. After 3 s its colour and scale are back to 1.
		Assert.True(sprite.color.b < 0.1f && item.transform.localScale.x > 1.45f);
		Assert.Equal(-3f, item.transform.localPosition.z);
		Engine.Run(3f);
		Assert.Equal(1f, sprite.color.b, 3);
		Assert.Equal(1f, item.transform.localScale.x, 3);

		HOItem other = Get<HOItem>("Item2");
		other.Destroy();
		Engine.Step();
		Assert.True(other.transform.localScale.x > 1.09f);
		// Removal first swells the item past 1.09 and fades it almost out by 2.9 s. By 3.1 s the
		// object is gone from the scene.
		Engine.Run(2.9f);
		Assert.InRange(other.GetComponent<tk2dSprite>().color.a, 0f, 0.05f);
		Engine.Run(0.2f);
		Assert.Null(Engine.Find("Item2"));
	}

	[Fact]
	public void HintStarsFlyInToARingAndOutAgain()
	{
		Host.Start("SceneGame");
		Host.Send("Hint", "Show", "300", "400");
		// Twelve stars, Star_0 to Star_11, fly in around the point given to Show.
		Transform[] stars = Enumerable.Range(0, 12).Select(n => Engine.Find("Star_" + n).transform).ToArray();
		Engine.Run(1.2f);
		Vector3 centre = new Vector3(300, 400, -10);
		// At 1.2 s the stars ring the point at about 100 units with z −10. At 2.9 s they are more
		// than 300 away, and 0.2 s later they are parked at z 10.
		Assert.All(stars, s => Assert.InRange(Vector3.Distance(centre, s.localPosition), 97f, 103f));
		Engine.Run(1.7f);
		Assert.All(stars, s => Assert.True(Vector3.Distance(centre, s.localPosition) > 300));
		Engine.Run(0.2f);
		Assert.All(stars, s => Assert.Equal(10f, s.localPosition.z));
	}

	[Fact]
	public void ToastShowsItsTextForThreeSecondsAndGlassForFive()
	{
		Host.Start("SceneGame");
		Assert.False(Shown("Glass"));
		Host.Send("Glass", "Show");
		Host.Send("Toast", "Show", "Found");
		Assert.Equal("Found", Get<tk2dTextMesh>("Toast").text);
		Transform toast = Engine.Find("Toast").transform;
		Engine.Run(2f);
		// The second text, sent at 2 s, keeps the toast down at 4.5 s. The glass shown at 0 is
		// still up at 4.5 s and gone by its fifth second.
		Host.Send("Toast", "Show", "Again");
		Engine.Run(2.5f);
		float low = toast.localPosition.y;
		Assert.True(low < 900);
		Assert.True(Shown("Glass"));
		Engine.Run(1f);
		Assert.False(Shown("Glass"));
		Assert.True(toast.localPosition.y > low);
	}

	[Fact]
	public void AlignmentAndAntiscaleFollowTheScreensAspect()
	{
		// The expected 1.2 is 0.75 / 0.625, the aspect of 768 by 1024 over that of 800 by 1280.
		Host.Execute("screen 800 1280");
		Host.Start("SceneGame");
		Assert.Equal(new Vector3(50 * 1.2f + 10, 620, -2), Engine.Find("AlignLeft").transform.localPosition);
		Assert.Equal(new Vector3(768 - 50 * 1.2f - 10 + 200, 600, -2), Engine.Find("AlignRight").transform.localPosition);
		Assert.Equal(1.2f, Get<tk2dSprite>("AntiscaleSprite").scale.x, 3);
		Assert.Contains("AntiscalePlain (384, 700, -2) scale=(1.2, 1, 1)", Host.Dump());
	}

	[Fact]
	public void ButtonsShowTheirPressUntilReleased()
	{
		Host.Start("SceneGame");
		// Pressing at (150, 150) sinks the button 5 units, and releasing brings it back to 150.
		Engine.Mouse(new Vector2(150, 150), true, false);
		Engine.Step();
		Assert.Equal(145f, Engine.Find("TouchableButton").transform.localPosition.y);
		Engine.Mouse(new Vector2(150, 150), false, true);
		Engine.Step();
		Assert.Equal(150f, Engine.Find("TouchableButton").transform.localPosition.y);

		// The image button swaps its icon sprite to icon_down while pressed and back to icon_up on
		// release.
		Engine.Mouse(new Vector2(300, 150), true, false);
		Engine.Step();
		Assert.Equal("icon_down", Get<tk2dSprite>("ImageIcon").spriteName);
		Engine.Mouse(new Vector2(300, 150), false, true);
		Engine.Step();
		Assert.Equal("icon_up", Get<tk2dSprite>("ImageIcon").spriteName);
	}
}
