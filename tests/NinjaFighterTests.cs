/*
 * Exercises the ninja fighter: the controllerScript's running, jumping, shooting and weapon
 * choices, water and bombs. It also covers the round's UI_Script timer, life, end panels and scene
 * buttons, and the enemy scripts that sight, chase, shoot and take hits. Scene builds the ninja
 * standing on layer-8 ground with the round UI and stores both in fields the tests read. Enemy<T>
 * adds a left-facing fighter of any type with the same set of fields. Time is stepped with
 * Host.Frame and Host.Run, and animator triggers are counted to tell which actions fired.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NinjaFighterTests
{
	/// <summary>
	/// Set in Scene's build callback, so rebuilding a scene, including in a newly loaded level,
	/// points them at the newest ninja and round UI.
	/// </summary>
	controllerScript player;
	UI_Script round;

	public NinjaFighterTests() { Host.Reset(); }

	/// <summary>The ninja standing on ground at the origin, the round's UI and the Chartboost object; more adds to the scene.</summary>
	void Scene(Action more = null)
	{
		Host.Build(() =>
		{
			GameObject ground = Kit.Solid("Ground", 0, -1);
			// Layer 8 matches the whatIsGround mask 1 << 8. The 1-unit-high ground centred at y =
			// -1 has its top at -0.5, where the feet check sits half a unit under the ninja.
			ground.layer = 8;
			ground.GetComponent<BoxCollider2D>().size = new Vector2(40, 1);
			GameObject ninja = Kit.Solid("Ninja", 0, 0, "Player", body: true);
			player = ninja.AddComponent<controllerScript>();
			player.ninjaAnim = ninja.AddComponent<Animator>();
			player.groundCheck = Child("Feet", ninja, 0, -0.5f).transform;
			player.whatIsGround = 1 << 8;
			player.gun = Child("Gun", ninja, 1.5f, 0);
			NinjaBody body = ninja.AddComponent<NinjaBody>();
			body.CScript = player;
			body.hitEffect = Kit.Prefab("Spark");
			round = Kit.Obj("UI", 0, 0, "MainUI").AddComponent<UI_Script>();
			round.timerLabel = Kit.Ui<dfLabel>("Timer");
			round.coinCounter = Kit.Ui<dfLabel>("Coins");
			round.lifeSlider = Kit.Ui<dfSlider>("Life");
			round.buttonsPanel = Panel("Buttons");
			round.GOPanel = Panel("GameOver");
			round.WinPanel = Panel("Win");
			round.VEC_blackBar1 = Kit.Ui<dfTweenVector3>("Bar1");
			round.VEC_blackBar2 = Kit.Ui<dfTweenVector3>("Bar2");
			Kit.Obj("ChartboostPersistentObject").AddComponent<ChartboostPersistentObject>();
			if (more != null) more();
		});
	}

	static dfPanel Panel(string name)
	{
		dfPanel panel = Kit.Ui<dfPanel>(name);
		panel.IsVisible = false;
		panel.gameObject.AddComponent<PanelFader>().panel = panel;
		return panel;
	}

	static GameObject Child(string name, GameObject parent, float x, float y)
	{
		// Kit.Obj places the object at world (x, y), and setting the parent keeps that world
		// position.
		GameObject child = Kit.Obj(name, x, y);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>An enemy at x facing left, with its fighting script T, EnemyAI, a fist, a flipper and effects.</summary>
	static T Enemy<T>(float x) where T : MonoBehaviour
	{
		GameObject enemy = Kit.Solid("Enemy", x, 0, "Enemy");
		// A -1 x scale makes the enemy face left toward the ninja at the origin, and the fist is
		// placed one unit to that side.
		enemy.transform.localScale = new Vector3(-1, 1, 1);
		// EnemyAI first, so it updates before the fighter in each frame.
		EnemyAI ai = enemy.AddComponent<EnemyAI>();
		// dynamic lets one helper fill the shared field names of NinjaHit, NinjaShooter or any T.
		// A T lacking one of these fields fails at run time.
		dynamic fighter = enemy.AddComponent<T>();
		fighter.anim = enemy.AddComponent<Animator>();
		fighter.enemy = fighter.theEnemy = enemy;
		fighter.enemyAI = ai;
		GameObject fist = Child("Fist", enemy, x - 1, 0);
		fist.tag = "EBParts";
		// The same EBParts trigger collider is assigned to fist_L, fist_R and foot.
		fighter.fist_L = fighter.fist_R = fighter.foot = fist.AddComponent<BoxCollider2D>();
		fist.GetComponent<BoxCollider2D>().isTrigger = true;
		fighter.flipper = Child("Flipper", enemy, x, 0);
		fighter.smokeBomb = Kit.Prefab("Smoke");
		fighter.dieEffects = Kit.Prefab("Dust");
		fighter.hitEffects = new[] { Kit.Prefab("Spark") };
		return (T)fighter;
	}

	/// <summary>
	/// Counts how often name was set on the animator, so a repeated trigger can be told apart from
	/// a single one.
	/// </summary>
	int Triggers(Animator animator, string name) { return animator.triggers.Count(t => t == name); }

	[Fact]
	public void NinjaRunsBothWaysStopsJumpsAndShootsUnlessReadingASign()
	{
		Scene(() =>
		{
			GameObject shuriken = Kit.Prefab("Shuriken");
			shuriken.AddComponent<platformerBullet>().speed = 20;
			shuriken.AddComponent<BoxCollider2D>().isTrigger = true;
			player.gun.AddComponent<GunScript>().bullet = shuriken;
		});
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		player.MoveRight();
		Host.Frame();
		// Running gives ±10 along x and flips localScale.x between 0.5 and -0.5.
		Assert.Equal(10, body.velocity.x);
		Assert.Equal(0.5f, player.transform.localScale.x);
		player.StopRight();
		player.MoveLeft();
		Host.Frame();
		Assert.Equal(-10, body.velocity.x);
		Assert.Equal(-0.5f, player.transform.localScale.x);
		player.StopLeft();
		Host.Frame();
		Assert.Equal(0, body.velocity.x);
		player.SendMessage("punchforce");
		Host.Frame();
		// Facing left, punchforce is expected to set the x velocity to -450.
		Assert.Equal(-450, body.velocity.x);

		player.shoot();
		Host.Run(0.2f);
		// Facing left, the shuriken at speed 20 covers 4 units in 0.2 s. Until notShooting is
		// called, MoveRight leaves the ninja standing.
		Assert.True(GameObject.Find("Shuriken(Clone)").transform.position.x < -4);
		player.MoveRight();
		Host.Frame();
		Assert.Equal(0, body.velocity.x);
		player.notShooting();
		player.inASign = true;
		player.shoot();
		// Inside a sign, shoot sets readSign and adds no second Shoot trigger.
		Assert.True(player.readSign);
		Assert.Equal(1, Triggers(player.ninjaAnim, "Shoot"));

		player.jumper();
		Host.Run(0.06f);
		Assert.Equal(700, body.velocity.y);
		Assert.False(player.grounded);
	}

	[Fact]
	public void AirJumpWaitsOutTheCooldownThenWorksOnceUntilLanding()
	{
		Scene();
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		// A frame runs first so the ninja is on the ground when it jumps.
		Host.Frame();
		player.jumper();
		Host.Run(0.1f);
		// A press 0.1 s into the jump is ignored.
		player.jumper();
		Host.Frame();
		Assert.Equal(1, Triggers(player.ninjaAnim, "Jump"));

		Host.Run(0.1f);
		// The press at 0.2 s gives the DoubleJump with 700 upward. A further press 0.3 s later
		// adds a Jump trigger but no second DoubleJump.
		player.jumper();
		Host.Run(0.04f);
		Assert.Equal(1, Triggers(player.ninjaAnim, "DoubleJump"));
		Assert.Equal(700, body.velocity.y);
		Host.Run(0.3f);
		player.jumper();
		Host.Frame();
		Assert.Equal(2, Triggers(player.ninjaAnim, "Jump"));

		player.transform.position = Vector3.zero;
		// Clearing position and velocity puts the ninja back on the ground for the next frame.
		body.velocity = Vector2.zero;
		Host.Frame();
		// Landing restores the air jump; a grounded jump skips the cooldown.
		player.jumper();
		player.jumper();
		Assert.Equal(4, Triggers(player.ninjaAnim, "Jump"));
		Host.Run(0.3f);
		player.jumper();
		Host.Frame();
		Assert.Equal(2, Triggers(player.ninjaAnim, "DoubleJump"));
	}

	[Fact]
	public void WaterSlowsTheNinjaLowersTheJumpAndAllowsEveryAirJumpUntilLeft()
	{
		Scene(() =>
		{
			GameObject water = Kit.Solid("Water", 0, 0, trigger: true);
			// The 2000-unit trigger keeps the ninja in water until the test moves it to x = 5000.
			water.GetComponent<BoxCollider2D>().size = new Vector2(2000, 2000);
			water.AddComponent<underwater>().waterSplash = Kit.Prefab("Splash");
		});
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		Host.Run(0.1f);
		Assert.Equal(450, player.jumpForce);
		// In water the jump force is 450, the gravity scale 2 and the run speed 20. After leaving,
		// they are 600, 3 and 45.
		Assert.Equal(2, body.gravityScale);
		player.MoveRight();
		Host.Frame();
		Assert.Equal(20, body.velocity.x);
		// Three presses 0.3 s apart give three Jump triggers and two DoubleJumps, so in water
		// every press after the first in the air is an air jump.
		for (int jump = 0; jump < 3; jump++)
		{
			player.jumper();
			Host.Run(0.3f);
		}
		Assert.Equal(3, Triggers(player.ninjaAnim, "Jump"));
		Assert.Equal(2, Triggers(player.ninjaAnim, "DoubleJump"));

		player.transform.position = new Vector3(5000, 0, 0);
		Host.Run(0.04f);
		Assert.Equal(45, body.velocity.x);
		Assert.Equal(600, player.jumpForce);
		Assert.Equal(3, body.gravityScale);
	}

	[Fact]
	public void WeaponsFromTheShopAreSavedAsWeaponIs()
	{
		Scene();
		string[] messages = { "weaponIs_1", "weaponIs_2", "weaponIs_3", "InfiniteAmmoIsOn" };
		for (int code = 0; code < messages.Length; code++)
		{
			player.SendMessage(messages[code]);
			// Each message is expected to save its index as weaponIs, so InfiniteAmmoIsOn saves 3.
			Assert.Equal(code, PlayerPrefs.GetInt("weaponIs"));
		}
		Assert.True(player.weapon_1 && player.infiniteAmmo);
		Assert.False(player.weapon_3);
	}

	[Fact]
	public void BombOnTheNinjaExplodesAfterItsChargeAndReportsBack()
	{
		bigBomb bomb = null;
		Scene(() =>
		{
			// The bomb is a trigger childed to the ninja, and its charge and blast start inactive.
			bomb = Child("Bomb", player.gameObject, 0, 0).AddComponent<bigBomb>();
			bomb.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
			bomb.charge = Child("Charge", bomb.gameObject, 0, 0);
			bomb.explosion = Child("Blast", bomb.gameObject, 0, 0);
			bomb.charge.SetActive(false);
			bomb.explosion.SetActive(false);
		});
		Host.Frame();
		bomb.Ignite();
		Assert.True(bomb.charge.activeSelf);
		Host.Run(1);
		// Within a second of Ignite the bomb explodes, and a second later the charge is off, with
		// no SendMessage lacking a receiver.
		Assert.True(bomb.explode);
		Host.Run(1);
		Assert.False(bomb.charge.activeSelf);
		Assert.False(Kit.Logged("no receiver"));
	}

	[Fact]
	public void RoundCountsAndEndsInKnockOutWithAdOnceLifeIsGoneAfterTheStart()
	{
		Scene();
		Host.Frame();
		round.AddCoin(3);
		round.AddTime(4.5f);
		// 150 damage shows the slider at 100 - 150 = -50. The game-over panel stays hidden at 1.9
		// s and appears, with the slider at 0 and the bars tweening, by 2.1 s.
		player.SendMessage("ReduceLife", 150f);
		Host.Run(1.9f);
		Assert.Equal("34", round.timerLabel.Text);
		Assert.Equal("3", round.coinCounter.Text);
		Assert.Equal(-50, round.lifeSlider.Value);
		Assert.False(round.GOPanel.IsVisible);

		Host.Run(0.2f);
		Assert.True(round.VEC_blackBar1.IsPlaying);
		Assert.Equal(0, round.lifeSlider.Value);
		Assert.True(round.GOPanel.IsVisible);
		// After the knock-out, moving right leaves the ninja still. Exactly one of KO or KO2
		// fires, and one interstitial ad is requested.
		player.MoveRight();
		Host.Run(3);
		Assert.Equal(1, Triggers(player.ninjaAnim, "KO") + Triggers(player.ninjaAnim, "KO2"));
		Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(1, Host.Log.Count(l => l.Contains("showInterstitial")));
		Assert.Equal(1, round.GOPanel.Opacity);
	}

	[Fact]
	public void WonRoundShowsTheWinPanelWithoutAdAndIgnoresLaterLifeLoss()
	{
		Scene();
		Host.Run(2.1f);
		round.HaveWon();
		// Once the round is won, later damage fires no animator trigger. The win panel shows
		// instead of game over, the buttons panel fades out and no ad is requested.
		player.ReduceLife(100);
		Host.Run(2);
		Assert.True(round.WinPanel.IsVisible);
		Assert.False(round.GOPanel.IsVisible);
		Assert.Equal(0, round.buttonsPanel.Opacity);
		Assert.Empty(player.ninjaAnim.triggers);
		Assert.False(Kit.Logged("showInterstitial"));
	}

	[Fact]
	public void RoundButtonsGoToTheNextStageRestartOrBackToTheMenu()
	{
		// backFromGame is static, so it is cleared first. Each registered scene runs Scene, which
		// repoints player and round at the new objects.
		Scenes.backFromGame = false;
		Host.AddScene(5, "Stage5", () => Scene());
		Host.AddScene(6, "Stage6", () => Scene());
		Application.LoadLevel(5);
		Host.Frame();
		round.NextRound();
		Host.Frame();
		Assert.Equal(6, Application.loadedLevel);
		UI_Script first = round;
		round.RestartRound();
		Host.Frame();
		Assert.Equal(6, Application.loadedLevel);
		// Restarting reloads scene 6, destroying the UI kept in first.
		Assert.False(first);
		Host.AddScene(1, "Menu", () => { });
		round.BackToMenu();
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Scenes.backFromGame);
	}

	[Fact]
	public void EnemySightsChasesAndHitsTheNinjaThenDiesOfTwoBullets()
	{
		NinjaHit enemy = null;
		Scene(() => enemy = Enemy<NinjaHit>(4));
		// Within 1.4 s the enemy appears in smoke and closes from x = 4 to between 1.4 and 1.5. It
		// then strikes for 15, leaving 85. Three more hits in the next 2.1 s bring the ninja to
		// 40.
		Host.Run(1.4f);
		Assert.NotNull(GameObject.Find("Smoke(Clone)"));
		Assert.InRange(enemy.transform.position.x, 1.4f, 1.5f);
		Assert.True(enemy.fist_L.enabled);
		Assert.Equal(85, round.life);
		Assert.Equal(1, Triggers(player.ninjaAnim, "Hit"));
		Host.Run(2.1f);
		Assert.Equal(40, round.life);

		// Two shots created in the same frame register as a single hit, logged once as Has Hit.
		// The third shot is the second hit and empties the enemy's life.
		Kit.Solid("Shot", 1.5f, 0, "Bullet", true, true);
		Kit.Solid("Shot", 1.5f, 0, "Bullet", true, true);
		Host.Run(0.6f);
		Assert.Equal(1, Host.Log.Count(l => l == "Has Hit"));
		Assert.True(enemy.life > 0);
		Kit.Solid("Shot", 1.5f, 0, "Bullet", true, true);
		Host.Frame();
		Assert.Equal(0, enemy.life);
		// A dead enemy moves to layer 23 and cannot move. It loses its flipper and fist, leaves
		// dust and starts no further attacks.
		Assert.Equal(23, enemy.gameObject.layer);
		Assert.True(enemy.enemyAI.cantMove);
		Assert.False(enemy.flipper.activeSelf);
		Assert.NotNull(GameObject.Find("Dust(Clone)"));
		int attacks = Triggers(enemy.anim, "Attack");
		Host.Frame();
		Assert.Equal(attacks, Triggers(enemy.anim, "Attack"));
		Assert.False(enemy.fist_L.enabled);
		Assert.Equal(1, Triggers(enemy.anim, "KO") + Triggers(enemy.anim, "KO2"));
	}

	[Fact]
	public void EnemyStaysHiddenWhileAWallBlocksItsSight()
	{
		NinjaHit enemy = null;
		GameObject wall = null;
		Scene(() =>
		{
			enemy = Enemy<NinjaHit>(4);
			// The wall at x = 2 stands between the enemy and the ninja. While it is active, the
			// enemy neither moves nor sets firstTime; removing it lets both happen within 0.1 s.
			wall = Kit.Solid("Wall", 2, 0);
		});
		Host.Run(1);
		Assert.Equal(4, enemy.transform.position.x);
		Assert.False(enemy.firstTime);
		wall.SetActive(false);
		Host.Run(0.1f);
		Assert.True(enemy.firstTime);
		Assert.True(enemy.transform.position.x < 4);
	}

	[Fact]
	public void ShooterStandsShootsTheNinjaOnItsTimerAndStopsWhenDead()
	{
		NinjaShooter enemy = null;
		Scene(() =>
		{
			enemy = Enemy<NinjaShooter>(4);
			// With shotTimer = 1, one shot lands within 1.3 s for 20 damage, 100 → 80, while the
			// shooter stays at x = 4.
			enemy.shotTimer = 1;
			GameObject shot = Kit.Prefab("EnemyShot");
			platformerEnemyBullet bullet = shot.AddComponent<platformerEnemyBullet>();
			bullet.speed = 20;
			bullet.hitEffect = new[] { Kit.Prefab("Flash") };
			shot.AddComponent<BoxCollider2D>().isTrigger = true;
			enemy.gun = Child("EnemyGun", enemy.gameObject, 3, 0);
			enemy.gun.AddComponent<EnemyGunScript>().bullet = shot;
		});
		Host.Run(1.3f);
		Assert.True(enemy.firstTime);
		Assert.Equal(4, enemy.transform.position.x);
		Assert.Equal(80, round.life);

		// Damadge of 100 kills the shooter. Its gun is switched off and no more damage arrives in
		// the next 2 s.
		enemy.SendMessage("Damadge", 100f);
		Host.Run(2);
		Assert.False(enemy.gun.activeSelf);
		Assert.Equal(80, round.life);
	}

	[Fact]
	public void EnemyPartsHurtAgainOnlyAfterHalfASecond()
	{
		NinjaTakeHit dummy = null;
		GameObject fist = null;
		Scene(() =>
		{
			dummy = Kit.Solid("Dummy", 10, 0, body: true).AddComponent<NinjaTakeHit>();
			dummy.anim = dummy.gameObject.AddComponent<Animator>();
			dummy.lifeSlider = Kit.Ui<UnityEngine.UI.Slider>("DummyLife");
			fist = Kit.Solid("Fist", 5, 0, "EBParts", trigger: true);
			// The 12-unit-wide fist at x = 5 reaches from x = -1 to 11, touching both the ninja at
			// 0 and the dummy at 10.
			fist.GetComponent<BoxCollider2D>().size = new Vector2(12, 1);
		});
		for (int touch = 0; touch < 2; touch++)
		{
			Host.Frame();
			// Switching the fist off and on starts a new overlap on each pass.
			fist.SetActive(false);
			Host.Frame();
			fist.SetActive(true);
			Host.Frame();
			// Each touch takes 5 from the dummy's slider and 15 from the ninja: 95 and 85 after
			// the first, 90 and 70 after the second. The 0.5 s wait lets the parts hurt again.
			Assert.Equal(95 - 5 * touch, dummy.lifeSlider.value);
			Assert.Equal(85 - 15 * touch, round.life);
			Host.Run(0.5f);
		}

		// 95 more damage exceeds the 90 left, so the slider reads 0 and one knock-out trigger
		// fires.
		dummy.SendMessage("Damadge", 95f);
		Host.Run(0.6f);
		Assert.Equal(0, dummy.lifeSlider.value);
		Assert.Equal(1, Triggers(dummy.anim, "KO") + Triggers(dummy.anim, "KO2"));
	}
}
