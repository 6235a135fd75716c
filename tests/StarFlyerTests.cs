/*
 * Drives the star-flyer game's scripts through the Host scene harness. The constructor resets Host
 * and the two static stage counters. Flyer builds a level with the flyer at the origin, and tests
 * then move it with Move or press keys with Press, each a single frame, and check lives, panels,
 * PlayerPrefs and the Host log. Wired gives every public object field of a script a fresh object,
 * so menus and shops run without hand-built scenes; WorldShop and SkipShop build on it.
 * Stage1Manager.reachedStage and StagesScript.currentStage are static and carry across loads
 * within a test.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StarFlyerTests
{
	/// <summary>
	/// player is set by Flyer, star by Flyer and shop by WorldShop's menu scene. Each new load
	/// reassigns them, so they always refer to the latest scene.
	/// </summary>
	playerControls player;
	StarScript star;
	BuyWorld shop;

	/// <summary>A fresh run: the stand-in and the stage statics as the game starts them.</summary>
	public StarFlyerTests()
	{
		Host.Reset();
		// The skip tests count reachedStage up from 1, and the won-stage test expects currentStage
		// to go from 0 to 3.
		Stage1Manager.reachedStage = 1;
		StagesScript.currentStage = 0;
	}

	/// <summary>A star flyer level: the flyer at the centre, a star right, the goal left, a border above.</summary>
	void Flyer()
	{
		Kit.Obj("Stages").AddComponent<StagesScript>();
		Kit.Obj("Camera", tag: "MainCamera").AddComponent<Camera>();
		Kit.Obj("ChartboostPersistentObject").AddComponent<ChartboostPersistentObject>();
		Kit.Obj("FlurryPersistantObject").AddComponent<FlurryPersistantObject>();
		Kit.Obj("Flurry", tag: "FlurryScript").AddComponent<flurryLevelScrip>();
		player = Kit.Solid("Player", 0, 0, "Player", body: true).AddComponent<playerControls>();
		player.win_Panel = Panel("Win");
		player.GO_Panel = Panel("Game over");
		player.life1 = Kit.Ui<dfSprite>("Life 1");
		player.life2 = Kit.Ui<dfSprite>("Life 2");
		player.life3 = Kit.Ui<dfSprite>("Life 3");
		player.gameOverSprite = Kit.Obj("Game over sprite");
		player.winSprite = Kit.Obj("Win sprite");
		player.gameOverSprite.SetActive(false);
		player.winSprite.SetActive(false);
		player.playerSmash = player.starBurst = Kit.Prefab("Burst");
		player.shield = Kit.Solid("Shield", 0, 0, "Shield", trigger: true);
		player.shield.AddComponent<Animator>();
		player.shield.AddComponent<Shield>().redEnemyDead = player.starBurst;
		// player.ghost is never assigned here, yet the ghost test reads it, so the flyer finds
		// this tagged object.
		Kit.Obj("Ghost", tag: "Ghost");
		player.playerSprite = Kit.Obj("Sprite");
		player.startingPoint = Kit.Obj("Start").transform;
		star = Kit.Solid("Star", 2, 0, "Star", trigger: true).AddComponent<StarScript>();
		star.starSound = new AudioClip[1];
		star.thisRend = star.gameObject.AddComponent<SpriteRenderer>();
		star.gameObject.AddComponent<Animator>();
		Kit.Solid("Goal", -2, 0, "Goal", trigger: true);
		// The crash test loses lives at (-7,0), at this border (0,2), and at (0,5).
		Kit.Solid("Border", 0, 2, "Border", trigger: true);
	}

	static dfPanel Panel(string name)
	{
		// The fader points back at its panel, so fadeIn and fadeOut calls on it have something to
		// act on.
		dfPanel panel = Kit.Ui<dfScrollPanel>(name);
		panel.IsVisible = false;
		panel.gameObject.AddComponent<NonPanel_Fader>().stagePanel = panel;
		return panel;
	}

	/// <summary>Adds T and gives each of its object fields an object of its own, controls hidden and
	/// disabled; GameObjects and panels are panels with a fader to take fadeIn and fadeOut.</summary>
	static T Wired<T>(string name) where T : MonoBehaviour
	{
		T script = Kit.Obj(name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			// Fields of other types, such as numbers, strings and arrays, keep their defaults.
			if (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component))) continue;
			// A GameObject field gets the panel's object, so code that looks up a dfPanel or
			// NonPanel_Fader on it finds one.
			bool panel = type == typeof(GameObject) || typeof(dfPanel).IsAssignableFrom(type);
			GameObject holder = panel ? Panel(field.Name).gameObject : new GameObject(field.Name);
			Component component = panel ? holder.GetComponent<dfPanel>() : holder.AddComponent(type);
			// Every control starts hidden and disabled, so a test sees only what the script itself
			// turned on.
			if (component is dfControl control) control.IsVisible = control.IsEnabled = false;
			field.SetValue(script, type == typeof(GameObject) ? holder : component);
		}
		return script;
	}

	void Move(float x, float y)
	{
		// The player is moved instantly, and one frame lets trigger contacts at the new place be
		// handled.
		player.transform.position = new Vector3(x, y, 0);
		Host.Frame();
	}

	void Press(KeyCode key)
	{
		// The key is held for exactly one frame, so a cheat key acts once.
		Input.SetKey(key, true);
		Host.Frame();
		Input.SetKey(key, false);
	}

	[Fact]
	public void FlyerWinsAtGoalOnlyOnceObjectiveStarIsInAndReportsLevelStart()
	{
		// With appstore set to google, the expected level-start log line is the Android one. The
		// scene name "Level 1-2" is logged as "Level 1 - 2".
		PlayerPrefs.SetString("appstore", "google");
		Host.AddScene(3, "Level 1-2", Flyer);
		Application.LoadLevel(3);
		Host.Frame();
		Host.Run(1.1f);
		Assert.True(Kit.Logged("FlurryAndroid.logEvent(Level 1 - 2 started)"));
		// Reaching the goal before the star does nothing. After touching the star at x=2, the goal
		// wins.
		Move(-2, 0);
		Assert.False(player.win_Panel.IsVisible);
		Move(2, 0);
		Move(-2, 0);
		Assert.True(player.win_Panel.IsVisible);
		Assert.True(player.winSprite.activeSelf);
		Assert.False(player.gameObject.activeSelf);
	}

	[Fact]
	public void FlyerLosesALifePerCrashRespawnsAfterTwoSecondsAndThirdCrashEndsGameWithAd()
	{
		Host.Build(Flyer);
		// From 3 lives down to 2. The flyer is then hidden until it respawns about 2 s later at
		// the Start object at the origin.
		Move(-7, 0);
		Assert.Equal(2, player.lifes);
		Assert.False(player.life3.IsVisible);
		Assert.False(player.gameObject.activeSelf);
		Host.Run(2.1f);
		Assert.True(player.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, player.transform.position);
		Assert.Equal(2, player.lifes);
		Move(0, 2);
		Assert.False(player.life2.IsVisible);
		Host.Run(2.1f);
		Move(0, 5);
		Assert.False(player.life1.IsVisible);
		Assert.True(player.GO_Panel.IsVisible);
		Assert.True(player.gameOverSprite.activeSelf);
		// The third crash shows game over at once, but the ad call is logged only 2.1 s later.
		Assert.False(Kit.Logged("showInterstitial"));
		Host.Run(2.1f);
		Assert.True(Kit.Logged("ChartboostAndroid.showInterstitial(GameOver)"));
		Assert.False(player.gameObject.activeSelf);
	}

	[Fact]
	public void CheatKeysChangeLevelGiveStarsShieldGameOverPanelAndEscapeGoesToMenu()
	{
		Host.AddScene(3, "Level 3", Flyer);
		Host.AddScene(4, "Level 4", Flyer);
		Host.AddScene(1, "Menu", () => { });
		Application.LoadLevel(3);
		Host.Frame();
		// Flyer reassigns player on every load, so after N and B the field names the flyer of the
		// reloaded level 3.
		Press(KeyCode.N);
		Assert.Equal(4, Application.loadedLevel);
		Press(KeyCode.B);
		Assert.Equal(3, Application.loadedLevel);
		Press(KeyCode.S);
		Assert.Equal(5000, playerControls.stars);
		Press(KeyCode.I);
		Assert.True(player.godMode);
		Assert.True(player.shield.activeSelf);
		Press(KeyCode.G);
		Assert.True(player.GO_Panel.IsVisible);
		Press(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void HudCountsCollectedStarShowsLevelAndTurnsGoalGreenOnceObjectiveIsIn()
	{
		PlayerPrefs.SetInt("stars", 10);
		HUDManager hud = null;
		Host.AddScene(2, "Level 1-1", () =>
		{
			Flyer();
			hud = Wired<HUDManager>("HUD");
		});
		Application.LoadLevel(2);
		Host.Frame();
		Host.Frame();
		Assert.Equal("10", hud.totalStars.Text);
		// The HUD reads the scene name "Level 1-1" and shows it with spaces. It colours the goal
		// yellow until the objective star is collected, then green.
		Assert.Equal("Level 1 - 1", hud.LevelLabel.Text);
		Assert.Equal(Color.yellow, hud.goal.color);
		Move(2, 0);
		Host.Frame();
		Assert.Equal(11, PlayerPrefs.GetInt("stars"));
		Assert.Equal("11", hud.totalStars.Text);
		Assert.Equal(Color.green, hud.goal.color);
		Assert.False(star.thisRend.enabled);
		Assert.False(star.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void RedStarIsSafeForFourSecondsThenCrashesTheFlyerForSix()
	{
		Host.Build(Flyer);
		// By 4.1 s the red star is dangerous: touching it logs DANGER and costs a life. Six
		// seconds later, touching turns it off at no cost and it does not count as an objective
		// star.
		star.isRed = true;
		Host.Run(4.1f);
		Move(2, 0);
		Assert.True(Kit.Logged("DANGER"));
		Assert.Equal(2, player.lifes);
		Assert.False(star.turnedOff);
		player.transform.position = Vector3.zero;
		Host.Run(6);
		Move(2, 0);
		Assert.True(star.turnedOff);
		Assert.Equal(2, player.lifes);
		Assert.Equal(0, playerControls.objectiveStars);
	}

	[Fact]
	public void ShieldPickupGuardsForSevenSecondsDestroyingEnemiesThenFlashesAndDrops()
	{
		ShieldOn pickup = null;
		GameObject enemy = null;
		Host.Build(() =>
		{
			Flyer();
			pickup = Kit.Solid("Shield pickup", 0, -2, trigger: true).AddComponent<ShieldOn>();
			pickup.shieldObj = pickup.gameObject;
			pickup.gameObject.AddComponent<SpriteRenderer>();
			enemy = Kit.Solid("ENEMY", 4, -3, body: true);
		});
		Move(0, -2);
		// The flyer moves away to (-4,-3). The shield object stays at the origin, and the enemy is
		// then moved onto it.
		Move(-4, -3);
		Assert.True(player.shield.activeSelf);
		Assert.False(pickup.GetComponent<Collider2D>().enabled);
		enemy.transform.position = Vector3.zero;
		Host.Frame();
		// Unity's bool conversion of a GameObject is false once the object is destroyed.
		Assert.False(enemy);
		// Measured from the pickup: its collider is back after about 5 s, Flash is triggered by
		// about 7 s with the shield still up, and the shield is off by about 10 s.
		Host.Run(5);
		Assert.True(pickup.GetComponent<Collider2D>().enabled);
		Host.Run(2);
		Assert.Contains("Flash", player.shield.GetComponent<Animator>().triggers);
		Assert.True(player.shield.activeSelf);
		Host.Run(3);
		Assert.False(player.shield.activeSelf);
	}

	[Fact]
	public void GhostPickupLetsFlyerPassBordersForTwoSeconds()
	{
		Host.Build(() =>
		{
			Flyer();
			GameObject pickup = Kit.Solid("Ghost pickup", 0, -2, trigger: true);
			pickup.AddComponent<godMode>().thisRend = pickup.AddComponent<SpriteRenderer>();
		});
		Move(0, -2);
		Assert.True(player.ghost.activeSelf);
		Assert.False(player.playerSprite.activeSelf);
		// While ghosted, the border at (0,2) costs no life. Two seconds later it does.
		Move(0, 2);
		Assert.Equal(3, player.lifes);
		Host.Run(2);
		Assert.False(player.ghost.activeSelf);
		Assert.True(player.playerSprite.activeSelf);
		// Stepping back to the origin first makes the next touch a fresh entry into the border
		// trigger.
		Move(0, 0);
		Move(0, 2);
		Assert.Equal(2, player.lifes);
	}

	[Fact]
	public void ZombieChasesFlyerPausesTwoSecondsOnTouchAndGoesBackToStartWhenFlyerCrashes()
	{
		AiZ zombie = null;
		Host.Build(() =>
		{
			Flyer();
			zombie = Kit.Solid("Zombie", -5, 0, trigger: true).AddComponent<AiZ>();
			zombie.target = player.transform;
			zombie.targetDistance = 0;
		});
		// After 1.5 s the chasing zombie has stopped near x=-1 on touching the flyer. It is still
		// there 1 s later and moving again after 2.2 s, which fits a two-second pause.
		Host.Run(1.5f);
		Assert.True(zombie.stopChaser);
		float pausedAt = zombie.transform.position.x;
		Assert.InRange(pausedAt, -1.1f, -0.9f);
		Host.Run(1);
		Assert.Equal(pausedAt, zombie.transform.position.x);
		Host.Run(1.2f);
		Assert.NotEqual(pausedAt, zombie.transform.position.x);
		// The crash at x=-7 sends the zombie back to its start at (-5,0).
		Move(-7, 0);
		Host.Frame();
		Assert.Equal(new Vector3(-5, 0, 0), zombie.transform.position);
	}
	[Fact]
	public void MenuFadesLogoInOpensRequestedWorldAndEscapeReturnsToMainPanel()
	{
		MenuScript menu = null;
		Host.Build(() => menu = Wired<MenuScript>("Menu"));
		// Starting from 0, the logo fill reaches 0.5 after 0.5 s, a rate of one per second.
		// num2Logo is still 0 at that point and about 0.5 a second later.
		menu.logo.FillAmount = menu.num2Logo.Opacity = 0;
		Host.Run(0.5f);
		Assert.Equal(0.5f, menu.logo.FillAmount, 2);
		Assert.Equal(0, menu.num2Logo.Opacity);
		Host.Run(1);
		Assert.Equal(0.5f, menu.num2Logo.Opacity, 1);
		// toWorld1lock is a static request read and cleared on the next frame. It opens the world
		// 1 stage panels and locks the main panel's fader until Escape brings the main panel back.
		MenuScript.toWorld1lock = true;
		Host.Frame();
		Assert.False(MenuScript.toWorld1lock);
		Assert.True(menu.StagesPanel.IsVisible);
		Assert.True(menu.stage1Panel.IsVisible);
		Assert.True(menu.MainPanel.GetComponent<NonPanel_Fader>().fadeLock);
		Press(KeyCode.Escape);
		Assert.True(menu.MainPanel.IsVisible);
		Assert.False(menu.MainPanel.GetComponent<NonPanel_Fader>().fadeLock);
	}

	static dfButton[] StageButtons()
	{
		// Button index n-1 is named Stage n, and all 21 start disabled.
		dfButton[] buttons = Enumerable.Range(1, 21).Select(n => Kit.Ui<dfButton>("Stage " + n)).ToArray();
		foreach (dfButton button in buttons) button.IsEnabled = false;
		return buttons;
	}

	/// <summary>Plays stage `stage` (build index stage + 1) and presses its win panel's menu button,
	/// which loads the menu (build index 1): the stage buttons and the world shop.</summary>
	void WorldShop(int stars, int stage, float wait = 0.2f)
	{
		PlayerPrefs.SetInt("stars", stars);
		menuStage next = null;
		// The menu is build index 1, and stage s is build index s+1. Pressing the stage's menu
		// button loads the menu during the wait.
		Host.AddScene(1, "Menu", () =>
		{
			shop = Wired<BuyWorld>("World shop");
			shop.gameObject.AddComponent<Stage1Manager>().stageButtons = StageButtons();
		});
		Host.AddScene(stage + 1, "Stage", () =>
		{
			Kit.Obj("Stages").AddComponent<StagesScript>();
			next = Kit.Obj("Next").AddComponent<menuStage>();
		});
		Application.LoadLevel(stage + 1);
		Host.Frame();
		next.menuPlusNewStage();
		Host.Run(wait);
	}

	[Fact]
	public void BuyingWorldTwoSpendsNinetyStarsUnlocksItsButtonAndIsKeptForNextVisit()
	{
		// From stage 20 with 100 stars, the 90-star price leaves 10. worldNumIs 1 is unchanged 2.1
		// s later, and the star burst is gone after 5 s more.
		WorldShop(100, 20);
		Assert.True(shop.worldStar1.IsVisible);
		shop.buyWorld();
		Assert.Equal(10, PlayerPrefs.GetInt("stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("world2Unlocked"));
		Assert.True(shop.wbtn2.IsEnabled);
		Assert.False(shop.world2.enabled);
		Assert.True(shop.starBurst_UI.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("worldNumIs"));
		Host.Run(2.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("worldNumIs"));
		Assert.False(shop.messagePanel.IsVisible);
		Host.Run(5);
		Assert.False(shop.starBurst_UI.activeSelf);
		// A later visit from stage 1 with only 10 stars still finds the button open, read back
		// from world2Unlocked.
		WorldShop(10, 1);
		Assert.True(shop.wbtn2.IsEnabled);
	}

	[Fact]
	public void WorldIsRefusedWithoutEnoughStarsOrWithoutFinishedWorldOrStages()
	{
		WorldShop(50, 20);
		shop.buyWorld();
		// Too few stars shows messagePanel. Enough stars with finishedWorld at 0 shows
		// messagePanel2, and nothing is spent or unlocked.
		Assert.True(shop.messagePanel.IsVisible);
		Assert.False(shop.messagePanel2.IsVisible);
		Host.Run(2.1f);
		Assert.False(shop.messagePanel.IsVisible);
		PlayerPrefs.SetInt("stars", 100);
		PlayerPrefs.SetInt("finishedWorld", 0);
		shop.buyWorld();
		Assert.True(shop.messagePanel2.IsVisible);
		Assert.Equal(100, PlayerPrefs.GetInt("stars"));
		Assert.Equal(0, PlayerPrefs.GetInt("world2Unlocked"));
		Assert.False(shop.wbtn2.IsEnabled);
		// With reachedStage 19, opening the buy panel shows the not-buyable panel instead.
		Stage1Manager.reachedStage = 19;
		shop.World2BuyPanelOn();
		Assert.True(shop.worldNotBuyPanel.IsVisible);
		Assert.False(shop.worldBuyPanel.IsVisible);
	}

	buySkipLevel SkipShop(int stars)
	{
		PlayerPrefs.SetInt("stars", stars);
		buySkipLevel shop = null;
		Host.Build(() =>
		{
			shop = Wired<buySkipLevel>("Skip shop");
			// glow and stage1ManagerScript are GameObject fields that Wired filled with panel
			// objects. The test adds the Animator and the Stage1Manager with the 21 buttons the
			// shop works on.
			shop.glow.AddComponent<Animator>();
			shop.stage1ManagerScript.AddComponent<Stage1Manager>().stageButtons = StageButtons();
		});
		Host.Frame();
		return shop;
	}

	[Fact]
	public void SkipSpendsThirtyStarsUnlocksUpToReachedStagePlusOneAndAdvancesReachedStageOnce()
	{
		Stage1Manager.reachedStage = 3;
		buySkipLevel shop = SkipShop(45);
		// With reachedStage 3, one skip costs 30 (45 to 15) and opens buttons 1 to 3, the last
		// being Stage 4. Only the fourth level blocker is made non-interactive. reachedStage
		// becomes 4 once the 2 s unlocked panel closes.
		shop.buySkip();
		Assert.Equal(15, PlayerPrefs.GetInt("stars"));
		dfButton[] stages = shop.stage1ManagerScript.GetComponent<Stage1Manager>().stageButtons;
		Assert.Equal(new[] { false, true, true, true, false }, stages.Take(5).Select(b => b.IsEnabled));
		Assert.False(shop.levelBlockButton4.IsInteractive);
		Assert.True(shop.levelBlockButton5.IsInteractive);
		Assert.Contains("StartGlow", shop.anim.triggers);
		Assert.True(shop.unlockedPanel.IsVisible);
		Host.Run(2.1f);
		Assert.False(shop.unlockedPanel.IsVisible);
		Assert.Equal(4, Stage1Manager.reachedStage);
	}

	[Fact]
	public void SkipWaitsForStopBuyingIsRefusedUnderThirtyStarsAndBoughtStagesStayOpen()
	{
		buySkipLevel shop = SkipShop(60);
		shop.buySkip();
		// The second buy, made at once, is ignored while the first is pending, leaving 30 stars.
		// reachedStage goes from 1 to 2 after 2.1 s.
		shop.buySkip();
		Assert.Equal(30, PlayerPrefs.GetInt("stars"));
		Host.Run(2.1f);
		Assert.Equal(2, Stage1Manager.reachedStage);
		shop.buySkip();
		Assert.False(shop.messagePanel.IsVisible);
		// The third buy spends the last 30. The fourth, with 0 stars, shows the message panel.
		shop.buySkip();
		Assert.Equal(0, PlayerPrefs.GetInt("stars"));
		Assert.True(shop.messagePanel.IsVisible);
		Host.Run(2.1f);
		Assert.False(shop.messagePanel.IsVisible);
		Assert.Equal(3, Stage1Manager.reachedStage);
		// A fresh skip shop with reachedStage 3 keeps buttons 1 and 2 open and 3 closed.
		dfButton[] stages = SkipShop(0).stage1ManagerScript.GetComponent<Stage1Manager>().stageButtons;
		Assert.Equal(new[] { true, true, false }, stages.Skip(1).Take(3).Select(b => b.IsEnabled));
	}

	[Fact]
	public void WonStageMenuButtonLoadsTheMenuAfterATenthOfASecondWithTheNextStageOpen()
	{
		// Stage 1 is build index 2. After pressing, currentStage is 3 and the menu is still not
		// loaded at 0.06 s; by 0.16 s it is loaded, with button 1 open and button 2 closed.
		WorldShop(0, 1, 0.06f);
		Assert.Equal(3, StagesScript.currentStage);
		Assert.Equal(2, Application.loadedLevel);
		Host.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		dfButton[] stages = UnityEngine.Object.FindObjectOfType<Stage1Manager>().stageButtons;
		Assert.Equal(new[] { true, false }, stages.Skip(1).Take(2).Select(b => b.IsEnabled));
	}

	[Fact]
	public void TutorialTriggerFadesOutOnlyItsOwnTip()
	{
		tutFade fade = null;
		GameObject flyer = null;
		Host.Build(() =>
		{
			flyer = Kit.Solid("Player", 0, 0, "Player", body: true);
			fade = Wired<tutFade>("Tutorial");
			tutTrigger first = Kit.Solid("First tip", 0, 0, trigger: true).AddComponent<tutTrigger>();
			tutTrigger second = Kit.Solid("Second tip", 2, 0, trigger: true).AddComponent<tutTrigger>();
			// Each trigger has only its own flag set, which picks the tip it fades: the first sits
			// on the flyer, and the second is reached only at x=2.
			first.firstTut = second.secondTut = true;
			first.tutFade = second.tutFade = fade.gameObject;
		});
		Host.Run(0.6f);
		Assert.True(fade.tut1.Opacity <= 0);
		Assert.Equal(1, fade.tut2.Opacity);
		flyer.transform.position = new Vector3(2, 0, 0);
		Host.Run(0.6f);
		Assert.True(fade.tut2.Opacity <= 0);
	}
}
