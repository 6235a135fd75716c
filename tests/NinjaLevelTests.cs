/*
 * Drives the ninja platformer's scripts through the Host scene harness. Each test builds a scene
 * from Kit objects, usually through Round, then steps single frames or seconds of time and checks
 * component fields, PlayerPrefs and the Host log. Round wires the player and round UI that the
 * pickups, hazards and signs act on. Panel and Menu build the faded panels and the ten-stage level
 * menu, PlayStage registers and loads a stage that is finished at once, and Store builds a priced
 * weapon store. The static Scenes.hasFinished is set by each test that reads it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class NinjaLevelTests
{
	/// <summary>
	/// Both are assigned by Round, so they hold objects only in tests that call it, directly or
	/// through PlayStage or Store.
	/// </summary>
	controllerScript player;
	UI_Script ui;

	/// <summary>
	/// xUnit makes a new instance for every test, so Host.Reset runs before each one.
	/// </summary>
	public NinjaLevelTests() { Host.Reset(); }

	/// <summary>A ninja round: the player, the round UI with its panels, and the Chartboost object.</summary>
	void Round()
	{
		new GameObject("ChartboostPersistentObject").AddComponent<ChartboostPersistentObject>();
		// The player stands at the origin. Objects placed at 0 overlap it from the first frame,
		// and objects at x=5 or 10 stay apart until a test moves the player there.
		GameObject ninja = Kit.Solid("Ninja", 0, 0, "Player", body: true);
		player = ninja.AddComponent<controllerScript>();
		player.groundCheck = ninja.transform;
		player.ninjaAnim = ninja.AddComponent<Animator>();
		player.gun = Kit.Obj("Gun");
		ui = Kit.Obj("UI", 0, 0, "MainUI").AddComponent<UI_Script>();
		ui.timerLabel = Kit.Ui<dfLabel>("Timer");
		ui.coinCounter = Kit.Ui<dfLabel>("Coins");
		ui.lifeSlider = Kit.Ui<dfSlider>("Life");
		ui.buttonsPanel = Panel("Buttons");
		ui.GOPanel = Panel("GameOver");
		ui.WinPanel = Panel("Win");
		// Both black-bar fields share this one tween.
		ui.VEC_blackBar1 = ui.VEC_blackBar2 = Kit.Ui<dfTweenVector3>("Bars");
	}

	/// <summary>
	/// The fader's on_Off flag and the panel's opacity start in agreement: 1 when on, 0 otherwise.
	/// </summary>
	static dfPanel Panel(string name, bool on = false)
	{
		dfPanel panel = Kit.Ui<dfPanel>(name);
		PanelFader fader = panel.gameObject.AddComponent<PanelFader>();
		fader.panel = panel;
		fader.on_Off = on;
		panel.Opacity = on ? 1 : 0;
		return panel;
	}

	/// <summary>
	/// Each of the ten stage buttons gets its own unlocked texture and an event binding that starts
	/// disabled. Tests read lvlEvents[i].enabled to see which stages the menu opened, and
	/// lvlIMGs[i].Texture to see which button was given its unlocked image.
	/// </summary>
	static Scenes Menu()
	{
		Scenes menu = Kit.Obj("Menu").AddComponent<Scenes>();
		menu.mainPanel = Panel("Main", true);
		menu.LevelsPanel = Panel("Levels");
		menu.loadingPanel = Kit.Ui<dfPanel>("Loading");
		menu.loadingPanel.IsVisible = false;
		menu.sPanel = Kit.Ui<dfScrollPanel>("Scroll");
		// The finishing test expects the scroll to end at this same value, 980.
		menu.scrollSpeed = 980;
		menu.lvlIMGs = new dfTextureSprite[10];
		menu.lvlUnlockedIMG = new Texture[10];
		menu.lvlEvents = new dfEventBinding[10];
		for (int i = 0; i < 10; i++)
		{
			menu.lvlIMGs[i] = Kit.Ui<dfTextureSprite>("Stage" + i);
			menu.lvlUnlockedIMG[i] = new Texture();
			menu.lvlEvents[i] = menu.lvlIMGs[i].gameObject.AddComponent<dfEventBinding>();
			menu.lvlEvents[i].enabled = false;
		}
		return menu;
	}

	/// <summary>Loads build index level: a round with a LevelEnd where the player stands.</summary>
	void PlayStage(int level)
	{
		// The builder runs when the level loads. The LevelEnd trigger sits on the player at the
		// origin, so the stage ends within the 0.1 s run.
		Host.AddScene(level, "Stage", () =>
		{
			Round();
			Kit.Solid("Goal", 0, 0, trigger: true).AddComponent<LevelEnd>();
		});
		Application.LoadLevel(level);
		Host.Run(0.1f);
	}

	storeScript Store(int stars)
	{
		// The star count goes into PlayerPrefs before the store is built.
		PlayerPrefs.SetInt("stars", stars);
		storeScript store = null;
		Host.Build(() =>
		{
			Round();
			store = Kit.Obj("Store").AddComponent<storeScript>();
			// The shuriken is expected to cost prices[0]: 250 stars less 100 leaves 150.
			store.prices = new[] { 100, 200, 300 };
			// Every public field whose type derives from MonoBehaviour gets a new object named
			// after the field. The three event bindings are then disabled, so tests can see which
			// ones buying or owning a weapon enables.
			foreach (FieldInfo field in typeof(storeScript).GetFields().Where(f => f.FieldType.IsSubclassOf(typeof(MonoBehaviour))))
				field.SetValue(store, new GameObject(field.Name).AddComponent(field.FieldType));
			store.eve1.enabled = store.eve2.enabled = store.eve3.enabled = false;
		});
		return store;
	}

	[Fact]
	public void CoinAndItemPickupsCountIntoTheRound()
	{
		Coin coin = null;
		// The coin and the clock both sit on the player, so 0.2 s is enough for both pickups.
		Host.Build(() =>
		{
			Round();
			coin = Kit.Solid("Coin", 0, 0, trigger: true).AddComponent<Coin>();
			coin.coinEffect = Kit.Prefab("Sparkle");
			ItemScript item = Kit.Solid("Clock", 0, 0, trigger: true).AddComponent<ItemScript>();
			item.isTime = item.isHealth = true;
			item.effect = Kit.Prefab("Flash");
		});
		Host.Run(0.2f);
		Assert.Equal(1, ui.coins);
		Assert.Equal("1", ui.coinCounter.Text);
		Assert.False(coin.gameObject.activeSelf);
		Assert.Equal(55, ui.roundTimer);
		Assert.Equal(125, ui.life);
		Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
	}

	[Fact]
	public void HazardsTakeLifeAndWaterEndsTheRoundAndSinksWhatFallsIn()
	{
		Pow pow = null;
		GameObject spike = null;
		Host.Build(() =>
		{
			Round();
			// The stone touches the player at once. Water, barrel and spike sit together at x=10,
			// away from the player.
			Kit.Solid("Stone", 0, 0).AddComponent<OneTimeHit>();
			Kit.Solid("Water", 10, 0, trigger: true, body: true).AddComponent<WaterKiller>();
			pow = Kit.Solid("Barrel", 10, 0, "Enemy").AddComponent<Pow>();
			pow.breakEffect = Kit.Prefab("Splinters");
			spike = Kit.Solid("Spike", 10, 0, "Spike");
		});
		Host.Run(0.5f);
		Assert.Equal(75, ui.life);
		// The player is still at the origin, so only the water touches the barrel and the spike at
		// x=10. The water is therefore what deactivates them.
		Assert.False(pow.gameObject.activeSelf);
		Assert.False(spike.activeSelf);
		// Moving onto the water is expected to end the round with the game-over panel and a KO
		// trigger. The trigger is matched by prefix.
		player.transform.position = new Vector3(10, 0, 0);
		Host.Run(2);
		Assert.True(ui.GOPanel.IsVisible);
		Assert.Contains(player.ninjaAnim.triggers, t => t.StartsWith("KO"));
	}

	[Fact]
	public void BodyPartsBreakAPowInFourHitsAndACrateInThreeCountingAHitTogetherOnce()
	{
		Pow pow = null;
		crateBreak crate = null;
		GameObject limbs = null;
		Host.Build(() =>
		{
			pow = Kit.Solid("Pow", 0, 0).AddComponent<Pow>();
			pow.anim = pow.gameObject.AddComponent<Animator>();
			pow.hitEffect = pow.breakEffect = Kit.Prefab("Dust");
			crate = Kit.Solid("Crate", 0, 0).AddComponent<crateBreak>();
			crate.smoke = Kit.Prefab("Smoke");
			limbs = Kit.Obj("Limbs");
			Kit.Solid("Fist", 0, 0, "Bodyparts", true, true).transform.parent = limbs.transform;
			Kit.Solid("Foot", 0, 0, "Bodyparts", true, true).transform.parent = limbs.transform;
			// The limbs start inactive. Each loop turns them on for a single frame, so the fist
			// and foot touch the targets together once per punch.
			limbs.SetActive(false);
		});
		int[] crateLife = new int[3];
		// The crate loses one life per punch no matter how many limbs touch it: 2, 1, 0. The Pow
		// is expected to survive only the first punch and to show four animator triggers, so it
		// counts both limbs on each of two punches.
		for (int punch = 0; punch < 3; punch++)
		{
			limbs.SetActive(true);
			Host.Frame();
			limbs.SetActive(false);
			Host.Run(0.3f);
			crateLife[punch] = crate.life;
			Assert.Equal(punch == 0, pow.gameObject.activeSelf);
		}
		Assert.Equal(new[] { 2, 1, 0 }, crateLife);
		Assert.False(crate.gameObject.activeSelf);
		Assert.Equal(4, pow.anim.triggers.Count);
	}

	[Fact]
	public void TrapFiresOnceAndTakesItsSpikesAwayOneAndAHalfSecondsLater()
	{
		Trap trap = null;
		Host.Build(() =>
		{
			Round();
			trap = Kit.Solid("Trap", 0, 0, trigger: true).AddComponent<Trap>();
			trap.anim = trap.gameObject.AddComponent<Animator>();
			trap.spikes = Kit.Obj("Spikes");
		});
		// At 1.4 s the trap has fired and its spikes are still up. The player then steps away for
		// one frame and back, and by about 1.6 s the spikes are gone. A single animator trigger
		// shows that re-entering did not fire the trap again.
		Host.Run(1.4f);
		Assert.True(trap.spikes.activeSelf);
		player.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		player.transform.position = Vector3.zero;
		Host.Run(0.2f);
		Assert.False(trap.spikes.activeSelf);
		Assert.Single(trap.anim.triggers);
	}

	[Fact]
	public void WaterSlowsThePlayerAndLeavingRestoresSpeedJumpAndGravity()
	{
		Host.Build(() =>
		{
			Round();
			// The lake sits on the player. After 0.1 s, speed, jump force and gravity scale are
			// expected at 20, 450 and 2. One frame outside restores them to 45, 600 and 3.
			Kit.Solid("Lake", 0, 0, trigger: true).AddComponent<underwater>().waterSplash = Kit.Prefab("Splash");
		});
		Host.Run(0.1f);
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		Assert.Equal(new float[] { 20, 450, 2 }, new[] { player.maxSpeed, player.jumpForce, body.gravityScale });
		player.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.Equal(new float[] { 45, 600, 3 }, new[] { player.maxSpeed, player.jumpForce, body.gravityScale });
	}

	[Fact]
	public void FireBallIgnitesTheBombWhichGrowsOverEnemiesThenCoolsDown()
	{
		bigBomb bomb = null;
		lep_Enemy enemy = null;
		platformerFireBall hit = null, miss = null;
		Host.Build(() =>
		{
			Round();
			bomb = Kit.Obj("Bomb").AddComponent<bigBomb>();
			bomb.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
			bomb.transform.parent = player.transform;
			bomb.transform.localScale = new Vector3(0.1f, 0.1f, 1);
			bomb.charge = Kit.Obj("Charge");
			bomb.explosion = Kit.Obj("Blast");
			bomb.charge.SetActive(false);
			bomb.explosion.SetActive(false);
			// The goblin at x=1.5 is expected to be hit as the ignited bomb grows: two lives left
			// after 0.5 s, gone with one star earned 2 s later.
			enemy = Kit.Solid("Goblin", 1.5f, 0, "Enemy", trigger: true).AddComponent<lep_Enemy>();
			enemy.enemySmash = enemy.star = Kit.Prefab("Star");
			hit = Kit.Solid("FireBall", 0, 0, trigger: true, body: true).AddComponent<platformerFireBall>();
			// The copy is made before hit's speed and fBall are set, so it keeps none of them.
			// With dir -1 it only flips its scale to -1 and has no bomb to ignite.
			miss = Object.Instantiate(hit);
			hit.dir = 1;
			hit.speed = 10;
			miss.dir = -1;
			hit.fBall = bomb.gameObject;
		});
		Host.Run(0.5f);
		Assert.False(hit.gameObject.activeSelf);
		Assert.True(bomb.charge.activeSelf);
		Assert.Equal(2, enemy.life);
		Assert.Equal(-1, miss.transform.localScale.x);
		Host.Run(2);
		Assert.False(enemy.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("stars"));
		Assert.True(bomb.explosion.activeSelf);
		Assert.False(bomb.charge.activeSelf);
		// After the blast the bomb is back at its starting scale of 0.1.
		Assert.Equal(0.1f, bomb.transform.localScale.x);
		Assert.True(miss.gameObject.activeSelf);
		// Igniting right after the blast is expected to leave the charge off. After 2.6 s more, a
		// second Ignite turns it back on.
		bomb.Ignite();
		Assert.False(bomb.charge.activeSelf);
		Host.Run(2.6f);
		Assert.False(miss.gameObject.activeSelf);
		bomb.Ignite();
		Assert.True(bomb.charge.activeSelf);
	}

	[Fact]
	public void ShootInsideASignReadsItAndLeavingClosesIt()
	{
		sign board = null;
		Host.Build(() =>
		{
			Round();
			board = Kit.Solid("Sign", 0, 0, trigger: true).AddComponent<sign>();
			board.signUpOn_Button = true;
			board.playerScript = player;
			board.button = Kit.Obj("ReadButton");
			board.titleText = "Dojo";
			board.mainText = "Bow first";
			// The sign's ShootButton, signText, signText2 and signPanel are never assigned in this
			// test, so the sign picks them up from these tagged objects. SignLabel is expected to
			// get mainText and SignLabel2 the title.
			Kit.Obj("Shoot", 0, 0, "ShootButton").AddComponent<dfButton>();
			Kit.Obj("Text", 0, 0, "SignLabel").AddComponent<dfLabel>();
			Kit.Obj("Title", 0, 0, "SignLabel2").AddComponent<dfLabel>();
			Kit.Obj("Panel", 0, 0, "SignPanel").AddComponent<dfPanel>().IsVisible = false;
		});
		Host.Run(0.1f);
		Assert.True(player.inASign);
		// While the player is inside a sign, the shoot button is dimmed below full opacity.
		// Leaving the sign restores it to 1.
		Assert.True(board.ShootButton.Opacity < 1);
		player.shoot();
		Host.Frame();
		Assert.True(board.signPanel.IsVisible);
		Assert.Equal("Bow first", board.signText.Text);
		Assert.Equal("Dojo", board.signText2.Text);
		player.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.False(board.signPanel.IsVisible);
		Assert.False(player.inASign);
		Assert.False(board.button.activeSelf);
		Assert.Equal(1, board.ShootButton.Opacity);
	}

	[Fact]
	public void FinishingAStageSavesItAndTheMenuScrollsToItsUnlockedButton()
	{
		Scenes.hasFinished = 0;
		Scenes menu = null;
		Host.AddScene(1, "Menu", () => menu = Menu());
		PlayStage(3);
		Assert.True(ui.WinPanel.IsVisible);
		// Build index 3 is saved as StageIs 2, one less, and hasFinished takes the same value.
		Assert.Equal(2, PlayerPrefs.GetInt("StageIs"));
		Assert.Equal(2, Scenes.hasFinished);
		Host.Run(1);
		Assert.True(Kit.Logged("showInterstitial(GameOver)"));
		ui.BackToMenu();
		Host.Run(0.5f);
		// Half a second into the return, the levels panel is mid-fade. By 1.1 s it is fully shown,
		// the main panel is hidden, and hasFinished is cleared to 0.
		Assert.InRange(menu.LevelsPanel.Opacity, 0.4f, 0.6f);
		// With StageIs 2, buttons 0 and 1 are enabled. Button 1 shows its unlocked texture, and
		// button 2 gets none.
		Assert.Equal(new[] { true, true, false }, menu.lvlEvents.Take(3).Select(e => e.enabled));
		Assert.Same(menu.lvlUnlockedIMG[1], menu.lvlIMGs[1].Texture);
		Assert.Null(menu.lvlIMGs[2].Texture);
		Host.Run(0.6f);
		Assert.Equal(980, menu.sPanel.ScrollPosition.x);
		Assert.Equal(0, Scenes.hasFinished);
		Assert.Equal(new[] { 0f, 1f }, new[] { menu.mainPanel.Opacity, menu.LevelsPanel.Opacity });
	}

	[Fact]
	public void ReplayingAnEarlierStageKeepsTheLaterUnlockAndWinsOnce()
	{
		Scenes.hasFinished = 0;
		PlayerPrefs.SetInt("StageIs", 5);
		// A lower stage leaves the saved StageIs of 5 alone, but hasFinished is still set to 2.
		// Over 2 s the ad is asked for exactly once.
		PlayStage(3);
		Host.Run(2);
		Assert.Equal(5, PlayerPrefs.GetInt("StageIs"));
		Assert.Equal(2, Scenes.hasFinished);
		Assert.Single(Host.Log, l => l.Contains("ShowChartboostAd_invoked"));
	}

	[Fact]
	public void MenuUnlocksAtMostTenButtonsAndResetPrefsClearsProgressFirst()
	{
		PlayerPrefs.SetInt("StageIs", 12);
		Scenes full = null, reset = null;
		// StageIs 12 is more than the ten buttons, and all ten are expected enabled.
		Host.Build(() => full = Menu());
		Host.Frame();
		Assert.All(full.lvlEvents, e => Assert.True(e.enabled));
		// With ResetPrefs set, the key is gone and no button is enabled, so the reset comes before
		// the menu reads StageIs.
		Host.Build(() => { reset = Menu(); reset.ResetPrefs = true; });
		Host.Frame();
		Assert.False(PlayerPrefs.HasKey("StageIs"));
		Assert.All(reset.lvlEvents, e => Assert.False(e.enabled));
		Assert.True(Kit.Logged("Reseting Prefs"));
	}

	[Fact]
	public void StageButtonsLoadOneSecondAfterTheLoadingPanelAndMenuButtonsLoadTheMenu()
	{
		Scenes menu = null;
		// LoadScene_4 is expected to load build index 5.
		Host.AddScene(5, "Stage4", () => { });
		Host.AddScene(1, "Menu", () => { });
		Host.Build(() => menu = Menu());
		menu.LoadScene_4();
		Assert.True(menu.loadingPanel.IsVisible);
		// The two checks straddle one second: nothing has loaded at 0.96 s, and index 5 has loaded
		// by 1.02 s.
		Host.Run(0.96f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.06f);
		Assert.Equal(5, Application.loadedLevel);
		_Stages stages = null;
		Host.Build(() => stages = Kit.Obj("Stages").AddComponent<_Stages>());
		stages.restartStage();
		Host.Frame();
		// Unity's overloaded == reports a destroyed component as null. The reload of index 5
		// destroys it, which a plain null check would not see.
		Assert.True(stages == null);
		Assert.Equal(5, Application.loadedLevel);
		Host.Build(() => menu = Menu());
		menu.LoadMain();
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BuyingAWeaponSpendsItsPriceAndSelectingItSendsItToThePlayer()
	{
		storeScript store = Store(250);
		Host.Frame();
		store.shuriken();
		// store.shuriken selects the 100-star weapon and shows its price. Buying it sets
		// hasWeapon1, hides its buy panel, enables eve1, and shows the selected panel for about 1
		// s.
		Assert.Equal("100 Stars", store.priceLabel.Text);
		store.buyWeapon();
		Assert.Equal(150, PlayerPrefs.GetInt("stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("hasWeapon1"));
		Assert.False(store.buyPanel_1.IsVisible);
		Assert.True(store.eve1.enabled);
		Assert.True(store.selected.IsVisible);
		Host.Run(1);
		Assert.False(store.selected.IsVisible);
		store.SelectWeapon1();
		Assert.True(player.weapon_2);
		Assert.Equal(1, PlayerPrefs.GetInt("weaponIs"));
	}

	[Fact]
	public void TooFewStarsShowTheNoStarsPanelForThreeSecondsAndBuyNothing()
	{
		storeScript store = Store(150);
		Host.Frame();
		store.fireball();
		store.buyWeapon();
		Assert.True(Kit.Logged("Not enough stars"));
		Assert.Equal(150, PlayerPrefs.GetInt("stars"));
		Assert.Equal(0, PlayerPrefs.GetInt("hasWeapon2"));
		Assert.True(store.noStars.IsVisible);
		Assert.False(store.selected.IsVisible);
		// The no-stars panel is checked on either side of three seconds: still shown at 2.9 s,
		// hidden by 3.1 s.
		Host.Run(2.9f);
		Assert.True(store.noStars.IsVisible);
		Host.Run(0.2f);
		Assert.False(store.noStars.IsVisible);
	}

	[Fact]
	public void OwnedWeaponsOpenAtStartAndARepeatedSelectSendsOnce()
	{
		PlayerPrefs.SetInt("hasWeapon3", 1);
		storeScript store = Store(0);
		// Set before the first frame, the cheat makes Stars read 10000 even though 0 was saved.
		store.starCheat = true;
		Host.Frame();
		Assert.Equal(10000, store.Stars);
		// hasWeapon3, saved before the build, already opens weapon 3 at start, while weapon 1's
		// buy panel stays shown.
		Assert.False(store.buyPanel_3.IsVisible);
		Assert.True(store.eve3.enabled);
		Assert.True(store.buyPanel_1.IsVisible);
		store.SelectWeapon3();
		// Selecting weapon 3 twice logs once, so repeating the current choice sends nothing more.
		// Switching to weapon 2 still saves 2.
		store.SelectWeapon3();
		Assert.True(player.infiniteAmmo);
		Assert.Equal(3, PlayerPrefs.GetInt("weaponIs"));
		Assert.Single(Host.Log, l => l == "Infinite ammo selected");
		store.SelectWeapon2();
		Assert.Equal(2, PlayerPrefs.GetInt("weaponIs"));
	}
}
