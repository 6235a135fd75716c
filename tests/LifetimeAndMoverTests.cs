/*
 * Exercises the scripts that end or keep objects, move the camera, followers and pointers, load a
 * level after a fade, and drive patrolling enemies, platforms, spinners and bullets. Each test
 * builds its scene in Host.Build, advances frames or seconds with Host.Frame and Host.Run, and
 * checks positions, angles, velocities and whether objects still exist. A destroyed
 * UnityEngine.Object converts to false, so Assert.False on a GameObject checks that it was
 * destroyed.
 */
using UnityEngine;
using Xunit;

public class LifetimeAndMoverTests
{
	public LifetimeAndMoverTests() { Host.Reset(); }

	[Fact]
	public void LifetimeScriptsEndTheirObjectsOnTimeOrContactAndOneOutlivesTheLevel()
	{
		GameObject music = null, sound = null, timed = null, rocket = null, shot = null, crate = null, end = null, player = null;
		Host.Build(() =>
		{
			music = Kit.Obj("Music");
			music.AddComponent<DontDestoryObjectBetweenLevels>();
			sound = Kit.Obj("Sound");
			sound.AddComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
			sound.AddComponent<AudioDestroy>();
			timed = Kit.Obj("Timed");
			timed.AddComponent<Destroyer>().time = 1;
			rocket = Kit.Obj("Rocket");
			rocket.AddComponent<rocketLifetime>();
			// The killzone, the end trigger, the Shot-tagged body and the crate all start at x =
			// 10, while the player waits at x = 20.
			Kit.Solid("Killzone", 10, 0, trigger: true).AddComponent<Killzone>();
			end = Kit.Solid("End", 10, 0, trigger: true);
			end.AddComponent<endScript>();
			shot = Kit.Solid("Shot", 10, 0, "Shot", body: true);
			crate = Kit.Solid("Crate", 10, 0, body: true);
			player = Kit.Solid("Player", 20, 0, "Player", body: true);
		});
		Host.Frame();
		// After one frame the Shot-tagged body is gone but the untagged crate remains.
		Assert.False(shot);
		Assert.True(crate);
		Assert.True(end.activeSelf);
		// Moving the player onto the end trigger is expected to deactivate the trigger on the next
		// frame.
		player.transform.position = new Vector3(10, 0, 0);
		Host.Frame();
		Assert.False(end.activeSelf);

		// About 0.56 s after the build, the object holding the 0.5 s clip is gone and the rocket
		// still lives. The rocket vanishes before 0.76 s. The one-second Destroyer outlives 0.76 s
		// but not 1.06 s.
		Host.Run(0.56f);
		Assert.False(sound);
		Assert.True(rocket);
		Host.Run(0.2f);
		Assert.False(rocket);
		Assert.True(timed);
		Host.Run(0.3f);
		Assert.False(timed);

		Host.AddScene(1, "Menu", () => { });
		// Loading the empty Menu scene keeps the object marked to survive level changes, while the
		// player from the old scene is expected destroyed.
		Application.LoadLevel(1);
		Host.Frame();
		Assert.True(music);
		Assert.False(player);
	}

	[Fact]
	public void CameraKeepsThePlayerLowFollowerClosesInAndATappedLevelLoadsAfterTheFade()
	{
		bool loaded = false;
		Host.AddScene(2, "Forest", () => loaded = true);
		GameObject player = null;
		SimpleFollow follower = null;
		levelSelected zoom = null;
		platformer_LevelSelector button = null;
		Host.Build(() =>
		{
			player = Kit.Obj("Player", 4, 2, "Player");
			Kit.Obj("Camera", tag: "MainCamera").AddComponent<Camera>().gameObject.AddComponent<CamFollow2D>();
			follower = Kit.Obj("Follower").AddComponent<SimpleFollow>();
			follower.stop = 1;
			GameObject ui = Kit.Obj("UI Camera", tag: "UI_Camera");
			ui.AddComponent<Camera>();
			zoom = ui.AddComponent<levelSelected>();
			zoom.blackFade = Kit.Ui<dfSprite>("Fade");
			zoom.blackFade.IsVisible = false;
			zoom.blackFade.Opacity = 0;
			button = Kit.Obj("Forest").AddComponent<platformer_LevelSelector>();
			button.levelName = "Forest";
		});
		Host.Run(4);
		Vector3 view = Camera.main.transform.position;
		// After 4 s the camera is centred one unit above the player at (4, 2), and the follower
		// with stop = 1 sits 0.9 to 1 unit from the player.
		Assert.Equal(4, view.x, 0.05);
		Assert.Equal(3, view.y, 0.05);
		Assert.InRange(Vector3.Distance(follower.transform.position, player.transform.position), 0.9f, 1);

		button.LoadLevel();
		Host.Run(0.9f);
		Assert.True(zoom.blackFade.IsVisible);
		// After 0.9 s the fade shows at opacity 0.9, and the orthographic size has dropped from 5
		// by 0.27, which is 0.3 per second for 0.9 s. The scene loads between 0.9 s and 1.1 s.
		Assert.Equal(0.9, zoom.blackFade.Opacity, 0.01);
		Assert.Equal(5 - 0.27, zoom.thisCam.orthographicSize, 0.01);
		Assert.False(loaded);
		Host.Run(0.2f);
		Assert.True(loaded);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void FollowerWaitsWhileThePlayerIsOutOfRange()
	{
		SimpleFollow follower = null;
		Host.Build(() =>
		{
			Kit.Obj("Player", 12, 0, "Player");
			follower = Kit.Obj("Follower").AddComponent<SimpleFollow>();
		});
		Host.Run(1);
		// The player at x = 12 is out of the follower's reach, so the follower stays at the origin
		// for the whole second.
		Assert.Equal(Vector3.zero, follower.transform.position);
	}

	[Fact]
	public void LevelButtonWithoutALevelNameIsLogged()
	{
		platformer_LevelSelector level = null;
		Host.Build(() =>
		{
			Kit.Obj("UI Camera", tag: "UI_Camera").AddComponent<Camera>().gameObject.AddComponent<levelSelected>().blackFade = Kit.Ui<dfSprite>("Fade");
			level = Kit.Obj("Level").AddComponent<platformer_LevelSelector>();
			level.levelName = "";
		});
		Host.Frame();
		// An empty levelName is logged on the first frame. After the fade, LoadLevel logs that the
		// scene couldn't be loaded, and the button survives.
		Assert.True(Kit.Logged("There is no Scene Name in inspector!"));
		level.LoadLevel();
		Host.Run(1.1f);
		Assert.True(level && Kit.Logged("couldn't be loaded"));
	}

	[Fact]
	public void PointerTurnsToItsScreenTargetUntilToldNotToFollow()
	{
		// canFollow is static, so it is set to a known value first. Even with it false, the
		// pointer is expected to point right (up.x = 1) after the first frame.
		lookAt2D.canFollow = false;
		lookAt2D pointer = null;
		Host.Build(() =>
		{
			Kit.Obj("Camera", tag: "MainCamera").AddComponent<Camera>();
			pointer = Kit.Obj("Pointer").AddComponent<lookAt2D>();
			pointer.target = Kit.Obj("Target", 1280, 360).transform;
		});
		Host.Frame();
		Assert.Equal(1, pointer.transform.up.x, 0.001);
		pointer.notFollow();
		pointer.target.position = new Vector3(640, 720, 0);
		Host.Frame();
		// After notFollow the pointer ignores the moved target; follow turns it straight up (up.y
		// = 1) on the next frame.
		Assert.Equal(1, pointer.transform.up.x, 0.001);
		pointer.follow();
		Host.Frame();
		Assert.Equal(1, pointer.transform.up.y, 0.001);
	}

	[Fact]
	public void MoversPatrolTurnRunSpinJumpAndThePlatformCarriesThePlayerUntilHeLeaves()
	{
		EnemyMover patrol = null;
		Lep_Enemy_2 lepPatrol = null;
		simpleEnemy walker = null;
		simpleEnemy2 diver = null;
		movingplatform platform = null;
		GameObject player = null, fire = null, walled = null, farOut = null;
		SpinObject spinner = null;
		bullet shot = null;
		Rigidbody2D runner = null, jumper = null;
		Host.Build(() =>
		{
			patrol = Kit.Obj("Patrol").AddComponent<EnemyMover>();
			// Each patrol-style mover takes steps of 0.25 up to maxAmount 1 along its own axis.
			// The platform takes steps of 0.1 up to 2, and the second Player at x = 20 touches the
			// fire jumper.
			patrol.Horz = true; patrol.maxAmount = 1; patrol.step = 0.25f;
			lepPatrol = Kit.Obj("Lep enemy").AddComponent<Lep_Enemy_2>();
			lepPatrol.Horz = true; lepPatrol.maxAmount = 1; lepPatrol.step = 0.25f;
			lepPatrol.spriteIMG = lepPatrol.gameObject.AddComponent<SpriteRenderer>();
			walker = Kit.Obj("Walker").AddComponent<simpleEnemy>();
			walker.Horz = true; walker.maxAmount = 1; walker.step = 0.25f;
			diver = Kit.Obj("Diver").AddComponent<simpleEnemy2>();
			diver.Vert = true; diver.maxAmount = 1; diver.step = 0.25f;
			platform = Kit.Solid("Platform", 0, -10, trigger: true).AddComponent<movingplatform>();
			platform.Horz = true; platform.maxAmount = 2; platform.step = 0.1f;
			player = Kit.Solid("Player", 0, -10, "Player", body: true);
			fire = Kit.Solid("Fire", 20, 0, trigger: true);
			fire.AddComponent<fireJumper>();
			Kit.Solid("Player", 20, 0, "Player", body: true);
			// The leprechaun starts at -1.9 walking left, and -2 is the stage_01 limit it is
			// expected to be held at. The object at x = 30 is pulled back to 18 by stage_04.
			walled = Kit.Obj("Leprechaun", -1.9f);
			walled.AddComponent<simpleMove>().left = true;
			walled.AddComponent<Lep_Stage_Limits>().stage_01 = true;
			farOut = Kit.Obj("Far out", 30);
			farOut.AddComponent<Lep_Stage_Limits>().stage_04 = true;
			spinner = Kit.Obj("Spinner").AddComponent<SpinObject>();
			spinner.gameobject = spinner.gameObject;
			shot = Kit.Obj("Bullet").AddComponent<bullet>();
			runner = Kit.Solid("Runner", 40, 20, body: true).GetComponent<Rigidbody2D>();
			runner.gameObject.AddComponent<rigidMover>();
			jumper = Kit.Solid("Jumper", 60, 0, body: true).GetComponent<Rigidbody2D>();
			jumper.gameObject.AddComponent<Platformer_Player>().jumpHeight = 8;
		});
		// canJump is sent before time runs, so the jumper's velocity is expected to be (0,
		// jumpHeight) = (0, 8).
		jumper.SendMessage("canJump");
		Host.Run(0.12f);
		Assert.Equal(0.5f, patrol.transform.position.x);
		Assert.Equal(-0.5f, lepPatrol.transform.position.x);
		Assert.Equal(1, lepPatrol.transform.right.x, 0.01);
		Assert.Equal(0.5f, walker.transform.position.x);
		Assert.Equal(-1, walker.transform.right.x, 0.01);
		Assert.Equal(-0.5f, diver.transform.position.y);
		// The fire and the bullet both move 0.12 in 0.12 s, which is one unit per second.
		Assert.Equal(0.12, fire.transform.position.y, 0.001);
		Assert.Equal(-2, walled.transform.position.x);
		Assert.Equal(18, farOut.transform.position.x);
		Assert.Equal(3, spinner.transform.eulerAngles.y, 0.01);
		Assert.Equal(0.12, shot.transform.position.x, 0.001);
		Assert.Equal(new Vector2(150, 0), runner.velocity);
		Assert.Equal(new Vector2(0, 8), jumper.velocity);

		// The player on the platform trigger is expected to become its child, at x = 0.4 while the
		// platform is at 0.6. Moving the player away to x = 10 clears the parent after a frame.
		Assert.Same(platform.transform, player.transform.parent);
		Assert.Equal(0.6, platform.transform.position.x, 0.001);
		Assert.Equal(0.4, player.transform.position.x, 0.001);
		player.transform.position = new Vector3(10, -10, 0);
		Host.Frame();
		Assert.Null(player.transform.parent);
	}

	[Fact]
	public void BulletFliesTheWayItFacesAndIsRemovedOnlyAtTheBorder()
	{
		GameObject shot = null;
		Host.Build(() =>
		{
			shot = Kit.Solid("Bullet", 0, 0, body: true);
			// Turning 180° about y sends the bullet toward negative x. At 5 units per second for
			// 0.1 s it reaches x = -0.5. The crate at x = 0.5 leaves it alone, but the
			// Border-tagged object at x = -2 removes it within the next 0.2 s.
			shot.transform.rotation = Quaternion.Euler(0, 180, 0);
			shot.AddComponent<bullet>().speed = 5;
			Kit.Solid("Crate", 0.5f, 0);
			Kit.Solid("Border", -2, 0, "Border");
		});
		Host.Run(0.1f);
		Assert.Equal(-0.5, shot.transform.position.x, 0.001);
		Assert.True(shot);
		Host.Run(0.2f);
		Assert.False(shot);
	}

	[Fact]
	public void FireJumperRisesOnlyForThePlayerAndOnlyForItsCancelTime()
	{
		GameObject fire = null, player = null;
		Host.Build(() =>
		{
			fire = Kit.Solid("Fire", 0, 0, trigger: true);
			fire.AddComponent<fireJumper>().cancelTime = 0.5f;
			Kit.Solid("Crate", 0, 0, body: true);
			player = Kit.Solid("Player", 5, 0, "Player", body: true);
		});
		Host.Run(0.2f);
		// The crate touching the fire leaves it at y = 0. With the player on it, the fire rises
		// and stops near 0.5, which at one unit per second matches cancelTime = 0.5.
		Assert.Equal(0, fire.transform.position.y);
		player.transform.position = Vector3.zero;
		Host.Run(2);
		Assert.Equal(0.5, fire.transform.position.y, 0.03);
	}

	[Fact]
	public void SpinnerSpinsLeftOnRequestStopsOnRequestAndSquaresUpWhenDisabled()
	{
		SpinObject spinner = null;
		Host.Build(() =>
		{
			spinner = Kit.Obj("Wheel").AddComponent<SpinObject>();
			spinner.gameobject = spinner.gameObject;
			spinner.up = false;
			spinner.speed = 90;
		});
		spinner.spinLeft();
		Host.Run(0.5f);
		// spinLeft at 90° per second for 0.5 s turns z by -45°, read back as 315. stopSpining
		// holds that angle, and disabling the component resets the rotation to identity.
		Assert.Equal(315, spinner.transform.eulerAngles.z, 0.01);
		spinner.stopSpining();
		Host.Run(0.5f);
		Assert.Equal(315, spinner.transform.eulerAngles.z, 0.01);
		spinner.enabled = false;
		Assert.Equal(Quaternion.identity, spinner.transform.rotation);
	}
}
