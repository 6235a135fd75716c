/*
 * Drives the leprechaun game's scripts through built scenes. Each test builds objects inside
 * Host.Build, steps time with Host.Frame and Host.Run, and feeds keys through Input.SetKey. It
 * then checks positions, active flags, the static counters on lep_inGameUI and saved PlayerPrefs
 * values. Leprechaun sets up the player the way a stage holds it, and Door loads a registered
 * scene with the player standing in a door. Menu and Store assemble the stage-select and
 * weapon-shop UIs from controls made by Controls. Static counters such as lifes, key and ammo are
 * set at the start of the tests that read them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LeprechaunWorldTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so Host.Reset runs before each one.
	/// </summary>
	public LeprechaunWorldTests() { Host.Reset(); }

	/// <summary>The leprechaun as a stage holds it: start marker, in-game UI to report to, gun two units ahead.</summary>
	static lep_Mover Leprechaun(float x)
	{
		Kit.Obj("Start", x, 0, "PlayerPosition");
		// The UI script is disabled, but its static counters such as lifes, ammo and key are what
		// the tests read.
		Kit.Obj("UI", 0, 0, "MainUI").AddComponent<lep_inGameUI>().enabled = false;
		lep_Mover player = Kit.Solid("Player", x, 0, "Player", body: true).AddComponent<lep_Mover>();
		player.playerSmash = Kit.Prefab("Smash");
		player.playerSprite = Kit.Obj("Sprite");
		player.gun = Kit.Obj("Gun", x + 2);
		// The gun is placed at x + 2 before parenting, and setting transform.parent keeps its
		// world position, so it stays two units ahead of the player.
		player.gun.transform.parent = player.transform;
		player.anim = player.gameObject.AddComponent<Animator>();
		return player;
	}

	/// <summary>Hidden, disabled and transparent controls.</summary>
	static T[] Controls<T>(int count) where T : dfControl
	{
		// Because every control starts hidden, disabled and fully transparent, any control a test
		// later finds visible, enabled or opaque was changed by the script under test.
		return Enumerable.Range(0, count).Select(i =>
		{
			T control = Kit.Ui<T>(typeof(T).Name + i);
			control.IsVisible = control.IsEnabled = false;
			control.Opacity = 0;
			return control;
		}).ToArray();
	}

	/// <summary>
	/// The saved star total is compared before and after kills and purchases.
	/// </summary>
	static int Stars() { return PlayerPrefs.GetInt("stars"); }

	[Fact]
	public void PlayerShotsKillAnEnemyOnTheThirdHitForAStarAndSpendAmmo()
	{
		// Both the static counter and the saved Lep_Ammo start at 10, so the final 7 shows one
		// round spent per shot.
		lep_inGameUI.ammo = 10;
		PlayerPrefs.SetInt("Lep_Ammo", 10);
		lep_Enemy enemy = null;
		Host.Build(() =>
		{
			lep_Mover player = Leprechaun(0);
			GameObject shot = Kit.Solid("Shot", 0, 0, trigger: true);
			shot.AddComponent<platformerBullet>();
			Host.Prefab(shot);
			player.gun.AddComponent<GunScript>().bullet = shot;
			enemy = Kit.Solid("Enemy", 5, 0, "Crate", body: true).AddComponent<lep_Enemy>();
			enemy.enemySmash = Kit.Prefab("Smash");
			enemy.star = Kit.Prefab("Star");
		});
		void Shoot(int times)
		{
			// Each pass presses LeftControl for one frame and releases it for the next, so every
			// shot is a separate key press.
			for (int i = 0; i < times; i++)
			{
				Input.SetKey(KeyCode.LeftControl, true);
				Host.Frame();
				Input.SetKey(KeyCode.LeftControl, false);
				Host.Frame();
			}
			// The 1.5 s run lets the shots cross from the gun at x = 2 to the enemy at x = 5
			// before anything is checked.
			Host.Run(1.5f);
		}
		// Two hits leave the enemy standing with life 1. The third kills it, saves one star and
		// spawns a Star clone.
		Shoot(2);
		Assert.True(enemy.gameObject.activeSelf);
		Assert.Equal(1, enemy.life);
		Shoot(1);
		Assert.False(enemy.gameObject.activeSelf);
		Assert.Equal(1, Stars());
		Assert.NotNull(GameObject.Find("Star(Clone)"));
		Assert.Equal(7, PlayerPrefs.GetInt("Lep_Ammo"));
	}

	[Fact]
	public void OneRocketKillsEachEnemyOnItsWay()
	{
		rocketScript launcher = null;
		fireEnemy fire = null;
		lep_Enemy2 imp = null;
		Host.Build(() =>
		{
			GameObject rocket = Kit.Solid("Rocket", 0, 0, trigger: true);
			rocket.AddComponent<platformerRocket>();
			Host.Prefab(rocket);
			launcher = Kit.Obj("Launcher").AddComponent<rocketScript>();
			launcher.bullet = rocket;
			fire = Kit.Solid("Fire", 3, 0, "Enemy", body: true).AddComponent<fireEnemy>();
			fire.enemySmash = fire.star = Kit.Prefab("Smash");
			imp = Kit.Solid("Imp", 6, 0, "Enemy", body: true).AddComponent<lep_Enemy2>();
			imp.enemySmash = fire.enemySmash;
			imp.lifes = 2;
		});
		Host.Frame();
		imp.SendMessage("Attack");
		Assert.True(imp.gameObject.activeSelf);
		// After the first frame the launcher is expected to be inactive, so it is switched back on
		// before firing. The Attack message must not remove the imp.
		Assert.False(launcher.gameObject.activeSelf);
		launcher.gameObject.SetActive(true);
		// The first rocket kills the fire enemy at x = 3, which adds one star. It also reaches the
		// imp at x = 6, whose two lives keep it standing. The second rocket, given 3 s, removes
		// the imp.
		launcher.Fire();
		Host.Run(1.5f);
		Assert.False(fire.gameObject.activeSelf);
		Assert.True(imp.gameObject.activeSelf);
		Assert.Equal(1, Stars());
		launcher.Fire();
		Host.Run(3);
		Assert.False(imp.gameObject.activeSelf);
	}

	[Fact]
	public void EnemyGunShootsTheWayItsShooterFacesAndTheShotTakesTwentyLife()
	{
		EnemyGunScript gun = null;
		UI_Script ui = null;
		Host.Build(() =>
		{
			GameObject shot = Kit.Solid("Shot", 0, 0, trigger: true);
			shot.AddComponent<platformerEnemyBullet>().hitEffect = new[] { Kit.Prefab("Spark") };
			Host.Prefab(shot);
			GameObject shooter = Kit.Obj("Shooter", 5);
			// Flipping the shooter's x scale to -1 makes it face left, toward the ninja at x = 0.
			shooter.transform.localScale = new Vector3(-1, 1, 1);
			gun = Kit.Obj("Gun", 5).AddComponent<EnemyGunScript>();
			gun.transform.parent = shooter.transform;
			gun.bullet = shot;
			gun.pos1 = gun.transform;
			controllerScript ninja = Kit.Solid("Ninja", 0, 0, "Player", body: true).AddComponent<controllerScript>();
			// Disabling the controller and UI_Script keeps their per-frame updates off while the
			// shots land.
			ninja.enabled = false;
			ninja.UIScript = ui = Kit.Ui<UI_Script>("UI");
			ui.enabled = false;
		});
		gun.Fire();
		Host.Run(2.5f);
		// Each shot, from Fire or Fire2, is expected to take 20 life: 100 → 80 → 60.
		Assert.Equal(80, ui.life);
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		gun.Fire2();
		Host.Run(2.5f);
		Assert.Equal(60, ui.life);
	}

	[Fact]
	public void MachineGunFiresLockedBurstsOfThreeAndShotgunFiresFromItsBarrel()
	{
		mGunScript machine = null;
		sGunScript shotgun = null;
		Host.Build(() =>
		{
			GameObject shot = Kit.Prefab("Shot");
			// Tagging the prefab lets FindGameObjectsWithTag count the fired clones.
			shot.tag = "Shot";
			machine = Kit.Obj("Machine").AddComponent<mGunScript>();
			machine.bullet = shot;
			shotgun = Kit.Obj("Shotgun").AddComponent<sGunScript>();
			shotgun.bullet = shot;
			shotgun.gun = Kit.Obj("Barrel", 0, 1).transform;
		});
		Host.Frame();
		machine.gameObject.SetActive(true);
		shotgun.gameObject.SetActive(true);
		machine.Fire();
		machine.Fire();
		Host.Run(0.3f);
		machine.Fire();
		// Two quick calls and a third 0.3 s later leave three shots.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Shot").Length);
		Host.Run(0.2f);
		machine.Fire();
		shotgun.Fire2();
		// After another 0.2 s, one machine-gun call and the shotgun's Fire2 bring the total to
		// five. Exactly one of the shots sits at y = 1, the height of the shotgun's barrel.
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("Shot").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("Shot"), s => s.transform.position.y == 1);
	}

	[Fact]
	public void CheckpointTeleportAndSpikesSendThePlayerBackToTheCheckpoint()
	{
		lep_inGameUI.lifes = 3;
		lep_Mover player = null;
		spike_Script spikes = null;
		Host.Build(() =>
		{
			player = Leprechaun(0);
			Kit.Solid("CheckPoint", 3, 0, trigger: true).AddComponent<checkPoint>();
			teleportScript teleport = Kit.Solid("Teleport", 6, 0, trigger: true).AddComponent<teleportScript>();
			teleport.player = player.transform;
			teleport.teleportArea_01 = Kit.Obj("Exit", 20).transform;
			spikes = Kit.Solid("Spikes", 23, 0, trigger: true).AddComponent<spike_Script>();
			spikes.spawnPoint = GameObject.Find("Start").transform;
			spikes.puff = Kit.Obj("Puff");
		});
		// Holding D walks the player through the checkpoint at x = 3 into the teleport at x = 6.
		// The teleport moves it to x = 20, three units short of the spikes at x = 23. The spikes
		// then cost one life, 3 → 2.
		Input.SetKey(KeyCode.D, true);
		Host.Run(2.6f);
		Input.SetKey(KeyCode.D, false);
		Assert.Equal(2, lep_inGameUI.lifes);
		Host.Run(3);
		// The spikes' spawnPoint is the start marker at x = 0, yet the player is expected back at
		// the checkpoint's x = 3. The checkpoint reached earlier therefore decides where the
		// player returns.
		Assert.Equal(new Vector3(3, 0, 0), player.transform.position);
		Assert.True(spikes.puff.activeSelf);
		Host.Run(1);
		// The puff shown at the respawn is expected to be hidden again one second later.
		Assert.False(spikes.puff.activeSelf);
	}

	[Fact]
	public void TruckHurtsThePlayerAndSendsItToTheStart()
	{
		lep_inGameUI.lifes = 3;
		lep_Mover player = null;
		GameObject puff = null;
		Host.Build(() =>
		{
			player = Leprechaun(0);
			puff = Kit.Obj("Puff", 0, 0, "StartPuff");
			Kit.Solid("Truck", 10, 0, trigger: true).AddComponent<RePositioner>();
		});
		Input.SetKey(KeyCode.D, true);
		// D stays held. The truck at x = 10 is reached within 3.1 s, costs one life and puts the
		// player back below x = 1, near the start.
		Host.Run(3.1f);
		Assert.Equal(2, lep_inGameUI.lifes);
		Assert.True(player.transform.position.x < 1);
		Host.Run(1.5f);
		// Nothing hands the puff to the truck; the puff only carries the StartPuff tag, and it is
		// expected inactive 1.5 s later.
		Assert.False(puff.activeSelf);
	}

	/// <summary>The player walks into a hazard, is reset at the start two seconds later and walks in again.</summary>
	static int LivesLeftAfterWalkingTwiceInto<T>() where T : MonoBehaviour
	{
		// This reset repeats the constructor's because one test calls this helper twice. The
		// second run needs a fresh scene and lives back at 3.
		Host.Reset();
		lep_inGameUI.lifes = 3;
		Host.Build(() => { Leprechaun(0); Kit.Solid("Hazard", 3, 0, trigger: true).AddComponent<T>(); });
		Input.SetKey(KeyCode.D, true);
		// Four seconds with D held cover the first entry into the hazard at x = 3, the reset at
		// the start and a second entry.
		Host.Run(4);
		return lep_inGameUI.lifes;
	}

	[Fact]
	public void WaterHurtsOnEveryEntryButLavaOnlyOnceInThreeSeconds()
	{
		// Water costs a life on each entry, 3 → 1. Lava costs one only on the first entry, 3 → 2,
		// because the second entry falls within its three seconds.
		Assert.Equal(1, LivesLeftAfterWalkingTwiceInto<water>());
		Assert.Equal(2, LivesLeftAfterWalkingTwiceInto<lava_Script>());
	}

	[Fact]
	public void DeepWaterHidesThePlayerAndBringsItBackAtItsSpawnASecondLater()
	{
		lep_inGameUI.lifes = 3;
		lep_Mover player = null;
		water_L_Script lake = null;
		Host.Build(() =>
		{
			player = Leprechaun(0);
			lake = Kit.Solid("Lake", 1, 0, trigger: true).AddComponent<water_L_Script>();
			lake.spawnPoint = Kit.Obj("Shore", 5).transform;
			lake.puff = Kit.Obj("Puff");
		});
		// The player is never moved, yet the lake at x = 1 is expected to take a life within 0.1
		// s, so the two start in contact. One second later the player and the puff are expected at
		// the shore's x = 5.
		Host.Run(0.1f);
		Assert.Equal(2, lep_inGameUI.lifes);
		Assert.False(player.gameObject.activeSelf);
		Host.Run(1);
		Assert.True(player.gameObject.activeSelf);
		Assert.Equal(new Vector3(5, 0, 0), player.transform.position);
		Assert.Equal(new Vector3(5, 0, 0), lake.puff.transform.position);
		Assert.True(lake.puff.activeSelf);
	}

	/// <summary>Loads a stage with the player standing in its door.</summary>
	static doorScript Door(int level, int keysNeeded)
	{
		doorScript door = null;
		// Host.AddScene registers the build for scene index level, and Application.LoadLevel
		// switches to it. Two frames run before the door is returned.
		Host.AddScene(level, "Stage", () =>
		{
			Leprechaun(0);
			// The door stands at the player's x = 0, so the player begins inside its trigger.
			door = Kit.Solid("Door", 0, 0, trigger: true).AddComponent<doorScript>();
			door.keysNeeded = keysNeeded;
			door.openDoor = door.gameObject.AddComponent<SpriteRenderer>();
			door.door = door.gameObject.AddComponent<Animator>();
		});
		Application.LoadLevel(level);
		Host.Frame();
		Host.Frame();
		return door;
	}

	[Fact]
	public void DoorOpensAtTheKeysNeededAndLetsThePlayerFinishTheStage()
	{
		lep_inGameUI.key = 1;
		doorScript door = Door(4, 2);
		Assert.False(door.exited);
		// With one key of the two needed, the door's animator records no trigger. Raising the
		// static key count to 2 is expected to fire a single Open trigger on the next frame.
		Assert.Empty(door.door.triggers);
		lep_inGameUI.key = 2;
		Host.Frame();
		Assert.Equal(new[] { "Open" }, door.door.triggers);
		Transform player = GameObject.FindWithTag("Player").transform;
		// The player already stood in the doorway when it opened. It is moved out to x = 5 and
		// back to x = 0 so that it enters the trigger again, which finishes the stage.
		player.position = new Vector3(5, 0, 0);
		Host.Frame();
		player.position = Vector3.zero;
		Host.Frame();
		Assert.True(door.exited);
		Assert.False(door.openDoor.enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("World_1"));
		// Unity logs a SendMessage that finds no method as having no receiver. No such log may
		// appear during the exit.
		Assert.False(Kit.Logged("no receiver"));
	}

	[Fact]
	public void DoorProgressOpensStagesAndWorldGatesOnTheStageMenu()
	{
		lep_inGameUI.key = 0;
		PlayerPrefs.SetInt("World_1", 5);
		Door(4, 0);
		// World_1 already holds 5, and finishing scene 4 leaves it at 5 rather than lowering it to
		// the 3 seen in the previous test.
		Assert.Equal(5, PlayerPrefs.GetInt("World_1"));
		Door(11, 0);
		// Scene 11 is expected to open World_Gate and raise World_1 to 10. After scenes 13 and 12,
		// World_2 is expected to hold 2.
		Assert.Equal(1, PlayerPrefs.GetInt("World_Gate"));
		Assert.Equal(10, PlayerPrefs.GetInt("World_1"));
		Door(13, 0);
		Door(12, 0);
		Assert.Equal(2, PlayerPrefs.GetInt("World_2"));
		Button_Unlocker menu = null;
		Host.Build(() =>
		{
			menu = Kit.Ui<Button_Unlocker>("Stages");
			menu.w1_Stages = Controls<dfPanel>(10);
			menu.w2_Stages = Controls<dfPanel>(10);
			menu.stage1Textures = Controls<dfTextureSprite>(9);
			menu.stage2Textures = Controls<dfTextureSprite>(9);
			menu.worlds = Controls<dfPanel>(4);
			menu.openScreenSprite = new Texture();
		});
		Host.Frame();
		// From that saved progress the menu enables stages 2 to 7 of world 1 but not the first. It
		// puts the open-screen texture on the fifth world-1 texture and enables the second and
		// third stages of world 2. It enables and fully shows the first world gate only, of the
		// two checked.
		Assert.Equal(new[] { false, true, true, true, true, true, true }, menu.w1_Stages.Take(7).Select(s => s.IsEnabled));
		Assert.Equal(menu.openScreenSprite, menu.stage1Textures[4].Texture);
		Assert.Equal(new[] { false, true, true, false }, menu.w2_Stages.Take(4).Select(s => s.IsEnabled));
		Assert.Equal(new[] { true, false }, menu.worlds.Take(2).Select(w => w.IsEnabled));
		Assert.Equal(1, menu.worlds[0].Opacity);
	}

	static Lep_Main_UI Menu()
	{
		Lep_Main_UI menu = null;
		Host.Build(() =>
		{
			menu = Kit.Ui<Lep_Main_UI>("Menu");
			dfPanel[] panels = Controls<dfPanel>(4);
			menu.MainPanel = panels[0];
			// MainPanel alone is made opaque. Each panel the menu fades carries a fader whose
			// stagePanel points back at that panel.
			menu.MainPanel.Opacity = 1;
			menu.LevelsPanel = panels[1];
			menu.messagePanel = panels[2];
			menu.notBuyWorld = panels[3];
			menu.MainPanel.gameObject.AddComponent<NonPanel_Fader>().stagePanel = menu.MainPanel;
			menu.LevelsPanel.gameObject.AddComponent<NonPanel_Fader>().stagePanel = menu.LevelsPanel;
			menu.worldPanel = Kit.Ui<dfScrollPanel>("Worlds");
			menu.worldPanel.gameObject.AddComponent<Panel_Fader>().stagePanel = menu.worldPanel;
			menu.starsCounter = Kit.Ui<dfLabel>("Stars");
			menu.worldPriceLabel = Kit.Ui<dfLabel>("Price");
			dfButton[] yes = Controls<dfButton>(4);
			menu.yes_W2 = yes[0];
			menu.yes_W3 = yes[1];
			menu.yes_W4 = yes[2];
			menu.yes_W5 = yes[3];
			menu.worlds = Controls<dfButton>(4);
			menu.worldBlocks = Controls<dfPanel>(4);
			// The blocks start visible so that a bought world can be seen by its block being
			// hidden.
			foreach (dfPanel block in menu.worldBlocks) block.IsVisible = true;
			menu.coinFab = Kit.Prefab("Coin");
			menu.gameObject.AddComponent<ButtonSwitcher>().exitButton = Kit.Ui<dfButton>("Exit");
		});
		Host.Frame();
		return menu;
	}

	[Fact]
	public void FinishingAWorldLetsTheMenuUnlockTheNextWorldForStars()
	{
		PlayerPrefs.SetInt("stars", 40);
		PlayerPrefs.SetString("appstore", "ios");
		Goal_Trigger goal = null;
		Host.Build(() => goal = Kit.Obj("Goal").AddComponent<Goal_Trigger>());
		// Calling unlockWorld_1 before the menu exists is expected to make the menu open on
		// LevelsPanel.
		goal.unlockWorld_1();
		Lep_Main_UI menu = Menu();
		Assert.False(GameObject.Find("Exit").GetComponent<dfButton>().IsVisible);
		Assert.True(menu.LevelsPanel.IsVisible);
		menu.UnlockWorld_2();
		// World 2's price shows as 30. Buying it takes 40 stars down to 10, enables the first
		// world button and hides its block.
		Assert.Equal("30", menu.worldPriceLabel.Text);
		Assert.True(menu.yes_W2.IsVisible && !menu.yes_W3.IsVisible);
		menu.UnlockWorld_Yes_2();
		Assert.Equal(10, Stars());
		Assert.True(menu.worlds[0].IsEnabled);
		Assert.False(menu.worldBlocks[0].IsVisible);
		menu.worldfadeIn();
		Host.Run(1);
		// After the one-second world fade, MainPanel and worldPanel are transparent, LevelsPanel
		// is opaque, and the counter shows the new total.
		Assert.Equal(0, menu.MainPanel.Opacity);
		Assert.Equal(1, menu.LevelsPanel.Opacity);
		Assert.Equal(0, menu.worldPanel.Opacity);
		Assert.Equal("10", menu.starsCounter.Text);

		// A freshly built menu must still show world 2 bought, while the next world stays locked.
		menu = Menu();
		Assert.True(menu.worlds[0].IsEnabled);
		Assert.False(menu.worlds[1].IsEnabled);
	}

	[Fact]
	public void MenuRefusesAWorldBeforeThePreviousIsFinishedOrWithTooFewStars()
	{
		// worldDone is static, so it is set here rather than left to whatever an earlier test
		// stored.
		Lep_Main_UI.worldDone = false;
		PlayerPrefs.SetInt("stars", 79);
		PlayerPrefs.SetInt("CJ_World2Finish", 1);
		Lep_Main_UI menu = Menu();
		Assert.True(GameObject.Find("Exit").GetComponent<dfButton>().IsVisible);
		// With world 1 not done, buying world 2 shows notBuyWorld. World 3, whose CJ_World2Finish
		// flag is set, shows the message panel at 79 stars. Both panels close within 3.1 s and no
		// stars are spent.
		menu.UnlockWorld_Yes_2();
		Assert.True(menu.notBuyWorld.IsVisible);
		Assert.False(menu.messagePanel.IsVisible);
		menu.UnlockWorld_Yes_3();
		Assert.True(menu.messagePanel.IsVisible);
		Host.Run(3.1f);
		Assert.False(menu.notBuyWorld.IsVisible);
		Assert.False(menu.messagePanel.IsVisible);
		Assert.Equal(79, Stars());
		Assert.Equal(0, PlayerPrefs.GetInt("Lep_StageOver"));
		Assert.False(menu.worlds[0].IsEnabled || menu.worlds[1].IsEnabled);
	}

	static WeaponStore Store()
	{
		WeaponStore store = null;
		Host.Build(() =>
		{
			store = Kit.Ui<WeaponStore>("Store");
			dfButton[] buttons = Controls<dfButton>(6);
			dfPanel[] panels = Controls<dfPanel>(2);
			store.storePanel = panels[0];
			store.messagePanel = panels[1];
			store.messagePanelText = Kit.Ui<dfLabel>("Price");
			store.weapon_1 = buttons[0];
			store.weapon_2 = buttons[1];
			store.weapon_3 = buttons[2];
			store.yes_W1 = buttons[3];
			store.yes_W2 = buttons[4];
			store.yes_W3 = buttons[5];
			store.weapon_1_Event = Kit.Ui<dfEventBinding>("Event 1");
			store.weapon_2_Event = Kit.Ui<dfEventBinding>("Event 2");
			store.weapon_3_Event = Kit.Ui<dfEventBinding>("Event 3");
		});
		Host.Frame();
		return store;
	}

	[Fact]
	public void WeaponStoreSellsWhatTheStarsCoverAndRemembersIt()
	{
		PlayerPrefs.SetInt("stars", 600);
		WeaponStore store = Store();
		// With 600 stars, the machine gun opens the store but shows no confirm button for it.
		store.mGunBuy();
		Assert.True(store.storePanel.IsVisible);
		Assert.False(store.yes_W2.IsVisible);
		// The store is paused before the shotgun purchase, and Time.timeScale is expected back at
		// 1 once the purchase completes.
		store.pause();
		store.sGunBuy();
		Assert.True(store.messagePanel.IsVisible && store.yes_W1.IsVisible);
		// Buying the shotgun takes 600 stars down to 100 and saves tier 1. It enables the
		// shotgun's button, switches off its event binding and hides the confirmation.
		store.sgunFinalBuy();
		Assert.Equal(100, Stars());
		Assert.Equal(1, PlayerPrefs.GetInt("Lep_WeaponIs"));
		Assert.True(store.weapon_1.IsEnabled);
		Assert.False(store.weapon_1_Event.enabled || store.messagePanel.IsVisible || store.yes_W1.IsVisible);
		Assert.Equal(1, Time.timeScale);

		// A fresh store is expected to restore the bought shotgun while the machine gun stays
		// unavailable.
		store = Store();
		Assert.True(store.weapon_1.IsEnabled);
		Assert.False(store.weapon_1_Event.enabled || store.weapon_2.IsEnabled);

		// A cheaper weapon bought after the rocket keeps the rocket's tier.
		PlayerPrefs.SetInt("stars", 4500);
		store = Store();
		store.rocketFinalBuy();
		store.sgunFinalBuy();
		store.mgunFinalBuy();
		Assert.Equal(3, PlayerPrefs.GetInt("Lep_WeaponIs"));
	}
}
