// The start: it does the engine's part and no more. It builds the two scenes in code, steps frames,
// and turns lines of standard input into the player's touches and the events that Unity's physics
// and NGUI's buttons would deliver. Art and sounds are blank placeholders.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Every command moves the game on by whole frames of FrameTime, so game time passes only when
/// input arrives. Debug.Log output from the game appears between the status lines on the console.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each Engine.Frame call advances Time.time by 1/30 of a second, so 30 frames make one game
	/// second.
	/// </summary>
	public const float FrameTime = 1f / 30f;
	/// <summary>
	/// Screen size in pixels, given to the camera and to AspectRatio. Tap coordinates are in these
	/// pixels, counted from the bottom left as Camera.ScreenToWorldPoint reads them.
	/// </summary>
	public const int Width = 1920;
	public const int Height = 1080;

	public static void Main(string[] args)
	{
		// The first argument, if any, names the save folder; otherwise the working directory is
		// used.
		Start(args.Length > 0 ? args[0] : ".");
		string line;
		// Reads until the end of input, so a piped file of commands runs through and the game
		// still saves on the way out.
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Run(line))
				{
					break;
				}
				Console.WriteLine(Status());
			}
			catch (Exception e)
			{
				// Bad numbers, missing words and unknown names or commands end up here, and the
				// loop goes on. Exceptions thrown inside the game's own methods are instead logged
				// by Engine.Send and never reach this handler.
				Console.WriteLine("Error: " + e.Message);
			}
		}
		// Reached on quit or at the end of input. Engine.Quit sends OnApplicationQuit to every
		// component still in the scene, which is where GameManager hands its state to SaveManager.
		Engine.Quit();
	}

	// Launches the game on a save folder and runs frames until MainGame and the coins it restores
	// have started.
	public static void Start(string saveFolder)
	{
		// Reset empties the scene, the queues and the scene builders and zeroes the clock, so a
		// second Start begins from nothing.
		Engine.Reset();
		Directory.CreateDirectory(saveFolder);
		// Set before any scene is built, so a component that reads it during Awake or Start sees
		// the chosen folder.
		Application.persistentDataPath = saveFolder;
		Engine.AddScene("Loader", BuildLoader);
		Engine.AddScene("MainGame", BuildMainGame);
		Engine.LoadLevel("Loader");
		AspectRatio.GetAspectRatio(Width, Height, true);
		// GameManager.instance is set by GameManager.Awake, which first runs once MainGame is
		// loaded and woken. The loop has no frame limit.
		while (!GameManager.instance)
		{
			Engine.Frame(FrameTime);
		}
		// A scene is loaded and woken at the end of a frame, so the next frame runs Start,
		// including GameManager.Start, which instantiates the saved coins. Those clones are not in
		// that frame's list and get their own Start one frame later.
		Engine.Frame(FrameTime);
		Engine.Frame(FrameTime);
	}

	// One input command; false for quit.
	public static bool Run(string line)
	{
		// An empty or blank line gives no words and falls to the default case, which throws.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.Length == 0 ? "" : word[0])
		{
			// Only the Update calls of the next frame see the press, because Frame clears it after
			// Update. With the shared frame at the end, a tap lasts two frames.
			case "tap":
				Engine.Press(float.Parse(word[1]), float.Parse(word[2]));
				Engine.Frame(FrameTime);
				break;
			case "wait":
				// Seconds become a rounded count of frames: wait 1 runs 30 frames and wait 0.01
				// runs none. Returning here skips the extra frame that the other commands get.
				for (int i = (int)Math.Round(float.Parse(word[1]) / FrameTime); i > 0; i--)
				{
					Engine.Frame(FrameTime);
				}
				return true;
			case "hit":
				// Stands in for physics: each component of the first object receives
				// OnCollisionEnter with a Collision naming the second object, whether or not the
				// two touch.
				Find(word[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(word[2]) });
				break;
			case "trigger":
				// Passes the second object's first Collider, BoxCollider and MeshCollider
				// included. For example, trigger Pointer 50 makes the spin wheel's pointer meet
				// the sector named 50.
				Find(word[1]).SendMessage("OnTriggerEnter", Find(word[2]).GetComponent<Collider>());
				break;
			case "press":
				// Stands in for an NGUI button: the third word is the method name sent to each
				// component of the object, and Engine.Send skips components that lack it.
				Find(word[1]).SendMessage(word[2]);
				break;
			case "show":
			case "hide":
				// Showing or hiding runs OnEnable or OnDisable on the object and its children,
				// through Engine.Wake and Engine.Sleep.
				Find(word[1]).SetActive(word[0] == "show");
				break;
			case "quit":
				return false;
			default:
				throw new ArgumentException("unknown command: " + line);
		}
		// Gives hit, trigger, press, show and hide one frame, so their effects pass through Update
		// before the status is printed.
		Engine.Frame(FrameTime);
		return true;
	}

	public static string Status()
	{
		ScoreManager score = ScoreManager.instance;
		GameManager game = GameManager.instance;
		TapManager tap = UnityEngine.Object.FindObjectOfType(typeof(TapManager)) as TapManager;
		// Here table is the number of coins in GameManager.CoinsList and bar is the TapManager's
		// count. FindObjectOfType looks only at active objects.
		return string.Format("coins {0} | score {1} | level {2} | mode {3} | table {4} | bar {5}", score.CoinsCount.text, score.Score.text, score.Level.text, game.gameMode, game.CoinsList.Count, tap.TapCount);
	}

	private static GameObject Find(string name)
	{
		// Unlike GameObject.Find, FindAny also finds inactive objects, so hidden panels can be
		// addressed. When names repeat, the object built first wins.
		GameObject go = Engine.FindAny(name);
		if (go == null)
		{
			throw new ArgumentException("no object named " + name);
		}
		return go;
	}

	/// <summary>
	/// While a scene is building, Engine.Wake does nothing, so objects made here are woken together
	/// by LoadLevel once the builder returns. An object made inactive stays unwoken until it is
	/// shown.
	/// </summary>
	private static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	private static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	private static UILabel Label(string name, string text, Transform parent = null)
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// A clip carries only a name and a fixed two-second length; playing it prints the name.
	/// </summary>
	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name, length = 2f };
	}

	private static void BuildLoader()
	{
		Add<AppMenu>("AppMenu");
		Add<InfoViewPanel>("InfoViewPanel");
		Add<AsyncLevelLoad>("AsyncLevelLoad");
	}

	private static void BuildMainGame()
	{
		// With orthographicSize 10, the view is 20 world units tall over 1080 pixels, which is 54
		// pixels a unit, centred on the origin.
		Camera camera = Add<Camera>("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.orthographicSize = 10f;
		camera.pixelWidth = Width;
		camera.pixelHeight = Height;
		Add<AdManager>("AdManager");
		Localisation localisation = Add<Localisation>("Localisation");
		// Both files must sit in a Languages folder beside the program; a missing file throws
		// while the scene builds.
		localisation.LandXML = new UnityEngine.Object[] { Language("English"), Language("Russian") };

		SoundManager sound = Add<SoundManager>("SoundManager");
		sound.BonusCollected = Clip("Sound_BonusXPCollected");
		sound.CoinTable = Clip("Sound_CoinOnTable");
		sound.CoinCollected = Clip("Sound_CoinCollected");
		sound.GiantActivated = Clip("Sound_GiantActivated");
		sound.LevelUp = Clip("Sound_Levelup");
		sound.PrizeGenerated = Clip("Sound_PrizeGenerated");
		sound.Regeneration = Clip("Sound_Regeneration");
		sound.PrizeCollected = Clip("Sound_PrizeCollected");
		sound.Shake = Clip("Sound_Shake");
		sound.OpenWall = Clip("Sound_OpenWall");
		sound.CloseWall = Clip("Sound_CloseWall");

		// Purse, score, level and the level-up view.
		ScoreManager score = Add<ScoreManager>("ScoreManager");
		// ScoreManager parses these texts as integers. A new game starts with 50 coins, score 0
		// and level 1.
		score.CoinsCount = Label("CoinsCount", "50");
		score.Score = Label("Score", "0");
		score.Level = Label("Level", "1");
		score.LevelBar = Add<UISlider>("LevelBar");
		GameObject levelUp = Make("LevelUp", null, false);
		score.levelUpView = levelUp.AddComponent<LevelUpView>();
		levelUp.AddComponent<LevelUpEffect>();
		levelUp.AddComponent<CloseThroughTime>();
		Add<CentralView>("CentralView");

		// The plate, the tap zone above it and the tap bar.
		GameManager game = Add<GameManager>("GameManager");
		game.MainBet = Make("Plate").transform;
		GameObject zone = Make("TapZone");
		zone.transform.position = new Vector3(0f, 5f, 0f);
		// The zone spans x from -8 to 8 and y from 3 to 7, which the camera maps to pixels 528 to
		// 1392 across and 702 to 918 up. So tap 960 810 hits its centre.
		zone.transform.localScale = new Vector3(16f, 4f, 1f);
		zone.AddComponent<BoxCollider>();
		zone.AddComponent<MeshRenderer>();
		game.TapZone = zone.AddComponent<TapZoneViewer>();
		TapManager tap = Add<TapManager>("TapManager");
		tap.TouchObjectTransform = zone.transform;
		tap.TargetFirstScreenTransform = Make("CoinDrop").transform;
		tap.TargetFirstScreenTransform.position = new Vector3(0f, 5f, 2f);
		tap.EnableBarImage = "TapOn";
		tap.DisableBarImage = "TapOff";
		for (int i = 1; i <= 5; i++)
		{
			UISprite slot = Add<UISprite>("TapSlot" + i);
			slot.spriteName = tap.EnableBarImage;
			tap.TapCoinsBar.Add(slot);
		}
		game.tapManager = tap;
		game.CoinAlert = Make("CoinAlert", null, false);
		game.CoinAlert.AddComponent<CoinAlertPanel>();
		game.CoinAlert.AddComponent<CloseThroughTime>();
		// Hidden until GameManager.Start finds a first play and shows it as WelcomeWindow. The
		// help button is handed the same object.
		GameObject help = Make("HelpWindow", null, false);
		help.AddComponent<SetGameMode>().setMode = SetGameMode.SetMode.Welcome;
		Add<HelpShow>("HelpButton").HelpGui = help;
		game.WelcomeWindow = help;

		// A coin prefab for each type; the edges that collect or lose coins; the bell.
		CoinManager coins = Add<CoinManager>("CoinManager");
		// Slot i holds the prefab whose CoinBase has type (CoinType)i, so CoinManager.CreateCoin
		// can index the array by a saved coin type.
		coins.CoinPrefabs = new GameObject[11];
		for (int i = 0; i < coins.CoinPrefabs.Length; i++)
		{
			GameObject coin = Make(((CoinBase.CoinType)i).ToString());
			coin.AddComponent<CoinBase>().cointType = (CoinBase.CoinType)i;
			coin.AddComponent<Rigidbody>();
			coin.AddComponent<MeshCollider>();
			if ((CoinBase.CoinType)i == CoinBase.CoinType.CoinPrize)
			{
				// Only the prize coin carries a particle child. Instantiate copies children, so
				// each prize clone gets its own.
				Add<ParticleSystem>("PrizeParticle", coin.transform);
			}
			// Prefab takes the coin and its children out of the scene, so the template is never
			// woken, updated or found by name; only its clones take part.
			coins.CoinPrefabs[i] = Engine.Prefab(coin);
		}
		Make("Receivecoin_Bet");
		Make("ReceiveFailedcoin_Bet");
		Bell bell = Add<Bell>("Bell");
		bell.IndicatorSlider = Add<UISlider>("BellIndicator");
		bell.IndicatorSlider.value = 0.5f;
		bell.Effect = Make("BellEffect");

		// The menu panel and its buttons.
		GameObject menu = Make("MenuPanel", null, false);
		MenuPanelView menuView = menu.AddComponent<MenuPanelView>();
		menuView.NotifyOn = Make("NotifyOn", menu.transform);
		menuView.NotifyOff = Make("NotifyOff", menu.transform);
		menu.AddComponent<EnableDisableGo>().EnableObjects = new GameObject[] { Make("MenuShade", null, false) };
		menu.AddComponent<SetGameMode>().setMode = SetGameMode.SetMode.ViewMenu;
		menu.AddComponent<MovePlate>();
		Add<MenuPanelButton>("Facebook", menu.transform).buttonState = MenuPanelButton.ButtonState.Facebook;
		Add<MenuPanelButton>("MoreGames", menu.transform).buttonState = MenuPanelButton.ButtonState.MoreGames;
		Add<MenuPanelButton>("GameCenter", menu.transform).buttonState = MenuPanelButton.ButtonState.GameCenter;
		// FreeGames is not a child of the menu, so it stays active while the menu is hidden.
		Add<RightMenuButton>("FreeGames").state = RightMenuButton.RB_State.FreeGames;

		// The prize popup, the prize text and the prize panel with an item for each prize.
		GameObject popup = Make("PrizePopup", null, false);
		Add<UISprite>("PrizeText", popup.transform);
		PrizeCollectView prizeView = popup.AddComponent<PrizeCollectView>();
		prizeView.TargerTexture = popup.transform;
		prizeView.PrizeTexture = new ViewPrizeTexture();
		for (int i = 1; i <= 10; i++)
		{
			// Fills TexturePrize1 to TexturePrize10 by name. PrizeManager.AddPrize asks for prize
			// type + 1, so prize types 0 to 9 map to these ten fields.
			typeof(ViewPrizeTexture).GetField("TexturePrize" + i).SetValue(prizeView.PrizeTexture, new Texture2D { name = "TexturePrize" + i });
		}
		PrizeManager prizes = Add<PrizeManager>("PrizeManager");
		prizes.PrizeView = prizeView;
		GameObject prizeText = Make("PrizeWonText");
		prizeText.AddComponent<GUIText>();
		prizes.PrizeText = prizeText.AddComponent<InitPrizeText>();
		GameObject panel = Make("PrizePanel", null, false);
		panel.AddComponent<SetGameMode>().setMode = SetGameMode.SetMode.ViewMenu;
		panel.AddComponent<MovePlate>();
		InitPrizePanelData panelData = panel.AddComponent<InitPrizePanelData>();
		panelData.SellButton = Add<SellPrize>("Sell", panel.transform);
		panelData.Selection = Make("Selection", panel.transform).transform;
		// Ten prize types by four subtypes: the same shape as PrizeRootTypeList.Count, so
		// ShowCounts copies it row by row.
		panelData.Panels = new ItemPanelCollection { itemPanel = new ItemPanel[10] };
		for (int type = 0; type < 10; type++)
		{
			UILabel[] labels = new UILabel[4];
			for (int subType = 0; subType < 4; subType++)
			{
				GameObject item = Make("Prize" + (type + 1) + "_" + (subType + 1), panel.transform);
				// The items form a grid, a column for each subtype and a row for each type; for
				// example, Prize3_2 sits at (1, -2, 0).
				item.transform.position = new Vector3(subType, -type, 0f);
				IdentPrizeInPanel ident = item.AddComponent<IdentPrizeInPanel>();
				ident.prizeType = (IdentPrizeInPanel.PrizeType)type;
				ident.prizeSubType = (IdentPrizeInPanel.PrizeSubType)subType;
				labels[subType] = item.AddComponent<UILabel>();
			}
			panelData.Panels.itemPanel[type] = new ItemPanel { Subtype1 = labels[0], Subtype2 = labels[1], Subtype3 = labels[2], Subtype4 = labels[3] };
		}

		// The spin wheel view: the wheel with its sectors, named by value, the pointer and buttons.
		GameObject spin = Make("SpinWheelView", null, false);
		spin.AddComponent<SpinWheelView>();
		spin.AddComponent<SetGameMode>().setMode = SetGameMode.SetMode.ViewMenu;
		spin.AddComponent<MovePlate>();
		SpinWeelManager wheel = spin.AddComponent<SpinWeelManager>();
		wheel.Weel = Make("Wheel", spin.transform).transform;
		foreach (string value in new string[] { "10", "20", "50", "100" })
		{
			// The sectors differ only by name, which is the value each one stands for.
			Add<BoxCollider>(value, wheel.Weel);
		}
		Add<TriggerEnter>("Pointer", spin.transform);
		Add<WeelButton>("SpinStart", spin.transform).init = WeelButton.Init.Start;
		Add<WeelButton>("SpinStop", spin.transform).init = WeelButton.Init.Stop;
		wheel.WinLabel = Label("SpinWin", "", spin.transform);
	}

	private static TextAsset Language(string name)
	{
		// Read relative to the program's own folder, not the working directory.
		return new TextAsset { name = name, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Languages", name + ".xml")) };
	}
}
