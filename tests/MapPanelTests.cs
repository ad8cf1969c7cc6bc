/*
 * Covers the SceneMap scene's map panel, top shelf, icon strip and scroll list. Drags go through
 * Host.Drag, and single-frame mouse or touch input goes through Engine.Mouse or Engine.Touches
 * followed by Engine.Step. Each position is read only after enough Engine.Run time for the motion
 * to come to rest. Settings.MODE is static across tests, so the black-mode test restores it to 1
 * in a finally block.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The SceneMap scene's map panel, top shelf, icon strip and scroll list.</summary>
public class MapPanelTests : SceneTest
{
	private static Transform Panel { get { return Engine.Find("MapPanel").transform; } }

	private static void Pinch(float from, float to)
	{
		// One finger stays at (200, 500) while a second goes down `from` pixels to its right and
		// moves to `to`. Pinch(100, 400) zooms in and Pinch(400, 100) zooms out.
		Engine.Touches(new Touch(0, new Vector2(200, 500), TouchPhase.Began));
		Engine.Step();
		Engine.Touches(new Touch(0, new Vector2(200, 500), TouchPhase.Stationary), new Touch(1, new Vector2(200 + from, 500), TouchPhase.Began));
		Engine.Step();
		Engine.Touches(new Touch(0, new Vector2(200, 500), TouchPhase.Stationary), new Touch(1, new Vector2(200 + to, 500), TouchPhase.Moved));
		Engine.Step();
		Engine.Touches(new Touch(0, new Vector2(200, 500), TouchPhase.Ended), new Touch(1, new Vector2(200 + to, 500), TouchPhase.Ended));
		Engine.Step();
		Engine.Run(1f);
	}

	[Fact]
	public void MapPanelPansFlingsToRestAndATapSendsTheMapPoint()
	{
		Host.Start("SceneMap");
		Host.Drag(150, 500, 250, 550);
		Vector3 released = Panel.localPosition;
		// A drag of +100, +50 leaves the panel right of and above (300, 512), the place Reset
		// returns it to.
		Assert.True(released.x > 300 && released.y > 512);
		// The panel goes on moving after release, then rests somewhere within 1.3 s.
		Engine.Run(0.3f);
		Vector3 flung = Panel.localPosition;
		Assert.True(flung.x > released.x);
		Engine.Run(1f);
		Vector3 rest = Panel.localPosition;
		Engine.Run(0.5f);
		Assert.Equal(rest, Panel.localPosition);

		Host.Tap(150, 600);
		// The map point is the screen point less the panel position, divided by its scale. With
		// the panel at (300, 512) and scale 1, a tap at (150, 600) gives (−150, 88).
		Vector3 point = new Vector3(150 - rest.x, 600 - rest.y, 0) / Panel.localScale.x;
		Assert.Equal("error: SendMessage OnMapTap has no receiver! (" + point + ")", Lines.Last());
	}

	[Fact]
	public void MapPanelKeepsItsPaddedBoundsAndZoomLimits()
	{
		Host.Start("SceneMap");
		// Overlong drags either way stop at the padded bounds (926, 990) and (−158, 34).
		Host.Drag(150, 500, 1650, 2000);
		Engine.Run(2f);
		Assert.Equal(new Vector3(926, 990, 0), Panel.localPosition);
		Host.Drag(600, 900, -1400, -1500);
		Engine.Run(2f);
		Assert.Equal(new Vector3(-158, 34, 0), Panel.localPosition);

		Host.Send("MapPanel", "ZoomInStart");
		Engine.Run(3f);
		Assert.Equal(2f, Panel.localScale.x, 2);
		Host.Send("MapPanel", "ZoomOutStart");
		Engine.Run(3f);
		Host.Send("MapPanel", "ZoomFinish");
		// The least zoom is 1024 over 2048 less twice the 34 padding: 1024 / 1980, about 0.517.
		float least = 1024f / (2048 - 2 * 34);
		Assert.Equal(least, Panel.localScale.x, 2);

		// Pinches are clamped to the same limits as the zoom buttons, 2 and about 0.517.
		Pinch(100, 400);
		Assert.Equal(2f, Panel.localScale.x, 2);
		Pinch(400, 100);
		Assert.Equal(least, Panel.localScale.x, 2);

		Host.Send("MapPanel", "Reset");
		Assert.Equal(new Vector3(300, 512, 0), Panel.localPosition);
	}

	[Fact]
	public void BlackModeDragsTheOverlayWithoutZoomAndAPressBehindAButtonIsIgnored()
	{
		Settings.MODE = 4;
		try
		{
			Host.Start("SceneMap");
			// This drag starts behind a button, so the black overlay keeps its rest place (0, 0,
			// −6).
			Host.Drag(384, 662, 584, 662);
			Engine.Run(1f);
			Assert.Equal(Vector3.zero, Engine.Find("Black").transform.localPosition - new Vector3(0, 0, -6));

			// In mode 4 a drag moves only the black overlay, to within half a unit of (256, 200).
			// The panel keeps its place, and a pinch leaves its scale at 1.
			Host.Drag(150, 500, 750, 700);
			Engine.Run(1.5f);
			Assert.True(Vector3.Distance(new Vector3(256, 200, -6), Engine.Find("Black").transform.localPosition) < 0.5f);
			Assert.Equal(new Vector3(300, 512, 0), Panel.localPosition);
			Pinch(100, 400);
			Assert.Equal(1f, Panel.localScale.x);

			Host.Send("MapPanel", "Reset");
			Assert.Equal(new Vector3(0, 0, -6), Engine.Find("Black").transform.localPosition);
			Assert.Equal(new Vector3(300, 512, 0), Panel.localPosition);
		}
		finally
		{
			Settings.MODE = 1;
		}
	}

	[Fact]
	public void TopShelfOpensAndClosesOnATap()
	{
		Host.Start("SceneMap");
		Transform shelf = Engine.Find("TopShelf").transform;
		Assert.Equal(TopShelf.CLOSED_Y, shelf.localPosition.y);
		// A tap near the top at y 1015 opens the shelf, and a tap at 950 closes it again.
		Host.Tap(384, 1015);
		Engine.Run(1f);
		Assert.Equal(TopShelf.OPENED_Y, shelf.localPosition.y, 1);
		Host.Tap(384, 950);
		Engine.Run(1f);
		Assert.Equal(TopShelf.CLOSED_Y, shelf.localPosition.y, 1);
	}

	[Fact]
	public void TopShelfFollowsADragWithinItsLimitsAndSettlesOnRelease()
	{
		Host.Start("SceneMap");
		Transform shelf = Engine.Find("TopShelf").transform;
		Engine.Mouse(new Vector2(384, 1015), true, false);
		Engine.Step();
		// Dragged 10 pixels a frame down to 615, the shelf goes no lower than one unit past
		// OPENED_Y, and release settles it there.
		for (int y = 1005; y >= 615; y -= 10)
		{
			Engine.Mouse(new Vector2(384, y), false, false);
			Engine.Step();
		}
		Assert.InRange(shelf.localPosition.y, TopShelf.OPENED_Y, TopShelf.OPENED_Y + 1);
		Engine.Mouse(new Vector2(384, 615), false, true);
		Engine.Step();
		Engine.Run(1f);
		Assert.Equal(TopShelf.OPENED_Y, shelf.localPosition.y, 1);

		// A 100-pixel upward drag closes the open shelf.
		Host.Drag(384, 900, 384, 1000);
		Engine.Run(1f);
		Assert.Equal(TopShelf.CLOSED_Y, shelf.localPosition.y, 1);
	}

	[Fact]
	public void IconStripScrollsSlidesAndOpensAnIconsStorePage()
	{
		Host.Start("SceneMap");
		Transform content = Engine.Find("Content").transform;
		Transform[] icons = Engine.Scene.Where(o => o.GetComponent<ShelfIcon>() != null).Select(o => o.transform).ToArray();
		// The three icons sit 300 apart under Content.
		Assert.Equal(new[] { -150f, 150f, 450f }, icons.Select(t => t.localPosition.x));
		Assert.All(icons, t => Assert.Same(content, t.parent));
		Engine.Run(1.5f);

		// A press at (450, 70) lands on the middle icon, which shrinks to 0.9. Release restores
		// it, clicks and opens its store page.
		Engine.Mouse(new Vector2(450, 70), true, false);
		Engine.Step();
		Assert.Equal(0.9f, icons[1].localScale.x);
		Engine.Mouse(new Vector2(450, 70), false, true);
		Engine.Step();
		Assert.Equal(1f, icons[1].localScale.x);
		Assert.Equal(new[] { "sound: click", "url: market://details?id=com.example.cards" }, Lines.Skip(Lines.Length - 2));

		// The three icons span 900, so a left drag stops at 768 − 900 = −132, and a right drag
		// stops at 0.
		Host.Drag(600, 70, 100, 70);
		Engine.Run(2f);
		Assert.Equal(768 - 900, content.localPosition.x, 0);
		Host.Drag(100, 70, 700, 70);
		Engine.Run(2f);
		Assert.Equal(0, content.localPosition.x, 0);

		// After 5 more seconds the strip sits at y −430. A downward drag of 100 sends it to −600.
		Engine.Run(5f);
		Transform strip = Engine.Find("IconStrip").transform;
		Assert.Equal(-430, strip.localPosition.y, 0);
		Host.Drag(384, 155, 384, 55);
		Engine.Run(3f);
		Assert.Equal(-600, strip.localPosition.y, 0);
	}

	[Fact]
	public void ScrollListFollowsItsDragAndCoastsBack()
	{
		Host.Start("SceneMap");
		Transform child = Engine.Find("ScrollChild").transform;
		// The child follows the touch 200 units right, then coasts back to 0 within 2 s after
		// release.
		Host.Send("ScrollList", "onTouchDown", "100", "400");
		Host.Send("ScrollList", "onTouchMove", "300", "400");
		Assert.Equal(200, child.localPosition.x, 0);
		Host.Send("ScrollList", "onTouchUp", "300", "400");
		Engine.Run(2f);
		Assert.Equal(0, child.localPosition.x, 0);
		HorizontalScrollView list = Get<HorizontalScrollView>("ScrollList");
		// Contains takes in (100, 400) but not (100, 700), which lies outside the list.
		Assert.True(list.Contains(new Vector3(100, 400, 0)));
		Assert.False(list.Contains(new Vector3(100, 700, 0)));
	}
}
