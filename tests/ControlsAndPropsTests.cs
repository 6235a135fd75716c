/*
 * Exercises the touch, mouse and joystick controls and the spawners and props by building small
 * scenes with Host.Build, setting input through Input and TCKInput, advancing time with Host.Frame
 * or Host.Run, and then checking positions, counts and flags. The helpers give every test the same
 * building blocks: Add attaches a component to a new object, Prefab tags a template so that its
 * clones can be counted by tag, and Thrown gives a thrownObj the physics and Animator components
 * that the asserts later read.
 */
using UnityEngine;
using TouchControlsKit;
using Xunit;

public class ControlsAndPropsTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so Host.Reset runs before every test and no
	/// objects carry over between them.
	/// </summary>
	public ControlsAndPropsTests() { Host.Reset(); }

	/// <summary>Takes the damage messages the game sends: ReduceLife to a player, Damadge to an enemy.</summary>
	class HitTaker : MonoBehaviour
	{
		/// <summary>
		/// Starts at 0, so after the hits it holds minus the total damage taken.
		/// </summary>
		public float life;
		/// <summary>
		/// Private is fine here because Unity message dispatch finds the method by its name.
		/// </summary>
		void ReduceLife(float amount) { life -= amount; }
		void Damadge(float amount) { life -= amount; }
	}

	static T Add<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component { return Kit.Obj(name, x, y, tag).AddComponent<T>(); }

	/// <summary>
	/// The tag set here is what Count and FindWithTag look for, since Instantiate copies the tag to
	/// each clone.
	/// </summary>
	static GameObject Prefab(string tag)
	{
		GameObject g = Kit.Prefab(tag);
		g.tag = tag;
		return g;
	}

	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	/// <summary>
	/// Compares by distance with a 0.001 tolerance, so float drift passes, and the failure message
	/// shows the actual position.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.001f, "at " + actual); }

	/// <summary>
	/// Always sets throwing, and uses a "Drop"-tagged throwable so the border test can count the
	/// drop that replaces the block.
	/// </summary>
	static thrownObj Thrown(GameObject g, bool miniDrop)
	{
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<BoxCollider2D>();
		g.AddComponent<Animator>();
		thrownObj thrown = g.AddComponent<thrownObj>();
		thrown.throwing = true;
		thrown.miniDrop = miniDrop;
		thrown.throwable = Prefab("Drop");
		return thrown;
	}

	[Fact]
	public void TouchMouseAndJoystickControlsMoveTheirObjects()
	{
		Transform mover = null, joy = null, target = null, dragged = null, car = null;
		Host.Build(() =>
		{
			Add<Camera>("Camera", 0, 0, "MainCamera").transform.position = new Vector3(0, 0, -10);
			BoxCollider touchPlane = Add<BoxCollider>("TouchPlane");
			touchPlane.size = new Vector3(100, 100, 1);
			touchPlane.center = Vector3.forward;
			mover = Add<Mover>("Mover").transform;
			Add<touchesTest>("Touches");
			joy = Add<PlayerJoyControl>("Joy").transform;
			basicController controller = Add<basicController>("Controller");
			controller.target = target = Kit.Obj("Target").transform;
			PlayerMovement player = Add<PlayerMovement>("Player", 2, 1);
			player.gameObject.AddComponent<BoxCollider>();
			player.startPoint = Kit.Obj("Start").transform;
			dragged = player.transform;
			car = Add<CharacterController>("Car", 100).transform;
			car.gameObject.AddComponent<CarMove>();
		});
		// All of this input is set before the first frame, so the Began touch and the steering
		// value of 75 are read together.
		Input.SetAxis("Mouse X", 0.5f);
		Input.SetAxis("Mouse Y", -0.25f);
		TCKInput.SetAxis("steeringWheel", "Horizontal", 75);
		Input.SetTouches(new Touch { phase = TouchPhase.Began, deltaPosition = new Vector2(100, 50) });
		Host.Frame();
		Assert.True(Kit.Logged("BEGAN TOUCH"));
		// A Began touch alone must not move the Mover; only the later Moved phase does.
		Assert.Equal(Vector3.zero, mover.position);
		Near(Vector3.forward, car.forward);
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(100, 50) });
		Host.Run(1);
		Input.SetTouches(new Touch { phase = TouchPhase.Ended });
		Host.Frame();
		Assert.True(Kit.Logged("ENDED TOUCH"));
		// The Mover is expected at (10, 5, 0), one tenth of the (100, 50) touch delta.
		Near(new Vector3(10, 5, 0), mover.position);
		Assert.Equal(Vector3.zero, joy.position);
		// No mouse button is down yet, so the dragged player must still be where it was built.
		Near(new Vector3(2, 1, 0), dragged.position);

		// The camera sits at z = -10 looking along +z, so this maps the world point (2.2, 1.1, 0)
		// to a screen point.
		Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(2.2f, 1.1f, 0));
		Input.SetMouseButton(0, true);
		TCKInput.SetAxis("moveJoystick", "Vertical", 1);
		Host.Frame();
		// The steering axis goes back to 0 after one frame, so the car only turns while it was
		// set.
		TCKInput.SetAxis("steeringWheel", "Horizontal", 0);
		Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(4.2f, 2.1f, 0));
		Host.Frame();
		Near(new Vector3(2.74f, 1.74f, 0), dragged.position);
		Near(new Vector3(3, 3, 0), target.position);
		Host.Run(0.2f);
		// The grab offset is kept: the click at (2.2, 1.1) was (0.2, 0.1) from the player at (2,
		// 1), so the mouse at (4.2, 2.1) leaves it at (4, 2).
		Near(new Vector3(4, 2, 0), dragged.position);
		Near(new Vector3(33, 33, 0), target.position);
		Near(new Vector3(6, -3, 0), joy.position);
		Near(new Vector3(101.2f, 0, 0), car.position);

		// Releasing the button and toggling the object off and on must return it to the (2, 1)
		// where it was built.
		Input.SetMouseButton(0, false);
		dragged.gameObject.SetActive(false);
		dragged.gameObject.SetActive(true);
		Host.Frame();
		Near(new Vector3(2, 1, 0), dragged.position);
	}

	[Fact]
	public void BasicControllerTakesANewClickPointAfterRelease()
	{
		Transform target = null;
		Host.Build(() => Add<basicController>("Controller").target = target = Kit.Obj("Target").transform);
		Input.SetMouseButton(0, true);
		Host.Frame();
		// The first press happened at the default mouse position, and this drag moves the target
		// to (3, 0, 0).
		Input.mousePosition = new Vector3(100, 0, 0);
		Host.Frame();
		Near(new Vector3(3, 0, 0), target.position);
		Input.SetMouseButton(0, false);
		Host.Frame();
		// A fresh press after release must not move the target, because it takes the new point as
		// its starting point.
		Input.SetMouseButton(0, true);
		Host.Frame();
		Near(new Vector3(3, 0, 0), target.position);
	}

	[Fact]
	public void SpawnersAndPropsRunTheirCycles()
	{
		CloudMaster clouds = null;
		ObjectActivator activator = null;
		Barrel_Restocker restocker = null;
		normalBarrel barrel = null;
		GameObject spawner = null;
		SpriteRenderer background = null;
		Sprite[] sprites = { new Sprite(), new Sprite() };
		AudioSource music = null;
		AudioClip gameMusic = new AudioClip();
		Renderer effect = null;
		Host.Build(() =>
		{
			terrainSpawner terrain = Add<terrainSpawner>("Terrain", -100);
			terrain.BasicTile = Prefab("Tile");
			// Host.Run(1.5f) below is expected to leave six "Tile" clones, given these two
			// timings.
			terrain.tileTimeLeft = 3;
			terrain.tileTimeUp = 2;
			terrain.xPosition = -100;
			clouds = Add<CloudMaster>("Clouds", -50);
			clouds.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			clouds.clouds = new[] { Prefab("Cloud") };
			clouds.clouds[0].AddComponent<BoxCollider>();
			clouds.cloudSpawnPoint = Kit.Obj("CloudSpawn", 50).transform;
			clouds.spawnTime = 1;
			throwObj thrower = Add<throwObj>("Thrower", 1000);
			thrower.timer = 1;
			thrower.throwableRight = Thrown(Prefab("Thrown"), false).gameObject;
			turretShooter turret = Add<turretShooter>("Turret", -200);
			turret.timer = 1;
			turret.resetTime = 2;
			turret.bullet = Prefab("Bullet");
			turret.barrel = turret.gameObject;
			RockSpawner rocks = Kit.Solid("RockSpawner", 0, -50, trigger: true).AddComponent<RockSpawner>();
			rocks.rocks = new[] { Prefab("Rock") };
			rocks.rocks[0].AddComponent<Rigidbody2D>();
			rocks.rocks[0].AddComponent<Rock>();
			rocks.rockSpawningPosition = Kit.Obj("RockStart", 0, -45).transform;
			spawner = rocks.gameObject;
			Kit.Solid("ShurikenSpot", 0, -50, trigger: true).AddComponent<AutoShuriken>().shuriken = Prefab("Shuriken");
			// The player body is placed at (0, -50), the same spot as the rock and shuriken
			// triggers, so it sets both off.
			Kit.Solid("Player", 0, -50, "Player", body: true);
			restocker = Add<Barrel_Restocker>("Restocker", 100, 50);
			restocker.GateAnim = restocker.gameObject.AddComponent<Animator>();
			restocker.currentPos = Kit.Obj("BarrelSpot").transform;
			restocker.hasBarrel = true;
			barrel = Add<normalBarrel>("Barrel", 100, 55);
			barrel.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
			barrel.BRestock = restocker;
			restocker.barrel = barrel.gameObject;
			activator = Add<ObjectActivator>("Activator");
			activator.TheObject = Kit.Obj("Gate");
			activator.deactivate = true;
			activator.time = 1;
			activator.resetTime = 2;
			bgSelecter selecter = Add<bgSelecter>("BackgroundSelecter");
			selecter.background = background = Add<SpriteRenderer>("Background");
			selecter.backGounds = sprites;
			music = Add<AudioSource>("Music", 0, 0, "Music");
			music.Play();
			Add<musicSwitcher>("MusicSwitcher").gameMusic = gameMusic;
			effect = Add<ParticleSystem>("Sparks").gameObject.AddComponent<EffectOverSprite>().GetComponent<Renderer>();
		});
		// The barrel receives Attack before any frame runs, so its restock cycle begins at time
		// zero.
		barrel.SendMessage("Attack");
		Host.Run(1.5f);
		Assert.Equal(6, Count("Tile"));
		Assert.Contains(background.sprite, sprites);
		Assert.True(music.isPlaying && music.clip == gameMusic);
		Assert.Equal("Props", effect.sortingLayerName);
		Assert.False(spawner.activeSelf);
		Near(new Vector3(0, -45, 0), GameObject.FindWithTag("Rock").transform.position);
		Assert.Equal(1, Count("Shuriken"));
		// The bullet counts of 1 at 1.5 s, 2 at 4.5 s and 5 at 10.5 s match shots at about 1, 3,
		// 5, 7 and 9 s, which follows from timer 1 and resetTime 2.
		Assert.Equal(1, Count("Bullet"));
		GameObject thrown = GameObject.FindWithTag("Thrown");
		Assert.Equal(new Vector2(300, 500), thrown.GetComponent<Rigidbody2D>().velocity);
		GameObject cloud = GameObject.FindWithTag("Cloud");
		Assert.Contains(cloud.transform.position.y, new[] { 1f, 2f });
		// After the first cloud, the spawn time must be within 4.5 to 29 seconds.
		Assert.InRange(clouds.spawnTime, 4.5f, 29);
		Assert.False(activator.TheObject.activeSelf);
		Assert.False(barrel.GetComponent<Rigidbody2D>().isKinematic);

		activator.activate = true;
		// Moving the cloud into the CloudMaster's trigger box is what is expected to destroy it
		// during the next run.
		cloud.transform.position = clouds.transform.position;
		Host.Run(3);
		Assert.True(cloud == null);
		Assert.True(activator.TheObject.activeSelf);
		Assert.False(thrown.GetComponent<Collider2D>().enabled);
		Assert.Contains("fading", thrown.GetComponent<Animator>().triggers);
		Assert.False(barrel.gameObject.activeSelf);
		Near(restocker.transform.position, barrel.transform.position);
		Assert.Equal(2, Count("Bullet"));

		Host.Run(6);
		Assert.True(thrown == null);
		Assert.Equal(2, Count("Shuriken"));
		Assert.Contains("Open", restocker.GateAnim.triggers);
		Assert.True(barrel.gameObject.activeSelf);
		Assert.Equal(5, Count("Bullet"));
	}

	[Fact]
	public void ThrownBlockHittingABorderTurnsIntoItsDropUnlessMiniDrop()
	{
		thrownObj block = null, miniDrop = null;
		Host.Build(() =>
		{
			Kit.Solid("Border", 0, 0, "Border");
			// Both blocks start on the border at the origin; only the one without miniDrop is
			// replaced by a drop.
			block = Thrown(Kit.Obj("Block"), false);
			miniDrop = Thrown(Kit.Obj("MiniDrop"), true);
		});
		Host.Frame();
		Assert.True(block == null);
		Assert.Equal(1, Count("Drop"));
		Assert.True(miniDrop);
	}

	[Fact]
	public void RockHitsThePlayerOnceButEnemiesOnEveryStep()
	{
		HitTaker player = null, enemy = null;
		Host.Build(() =>
		{
			Kit.Solid("Rock", 0, 0, trigger: true, body: true).AddComponent<Rock>();
			player = Kit.Solid("Player", 0, 0, "Player").AddComponent<HitTaker>();
			enemy = Kit.Solid("Enemy", 0, 0, "Enemy").AddComponent<HitTaker>();
		});
		Host.Run(0.1f);
		// The player takes damage only once, so its total stays between 30 and 60, whereas the
		// enemy takes damage on every step of the 0.1 s run and ends at -400.
		Assert.InRange(player.life, -60, -30);
		Assert.Equal(-400, enemy.life);
	}
}
