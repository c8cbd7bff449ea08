/*
 * Builds combat scenes and checks the damage, kill, chase, shooting and level-ending rules of the
 * game's scripts. Level loads a scene inside Engine.Load and sets up a cutscene manager, the
 * success and fail screens, eleven level slots and a player. Its build callback then adds the
 * gangsters, police or tanks that a test needs. Because Police and Tank read manager, player and
 * success, they are only called from inside that callback. Tests move time forward with
 * Engine.Frame and Engine.Run, stand in for collisions with Hit, and find ad requests by searching
 * the captured Log.
 */
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class CombatTests : SceneTest
{
	/// <summary>
	/// Each Level call replaces these fields. sight holds only the Sight of the last Police built.
	/// </summary>
	cutscenescript manager;
	GameObject success, fail;
	playerhealth player;
	Policescript sight;

	// The CutsceneManager wakes at levelNo 11 (no intro); the level is set before the first frame.
	T Level<T>(int no, System.Func<T> build)
	{
		T built = default;
		// After the scene is built, levelNo is set back to the requested level, so later frames
		// see the level under test.
		PlayerPrefs.SetInt("levelNo", 11);
		Engine.Load(() =>
		{
			Go("AdsManager", true, null, typeof(AdsManager));
			success = Go("Success", false, null, typeof(LUnsuccesfulScript));
			fail = Go("Fail", false, null, typeof(LUnsuccesfulScript));
			manager = Go("CutsceneManager", true, null, typeof(cutscenescript)).GetComponent<cutscenescript>();
			manager.SoundG = Go("Sound");
			manager.DirLight = Go("Sun", true, null, typeof(Light));
			manager.Level = Go("Levels");
			// Levels gets eleven Level children, and each of them holds one Spawn child.
			for (int i = 0; i < 11; i++) Go("Spawn", true, Go("Level", true, manager.Level));
			player = Tagged("MainChar", typeof(Animator), typeof(CapsuleCollider), typeof(playerhealth)).GetComponent<playerhealth>();
			player.Health = One<Slider>();
			player.Unsuccessful = fail;
			manager.maincharacter = player.gameObject;
			built = build();
		});
		PlayerPrefs.SetInt("levelNo", no);
		return built;
	}

	/// <summary>
	/// n occurrences split the log into n + 1 pieces. For example, two interstitial requests give
	/// three pieces, and the count is 2.
	/// </summary>
	int Ads() => Log.Split("Ads: ironSource interstitial").Length - 1;

	/// <summary>
	/// A GameObject is used as it is. Any other Object is cast to Component, and that cast throws
	/// for anything else.
	/// </summary>
	static GameObject Of(Object o) => o as GameObject ?? ((Component)o).gameObject;

	static Animator Anim(Object o) => Of(o).GetComponent<Animator>();

	/// <summary>
	/// Stands in for a trigger contact: OnTriggerEnter runs on every MonoBehaviour of at's object,
	/// with by's Collider (null if it has none). Nothing happens while at's object is inactive.
	/// </summary>
	static void Hit(Object at, Object by) => Of(at).SendMessage("OnTriggerEnter", Of(by).GetComponent<Collider>());

	static GameObject Tagged(string tag, params System.Type[] components)
	{
		// The object is named after its tag.
		GameObject go = Go(tag, true, null, components);
		go.tag = tag;
		return go;
	}

	static T One<T>(GameObject parent = null) where T : Component => Go(typeof(T).Name, true, parent, typeof(T)).GetComponent<T>();

	static GameObject Bullet()
	{
		// The bullet is kept as a prefab. GameObject.Find names the copies bullet(Clone), which is
		// what Shot looks for.
		GameObject b = Tagged("bullet", typeof(Rigidbody), typeof(CapsuleCollider));
		Engine.Keep(b);
		return b;
	}

	// The newest bullet, renamed so that the next Shot finds only a later one.
	static GameObject Shot()
	{
		// Find only matches exact names on active objects. Once the last shot is renamed, a null
		// result means nothing has been fired since the previous Shot.
		GameObject b = GameObject.Find("bullet(Clone)");
		if (b) b.name = "Spent";
		return b;
	}

	static splineMove Path(GameObject mover)
	{
		Transform w = Go("Waypoint").transform;
		// There is a single waypoint, at x = 50, so a mover started on this path is still
		// travelling when the tests check it.
		w.position = new Vector3(50, 0, 0);
		mover.GetComponent<splineMove>().waypoints = new[] { w };
		return mover.GetComponent<splineMove>();
	}

	static GameObject Fist() => Go("EnemyFist", true, null, typeof(AudioSource), typeof(enemypunch));

	EnemHealth Enemy()
	{
		EnemHealth e = Tagged("En", typeof(Animator), typeof(CapsuleCollider), typeof(NavMeshAgent), typeof(bl_MiniMapItem), typeof(EnemHealth)).GetComponent<EnemHealth>();
		e.EnemyHealthIm = One<Image>();
		e.SuccesfulImage = success;
		e.CutsceneManager = manager.gameObject;
		return e;
	}

	policehealth Police(float z = 20, float range = 0)
	{
		// A police officer at (0, 0, z) whose NavMeshAgent stops at range. Its Sight child carries
		// the Policescript, which aims at the player and fires a kept Bullet prefab.
		GameObject p = Tagged("En1", typeof(Animator), typeof(CapsuleCollider), typeof(NavMeshAgent), typeof(AudioSource), typeof(bl_MiniMapItem), typeof(splineMove), typeof(policehealth));
		p.GetComponent<NavMeshAgent>().stoppingDistance = range;
		policehealth h = p.GetComponent<policehealth>();
		h.PoliceHealthIm = One<Image>();
		h.SuccesfulImage = success;
		h.CutsceneManager = manager.gameObject;
		sight = Go("Sight", true, p, typeof(AudioSource), typeof(Policescript)).GetComponent<Policescript>();
		h.CaughtObject = sight.gameObject;
		sight.Police = sight.PBStartPoint = p;
		sight.Lvl3MainChar = player.transform;
		sight.bullet = Bullet();
		sight.shootsound = new AudioClip();
		sight.speed1 = 100;
		p.transform.position = new Vector3(0, 0, z);
		return h;
	}

	Tank_Health Tank(float z)
	{
		// A tank whose agent stops 5 units short. The Startpoint of its Tank_Follow is the Gun
		// child, and the Fire_Script on that child fires the tank's kept Bullet prefab.
		GameObject t = Tagged("Tank", typeof(BoxCollider), typeof(NavMeshAgent), typeof(AudioSource), typeof(bl_MiniMapItem), typeof(Tank_Health), typeof(Tank_Follow));
		t.GetComponent<NavMeshAgent>().stoppingDistance = 5;
		Tank_Health h = t.GetComponent<Tank_Health>();
		h.TankHealthIm = One<Slider>();
		h.DestroyedEffect = Go("Smoke", false);
		h.TankBrokenEffect = Go("Wreck", false);
		h.CutsceneManager = manager.gameObject;
		h.SuccesfulImage = success;
		h.TankCaught = t;
		h.explode = new AudioClip();
		Tank_Follow f = t.GetComponent<Tank_Follow>();
		f.Tank = t;
		f.Player = player.gameObject;
		Fire_Script gun = Go("Gun", true, t, typeof(AudioSource), typeof(Fire_Script)).GetComponent<Fire_Script>();
		gun.bullet = Bullet();
		gun.speed = 100;
		f.Startpoint = gun.gameObject;
		t.transform.position = new Vector3(0, 0, z);
		return h;
	}

	[Fact]
	public void SuccessFreezesPlayAsksTheAdOnceAndUnlocksOnlyPastTheFurthestLevel()
	{
		int Succeed(int level, int next)
		{
			// Each round succeeds twice, to show that the second call neither unlocks again nor
			// asks for a second ad.
			LUnsuccesfulScript end = Level(level, () => success.GetComponent<LUnsuccesfulScript>());
			PlayerPrefs.SetInt("NextLevel", next);
			end.LeveLSuccesful();
			end.LeveLSuccesful();
			Assert.True(success.activeSelf);
			Assert.Equal(0, Time.timeScale);
			return PlayerPrefs.GetInt("NextLevel");
		}
		// Trace of the unlocks: finishing level 3 with NextLevel 3 unlocks 4. Level 2 below a
		// saved 5 leaves 5. Level 10 with NextLevel 10 stays at 10. Three rounds give three
		// interstitials, one per round.
		Assert.Equal(4, Succeed(3, 3));
		Assert.Equal(5, Succeed(2, 5));
		Assert.Equal(10, Succeed(10, 10));
		Assert.Equal(3, Ads());
	}

	[Fact]
	public void FailureShowsTheImageAndAsksTheAdOnce()
	{
		LUnsuccesfulScript end = Level(3, () => fail.GetComponent<LUnsuccesfulScript>());
		// The fail screen is also shown twice, yet only one ad is asked for.
		end.LevelFail();
		end.LevelFail();
		Assert.True(fail.activeSelf);
		Assert.Equal(1, Ads());
	}

	[Fact]
	public void PunchesAndWebsHurtGangstersPoliceAndTanksAndTheWebIsSpent()
	{
		var (enemy, cop, tank, fist) = Level(3, () => (Enemy(), Police(), Tank(30), One<playerpunch>(player.gameObject)));
		// Every target takes one punch and one web. The web must be gone at the end of the frame,
		// since Destroy takes effect then.
		Engine.Frame();
		foreach (Component target in new Component[] { enemy, cop, tank })
		{
			Hit(fist, target);
			spiderwebscript web = One<spiderwebscript>();
			Hit(web, target);
			Engine.Frame();
			Assert.True(web == null);
		}
		// These totals are after one punch plus one web each.
		Assert.Equal(40, enemy.hp);
		Assert.Equal(42, cop.hp);
		Assert.Equal(64, tank.TankHealthIm.value);
		Assert.True(Anim(enemy).GetBool("HitT") && Anim(cop).GetBool("HitToBody"));
	}

	[Fact]
	public void AGangstersDeathCountsOnceHidesItRemovesItsMarkerAndTheLastShowsSuccess()
	{
		EnemHealth e = Level(3, Enemy);
		// With NoEnemies 2 and killCount 1, this gangster is the last kill still needed.
		manager.NoEnemies = 2;
		manager.killCount = 1;
		Engine.Frame();
		e.StartCoroutine(e.EnemyDamage(60));
		// 60 damage leaves the bar at 0.4. The next 40 kills the gangster, and the extra 40 after
		// that must not count a second kill, which is why killCount is 2 and not 3.
		Assert.Equal(0.4f, e.EnemyHealthIm.fillAmount, 3);
		e.StartCoroutine(e.EnemyDamage(40));
		e.StartCoroutine(e.EnemyDamage(40));
		Assert.Equal(2, manager.killCount);
		Assert.False(e.GetComponent<Collider>().enabled);
		Assert.True(e.GetComponent<NavMeshAgent>().isStopped && Anim(e).GetBool("Death1"));
		// The gangster is still shown at 3.4 s. By 3.6 s it is hidden, its marker has been removed
		// and the success screen is showing.
		Engine.Run(3.4f);
		Assert.True(e.gameObject.activeSelf && !success.activeSelf);
		Engine.Run(0.2f);
		Assert.Null(e.GetComponent<bl_MiniMapItem>());
		Assert.True(!e.gameObject.activeSelf && success.activeSelf);
	}

	[Fact]
	public void PoliceThirdKillOnLevel8CountsOnceStartsTheAmmoCarAndTheLastShowsSuccess2sAfterItFalls()
	{
		var (p, car) = Level(8, () => (Police(), Path(Go("Ammocar", true, null, typeof(AudioSource), typeof(splineMove)))));
		p.Ammocar = car.gameObject;
		car.GetComponent<AudioSource>().enabled = false;
		manager.NoEnemies = 3;
		// This police kill is the third of three.
		manager.killCount = 2;
		Engine.Frame();
		p.StartCoroutine(p.PoliceDamage(100));
		Assert.Equal(0, p.PoliceHealthIm.fillAmount);
		p.StartCoroutine(p.PoliceDamage(100));
		Assert.Equal(3, manager.killCount);
		// By 3.6 s the officer has gone and the ammo car is moving with its sound on. Success only
		// follows about 2 s later.
		Engine.Run(3.6f);
		Assert.False(p.gameObject.activeSelf);
		Assert.Null(p.GetComponent<bl_MiniMapItem>());
		Assert.True(car.moving && car.GetComponent<AudioSource>().enabled);
		Assert.False(success.activeSelf);
		Engine.Run(2);
		Assert.True(success.activeSelf);
	}

	[Fact]
	public void PoliceKillsDropTheBagOnLevel1AndOpenTheEndPointOnLevel5()
	{
		foreach (int level in new[] { 1, 5 })
		{
			policehealth p = Level(level, () => Police());
			p.Bag = Go("Bag", false, p.gameObject);
			p.Fakebox = Go("Fakebox");
			p.lvl5endpoint = Go("EndPoint", false);
			manager.NoEnemies = 4;
			// level / 5 gives killCount 0 on level 1 and 1 on level 5, with NoEnemies 4 in both
			// cases, so neither kill ends the level.
			manager.killCount = level / 5;
			Engine.Frame();
			p.StartCoroutine(p.PoliceDamage(100));
			Engine.Run(3.6f);
			Assert.Equal(level == 1, p.Bag.activeInHierarchy);
			Assert.Equal(level == 5, p.lvl5endpoint.activeSelf);
			Assert.Equal(level == 1, p.Fakebox.activeSelf);
		}
	}

	[Fact]
	public void PoliceRunsOnLevel1LeavesItsPathChasesTheCaughtPlayerAndShootsInRange()
	{
		// The officer starts at z = 12 and stops 5 units from the player, who is at the origin.
		policehealth p = Level(1, () => Police(12, 5));
		Path(p.gameObject).StartMove();
		Engine.Frame();
		Assert.Equal("run", Anim(p).state);
		Hit(sight, player);
		Assert.False(p.GetComponent<splineMove>().moving);
		Engine.Run(1);
		// After one second it has left its path and is closing in on the player, so its z is
		// between 6 and 10.
		Assert.InRange(p.transform.position.z, 6, 10);
		Assert.True(Anim(p).GetBool("policemove"));
		Engine.Run(1.7f);
		Assert.True(p.GetComponent<NavMeshAgent>().isStopped && Anim(p).GetBool("shoot2"));
		// The bullet travels toward the player at the origin, so its z velocity is negative.
		Assert.True(Shot().GetComponent<Rigidbody>().velocity.z < 0);
		Assert.NotNull(sight.GetComponent<AudioSource>().lastPlayed);
	}

	[Fact]
	public void PoliceOpensOnLevel3AndInRangeShootsEvery2AndAHalfSeconds()
	{
		// Starting at z = 3 puts the officer inside its range of 5 from the start.
		policehealth p = Level(3, () => Police(3, 5));
		Engine.Frame();
		Assert.Equal("opening", Anim(p).state);
		Hit(sight, player);
		// The first shot comes within 0.6 s. Nothing follows by 2.9 s, and the next shot comes by
		// 3.1 s, which pins the gap at about 2.5 s.
		Engine.Run(0.6f);
		Assert.NotNull(Shot());
		Engine.Run(2.3f);
		Assert.Null(Shot());
		Engine.Run(0.2f);
		Assert.NotNull(Shot());
	}

	[Fact]
	public void AGangsterLeavesItsPathChasesThePlayerAndCatchingHimFailsTheLevel()
	{
		var (g, chase, talk) = Level(3, () =>
		{
			GameObject m = Go("Gangster", true, null, typeof(Animator), typeof(NavMeshAgent), typeof(splineMove));
			return (m, One<enemyfollow>(m), Tagged("talk", typeof(BoxCollider)));
		});
		chase.Gangster = g;
		chase.Target = player.gameObject;
		chase.UnSuccesfullImage = fail;
		g.GetComponent<NavMeshAgent>().stoppingDistance = 1;
		// The gangster starts 8 units away and stops 1 unit short of the player.
		g.transform.position = new Vector3(0, 0, 8);
		Path(g).StartMove();
		Engine.Frame();
		Hit(chase, talk);
		Assert.False(g.GetComponent<splineMove>().moving);
		Engine.Run(1);
		Assert.InRange(g.transform.position.z, 2, 6);
		Assert.True(Anim(g).GetBool("EnemyMove"));
		// The fail screen appears between 2.5 s and 3.5 s, with one ad. After it is closed it does
		// not come back, so catching the player fails the level only once.
		Engine.Run(1.5f);
		Assert.False(fail.activeSelf);
		Engine.Run(1);
		Assert.True(fail.activeSelf && Ads() == 1);
		fail.SetActive(false);
		Engine.Run(1);
		Assert.False(fail.activeSelf);
	}

	[Fact]
	public void ATankChasesFiresInRangeAndItsSeventhPowerHitKillsItOnceAndEndsTheLevel()
	{
		Tank_Health t = Level(6, () => Tank(12));
		manager.NoEnemies = 1;
		Engine.Frame();
		// The tank starts at z = 12 and its stopping distance is 5. No bullet has been fired by 1
		// s, and one has been fired by 2.5 s.
		Hit(t, player);
		Engine.Run(1);
		Assert.InRange(t.transform.position.z, 6, 10);
		Assert.Null(Shot());
		Engine.Run(1.5f);
		Assert.NotNull(Shot());
		GameObject ball = Tagged("PowerB", typeof(CapsuleCollider));
		// The destroyed effect shows from the seventh PowerB hit. The eighth hit still counts only
		// one kill.
		for (int i = 1; i <= 8; i++)
		{
			Hit(t, ball);
			Assert.Equal(i >= 7, t.DestroyedEffect.activeSelf);
		}
		Assert.Equal(1, manager.killCount);
		Assert.Same(t.explode, t.GetComponent<AudioSource>().lastPlayed);
		Engine.Run(2.6f);
		Assert.True(t == null && success.activeSelf);
	}

	[Fact]
	public void ATankInRangeFiresOneBulletPerVolleyAndABulletsHitHurtsThePlayer()
	{
		// Starting at z = 3, the tank is already in range.
		Tank_Health t = Level(6, () => Tank(3));
		Engine.Frame();
		Hit(t, player);
		Engine.Frame();
		GameObject b = Shot();
		// After the first volley's bullet, none comes within 1.9 s, and the next comes by 2.1 s.
		// The first bullet has meanwhile moved toward the player.
		Engine.Run(1.9f);
		Assert.Null(Shot());
		Engine.Run(0.2f);
		Assert.NotNull(Shot());
		Assert.True(b.transform.position.z < 3);
		Hit(player, b);
		// The health slider starts at 100, so a bullet hit takes off 4.
		Assert.Equal(96, player.Health.value);
		Assert.True(Anim(player).GetBool("HitHead"));
	}

	[Fact]
	public void HitsHurtThePlayerAndFlashTheHudPunchesOpenTheHandsFor2sAndDeathFails()
	{
		var (fist, hud, power, hand) = Level(3, () => (Fist(), One<vHUDController>(), One<powerscript>(), One<CapsuleCollider>(player.gameObject)));
		hud.damageImage = One<Image>();
		power.MainPlayer = player.gameObject;
		hand.enabled = false;
		player.PHands = new[] { hand.gameObject };
		Engine.Frame();
		Animator anim = Anim(player);
		Hit(fist, player);
		// A fist takes 6 (100 to 94) and a bullet takes 4 (94 to 90), and each one flashes the
		// HUD's damage image.
		Assert.Equal(94, player.Health.value);
		Assert.True(hud.damageImage.enabled && anim.GetBool("HitHead"));
		Hit(player, Tagged("bullet", typeof(CapsuleCollider)));
		Assert.Equal(90, player.Health.value);
		power.PowerShoot(true);
		Assert.True(anim.GetBool("PowerAttack"));
		player.punching();
		// The punch enables the hand collider, which is off again after 2.1 s.
		Assert.True(hand.enabled && anim.GetBool("KickT"));
		Engine.Run(2.1f);
		Assert.False(hand.enabled);
		// At 6 health, one more fist hit kills the player. Within 2.1 s the player is hidden and
		// the fail screen shows.
		player.Health.value = 6;
		Hit(fist, player);
		Assert.True(anim.GetBool("DeathPl"));
		Engine.Run(2.1f);
		Assert.True(!player.gameObject.activeSelf && fail.activeSelf);
	}

	[Fact]
	public void AnEnemyPunchIgnoresMainCharCollidersWithoutAnAnimator()
	{
		GameObject fist = Level(3, Fist);
		Engine.Frame();
		// This MainChar object has no Animator and its health does not change, so the enemy punch
		// skips it.
		Hit(fist, Tagged("MainChar", typeof(BoxCollider)));
		Assert.Equal(100, player.Health.value);
	}
}
