// The example's scene builders, one per scene name, registered with the engine stand-in so that
// Application.LoadLevel builds them. Each builds what the scene's scripts expect in their fields.
using UnityEngine;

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
	/// Cell i, j (column, row) is centred at screen (234 + 150 i, 662 - 150 j).
	/// </summary>
	public static void TicTacToe()
	{
		MiniGameTicTacToe game = Shell<MiniGameTicTacToe>();
		game.parent = Obj("Board", null, 384, 512, -1).transform;
		TicTacToeSprite[][] columns = { game.sprites0 = new TicTacToeSprite[3], game.sprites1 = new TicTacToeSprite[3], game.sprites2 = new TicTacToeSprite[3] };
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				GameObject cell = Obj("Cell_" + i + "_" + j, game.parent, -150 + 150 * i, 150 - 150 * j, 0);
				Sprite(cell, string.Empty);
				Box(cell, 140, 140);
				TicTacToeSprite sprite = columns[i][j] = cell.AddComponent<TicTacToeSprite>();
				sprite.i = i;
				sprite.j = j;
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
		game.lampPrefab = Engine.Prefab("Lamp");
		Sprite(game.lampPrefab, "lamp_off");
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
		game.ballPrefab = Engine.Prefab("Ball");
		Sprite(game.ballPrefab, "ball");
		game.ballPrefab.AddComponent<ConnectBallSprite>();
		game.ballSmallPrefab = Engine.Prefab("BallSmall");
		Sprite(game.ballSmallPrefab, "ball_small");
		game.ballSmallPrefab.AddComponent<ConnectBallSprite>();
		game.connectPrefab = Engine.Prefab("Connector");
		Sprite(game.connectPrefab, "connector");
	}

	/// <summary>
	/// Cell column c, row r (from the top) is centred at screen (134 + 100 c, 762 - 100 r).
	/// </summary>
	public static void Unblock()
	{
		MiniGameUnblock game = Shell<MiniGameUnblock>();
		game.parent = Obj("Board", null, 384, 512, -1).transform;
		game.blockPrefab = Engine.Prefab("Block");
		Sprite(game.blockPrefab, "block");
		game.blockPrefab.AddComponent<UnblockSprite>();
	}

	/// <summary>
	/// Column c is tapped at screen x 114 + 90 c, y 242 to 782.
	/// </summary>
	public static void FourInARow()
	{
		MiniGameFour game = Shell<MiniGameFour>();
		game.parent = Obj("Board", null, 384, 512, -1).transform;
		game.ballPrefab = Engine.Prefab("Disc");
		Sprite(game.ballPrefab, "disc");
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
		game.slidePrefab = Engine.Prefab("Slide");
		Sprite(game.slidePrefab, "tile");
		game.slidePrefab.AddComponent<tk2dButton>();
		Box(game.slidePrefab, 120, 120);
		SlideSprite slide = game.slidePrefab.AddComponent<SlideSprite>();
		slide.text = Text(game.slidePrefab, string.Empty);
		slide.sprite = game.slidePrefab;
	}

	/// <summary>
	/// The maze's 15 by 21 cells of 40 units start at screen (84, 92).
	/// </summary>
	public static void Mazes()
	{
		MiniGameMazes game = Shell<MiniGameMazes>();
		game.parent = Obj("Board", null, 84, 92, -1).transform;
		game.mazeLeftPrefab = Engine.Prefab("MazeLeft");
		Sprite(game.mazeLeftPrefab, "maze_left");
		game.mazeTopPrefab = Engine.Prefab("MazeTop");
		Sprite(game.mazeTopPrefab, "maze_top");
		game.mazeBallPrefab = Engine.Prefab("MazeBall");
		Sprite(game.mazeBallPrefab, "ball");
		Box(game.mazeBallPrefab, 30, 30);
		game.mazeBallPrefab.AddComponent<Rigidbody>();
		game.mazeBallPrefab.AddComponent<BallSprite>();
		game.mazeStarPrefab = Engine.Prefab("Star");
		Sprite(game.mazeStarPrefab, "star");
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

	public static void Banner()
	{
		Obj("Camera", null, 384, 512, -100).AddComponent<Camera>();
		Obj("Banner", null, 384, 512, 0).AddComponent<BannerController>();
	}
}
