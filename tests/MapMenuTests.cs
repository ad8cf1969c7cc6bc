/*
 * Exercises the SceneMap scene's corner menu, options dialog, level dialog and analytics. Most
 * steps call a scene object's handler by name with Host.Send. The tests then read sprite names,
 * PlayerPrefs keys and the output lines logged for sounds, music, links, loaded levels and errors.
 * A message sent with no receiver shows up as an error line, which shows which play or dismiss
 * message went out. Settings.LEVEL is static across tests, so the level tests put it back to 1 in
 * a finally block even when an assertion fails.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The SceneMap scene's menus, options, level dialog and services.</summary>
public class MapMenuTests : SceneTest
{
	/// <summary>
	/// Opened, the panel sits 250 left of and 250 below this point.
	/// </summary>
	private static readonly Vector3 PanelClosed = new Vector3(818, 1074, -10);

	[Fact]
	public void CornerMenuOpensOnStartAndATapSlidesItClosedAndOpen()
	{
		Host.Start("SceneMap");
		Transform panel = Engine.Find("MenuPanel").transform;
		Transform arrow = Engine.Find("Arrow").transform;
		Assert.Equal(PanelClosed, panel.localPosition);
		// On start the panel slides open within 0.1 s and the arrow turns to 180.
		Engine.Run(0.1f);
		Assert.Equal(PanelClosed - new Vector3(250, 250, 0), panel.localPosition);
		Assert.Equal(180f, arrow.eulerAngles.z);

		// Two clicks in a row leave the menu closed, and is_opened is stored as 0.
		Host.Send("ButtonMenu", "OnClick");
		Host.Send("ButtonMenu", "OnClick");
		Engine.Run(0.6f);
		Assert.Equal(PanelClosed, panel.localPosition);
		Assert.Equal(0f, arrow.eulerAngles.z);
		Assert.Equal(0, PlayerPrefs.GetInt("is_opened", 1));

		Host.Send("ButtonMenu", "OnClick");
		float farthest = 0;
		// Over 30 frames the button passes out to x 728 before it settles at 718, ten short of
		// that.
		for (int frame = 0; frame < 30; frame++)
		{
			Engine.Step();
			farthest = Mathf.Max(farthest, Engine.Find("ButtonMenu").transform.localPosition.x);
		}
		Assert.Equal(728f, farthest);
		Assert.Equal(new Vector3(718, 974, -10), Engine.Find("ButtonMenu").transform.localPosition);
		Assert.Equal(PanelClosed - new Vector3(250, 250, 0), panel.localPosition);
		Assert.Equal(1, PlayerPrefs.GetInt("is_opened", 0));

		Host.Send("ButtonMenu", "OnClickHelp");
		Host.Send("ButtonMenu", "OnClickRate");
		Assert.True(Shown("DialogHelp") && Shown("DialogRate"));
		// Confirming the rate dialog closes it within 0.4 s and opens the market page for
		// Settings.PACKAGE_NAME.
		Host.Send("ButtonMenu", "RateOk");
		Engine.Run(0.4f);
		Assert.False(Shown("DialogRate"));
		Assert.Contains("url: market://details?id=" + Settings.PACKAGE_NAME, Lines);
		Host.Send("ButtonMenu", "OnClickShare");
		Assert.StartsWith("url: mailto:", Lines.Last());
		Assert.Contains(Settings.PACKAGE_NAME, Lines.Last());
	}

	[Fact]
	public void OptionsAndButtonsSwitchSoundMusicAndRelax()
	{
		Host.Start("SceneMap");
		Host.Send("ButtonMenu", "OnClickOptions");
		Assert.Equal("v", Get<tk2dSprite>("IconSound").spriteName);
		// With sound switched off, a later click handler logs no sound line at all, which is what
		// the empty Lines proves.
		ClearLines();
		Host.Send("DialogOptions", "OnSoundClick");
		Host.Send("ButtonMenu", "OnClickHelp");
		Assert.Empty(Lines);
		Assert.Equal("x", Get<tk2dSprite>("IconSound").spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("sound_fx", 1));

		// Music toggles stop, then play, the main theme.
		Host.Send("DialogOptions", "OnMusicClick");
		Host.Send("DialogOptions", "OnMusicClick");
		Assert.Equal(new[] { "music: stop main_theme", "music: play main_theme" }, Lines);
		Host.Send("DialogOptions", "OnRelaxClick");
		Assert.Equal(1, PlayerPrefs.GetInt("is_relax", 0));
		Assert.Equal("v", Get<tk2dSprite>("IconRelax").spriteName);
		Host.Send("DialogOptions", "OnResetClick");
		Assert.True(Shown("DialogReset"));

		// SoundButton turns sound back on, so its own click is heard. MusicButton stores music as
		// 0 and stops the theme.
		Host.Send("SoundButton", "OnCheck");
		Assert.Equal("sound_on", Get<tk2dSprite>("SoundIcon").spriteName);
		Assert.Equal("sound: click", Lines.Last());
		Host.Send("MusicButton", "OnCheck");
		Assert.Equal("music_off", Get<tk2dSprite>("MusicIcon").spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		Assert.Equal("music: stop main_theme", Lines.Last());

		// The closer hides the open help dialog within 0.3 s.
		Host.Send("DialogCloser", "OnCloseClick");
		Engine.Run(0.3f);
		Assert.False(Shown("DialogHelp"));
	}

	[Fact]
	public void LevelDialogShowsTheLevelStarsAndTheModeToPlay()
	{
		Settings.LEVEL = 3;
		try
		{
			// Only mode 1 of level 3 is solved, so one gold star shows. Mode 2, the next to play,
			// gets the lights and the 1.2 scale.
			PlayerPrefs.SetInt("level_3_mode_1", 1);
			Host.Start("SceneMap");
			Host.Send("DialogLevel", "Prepare", "true");
			Assert.Equal("Level 3", Get<tk2dTextMesh>("TextLevel").text);
			Assert.Equal(new[] { "star", "star_black", "star_black", "star_black" }, Enumerable.Range(1, 4).Select(m => Get<tk2dSprite>("Star" + m).spriteName));
			Engine.Run(1f);
			Assert.True(Shown("Lights2"));
			Assert.Equal(1.2f, Engine.Find("ButtonPlay2").transform.localScale.x, 3);
			Assert.Equal(0.8f, Engine.Find("ButtonPlay1").transform.localScale.x, 3);
			Assert.Equal(0.7f, Engine.Find("ButtonDismiss").transform.localScale.x, 3);
			// PlayMode3 logs nothing, while PlayMode2 and ClickDismiss each forward a message that
			// has no receiver.
			Host.Send("DialogLevel", "PlayMode3");
			Host.Send("DialogLevel", "PlayMode2");
			Host.Send("DialogLevel", "ClickDismiss");
			Assert.Equal(new[] { "error: SendMessage OnPlayMode2 has no receiver!", "error: SendMessage OnDismiss has no receiver!" }, Lines.Where(l => l.Contains("SendMessage")));

			// With all four modes solved, dismiss reads Next Level. The fourth star fades in from
			// alpha 0 to 1 within 1.5 s.
			for (int m = 2; m <= 4; m++) PlayerPrefs.SetInt("level_3_mode_" + m, 1);
			Host.Send("DialogLevel", "Prepare", "false");
			Assert.Equal("Next Level", Get<tk2dTextMesh>("TextDismiss").text);
			Assert.Equal(0f, Get<tk2dSprite>("Star4").color.a);
			Engine.Run(1.5f);
			Assert.Equal(1f, Get<tk2dSprite>("Star4").color.a);
			Assert.True(Shown("LightsDismiss"));

			// The time-out count 4 is shown against Settings.ITEMS_TO_FIND, and the dismiss button
			// is hidden.
			Host.Send("DialogLevel", "OnTimeOut", "4");
			Assert.Equal("You found 4 items out of " + Settings.ITEMS_TO_FIND, Get<tk2dTextMesh>("TextResult").text);
			Assert.False(Shown("ButtonDismiss"));
		}
		finally
		{
			Settings.LEVEL = 1;
		}
	}

	[Fact]
	public void EachFirstUnsolvedModeLocksTheLaterOnesUnlessLockingIsOff()
	{
		Settings.LEVEL = 5;
		try
		{
			Host.Start("SceneMap");
			for (int solved = 0; solved <= 4; solved++)
			{
				if (solved > 0) PlayerPrefs.SetInt("level_5_mode_" + solved, 1);
				Host.Send("DialogLevel", "Prepare", "true");
				// Mode m is expected to be locked when m > solved + 1. With none solved, modes 2
				// to 4 are locked; with two solved, only mode 4.
				Assert.Equal(Enumerable.Range(2, 3).Select(m => m > solved + 1), Enumerable.Range(2, 3).Select(m => Shown("Locked" + m)));
			}

			// With search_mode_lock at 0 no mode is locked, even though mode 1 is stored unsolved.
			PlayerPrefs.SetInt("search_mode_lock", 0);
			PlayerPrefs.SetInt("level_5_mode_1", 0);
			Host.Start("SceneMap");
			Host.Send("DialogLevel", "Prepare", "true");
			Assert.False(Shown("Locked2") || Shown("Locked3") || Shown("Locked4"));
			Host.Send("DialogLevel", "PlayMode4");
			Assert.Contains("error: SendMessage OnPlayMode4 has no receiver!", Lines);
		}
		finally
		{
			Settings.LEVEL = 1;
		}
	}

	[Fact]
	public void AnalyticsLogsTheInstallOnceAndKeepsOneSession()
	{
		Host.Start("SceneMap");
		// The first start opens a session and logs both the install and the launch events.
		Assert.Equal(new[] { "analytics: start session ANDROID-ID IOS-ID", "error: EVENT: APP_INSTALLS", "error: EVENT: APP_LAUNCHES" }, Lines.Where(l => l.Contains("analytics") || l.Contains("EVENT")));
		ClearLines();
		// Reloading SceneMap keeps a single Analitics object and logs no second session or event.
		Application.LoadLevel("SceneMap");
		Engine.Run(0.1f);
		Assert.Single(Engine.Scene, o => o.GetComponent<Analitics>() != null);
		Assert.DoesNotContain(Lines, l => l.Contains("analytics") || l.Contains("EVENT"));

		// Engine.Reset ends the session. With APP_INSTALLS stored as 0, a new start logs only the
		// launch event.
		Engine.Reset();
		Assert.Equal("analytics: end session", Lines.Last());
		PlayerPrefs.SetInt(Analitics.APP_INSTALLS, 0);
		ClearLines();
		Host.Start("SceneMap");
		Assert.Equal(new[] { "analytics: start session ANDROID-ID IOS-ID", "error: EVENT: APP_LAUNCHES" }, Lines.Where(l => l.Contains("analytics") || l.Contains("EVENT")));

		// The crash-reporting messages become the two java calls. A loaded fullscreen banner goes
		// on to load SceneGame.
		Host.Send("Crittercism", "Initialize", "APP");
		Host.Send("Crittercism", "CrashTest");
		Host.Send("Banner", "OnFullscreenLoaded");
		Assert.Equal(new[] { "java: com.brinerel.unitymessaging.UnityMessaging.initCrittercism(APP)", "java: com.brinerel.unitymessaging.UnityMessaging.testCrash()" }, Lines.Where(l => l.StartsWith("java")));
		Assert.StartsWith("level: SceneGame", Lines.Last());
	}
}
