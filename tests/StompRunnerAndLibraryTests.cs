/*
 * Each test builds a small scene in code inside Host.Build, using the Kit helpers for objects,
 * colliders, bodies and Instantiate templates. It then drives the scene with Host.Frame and
 * Host.Run while setting input through Input and TCKInput. Results are read from public fields,
 * PlayerPrefs values, Host.Log and which objects are active. Order matters within a test: an input
 * is set before the frame meant to see it and cleared afterwards, and objects are moved between
 * frames to start or end a contact.
 */
using System.Linq;
using Examples;
using Pathfinding;
using Pathfinding.Util;
using TouchControlsKit;
using TouchControlsKit.Utils;
using UnityEngine;
using Xunit;

public class StompRunnerAndLibraryTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so Host.Reset runs before every test and each
	/// test starts from Host's cleared state.
	/// </summary>
	public StompRunnerAndLibraryTests() { Host.Reset(); }

	// The stomp platformer's player: lep_Mover with a body, a sprite, a gun and the UI it reports to.
	static lep_Mover StompPlayer(float x, float y)
	{
		// Both helper objects carry tags that match their names, so they can be found by tag or by
		// name.
		Kit.Obj("MainUI", 0, 0, "MainUI");
		Kit.Obj("PlayerPosition", 0, 0, "PlayerPosition");
		// Not a trigger and with a body, so the player is a solid box with a Rigidbody2D; the
		// stomp test reads its velocity later.
		GameObject player = Kit.Solid("Player", x, y, "Player", false, true);
		lep_Mover mover = player.AddComponent<lep_Mover>();
		mover.anim = player.AddComponent<Animator>();
		mover.gun = new GameObject("gun");
		mover.playerSprite = new GameObject("sprite");
		mover.playerSmash = Kit.Prefab("playerSmash");
		return mover;
	}

	[Fact]
	public void StompingAnEnemyBouncesThePlayerAndFlattensTheEnemy()
	{
		// Starting from 10 stars means the range checked later reads as a gain of one to four.
		PlayerPrefs.SetInt("stars", 10);
		lep_Mover player = null;
		Slug_Enemy slug = null;
		Host.Build(() =>
		{
			player = StompPlayer(0, 1.2f);
			// At y 0.6 with size 0.4, the feet span 0.4 to 0.8 and overlap the slug's default 1x1
			// box (-0.5 to 0.5) by 0.1. The player's own box at y 1.2 spans 0.7 to 1.7 and never
			// touches the slug, so only the feet make contact.
			GameObject feet = Kit.Solid("feet", 0, 0.6f, "Untagged", true);
			((BoxCollider2D)feet.GetComponent<Collider2D>()).size = new Vector2(0.4f, 0.4f);
			// Parenting makes the feet move with the player, and Attacker.player points back at
			// the body that the stomp bounces.
			feet.transform.parent = player.transform;
			feet.AddComponent<Attacker>().player = player.gameObject;
			GameObject enemy = Kit.Solid("Slug", 0, 0, "Enemy");
			slug = enemy.AddComponent<Slug_Enemy>();
			slug.normal = new GameObject("normal");
			slug.flattend = new GameObject("flattend");
			// flattend starts inactive, so the later check shows that the stomp switched it on.
			slug.flattend.SetActive(false);
			slug.simpleMove = enemy.AddComponent<simpleMove>();
			slug.enemySmash = Kit.Prefab("smash");
			slug.coins = Kit.Prefab("coins");
		});
		Host.Run(0.04f);
		// A stomp is expected to set the player's upward velocity to exactly 100.
		Assert.Equal(100, player.GetComponent<Rigidbody2D>().velocity.y);
		Assert.False(player.dead);
		Assert.Equal(0, slug.life);
		Assert.Equal("Untagged", slug.tag);
		Assert.True(slug.flattend.activeSelf);
		Assert.False(slug.simpleMove.enabled);
		// With 10 stars before the stomp, a result of 11 to 14 means one to four stars were added.
		Assert.InRange(PlayerPrefs.GetInt("stars"), 11, 14);
		// Instantiate appends "(Clone)" to the template's name, so this finds the spawned coins
		// and not the template.
		Assert.NotNull(GameObject.Find("coins(Clone)"));
		// Two seconds later, the flattened slug is expected to be deactivated.
		Host.Run(2);
		Assert.False(slug.gameObject.activeSelf);
	}

	[Fact]
	public void SnailTakesThreeHitsAndLeavesAShellThatSlidesIntoAnEnemy()
	{
		snail_Enemy snail = null;
		Slug_Enemy slug = null;
		Host.Build(() =>
		{
			// The snail has no collider; it is hit only through the SendMessage("Attack") calls
			// below.
			snail = Kit.Obj("Snail").AddComponent<snail_Enemy>();
			snail.enemySmash = Kit.Prefab("smash");
			snail.coins = Kit.Prefab("coins");
			GameObject shellPrefab = Kit.Solid("Shell", 0, 0, "Shell", true, true);
			shellPrefab.AddComponent<shell>().anim = shellPrefab.AddComponent<Animator>();
			// Kit.Prefab's templates sit outside the scene, so when FindObjectOfType returns a
			// shell after the third hit, it is a spawned copy.
			Host.Prefab(shellPrefab);
			snail.shell = shellPrefab;
			// The slug sits at x 3 with a body, in the path of the shell sliding right.
			GameObject enemy = Kit.Solid("Slug", 3, 0, "Enemy", false, true);
			slug = enemy.AddComponent<Slug_Enemy>();
			slug.normal = new GameObject("normal");
			slug.flattend = new GameObject("flattend");
			slug.simpleMove = enemy.AddComponent<simpleMove>();
			slug.enemySmash = snail.enemySmash;
			slug.coins = snail.coins;
		});
		// After two Attack messages the snail is still active. The third message deactivates it
		// and leaves a shell behind.
		snail.SendMessage("Attack");
		snail.SendMessage("Attack");
		Assert.True(snail.gameObject.activeSelf);
		snail.SendMessage("Attack");
		Assert.False(snail.gameObject.activeSelf);
		shell theShell = Object.FindObjectOfType<shell>();
		Assert.NotNull(theShell);

		// The player's touch sets the shell sliding right; it stomps the enemy it reaches.
		Host.Build(() => Kit.Solid("Player", -0.5f, 0, "Player", false, true));
		// After 1.6 s the shell is expected to have reached the slug, flattened it (life 0) and
		// disabled its own collider.
		Host.Run(1.6f);
		Assert.True(theShell.hit);
		Assert.True(theShell.ended);
		Assert.Equal(0, slug.life);
		Assert.False(theShell.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void BatSwoopsOnceThenFliesLeftAndDiesOnceToABullet()
	{
		// Starting at zero stars makes the final count equal to this bat's reward alone.
		PlayerPrefs.SetInt("stars", 0);
		Bat_Enemy bat = null;
		Host.Build(() =>
		{
			Kit.Obj("Player", 0, 0, "Player");
			// The bat starts at x 10, away from the player at the origin. The first half second
			// shows that it does not swoop from that distance.
			GameObject batObject = Kit.Solid("Bat", 10, 3, "Untagged", true, true);
			bat = batObject.AddComponent<Bat_Enemy>();
			bat.normalBat = new GameObject("normal");
			bat.hangingBat = new GameObject("hanging");
			bat.deadFly = new GameObject("dead");
			bat.coins = Kit.Prefab("coins");
		});
		Host.Run(0.5f);
		Assert.False(bat.swooped);
		// Moving the bat to x 2 starts the swoop within one frame, and the hanging sprite is
		// switched off.
		bat.transform.position = new Vector3(2, 3, 0);
		Host.Frame();
		Assert.True(bat.swooping);
		Assert.False(bat.hangingBat.activeSelf);
		// After 0.4 s the swoop is over and the bat flies left with an x velocity of -5.
		Host.Run(0.4f);
		Assert.False(bat.swooping);
		Assert.Equal(-5, bat.GetComponent<Rigidbody2D>().velocity.x);

		// The bullet is placed 0.1 left of the bat at the same height, so the two boxes overlap at
		// once.
		Host.Build(() => Kit.Solid("Bullet", bat.transform.position.x - 0.1f, 3, "Bullet", true));
		Host.Run(0.1f);
		Assert.True(bat.dead);
		Assert.Equal(Vector2.zero, bat.GetComponent<Rigidbody2D>().velocity);
		int stars = PlayerPrefs.GetInt("stars");
		Assert.InRange(stars, 1, 4);
		Host.Run(3);
		// The kill gives one to four stars. Three seconds later the count is unchanged even though
		// the bullet stays put, so the reward is paid once, and the bat is deactivated.
		Assert.Equal(stars, PlayerPrefs.GetInt("stars"));
		Assert.False(bat.gameObject.activeSelf);
	}

	[Fact]
	public void FlySwoopsOneCycleAtATimeWhileThePlayerStaysBelowThenStops()
	{
		Rigidbody2D fly = null;
		Host.Build(() =>
		{
			fly = Kit.Solid("Fly", 0, 0, "Untagged", true, true).GetComponent<Rigidbody2D>();
			fly.gameObject.AddComponent<Fly_Enemy>();
			// A 1x20 box centred on the origin spans y -10 to 10, so the fly starts inside the
			// player's column.
			Kit.Solid("Player", 0, 0, "Player").GetComponent<BoxCollider2D>().size = new Vector2(1, 20);
		});
		Host.Run(0.04f);
		// Expected sequence: down at -2 after 0.04 s, up at 2 after 1.1 s more, then down again
		// after one more second.
		Assert.Equal(-2, fly.velocity.y);
		Host.Run(1.1f);
		Assert.Equal(2, fly.velocity.y);
		Host.Run(1);
		Assert.Equal(-2, fly.velocity.y);
		// At y 50 the fly is outside that column. After 2.1 s it is expected to have finished its
		// cycle and stopped.
		fly.transform.position = new Vector3(0, 50, 0);
		Host.Run(2.1f);
		Assert.Equal(Vector2.zero, fly.velocity);
	}

	[Fact]
	public void BossWakesOnceHurtsThePlayerOnTouchAndFallsToBullets()
	{
		PlayerPrefs.SetInt("stars", 0);
		BossFlyer boss = null;
		BossTrigger trigger = null;
		dfSlider health = null;
		lep_Mover player = null;
		Host.Build(() =>
		{
			player = StompPlayer(10, 0);
			health = Kit.Ui<dfSlider>("EnemyHealth");
			health.tag = "EnemyHealth";
			// The bar starts hidden, so its later visibility shows that the fight has begun.
			health.IsVisible = false;
			trigger = Kit.Solid("BossTrigger", 10, 0, "Untagged", true).AddComponent<BossTrigger>();
			GameObject bossObject = Kit.Solid("Boss", 0, 0, "Untagged", true);
			boss = bossObject.AddComponent<BossFlyer>();
			boss.life = 2;
			// All four drop fields share one template; none of them is checked by name.
			boss.deadFly = boss.dropObject = boss.splat = boss.coins = Kit.Prefab("remains");
			// The boss stays inactive until the trigger wakes it. The player at x 10 overlaps the
			// trigger at x 10 from the first frame.
			bossObject.SetActive(false);
			trigger.boss = bossObject;
		});
		Host.Run(0.04f);
		Assert.True(trigger.bossOn);
		Assert.True(boss.gameObject.activeSelf);
		// One frame after waking, the health bar is shown with Value 2, the same as boss.life.
		Host.Frame();
		Assert.True(health.IsVisible);
		Assert.Equal(2, health.Value);

		// Touching the boss at the origin is expected to make the player's body kinematic and
		// disable its collider.
		player.transform.position = Vector3.zero;
		Host.Run(0.04f);
		Assert.True(player.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(player.GetComponent<Collider2D>().enabled);

		// A lingering bullet costs one life per 0.1 s of immunity.
		Host.Build(() => Kit.Solid("Bullet", 0, 0, "Bullet", true, true));
		Host.Run(0.04f);
		// The boss's life falls from 2 to 1 on the first contact and stays at 1 the next frame
		// while the bullet is still inside. About 0.2 s later the boss is gone, the bar is hidden
		// and one to four stars have been paid.
		Assert.Equal(1, boss.life);
		Host.Frame();
		Assert.Equal(1, boss.life);
		Host.Run(0.2f);
		Assert.False(boss.gameObject.activeSelf);
		Assert.False(health.IsVisible);
		Assert.InRange(PlayerPrefs.GetInt("stars"), 1, 4);
	}

	[Fact]
	public void StarAddsOneToTheStarsAndGoes()
	{
		PlayerPrefs.SetInt("stars", 4);
		GameObject star = null;
		Host.Build(() =>
		{
			star = Kit.Solid("Star", 0, 0, "Untagged", true);
			star.AddComponent<CJ_Star>().starSound = new[] { new AudioClip() };
			Kit.Solid("Player", 0, 0, "Player", false, true);
		});
		Host.Run(0.1f);
		Assert.Equal(5, PlayerPrefs.GetInt("stars"));
		Assert.False(star.activeSelf);
	}

	[Fact]
	public void FieldTopLetsThePlayerAndEnemiesThroughWhileInsideOnly()
	{
		// Naming layer 9 "Enemy" lets code that looks the layer up by name find the enemies placed
		// on layer 9 below.
		Host.LayerNames[9] = "Enemy";
		MyPlayerController player = null;
		EnemyMoveAutoScript enemy = null, bouncing = null;
		Host.Build(() =>
		{
			// The FieldTop trigger at the origin spans -0.5 to 0.5, and every object starts inside
			// it.
			Kit.Solid("FieldTop", 0, 0, "Untagged", true).AddComponent<FieldTopFix>();
			player = Kit.Obj("Player", 0, 0, "Player").AddComponent<MyPlayerController>();
			player.gameObject.AddComponent<Rigidbody2D>();
			player.PlayerPolygonCollider = player.gameObject.AddComponent<PolygonCollider2D>();
			foreach (string tag in new[] { "Enemy", "EnemyBouncing" })
			{
				GameObject e = Kit.Solid(tag, 0, 0, tag, false, true);
				e.layer = 9;
				EnemyMoveAutoScript script = e.AddComponent<EnemyMoveAutoScript>();
				script.EnemyTriggerCollider = e.GetComponent<Collider2D>();
				if (tag == "Enemy") enemy = script; else bouncing = script;
			}
		});
		// After one frame inside FieldTop, the player's polygon and the plain enemy's collider are
		// triggers, but the EnemyBouncing collider is not.
		Host.Frame();
		Assert.True(player.PlayerPolygonCollider.isTrigger);
		Assert.True(enemy.EnemyTriggerCollider.isTrigger);
		Assert.False(bouncing.EnemyTriggerCollider.isTrigger);
		// At x 5, the player and enemy are outside FieldTop's box, and the next frame makes their
		// colliders solid again.
		player.transform.position = enemy.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.False(player.PlayerPolygonCollider.isTrigger);
		Assert.False(enemy.EnemyTriggerCollider.isTrigger);
	}

	// The jump runner's scene: the player on the ground, a border below, the game over panel.
	static J_Player Runner()
	{
		// The runner's box at y 1 spans 0.5 to 1.5 and meets the Ground box (-0.5 to 0.5) at 0.5,
		// so the runner starts standing on the ground.
		GameObject player = Kit.Solid("Runner", 0, 1, "Player", false, true);
		J_Player runner = player.AddComponent<J_Player>();
		// The spin that J_Player turns on for a jump, after it on the object.
		player.AddComponent<SpinObject>().gameobject = player;
		runner.runSpeed = 2;
		runner.startingPoint = new GameObject("start");
		runner.playerSprite = new GameObject("sprite");
		runner.trail = new GameObject("trail");
		runner.go_Panel = Kit.Ui<dfPanel>("GO");
		runner.go_Panel.IsVisible = false;
		player.AddComponent<rotReset>();
		Kit.Solid("Ground", 0, 0, "Ground");
		// A 100-wide border at y -20 catches the runner at any x from -50 to 50.
		Kit.Solid("Border", 0, -20, "Border").GetComponent<BoxCollider2D>().size = new Vector2(100, 1);
		return runner;
	}

	[Fact]
	public void RunnerStartsOnATapRunsJumpsAndLosesLivesAtTheBorder()
	{
		J_Player runner = null;
		Host.Build(() =>
		{
			// The Chartboost object lets the interstitial call at game over be recorded in
			// Host.Log.
			Kit.Obj("ChartboostPersistentObject").AddComponent<ChartboostPersistentObject>();
			runner = Runner();
		});
		// Without a tap the runner stays put: x is 0 to three decimal places.
		Host.Run(0.1f);
		Assert.Equal(0, runner.transform.position.x, 3);
		// Holding the button for 0.3 s starts the run. started is a static on J_Player.
		Input.SetMouseButton(0, true);
		Host.Run(0.3f);
		Input.SetMouseButton(0, false);
		Assert.True(J_Player.started);
		Assert.True(runner.trail.activeSelf);
		Assert.True(runner.transform.position.x > 0);

		// A frame with the button up separates the start tap from the jump tap.
		Host.Frame();
		Input.SetMouseButton(0, true);
		Host.Run(0.04f);
		Input.SetMouseButton(0, false);
		Assert.True(runner.notJumped);
		Assert.True(runner.GetComponent<Rigidbody2D>().velocity.y > 0);

		// Five visits to the border count lifes down from 4 to 0. Each visit zeroes the velocity,
		// places the runner at the border's height, and is followed by a spare frame before the
		// next visit.
		for (int life = 4; life >= 0; life--)
		{
			runner.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			runner.transform.position = new Vector3(0, -20, 0);
			Host.Frame();
			Assert.Equal(life, J_Player.lifes);
			Host.Frame();
		}
		Assert.True(runner.dead);
		Assert.True(runner.go_Panel.IsVisible);
		Host.Run(1.1f);
		// After 1.1 s, exactly one showInterstitial entry has been logged.
		Assert.Equal(1, Host.Log.Count(l => l.StartsWith("ChartboostAndroid.showInterstitial")));
		// Registering scene 103 as "Menu" gives toMenu a scene to load, and loadedLevel reports it
		// one frame later.
		Host.AddScene(103, "Menu", () => { });
		runner.toMenu();
		Host.Frame();
		Assert.Equal(103, Application.loadedLevel);
	}

	[Fact]
	public void BorderSendsTheRunnerBackToTheStartWhileLivesRemain()
	{
		J_Player runner = null;
		Host.Build(() => runner = Runner());
		Host.Frame();
		// At x 7, y -20 the runner is inside the border. With lives left, it returns to (0, 1, 0),
		// where Runner placed it, lifes drops to 4, and started is cleared.
		runner.transform.position = new Vector3(7, -20, 0);
		Host.Frame();
		Assert.Equal(4, J_Player.lifes);
		Assert.Equal(new Vector3(0, 1, 0), runner.transform.position);
		Assert.False(J_Player.started);
		Assert.False(runner.dead);
	}

	[Fact]
	public void GoalEndsTheRunStopsTheShrinkingAndRecordsTheWorld()
	{
		shrinkingPlatform platform = null;
		Goal_Trigger goal = null;
		J_Player runner = null;
		Host.Build(() =>
		{
			runner = Runner();
			// With shrinkingOn set and the platform's object linked, starting the run is expected
			// to set the platform shrinking.
			runner.shrinkingOn = true;
			platform = Kit.Obj("Shrinker").AddComponent<shrinkingPlatform>();
			platform.topPlat = Kit.Obj("top");
			platform.bottomPlat = Kit.Obj("bottom");
			runner.shrinkingPlatformScript = platform.gameObject;
			// The goal trigger at x 10, y 1 is reached by moving the runner onto it directly.
			goal = Kit.Solid("Goal", 10, 1, "Untagged", true).AddComponent<Goal_Trigger>();
			goal.win_Panel = Kit.Ui<dfPanel>("Win");
			goal.win_Panel.IsVisible = false;
			goal.ended_1 = true;
		});
		Input.SetMouseButton(0, true);
		Host.Frame();
		Input.SetMouseButton(0, false);
		Host.Run(0.5f);
		Assert.True(platform.shrinking);
		Assert.True(platform.bottomPlat.transform.position.y > -16.28f);

		runner.transform.position = new Vector3(10, 1, 0);
		Host.Run(0.04f);
		Assert.True(goal.win_Panel.IsVisible);
		Assert.True(J_Player.ended);
		Assert.True(Lep_Main_UI.worldDone);
		Assert.False(runner.GetComponent<Collider2D>().enabled);
		Assert.False(platform.shrinking);
		// With ended_1 set, reaching the goal stores 1 under CJ_World1Finish. It also shows the
		// win panel, sets J_Player.ended and Lep_Main_UI.worldDone, disables the runner's collider
		// and stops the shrinking.
		Assert.Equal(1, PlayerPrefs.GetInt("CJ_World1Finish"));
	}

	[Fact]
	public void StageButtonsUnlockUpToTheSavedStage()
	{
		// With the saved stage at 3, the stage 2 and stage 3 buttons become enabled and stage 4
		// stays disabled.
		PlayerPrefs.SetInt("CJ_atStage", 3);
		stageUnlocker unlocker = null;
		Host.Build(() =>
		{
			unlocker = Kit.Obj("Unlocker").AddComponent<stageUnlocker>();
			foreach (string name in new[] { "stage1_2", "stage1_3", "stage1_4" })
			{
				dfButton button = Kit.Ui<dfButton>(name);
				button.IsEnabled = false;
				// Reflection assigns each button to the public field with the same name. GetField
				// returns null for a name that has no public field, and SetValue then throws.
				typeof(stageUnlocker).GetField(name).SetValue(unlocker, button);
			}
		});
		Host.Frame();
		Assert.True(unlocker.stage1_2.IsEnabled);
		Assert.True(unlocker.stage1_3.IsEnabled);
		Assert.False(unlocker.stage1_4.IsEnabled);
	}

	[Fact]
	public void HeadBreaksAnEarthyBlockAndStopsThePlayer()
	{
		earthyBlock block = null;
		controllerScript player = null;
		Host.Build(() =>
		{
			block = Kit.Solid("Block", 0, 0, "Untagged", true).AddComponent<earthyBlock>();
			block.particlez = Kit.Prefab("particles");
			block.mainBlock = Kit.Obj("mainBlock");
			GameObject body = Kit.Obj("Player", 0, -5, "Player");
			body.AddComponent<Rigidbody2D>().velocity = new Vector2(0, 3);
			player = body.AddComponent<controllerScript>();
			Kit.Solid("Head", 0, -5, "Head", true).transform.parent = body.transform;
		});
		// Unity does not call Update on a disabled behaviour, so controllerScript cannot move the
		// body while the head contact is tested.
		player.enabled = false;
		// The head child sits at the body's own position, so at y -0.9 its 1x1 box spans -1.4 to
		// -0.4 and overlaps the block (-0.5 to 0.5) by 0.1.
		player.transform.position = new Vector3(0, -0.9f, 0);
		Host.Frame();
		Assert.Equal(Vector2.zero, player.GetComponent<Rigidbody2D>().velocity);
		Assert.False(block.gameObject.activeSelf);
		Assert.False(block.mainBlock.activeSelf);
		Assert.NotNull(GameObject.Find("particles(Clone)"));
	}

	[Fact]
	public void TouchControlsRunJumpPunchPunchKickAndShootTheWayThePlayerFaces()
	{
		TwoDPlayerControl player = null;
		Rigidbody2D body = null;
		Host.Build(() =>
		{
			GameObject camera = Kit.Obj("GuiCamera");
			// The camera at (3, 4) makes the screen centre map to world (3, 4), which is checked
			// right after the build.
			camera.transform.position = new Vector3(3, 4, -10);
			camera.AddComponent<GuiCamera>();
			Kit.Solid("Ground", 0, -1, "Ground");
			GameObject ninja = Kit.Obj("Ninja", 0, 0, "Player");
			body = ninja.AddComponent<Rigidbody2D>();
			ninja.AddComponent<Animator>();
			// At y -0.6, groundCheck lies inside the Ground box at y -1 (-1.5 to -0.5).
			// whatIsGround = ~0 is a mask with every layer bit set.
			Kit.Obj("groundCheck", 0, -0.6f).transform.parent = ninja.transform;
			player = ninja.AddComponent<TwoDPlayerControl>();
			player.ninjaAnim = ninja.GetComponent<Animator>();
			player.whatIsGround = ~0;
			player.fist_L = ninja.AddComponent<BoxCollider2D>();
			player.fist_R = ninja.AddComponent<BoxCollider2D>();
			player.foot = ninja.AddComponent<BoxCollider2D>();
			GameObject gun = Kit.Obj("Gun");
			gun.transform.parent = ninja.transform;
			GameObject rocket = Kit.Obj("Rocket");
			Host.Prefab(rocket);
			gun.AddComponent<TwoDGun>().rocket = rocket.AddComponent<Rigidbody2D>();
		});
		Assert.Equal(new Vector2(3, 4), GuiCamera.ScreenToWorldPoint(new Vector2(Screen.width / 2, Screen.height / 2)));

		TCKInput.SetAxis("DPad", "Horizontal", 1);
		Host.Run(0.1f);
		// DPad right at 1 gives an x velocity of 5. After that, pressing and releasing jump gives
		// a y velocity of 1500.
		Assert.Equal(5, body.velocity.x);
		TCKInput.SetAxis("DPad", "Horizontal", 0);
		body.velocity = Vector2.zero;
		Host.Frame();
		Assert.True(player.grounded);
		TCKInput.SetButton("jumpButton", true);
		Host.Frame();
		TCKInput.SetButton("jumpButton", false);
		Host.Frame();
		Assert.Equal(1500, body.velocity.y);

		TCKInput.SetButton("attackButton", true);
		Host.Frame();
		TCKInput.SetButton("attackButton", false);
		Host.Frame();
		Assert.True(player.firstPunch);
		Assert.True(player.fist_L.enabled);
		// After 1.1 s the combo has moved to secondPunch. The next press enables the right fist
		// and the kick.
		Host.Run(1.1f);
		Assert.True(player.secondPunch);
		TCKInput.SetButton("attackButton", true);
		Host.Frame();
		TCKInput.SetButton("attackButton", false);
		Host.Frame();
		Assert.True(player.fist_R.enabled && player.kick);
		// The kick zeroes the timer, so the same frame's Update ends the combo.
		TCKInput.SetButton("attackButton", true);
		Host.Frame();
		TCKInput.SetButton("attackButton", false);
		Host.Frame();
		// The third press fires the Kick trigger and leaves firstPunch and all three attack
		// colliders off.
		Assert.Contains("Kick", player.ninjaAnim.triggers);
		Assert.False(player.firstPunch || player.fist_L.enabled || player.fist_R.enabled || player.foot.enabled);

		TCKInput.SetButton("shootButton", true);
		Host.Frame();
		TCKInput.SetButton("shootButton", false);
		// Facing right, the rocket clone is expected to move at an x velocity of 20.
		Assert.Equal(20, Object.FindObjectsOfType(typeof(Rigidbody2D)).Cast<Rigidbody2D>().Single(r => r.name == "Rocket(Clone)").velocity.x);
		// DPad left flips the facing and makes localScale.x negative. Contains is used because the
		// first rocket may still exist when a second rocket at -20 appears.
		TCKInput.SetAxis("DPad", "Horizontal", -1);
		Host.Frame();
		Assert.False(player.facingRight);
		Assert.True(player.transform.localScale.x < 0);
		TCKInput.SetButton("shootButton", true);
		Host.Frame();
		Assert.Contains(Object.FindObjectsOfType(typeof(Rigidbody2D)).Cast<Rigidbody2D>(), r => r.name == "Rocket(Clone)" && r.velocity.x == -20);
	}

	[Fact]
	public void LibraryPartsStackPathsAndKeepGuidsUnique()
	{
		// PopAll returns the most recent push, with earlier pushes chained through next. On an
		// empty stack it returns null.
		LockFreeStack stack = new LockFreeStack();
		Path first = new Path(), second = new Path();
		stack.Push(first);
		stack.Push(second);
		Assert.Same(second, stack.PopAll());
		Assert.Same(first, second.next);
		Assert.Null(stack.PopAll());

		UnityReferenceHelper original = null;
		Host.Build(() => original = Kit.Obj("Helper").AddComponent<UnityReferenceHelper>());
		// An instantiated copy gets its own GUID: it is non-empty and differs from the original's.
		UnityReferenceHelper copy = Object.Instantiate(original);
		Assert.False(string.IsNullOrEmpty(original.GetGUID()));
		Assert.NotEqual(original.GetGUID(), copy.GetGUID());
	}
}
