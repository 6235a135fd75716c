/*
 * Drives the lep_Mover player and the lep_inGameUI: running, jumping, shooting, dying, collecting
 * items, the win and game-over panels, pausing and moving between stages. Scene builds the shared
 * stage: the player, a head trigger 1.2 above it that holds lep_JumpStopper, and feet 1.2 below it
 * that hold lep_Grounder, plus the start point, Chartboost and the UI labels, sprites and panels.
 * Scene then stores the player and UI in fields that the tests read. Tests seed PlayerPrefs such
 * as "Lep_Ammo" and "stars" before Scene so the stage reads them at start, and the stage tests
 * register numbered scenes with Host.AddScene before calling Application.LoadLevel.
 */
using UnityEngine;
using Xunit;

public class LeprechaunPlayerTests
{
	/// <summary>
	/// These two fields are set only inside Scene's build callback, so they are null until a Scene
	/// has been built.
	/// </summary>
	lep_Mover player;
	lep_inGameUI ui;

	public LeprechaunPlayerTests() { Host.Reset(); }

	/// <summary>A stage: the player with feet and head, the start point, Chartboost and the in-game UI; more adds to it.</summary>
	void Scene(System.Action more = null)
	{
		Host.Build(() =>
		{
			player = Kit.Solid("Player", 0, 0, "Player", body: true).AddComponent<lep_Mover>();
			player.anim = player.gameObject.AddComponent<Animator>();
			player.gun = Kit.Obj("Gun");
			player.playerSprite = Kit.Obj("Sprite");
			player.playerSmash = Kit.Prefab("Smash");
			player.head = Kit.Solid("Head", 0, 1.2f, trigger: true);
			player.head.AddComponent<lep_JumpStopper>();
			player.head.transform.parent = player.transform;
			GameObject feet = Kit.Solid("Feet", 0, -1.2f, trigger: true);
			feet.AddComponent<lep_Grounder>();
			feet.transform.parent = player.transform;
			Kit.Obj("Start", 9, 9, "PlayerPosition");
			Kit.Obj("Puff", tag: "StartPuff");
			Kit.Obj("ChartboostPersistentObject").AddComponent<ChartboostPersistentObject>();
			ui = Kit.Obj("UI", tag: "MainUI").AddComponent<lep_inGameUI>();
			// Marks the first of the three worlds as the current one.
			ui.worldIs = new[] { true, false, false };
			ui.stageText = Kit.Ui<dfLabel>("Stage");
			ui.starsCounter = Kit.Ui<dfLabel>("Stars");
			ui.ammoCounter = Kit.Ui<dfLabel>("Ammo");
			ui.gemCounter = Kit.Ui<dfLabel>("Gems");
			ui.heart1 = Kit.Ui<dfSprite>("Heart1");
			ui.heart2 = Kit.Ui<dfSprite>("Heart2");
			ui.heart3 = Kit.Ui<dfSprite>("Heart3");
			ui.key_1 = Kit.Ui<dfSprite>("Key1");
			ui.key_2 = Kit.Ui<dfSprite>("Key2");
			ui.star = Kit.Ui<dfButton>("Star1");
			ui.star2 = Kit.Ui<dfButton>("Star2");
			ui.star3 = Kit.Ui<dfButton>("Star3");
			// The stars start disabled so that the win test sees only what the gem count turns on.
			ui.star.IsEnabled = ui.star2.IsEnabled = ui.star3.IsEnabled = false;
			ui.GO_Panel = Kit.Ui<dfPanel>("GameOver");
			ui.WIN_Panel = Kit.Ui<dfPanel>("Win");
			ui.GO_Panel.IsVisible = ui.WIN_Panel.IsVisible = false;
			// Runs inside the same build, after the standard stage exists, so extra objects share
			// the scene with it.
			if (more != null) more();
		});
	}

	[Fact]
	public void KeysRunJumpAndShootWhileAmmoLasts()
	{
		PlayerPrefs.SetInt("Lep_Ammo", 1);
		Scene();
		Input.SetKey(KeyCode.D, true);
		Host.Run(1);
		Input.SetKey(KeyCode.D, false);
		// Holding D for one second is expected to carry the player about 3 units.
		Assert.InRange(player.transform.position.x, 2.9f, 3.1f);
		// Walking left stops at x = 0, less the one frame's step taken after the bound.
		Input.SetKey(KeyCode.A, true);
		Host.Run(1.5f);
		Input.SetKey(KeyCode.A, false);
		Assert.InRange(player.transform.position.x, -0.1f, 0);

		// The player is expected to leave the ground with velocity jumpHeight on the first frame
		// and to still count as grounded during that frame.
		Input.SetKey(KeyCode.Space, true);
		Host.Frame();
		Assert.Equal(player.jumpHeight, player.GetComponent<Rigidbody2D>().velocity.y);
		Assert.True(player.grounded);

		// LeftControl is pressed twice, but with one round of ammo the player fires only once: the
		// ammo drops to 0 and the "Shoot" trigger is set only once.
		Input.SetKey(KeyCode.LeftControl, true);
		Host.Frame();
		Input.SetKey(KeyCode.LeftControl, false);
		Host.Frame();
		Input.SetKey(KeyCode.LeftControl, true);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("Lep_Ammo"));
		Assert.Single(player.anim.triggers, "Shoot");
	}

	[Fact]
	public void UiButtonsRunTheWayHeldStandWhenBothAreHeldAndShootThroughTheInGameUi()
	{
		PlayerPrefs.SetInt("Lep_Ammo", 2);
		Scene();
		player.MoveRight();
		Host.Run(1);
		Assert.True(player.anim.GetBool("Run"));
		// With both buttons held the player stands still, so it stays near the x = 3 reached while
		// moving right.
		player.MoveLeft();
		Host.Run(1);
		Assert.InRange(player.transform.position.x, 2.9f, 3.1f);
		// Releasing right alone leaves left held, so one second later the player has walked back
		// to about x = 0.
		player.StopRight();
		Host.Run(1);
		player.StopLeft();
		Assert.InRange(player.transform.position.x, 0, 0.5f);
		Assert.False(player.anim.GetBool("Run"));

		// Shooting through the UI spends one round, taking the ammo from 2 to 1.
		ui.shoot();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Lep_Ammo"));
	}

	[Fact]
	public void JumpStopperUnderGroundBottomCancelsAJumpAndGrounderLandingAllowsTheNext()
	{
		GameObject ground = null, ceiling = null;
		Scene(() =>
		{
			ground = Kit.Solid("Ground", 0, -50, "Ground");
			ceiling = Kit.Solid("Ceiling", 0, 50, "GroundBottom");
		});
		Host.Frame();
		// A "GroundBottom" object placed on the head must cancel the jump: the vertical speed
		// stays 0 and jumpTimeBeforeReset is set to 0.5.
		ceiling.transform.position = player.head.transform.position;
		player.jump();
		Host.Frame();
		Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.y);
		Assert.Equal(0.5f, player.jumpTimeBeforeReset);
		ceiling.transform.position = new Vector3(0, 50, 0);

		// Even with the ceiling gone, the next jump gives no lift until the feet land on Ground.
		player.jump();
		Host.Frame();
		Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.y);
		player.head.SetActive(false);
		// The ground is put under the feet at y = -1.2 with the head switched off, so the landing
		// must switch the head back on and allow a full jump.
		ground.transform.position = player.transform.position + new Vector3(0, -1.2f, 0);
		Host.Frame();
		Assert.False(player.grounded);
		Assert.True(player.head.activeSelf);
		player.jump();
		Host.Frame();
		Assert.Equal(player.jumpHeight, player.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void PlatformRayMarksThePlatformAboveAsLayerEightUntilItIsNoLongerFirstAbove()
	{
		GameObject platform = null, wall = null;
		Host.Build(() =>
		{
			Kit.Obj("Player").AddComponent<platformRay>();
			platform = Kit.Solid("PLATFORM", 0, 2.5f);
			wall = Kit.Solid("Wall", 5, 1);
		});
		Host.Frame();
		// The platform 2.5 above counts as the first hit above and is put on layer 8; at 4 above
		// it is out of reach and goes back to layer 17.
		Assert.Equal(8, platform.layer);
		platform.transform.position = new Vector3(0, 4, 0);
		Host.Frame();
		Assert.Equal(17, platform.layer);
		platform.transform.position = new Vector3(0, 2.5f, 0);
		Host.Frame();
		// A wall moved in at y = 1 is now hit first, so the platform loses layer 8 even though it
		// is back at 2.5.
		wall.transform.position = new Vector3(0, 1, 0);
		Host.Frame();
		Assert.Equal(17, platform.layer);
	}

	[Fact]
	public void EnemyHitSmashesThePlayerAndResetsHimAtHisStartTwoSecondsLater()
	{
		Scene(() => Kit.Solid("Enemy", 5, 0, "Enemy"));
		Host.Frame();
		// The player is moved onto the enemy, which kills him and takes one of the three lives.
		player.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.True(player.dead);
		Assert.Equal(2, lep_inGameUI.lifes);
		Assert.False(player.gun.activeSelf || player.playerSprite.activeSelf || player.GetComponent<Collider2D>().enabled);
		Assert.NotNull(GameObject.Find("Smash(Clone)"));

		Input.SetKey(KeyCode.D, true);
		// While dead the player ignores input, so after 1.9 s he is still at x = 5; after 0.2 s
		// more, past two seconds in all, he is back at the origin and alive.
		Host.Run(1.9f);
		Assert.Equal(5, player.transform.position.x);
		Input.SetKey(KeyCode.D, false);
		Host.Run(0.2f);
		Assert.Equal(Vector3.zero, player.transform.position);
		Assert.False(player.dead);
		Assert.True(player.gun.activeSelf && player.playerSprite.activeSelf && player.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void InGameUiShowsStageAndCountersThenTheWinPanelAndLoadsTheNextStage()
	{
		PlayerPrefs.SetInt("stars", 7);
		PlayerPrefs.SetInt("Lep_Ammo", 4);
		Host.AddScene(3, "Stage 1-2", () => Scene());
		Host.AddScene(4, "Stage 1-3", () => { });
		// Two frames are needed after LoadLevel before the UI texts are filled in.
		Application.LoadLevel(3);
		Host.Frame();
		Host.Frame();
		// The scene name "Stage 1-2" is shown with spaces as "Stage 1 - 2".
		Assert.Equal("Stage 1 - 2", ui.stageText.Text);
		Assert.Equal(new[] { "7", "4", "0" }, new[] { ui.starsCounter.Text, ui.ammoCounter.Text, ui.gemCounter.Text });

		player.SendMessage("haveWon");
		Host.Frame();
		Assert.True(ui.WIN_Panel.IsVisible);
		// The player is still enabled on the frame of the win and is disabled within the following
		// second.
		Assert.True(player.enabled);
		Host.Run(1);
		Assert.False(player.enabled);
		ui.next();
		Host.Frame();
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void WinStarsFollowTheGemsCollected()
	{
		Scene();
		Host.Frame();
		ui.haveWon();
		// The gem counts go both up and down so that stars must also turn off: gems = 2, for
		// example, enables only the first two.
		foreach (int gems in new[] { 0, 3, 2, 1 })
		{
			lep_inGameUI.gems = gems;
			Host.Frame();
			Assert.Equal(new[] { gems > 0, gems > 1, gems > 2 }, new[] { ui.star.IsEnabled, ui.star2.IsEnabled, ui.star3.IsEnabled });
		}
	}

	[Fact]
	public void EachHitTakesAHeartAndBringsEnemiesAndAmmoBackAndTheLastShowsGameOverWithAnAd()
	{
		GameObject enemy = null, pack = null;
		Scene(() =>
		{
			enemy = Kit.Obj("Enemy", 20, 0, "Enemy");
			pack = Kit.Obj("Pack", 30, 0, "Ammo");
		});
		ui.enemysResetOnPlayerDeath = ui.coinsResetOnPlayerDeath = true;
		Host.Frame();
		bool[][] hearts = { new[] { true, true, false }, new[] { true, false, false }, new[] { false, false, false } };
		for (int hit = 0; hit < 3; hit++)
		{
			// The enemy and the ammo pack are switched off before each hit, so the asserts show
			// that every hit brings them back.
			enemy.SetActive(false);
			pack.SetActive(false);
			player.SendMessage("beenHit");
			Host.Frame();
			Assert.Equal(hearts[hit], new[] { ui.heart1.IsVisible, ui.heart2.IsVisible, ui.heart3.IsVisible });
			Assert.True(enemy.activeSelf && pack.activeSelf);
			Assert.Equal(hit >= 1, lep_inGameUI.lastLife);
			Assert.Equal(hit == 2, ui.GO_Panel.IsVisible);
			// 2.1 s covers the two-second reset before the next hit.
			Host.Run(2.1f);
		}
		Assert.False(player.enabled);
		Assert.False(player.playerSprite.activeSelf);
		// After the third hit the player stays disabled and hidden, and the game-over panel comes
		// with a Chartboost ad.
		Assert.True(Kit.Logged("ShowChartboostAd_invoked"));
	}

	[Fact]
	public void PauseRestartAndTheLastStageNextGoesBackToTheLevelsUnpaused()
	{
		Host.AddScene(4, "Stage 1-3", () => Scene());
		Host.AddScene(1, "Levels", () => { });
		Application.LoadLevel(4);
		Host.Run(0.04f);
		lep_Mover first = player;
		// Pausing sets timeScale to 0; restarting must reload the same stage, destroy the old
		// player and put timeScale back to 1.
		ui.pause();
		Assert.Equal(0, Time.timeScale);
		ui.restartStage();
		Host.Frame();
		Assert.True(first == null);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		// On the last stage, next goes to the Levels scene at index 1 instead of the next stage,
		// marks the world as done and unpauses.
		ui.lastStage = true;
		Lep_Main_UI.worldDone = false;
		ui.pause();
		ui.next();
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Lep_Main_UI.worldDone);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void KeysGemsAndBitsAreCollectedByThePlayerAndShownInTheUi()
	{
		PlayerPrefs.SetInt("Lep_Ammo", 0);
		Scene(() =>
		{
			Kit.Solid("Key", 3, 0, trigger: true).AddComponent<keyScript>();
			Kit.Solid("Gem", 3, 0, trigger: true).AddComponent<gemScript>();
			Kit.Solid("Bit", 3, 0, trigger: true).AddComponent<Lep_bit>().starSound = new AudioClip[1];
			// The first key, the gem and the bit share x = 3, so one move collects all three; the
			// second key at x = 6 fills the second slot.
			Kit.Solid("Key", 6, 0, trigger: true).AddComponent<keyScript>();
		});
		Host.Frame();
		Assert.False(ui.key_1.IsVisible || ui.key_2.IsVisible);
		player.transform.position = new Vector3(3, 0, 0);
		Host.Frame();
		Assert.Equal(1, lep_inGameUI.key);
		Assert.True(ui.key_1.IsVisible && !ui.key_2.IsVisible);
		// Starting with 0 ammo, the bit raises the ammo to 1 and the gem raises the gem count to
		// 1.
		Assert.Equal(new[] { "1", "1" }, new[] { ui.gemCounter.Text, ui.ammoCounter.Text });
		Assert.Null(GameObject.Find("Gem"));
		Assert.Null(GameObject.Find("Bit"));
		player.transform.position = new Vector3(6, 0, 0);
		Host.Frame();
		Assert.True(ui.key_2.IsVisible);
	}

	[Fact]
	public void BumpingABoxGivesOneStarOnceAndShowsItForTwoAndAHalfSeconds()
	{
		PlayerPrefs.SetInt("stars", 4);
		lep_Box box = null;
		Scene(() =>
		{
			// At y = 0.8 the box already touches the head trigger, so the first frame bumps it.
			box = Kit.Solid("Box", 0, 0.8f, "Box").AddComponent<lep_Box>();
			box.star = Kit.Obj("Star");
			box.empty = Kit.Obj("Empty");
			box.star.SetActive(false);
			box.empty.SetActive(false);
		});
		Host.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("stars"));
		Assert.False(box.gameObject.activeSelf);
		Assert.True(box.star.activeSelf && box.empty.activeSelf);
		// A second bump must not give another star, and the star shown after the first bump is
		// hidden again within 2.5 seconds.
		box.HitBox();
		Host.Run(2.5f);
		Assert.Equal(5, PlayerPrefs.GetInt("stars"));
		Assert.False(box.star.activeSelf);
	}
}
