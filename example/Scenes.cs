// The example's scene builders, one per scene name, registered with the engine stand-in so that
// Application.LoadLevel builds them. Each builds what the scene's scripts expect in their fields.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the calls that a scene's own controller makes once the scene has started.
/// </summary>
public class SceneStart : MonoBehaviour
{
	public Action calls;

	void Start()
	{
		calls();
	}
}

public static class Scenes
{
	public static void RegisterAll()
	{
		Engine.Register(MiniGame.TIC_TAC_TOE.scene, TicTacToe);
		Engine.Register(MiniGame.LIGHTS_OUT.scene, LightsOut);
		Engine.Register(MiniGame.CONNECT_ME.scene, Connect);
		Engine.Register(MiniGame.UNBLOCK_ME.scene, Unblock);
		Engine.Register(MiniGame.FOUR_IN_A_ROW.scene, FourInARow);
		Engine.Register(MiniGame.SLIDERS.scene, Sliders);
		Engine.Register(MiniGame.MAZES.scene, Mazes);
		Engine.Register(MiniGame.MEMORY_TEST.scene, MemoryTest);
		Engine.Register(MiniGame.RIGHT_ORDER.scene, Numbers);
		Engine.Register("SceneMap", Map);
		Engine.Register("SceneGame", HiddenObjects);
		Engine.Register("SceneBanner", Banner);
	}

	public static GameObject Obj(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static BoxCollider Box(GameObject go, float width, float height)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1f);
		return box;
	}

	public static tk2dSprite Sprite(GameObject go, string name)
	{
		go.AddComponent<MeshRenderer>();
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		sprite.SetSprite(name);
		return sprite;
	}

	/// <summary>
	/// A prefab that shows a sprite.
	/// </summary>
	public static GameObject Prefab(string name, string sprite)
	{
		GameObject go = Engine.Prefab(name);
		Sprite(go, sprite);
		return go;
	}

	public static tk2dTextMesh Text(GameObject go, string text)
	{
		tk2dTextMesh mesh = go.AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// The camera and the sound, music and touch players that every scene holds.
	/// </summary>
	public static void Common()
	{
		Obj("Camera", null, 384, 512, -100).AddComponent<Camera>();
		GameObject sound = Obj("SoundManager", null, 0, 0, 0);
		sound.AddComponent<AudioSource>();
		SoundManager sounds = sound.AddComponent<SoundManager>();
		sounds.click = new AudioClip("click");
		sounds.win = new AudioClip("win");
		sounds.step = new AudioClip("step");
		sounds.error = new AudioClip("error");
		GameObject music = Obj("MusicManager", null, 0, 0, 0);
		music.AddComponent<AudioSource>();
		MusicManager musics = music.AddComponent<MusicManager>();
		musics.music = new AudioClip("main_theme");
		musics.musicMini = new AudioClip("mini_theme");
		Obj("TouchController", null, 0, 0, 0).AddComponent<TouchController>();
	}

	/// <summary>
	/// A full-screen dialog in front of the scene, hidden until shown.
	/// </summary>
	public static ControllerCommonDialog Dialog(string name)
	{
		GameObject go = Obj(name, null, 384, 512, -50);
		Box(go, 768, 1024);
		go.SetActive(false);
		return go.AddComponent<ControllerCommonDialog>();
	}

	/// <summary>
	/// The shared pieces of a mini-game scene: the common players, the controller on a board object
	/// named "Game" whose collider covers the screen, the four dialogs and solvedText.
	/// </summary>
	public static T Shell<T>() where T : ControllerMiniGame, new()
	{
		Common();
		GameObject board = Obj("Game", null, 384, 512, 0);
		Box(board, 768, 1024);
		T game = board.AddComponent<T>();
		game.dialogSkip = Dialog("DialogSkip");
		game.dialogRestart = Dialog("DialogRestart");
		game.dialogComplete = Dialog("DialogComplete");
		game.dialogLoading = Dialog("DialogLoading");
		game.solvedText = Text(Obj("SolvedText", game.dialogComplete.transform, 0, 200, -1), string.Empty);
		return game;
	}

	/// <summary>
	/// Cell_c_r, column c and row r from the top, is centred at screen (234 + 150 c, 662 - 150 r);
	/// it is sprites{r}[c], with i = r and j = c.
	/// </summary>
	public static void TicTacToe()
	{
		MiniGameTicTacToe game = Shell<MiniGameTicTacToe>();
		game.parent = Obj("Board", null, 384, 512, -1).transform;
		TicTacToeSprite[][] rows = { game.sprites0 = new TicTacToeSprite[3], game.sprites1 = new TicTacToeSprite[3], game.sprites2 = new TicTacToeSprite[3] };
		for (int r = 0; r < 3; r++)
		{
			for (int c = 0; c < 3; c++)
			{
				GameObject cell = Obj("Cell_" + c + "_" + r, game.parent, -150 + 150 * c, 150 - 150 * r, 0);
				Sprite(cell, string.Empty);
				Box(cell, 140, 140);
				TicTacToeSprite sprite = rows[r][c] = cell.AddComponent<TicTacToeSprite>();
				sprite.i = r;
				sprite.j = c;
				sprite.game = game;
			}
		}
		game.animeLine = Obj("Line", game.parent, 0, 0, -5);
		game.animeLine.AddComponent<TrailRenderer>().enabled = false;
		game.animeLine.SetActive(false);
	}

	/// <summary>
	/// Lamp row r, column c is centred at screen (179, 279, 381, 485, 591 for c; 712 - 100 r).
	/// </summary>
	public static void LightsOut()
	{
		MiniGameLightsOut game = Shell<MiniGameLightsOut>();
		game.parent = Obj("Board", null, 384, 512, -1).transform;
		game.lampPrefab = Prefab("Lamp", "lamp_off");
		game.lampPrefab.AddComponent<tk2dButton>();
		Box(game.lampPrefab, 90, 90);
		game.lampPrefab.AddComponent<Lamp>();
	}

	/// <summary>
	/// Cell column c, row r is centred at screen (60 + 80 c, 746 - 80 r).
	/// </summary>
	public static void Connect()
	{
		MiniGameConnect game = Shell<MiniGameConnect>();
		game.parent = Obj("Board", null, 300, 506, -1).transform;
		game.ballPrefab = Prefab("Ball", "ball");
		game.ballPrefab.AddComponent<ConnectBallSprite>();
		game.ballSmallPrefab = Prefab("BallSmall", "ball_small");
		game.ballSmallPrefab.AddComponent<ConnectBallSprite>();
		game.connectPrefab = Prefab("Connector", "connector");
	}

	/// <summary>
	/// Cell column c, row r (from the top) is centred at screen (134 + 100 c, 762 - 100 r).
	/// </summary>
	public static void Unblock()
	{
		MiniGameUnblock game = Shell<MiniGameUnblock>();
		game.parent = Obj("Board", null, 384, 512, -1).transform;
		game.blockPrefab = Prefab("Block", "block");
		game.blockPrefab.AddComponent<UnblockSprite>();
	}

	/// <summary>
	/// Column c is tapped at screen x 114 + 90 c, y 242 to 782.
	/// </summary>
	public static void FourInARow()
	{
		MiniGameFour game = Shell<MiniGameFour>();
		game.parent = Obj("Board", null, 384, 512, -1).transform;
		game.ballPrefab = Prefab("Disc", "disc");
		game.ballPrefab.AddComponent<FourBall>();
		for (int c = 0; c < GameBoard.BoardWidth; c++)
		{
			GameObject column = Obj("Column_" + c, game.parent, -270 + 90 * c, 0, -1);
			Box(column, 90, 540);
			ColumnSprite sprite = column.AddComponent<ColumnSprite>();
			sprite.game = game;
			sprite.column = c;
		}
	}

	/// <summary>
	/// The tile at row r, column c is centred at screen (193 + 127 c, 700 - 127 r).
	/// </summary>
	public static void Sliders()
	{
		MiniGameSliders game = Shell<MiniGameSliders>();
		game.parent = Obj("Board", null, 384, 512, -1).transform;
		game.slidePrefab = Prefab("Slide", "tile");
		game.slidePrefab.AddComponent<tk2dButton>();
		Box(game.slidePrefab, 120, 120);
		SlideSprite slide = game.slidePrefab.AddComponent<SlideSprite>();
		slide.text = Text(game.slidePrefab, string.Empty);
		slide.sprite = game.slidePrefab;
	}

	/// <summary>
	/// The maze's 15 by 21 posts, 40 units apart, start at screen (104, 112); the ball runs in the
	/// 14 by 20 cells between them, cell (a, b) centred at screen (124 + 40 a, 132 + 40 b).
	/// </summary>
	public static void Mazes()
	{
		MiniGameMazes game = Shell<MiniGameMazes>();
		game.parent = Obj("Board", null, 84, 92, -1).transform;
		// Wall pieces half a cell long, from a post at a cell's corner to the middle of its edge.
		game.mazeLeftPrefab = Prefab("MazeLeft", "maze_left");
		Box(game.mazeLeftPrefab, 6, 20);
		game.mazeTopPrefab = Prefab("MazeTop", "maze_top");
		Box(game.mazeTopPrefab, 20, 6);
		game.mazeBallPrefab = Prefab("MazeBall", "ball");
		Box(game.mazeBallPrefab, 30, 30);
		game.mazeBallPrefab.AddComponent<Rigidbody>();
		game.mazeBallPrefab.AddComponent<BallSprite>();
		game.mazeStarPrefab = Prefab("Star", "star");
		Box(game.mazeStarPrefab, 30, 30).isTrigger = true;
	}

	/// <summary>
	/// Twenty cards named Card_0 to Card_19; card n is centred at screen (159 + 150 (n % 4),
	/// 812 - 150 (n / 4)).
	/// </summary>
	public static T[] Cards<T>() where T : MonoBehaviour, new()
	{
		Transform board = Obj("Board", null, 384, 512, -1).transform;
		T[] cards = new T[20];
		for (int n = 0; n < cards.Length; n++)
		{
			GameObject card = Obj("Card_" + n, board, -225 + 150 * (n % 4), 300 - 150 * (n / 4), 0);
			Sprite(card, "card");
			Box(card, 140, 140);
			cards[n] = card.AddComponent<T>();
		}
		return cards;
	}

	public static void MemoryTest()
	{
		MiniGameMemoryTest game = Shell<MiniGameMemoryTest>();
		game.cards = Cards<MemorySprite>();
		foreach (MemorySprite card in game.cards)
		{
			card.icon = Sprite(Obj("Icon", card.transform, 0, 0, -1), string.Empty);
		}
	}

	public static void Numbers()
	{
		MiniGameNumberOrder game = Shell<MiniGameNumberOrder>();
		game.cards = Cards<NumberSprite>();
		foreach (NumberSprite card in game.cards)
		{
			card.text = Text(card.gameObject, string.Empty);
		}
	}

	/// <summary>
	/// A button: sprite, tk2dButton and collider, at a place in front of the map.
	/// </summary>
	public static GameObject Button(string name, Transform parent, float x, float y, string sprite)
	{
		GameObject go = Obj(name, parent, x, y, -1);
		Sprite(go, sprite);
		go.AddComponent<tk2dButton>();
		Box(go, 80, 60);
		return go;
	}

	/// <summary>
	/// The map scene: the corner menu with its dialogs, options, the sound and music buttons, the
	/// level dialog and the services. The level dialog's target stands for the map's controller,
	/// which is not among the scripts: it has no receiver for the mode messages.
	/// </summary>
	public static void Map()
	{
		Common();

		ButtonMenu menu = Obj("ButtonMenu", null, 718, 974, -10).AddComponent<ButtonMenu>();
		Sprite(menu.gameObject, "menu");
		menu.arrow = Obj("Arrow", menu.transform, 0, 0, -1);
		Sprite(menu.arrow, "arrow");
		menu.panel = Obj("MenuPanel", null, 818, 1074, -10);
		Sprite(menu.panel, "menu_panel");
		menu.social = Obj("Social", null, 0, 0, 0).AddComponent<Social>();
		menu.dialogOptions = Dialog("DialogOptions");
		menu.dialogHelp = Dialog("DialogHelp");
		menu.dialogRate = Dialog("DialogRate");
		menu.dialogShare = Dialog("DialogShare");
		menu.dialogShare.gameObject.AddComponent<DialogShare>();
		Obj("DialogCloser", null, 0, 0, 0).AddComponent<DialogCloser>().dialog = menu.dialogHelp;

		DialogOptions options = menu.dialogOptions.gameObject.AddComponent<DialogOptions>();
		options.iconSoundFx = Sprite(Obj("IconSound", options.transform, 100, 100, -1), "v");
		options.iconMusic = Sprite(Obj("IconMusic", options.transform, 100, 0, -1), "v");
		options.iconRelaxMode = Sprite(Obj("IconRelax", options.transform, 100, -100, -1), "v");
		options.dialogReset = Dialog("DialogReset");

		SoundButton sound = Obj("SoundButton", null, 60, 974, -10).AddComponent<SoundButton>();
		sound.icon = Sprite(Obj("SoundIcon", sound.transform, 0, 0, -1), string.Empty);
		sound.enabledImage = "sound_on";
		sound.disabledImage = "sound_off";
		MusicButton music = Obj("MusicButton", null, 140, 974, -10).AddComponent<MusicButton>();
		music.icon = Sprite(Obj("MusicIcon", music.transform, 0, 0, -1), string.Empty);
		music.enabledImage = "music_on";
		music.disabledImage = "music_off";

		LevelDialog();

		Analitics analitics = Obj("Analitics", null, 0, 0, 0).AddComponent<Analitics>();
		analitics.android_id = "ANDROID-ID";
		analitics.ios_id = "IOS-ID";
		Obj("Crittercism", null, 0, 0, 0).AddComponent<Crittercism>();
		Obj("Banner", null, 384, 40, -10).AddComponent<Banner>();

		DraggablePanel panel = MapPanel();
		TopShelf shelf = Obj("TopShelf", null, 384, TopShelf.CLOSED_Y, -15).AddComponent<TopShelf>();
		Sprite(shelf.gameObject, "shelf");
		Box(shelf.gameObject, 768, 200);
		WidgetHorizontalScrollView strip = IconStrip();
		HorizontalScrollView list = Obj("ScrollList", null, 84, 300, -5).AddComponent<HorizontalScrollView>();
		list.child = Obj("ScrollChild", list.transform, 0, 0, 0).transform;
		Sprite(list.child.gameObject, "list");

		// What the map's controller calls once the scene has started.
		Obj("SceneStart", null, 0, 0, 0).AddComponent<SceneStart>().calls = () =>
		{
			panel.init(1920, 2048, 768, 1024, 2);
			strip.Init(new List<ShelfItem> { new ShelfItem("com.example.puzzles", "puzzles.png"), new ShelfItem("com.example.cards", "cards.png"), new ShelfItem("com.example.words", "words.png") }, "shelf", true);
		};
	}

	/// <summary>
	/// The map, named MapPanel, centred at (300, 512) with a collider over its 1920 by 2048 units;
	/// a tap sends OnMapTap to MapTarget, which stands for the map's controller. Black is the
	/// overlay of search mode 4.
	/// </summary>
	public static DraggablePanel MapPanel()
	{
		GameObject go = Obj("MapPanel", null, 300, 512, 0);
		Sprite(go, "map");
		Box(go, 1920, 2048);
		DraggablePanel panel = go.AddComponent<DraggablePanel>();
		panel.InGameMode = true;
		panel.targetObject = Obj("MapTarget", null, 0, 0, 0);
		panel.messageName = "OnMapTap";
		panel.black = Obj("Black", go.transform, 0, 0, -6).transform;
		Sprite(panel.black.gameObject, "black");
		panel.black.gameObject.SetActive(false);
		return panel;
	}

	/// <summary>
	/// The icon strip, named IconStrip, along the bottom of the screen: its lower 140 units scroll
	/// the icons (300 wide), the band above slides the strip.
	/// </summary>
	public static WidgetHorizontalScrollView IconStrip()
	{
		GameObject go = Obj("IconStrip", Obj("Shelf", null, 0, 430, -20).transform, 300, -600, 0);
		BoxCollider box = Box(go, 768, 170);
		box.center = new Vector3(84, 85, 0);
		WidgetHorizontalScrollView strip = go.AddComponent<WidgetHorizontalScrollView>();
		strip.content = Obj("Content", go.transform, 0, 0, -1).transform;
		strip.itemPrefab = Prefab("ShelfIcon", "icon");
		strip.itemPrefab.GetComponent<tk2dSprite>().size = new Vector3(300, 120, 0);
		strip.itemPrefab.AddComponent<ShelfIcon>();
		return strip;
	}

	/// <summary>
	/// The level dialog, named DialogLevel, with its four mode buttons, glows, stars, locks and
	/// texts; each mode's message is OnPlayMode1 to OnPlayMode4, and Dismiss's OnDismiss.
	/// </summary>
	public static SelectGameDialog LevelDialog()
	{
		GameObject go = Obj("DialogLevel", null, 384, 512, -40);
		SelectGameDialog dialog = go.AddComponent<SelectGameDialog>();
		Transform t = go.transform;
		GameObject[] buttons = new GameObject[4];
		GameObject[] lights = new GameObject[4];
		GameObject[] locks = new GameObject[4];
		tk2dTextMesh[] captions = new tk2dTextMesh[4];
		tk2dSprite[] stars = new tk2dSprite[4];
		for (int m = 0; m < 4; m++)
		{
			float y = 150 - 100 * m;
			buttons[m] = Button("ButtonPlay" + (m + 1), t, 0, y, "button_mode");
			lights[m] = Obj("Lights" + (m + 1), t, 0, y, 1);
			Sprite(lights[m], "glow");
			lights[m].SetActive(false);
			locks[m] = Obj("Locked" + (m + 1), buttons[m].transform, -60, 0, -1);
			Sprite(locks[m], "lock");
			captions[m] = Text(Obj("TextMode" + (m + 1), buttons[m].transform, 0, 5, -1), "Mode " + (m + 1));
			captions[m].gameObject.AddComponent<MeshRenderer>();
			stars[m] = Sprite(Obj("Star" + (m + 1), t, -150 + 100 * m, 300, -1), "star");
		}
		dialog.buttonPlay1 = buttons[0];
		dialog.buttonPlay2 = buttons[1];
		dialog.buttonPlay3 = buttons[2];
		dialog.buttonPlay4 = buttons[3];
		dialog.lights1 = lights[0];
		dialog.lights2 = lights[1];
		dialog.lights3 = lights[2];
		dialog.lights4 = lights[3];
		dialog.button2 = buttons[1].GetComponent<MeshRenderer>();
		dialog.button3 = buttons[2].GetComponent<MeshRenderer>();
		dialog.button4 = buttons[3].GetComponent<MeshRenderer>();
		dialog.text2 = captions[1].GetComponent<MeshRenderer>();
		dialog.text3 = captions[2].GetComponent<MeshRenderer>();
		dialog.text4 = captions[3].GetComponent<MeshRenderer>();
		dialog.locked2 = locks[1];
		dialog.locked3 = locks[2];
		dialog.locked4 = locks[3];
		locks[0].SetActive(false);
		dialog.star1 = stars[0];
		dialog.star2 = stars[1];
		dialog.star3 = stars[2];
		dialog.star4 = stars[3];
		dialog.buttonDismiss = Button("ButtonDismiss", t, 0, -300, "button_dismiss");
		dialog.lightsDismiss = Obj("LightsDismiss", t, 0, -300, 1);
		dialog.lightsDismiss.SetActive(false);
		dialog.textDismiss = Text(Obj("TextDismiss", dialog.buttonDismiss.transform, 0, 0, -1), "Dismiss");
		dialog.textLevelGo = Obj("TextLevelGo", t, 0, 400, -1);
		dialog.textLevel = Text(Obj("TextLevel", dialog.textLevelGo.transform, 0, 0, 0), string.Empty);
		dialog.textLevelShadow = Text(Obj("TextLevelShadow", dialog.textLevelGo.transform, 2, -2, 1), string.Empty);
		dialog.textTimeGo = Obj("TextTimeGo", t, 0, 400, -1);
		dialog.textTimeGo.SetActive(false);
		dialog.textResult = Text(Obj("TextResult", t, 0, 250, -1), string.Empty);
		dialog.textResultShadow = Text(Obj("TextResultShadow", dialog.textResult.transform, 2, -2, 1), string.Empty);
		dialog.textResult.gameObject.SetActive(false);
		dialog.particles = Obj("Particles", t, 0, 0, -2);
		dialog.particles.SetActive(false);
		dialog.tipsText = Obj("TipsText", t, 0, -400, -1);
		Text(dialog.tipsText, "Tip: look closer");
		dialog.tipsText.SetActive(false);
		dialog.target = Obj("LevelTarget", null, 0, 0, 0);
		dialog.message1 = "OnPlayMode1";
		dialog.message2 = "OnPlayMode2";
		dialog.message3 = "OnPlayMode3";
		dialog.message4 = "OnPlayMode4";
		dialog.messageDismiss = "OnDismiss";
		return dialog;
	}

	/// <summary>
	/// The hidden-object scene's own parts; the scene's controller, which is not among the scripts,
	/// would call HOItem.init for its items, as SceneStart does here.
	/// </summary>
	public static void HiddenObjects()
	{
		Common();
		HOItem[] items = new HOItem[3];
		Vector3[] sizes = { new Vector3(100, 40, 0), new Vector3(40, 40, 0), new Vector3(120, 80, 0) };
		for (int n = 0; n < items.Length; n++)
		{
			GameObject go = Obj("Item" + (n + 1), null, 200 + 150 * n, 300, 0);
			Sprite(go, "item" + (n + 1)).size = sizes[n];
			items[n] = go.AddComponent<HOItem>();
		}

		HintSprite hint = Obj("Hint", null, 0, 0, 0).AddComponent<HintSprite>();
		hint.stars = new Transform[12];
		hint.starsSmall = new Transform[12];
		for (int n = 0; n < 12; n++)
		{
			hint.stars[n] = Obj("Star_" + n, hint.transform, 0, 0, 10).transform;
			Sprite(hint.stars[n].gameObject, "star");
			hint.starsSmall[n] = Obj("StarSmall_" + n, hint.transform, 0, 0, 10).transform;
			Sprite(hint.starsSmall[n].gameObject, "star_small");
		}

		Sprite(Obj("Glass", null, 384, 512, -8), "glass").gameObject.AddComponent<GlassSprite>();
		ToastSprite toast = Obj("Toast", null, 384, 1150, -9).AddComponent<ToastSprite>();
		toast.text = Text(toast.gameObject, string.Empty);

		AlignLeft left = Sprite(Obj("AlignLeft", null, 0, 600, -2), "left").gameObject.AddComponent<AlignLeft>();
		left.offset = new Vector3(10, 20, 0);
		AlignRight right = Sprite(Obj("AlignRight", null, 0, 600, -2), "right").gameObject.AddComponent<AlignRight>();
		right.offset = new Vector3(-10, 0, 0);
		right.hideAfterStart = true;
		right.hideOffset = new Vector3(200, 0, 0);
		Sprite(Obj("AntiscaleSprite", null, 384, 800, -2), "wide").gameObject.AddComponent<Antiscale>().isTk2dSprite = true;
		Obj("AntiscalePlain", null, 384, 700, -2).AddComponent<Antiscale>();

		ThumbleweedParent across = Obj("TumbleweedAcross", null, 0, 0, -5).AddComponent<ThumbleweedParent>();
		across.isLeftRight = true;
		ThumbleweedParent swing = Obj("TumbleweedSwing", null, 0, 0, -5).AddComponent<ThumbleweedParent>();
		swing.isUpDown = true;
		Obj("Wheel", null, 600, 900, -2).AddComponent<InfiniteRotation>();
		Sprite(Obj("Tile", null, 600, 600, -2), "tile").gameObject.AddComponent<TileSprite>();

		Button("TouchableButton", null, 150, 150, "button").AddComponent<TouchableButton>().pressOffset = new Vector3(0, -5, 0);
		ImageButton image = Button("ImageButton", null, 300, 150, "button").AddComponent<ImageButton>();
		image.icon = Sprite(Obj("ImageIcon", image.transform, 0, 0, -1), "icon_up");
		image.defaultImage = "icon_up";
		image.pressedImage = "icon_down";
		Obj("Effects", null, 0, 0, 0).AddComponent<EffectCreator>();

		Obj("SceneStart", null, 0, 0, 0).AddComponent<SceneStart>().calls = () =>
		{
			for (int n = 0; n < items.Length; n++)
			{
				items[n].init("item" + (n + 1), n, items[n].transform, items[n].GetComponent<tk2dSprite>().GetUntrimmedBounds(), new Item());
			}
		};
	}

	public static void Banner()
	{
		Obj("Camera", null, 384, 512, -100).AddComponent<Camera>();
		Obj("Banner", null, 384, 512, 0).AddComponent<BannerController>();
	}
}
