/*
 * Registers three scene builders with Host and drives every frame from Main. The boot scene is
 * loaded as level 0 and given up to 10 s of game time to load level 1 on its own. Main then calls
 * the menu's LoadScene_1 to reach level 2, sends MoveRight to the Player object, and runs until an
 * end panel shows or 20 s pass. The builders keep the menu, the UI script and the end panels in
 * static fields, which Main reads once their scene has loaded. Results come from PlayerPrefs, the
 * UI script's fields and Host's log, and the exit code is 0 only when the win or game over panel
 * is visible.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the Unity player's part and no more: builds the boot scene, the ninja menu and the first
/// ninja round in code, loads scene 0, runs frames, presses stage 1 in the menu after the logo,
/// holds the MoveRight button in the round, and prints the outcome.
/// </summary>
public static class Program
{
	/// <summary>
	/// BuildRound sets both panels each time the round loads; Main's wait loop, printout and exit
	/// code read their IsVisible.
	/// </summary>
	static dfPanel winPanel;
	static dfPanel gameOverPanel;
	static UI_Script mainUI;
	/// <summary>
	/// Set by BuildMenu; Main reads its lvlEvents only after the menu's Start has run.
	/// </summary>
	static Scenes menu;

	public static int Main()
	{
		// Reset must come first: it destroys every object, drops the scenes, clears prefs and the
		// log, zeroes the clock and sets PrefsFile to null, so the file set next is the one this
		// run loads and writes.
		Host.Reset();
		// A second run finds these prefs and plays as a returning player.
		Host.PrefsFile = Path.Combine(AppContext.BaseDirectory, "playerprefs.json");
		// Application.LoadLevel(int) looks the scene up by this index; the builder runs inside
		// Host.Build, so its objects get Awake and OnEnable only after it returns, and Start on
		// the next frame.
		Host.AddScene(0, "Boot", BuildBoot);
		Host.AddScene(1, "Ninja menu", BuildMenu);
		Host.AddScene(2, "Ninja stage 1", BuildRound);

		// LoadLevel only records the index, and the scene is built at the end of the next Frame;
		// so the Frame below builds the boot scene, and the frames after it run its Start and
		// Update.
		Application.LoadLevel(0);
		Host.Frame();
		while (Application.loadedLevel != 1 && Time.time < 10) Host.Frame();
		// One more frame runs the menu's Start, which unlocks the entries up to StageIs. Stage 1 is
		// always open; the entries hold stages 2 to 11.
		Host.Frame();
		// Entry i stands for stage i + 2, so with entries 0 and 1 enabled this gives "1, 2, 3".
		string open = string.Join(", ", new[] { 1 }.Concat(Enumerable.Range(0, 10).Where(i => menu.lvlEvents[i].enabled).Select(i => i + 2)));
		Console.WriteLine("== Menu loaded after " + Time.time.ToString("0.00") + " s, stages open: " + open);

		// The player presses stage 1: the loading panel shows and the round loads 1 s later.
		menu.LoadScene_1();
		while (Application.loadedLevel != 2 && Time.time < 20) Host.Frame();
		Console.WriteLine("== Round loaded after " + Time.time.ToString("0.00") + " s");

		// The on-screen buttons come on when the round starts, 2 s in.
		Host.Run(2.1f);
		// Found through the Player tag that BuildRound sets; the message goes by method name to
		// the scripts on that object.
		GameObject.FindGameObjectWithTag("Player").SendMessage("MoveRight");
		// Game time is capped at 20 s from the press, so a round that never ends still lets Main
		// finish.
		float end = Time.time + 20;
		while (!winPanel.IsVisible && !gameOverPanel.IsVisible && Time.time < end) Host.Frame();
		// Gives the scene 1.5 s more after a panel shows, so anything it does then is done before
		// the prefs and UI values are read.
		Host.Run(1.5f);

		Console.WriteLine("== Outcome");
		// Read from PlayerPrefs, which carry over from earlier runs because PrefsFile is set.
		Console.WriteLine("launches: " + PlayerPrefs.GetInt("firstTimePlayed") + ", totalCash: " + PlayerPrefs.GetInt("totalCash"));
		Console.WriteLine("coins: " + mainUI.coins + ", life: " + mainUI.life);
		Console.WriteLine(winPanel.IsVisible ? "won" : gameOverPanel.IsVisible ? "lost" : "round still running");
		Console.WriteLine("StageIs: " + PlayerPrefs.GetInt("StageIs"));
		// PluginLog writes each plug-in call as its name followed by its arguments in parentheses,
		// so any logged showInterstitial call counts as an ad shown.
		Console.WriteLine("ad shown: " + Host.Log.Any(l => l.StartsWith("ChartboostAndroid.showInterstitial")));
		// Exit code 0 when either end panel is visible, 1 when the round timed out.
		return winPanel.IsVisible || gameOverPanel.IsVisible ? 0 : 1;
	}

	/// <summary>
	/// Each object is named after the component's type, so Named&lt;LogoScene&gt;() yields a
	/// GameObject called LogoScene; when called from a builder, the component wakes only after the
	/// builder returns.
	/// </summary>
	static T Named<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	static void BuildBoot()
	{
		GlobalSettingsAndVariables settings = Named<GlobalSettingsAndVariables>();
		settings.appstore = AppStores.google;
		settings.googlePlay_admobID = "sample-googlePlay-admob";
		settings.ios_admobID = "sample-ios-admob";
		settings.googlePlay_chartboostID = "sample-googlePlay-chartboost";
		settings.googlePlay_chartboostAppSignature = "sample-googlePlay-signature";
		settings.amazon_chartboostID = "sample-amazon-chartboost";
		settings.amazon_chartboostAppSignature = "sample-amazon-signature";
		settings.ios_chartboostID = "sample-ios-chartboost";
		settings.ios_chartboostAppSignature = "sample-ios-signature";
		settings.appLovinSDKkey = "sample-applovin-key";
		settings.amazon_amazonAdsID = "sample-amazon-ads";
		settings.moreGamesPage_googlePlay = "sample-more-games-googlePlay";
		settings.moreGamesPage_amazon = "sample-more-games-amazon";
		settings.moreGamesPage_ios = "sample-more-games-ios";
		settings.rateGameLink_googlePlay = "sample-rate-googlePlay";
		settings.rateGameLink_amazon = "sample-rate-amazon";
		settings.rateGameLink_ios = "sample-rate-ios";
		settings.flurry_googlePlayID = "sample-flurry-googlePlay";
		settings.flurry_amazonID = "sample-flurry-amazon";
		settings.flurry_iOSID = "sample-flurry-ios";
		settings.flurry_noAds = "sample-flurry-noAds";

		// Needs no keep-alive component: FlurryPersistantObject's own Start calls
		// DontDestroyOnLoad.
		Named<FlurryPersistantObject>();
		Named<ChartboostPersistentObject>().gameObject.AddComponent<DontDestoryObjectBetweenLevels>();
		Named<ApplovinPersistentObject>().gameObject.AddComponent<DontDestoryObjectBetweenLevels>();
		IAPPersistentObject iap = Named<IAPPersistentObject>();
		iap.googleIABProductIDs = new[] { "coinpack" };
		iap.amazonProductIDs = new[] { "coinpack" };
		Named<CheckInternetConnection>();
		Named<LogoScene>();
	}

	/// <summary>
	/// Only a dfPanel gets a PanelFader that points back at it; Panel&lt;dfLabel&gt;("timerLabel")
	/// yields a bare label.
	/// </summary>
	static T Panel<T>(string name) where T : dfControl
	{
		T control = new GameObject(name).AddComponent<T>();
		if (control is dfPanel) control.gameObject.AddComponent<PanelFader>().panel = control as dfPanel;
		return control;
	}

	static void BuildMenu()
	{
		menu = Named<Scenes>();
		menu.mainPanel = Panel<dfPanel>("mainPanel");
		menu.mainPanel.GetComponent<PanelFader>().on_Off = true;
		menu.LevelsPanel = Panel<dfPanel>("LevelsPanel");
		menu.LevelsPanel.Opacity = 0;
		// Made without Panel, so it has no PanelFader, and it stays hidden until the player
		// presses a stage.
		menu.loadingPanel = new GameObject("loadingPanel").AddComponent<dfPanel>();
		menu.loadingPanel.IsVisible = false;
		menu.sPanel = new GameObject("sPanel").AddComponent<dfScrollPanel>();
		menu.sPanel.transform.parent = menu.LevelsPanel.transform;
		menu.scrollSpeed = 350;
		// All three arrays hold 10 entries, for stages 2 to 11, matching the lvlEvents indices 0
		// to 9 that Main reads.
		menu.lvlIMGs = new dfTextureSprite[10];
		menu.lvlUnlockedIMG = new Texture[10];
		menu.lvlEvents = new dfEventBinding[10];
		for (int i = 0; i < 10; i++)
		{
			menu.lvlIMGs[i] = Panel<dfTextureSprite>("stage" + (i + 2));
			menu.lvlIMGs[i].transform.parent = menu.sPanel.transform;
			menu.lvlUnlockedIMG[i] = new Texture();
			menu.lvlEvents[i] = menu.lvlIMGs[i].gameObject.AddComponent<dfEventBinding>();
			menu.lvlEvents[i].enabled = false;
		}
	}

	/// <summary>
	/// Builds a disabled trigger box as a child of the player at local x; fist_L sits at -1, fist_R
	/// and foot at +1.
	/// </summary>
	static BoxCollider2D HitBox(Transform player, string name, float x)
	{
		GameObject box = new GameObject(name);
		box.transform.parent = player;
		box.transform.localPosition = new Vector3(x, 0, 0);
		BoxCollider2D collider = box.AddComponent<BoxCollider2D>();
		collider.isTrigger = true;
		collider.enabled = false;
		return collider;
	}

	static void BuildRound()
	{
		// Names layer 8 so that lookups by the name Ground find it; whatIsGround below is the
		// matching bit mask, 1 << 8 = 256.
		Host.LayerNames[8] = "Ground";
		GameObject ground = new GameObject("Ground");
		ground.layer = 8;
		ground.transform.position = new Vector3(20, -1, 0);
		// A 60 by 1 box centred at (20, -1) spans x from -10 to 50 with its top at y = -0.5, under
		// the coins at x 5, 10 and 15 and the level end at x 25.
		ground.AddComponent<BoxCollider2D>().size = new Vector2(60, 1);

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		controllerScript controller = player.AddComponent<controllerScript>();
		controller.ninjaAnim = player.AddComponent<Animator>();
		controller.whatIsGround = 1 << 8;
		GameObject groundCheck = new GameObject("groundCheck");
		groundCheck.transform.parent = player.transform;
		// One unit below the player's origin, in the player's local space.
		groundCheck.transform.localPosition = new Vector3(0, -1, 0);
		controller.groundCheck = groundCheck.transform;
		controller.fist_L = HitBox(player.transform, "fist_L", -1);
		controller.fist_R = HitBox(player.transform, "fist_R", 1);
		controller.foot = HitBox(player.transform, "foot", 1);
		controller.gun = new GameObject("gun");
		controller.gun.transform.parent = player.transform;

		mainUI = new GameObject("MainUI").AddComponent<UI_Script>();
		mainUI.tag = "MainUI";
		mainUI.buttonsPanel = Panel<dfPanel>("buttonsPanel");
		// Each end panel goes both to the UI script and to the static field that Main polls.
		mainUI.GOPanel = gameOverPanel = Panel<dfPanel>("GOPanel");
		mainUI.WinPanel = winPanel = Panel<dfPanel>("WinPanel");
		gameOverPanel.IsVisible = false;
		// Both panels start hidden, so Main's loop runs until the round shows one.
		winPanel.IsVisible = false;
		mainUI.timerLabel = Panel<dfLabel>("timerLabel");
		mainUI.coinCounter = Panel<dfLabel>("coinCounter");
		mainUI.lifeSlider = Panel<dfSlider>("lifeSlider");
		mainUI.VEC_blackBar1 = new GameObject("blackBar1").AddComponent<dfTweenVector3>();
		mainUI.VEC_blackBar2 = new GameObject("blackBar2").AddComponent<dfTweenVector3>();

		GameObject coinEffect = new GameObject("coinEffect");
		// Marked as a prefab, coinEffect leaves the scene's object list and never wakes; each coin
		// holds it as a template.
		Host.Prefab(coinEffect);
		for (int i = 1; i <= 3; i++)
		{
			GameObject coin = new GameObject("Coin");
			coin.transform.position = new Vector3(5 * i, 0, 0);
			coin.AddComponent<CircleCollider2D>().isTrigger = true;
			coin.AddComponent<Coin>().coinEffect = coinEffect;
		}

		GameObject levelEnd = new GameObject("LevelEnd");
		// Past the last coin at x 15, so a player moving right from the origin passes all three
		// coins before the level end.
		levelEnd.transform.position = new Vector3(25, 0, 0);
		levelEnd.AddComponent<BoxCollider2D>().isTrigger = true;
		levelEnd.AddComponent<LevelEnd>();
	}
}
