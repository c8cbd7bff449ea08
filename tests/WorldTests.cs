/*
 * Checks the gameplay scripts other than dialogue: carrying and dropping, bag, mayor, ammo car and
 * gangster triggers, bomb planting, the rich person kill and parking timers, the countdown clocks,
 * the walkers and the random item equipping. Each test builds bare objects with C, Go and Hit,
 * sets only the fields the scripts use, and drives them with trigger messages, direct calls and
 * Engine.Frame or Engine.Run. The pick field is set by Carrier and read afterwards by the carrying
 * tests. Ad calls show up only as "Ads:" text in the log.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
	MyPickObjects pick;

	/// <summary>
	/// Adds T to a new active object named name that also holds the more components, and returns
	/// the T.
	/// </summary>
	T C<T>(string name, params Type[] more) where T : Component => Go(name, true, null, more).AddComponent<T>();

	Collider Hit(string tag, params Type[] more)
	{
		// The collider's object is named after the tag, and only the tag matters to the triggers.
		Collider c = C<BoxCollider>(tag, more);
		c.tag = tag;
		return c;
	}

	void Enter(string tag, params Component[] to)
	{
		Collider c = Hit(tag);
		foreach (Component t in to) t.gameObject.SendMessage("OnTriggerEnter", c);
	}

	/// <summary>
	/// Builds a player with a mixamorig:Hips bone and a picker child, runs one frame, then sends
	/// the picker a trigger from a tagged body with a Rigidbody and an Animator. The body is
	/// returned and pick is left set.
	/// </summary>
	Collider Carrier(int level, string tag)
	{
		PlayerPrefs.SetInt("levelNo", level);
		GameObject body = Go("Player", true, null, typeof(Animator));
		Go("mixamorig:Hips", true, body);
		pick = Go("Pick", true, body, typeof(MyPickObjects)).GetComponent<MyPickObjects>();
		pick.BTN = Go("Button", false, null, typeof(Button)).GetComponent<Button>();
		pick.PunchBtn = pick.PowerBtn = Go("Punch", true, null, typeof(Button));
		pick.Level2Endpoint = Go("End2", false);
		pick.Level9endpoint = Go("End9", false);
		pick.arrow = Go("Arrow");
		Engine.Frame();
		Collider c = Hit(tag, typeof(Rigidbody), typeof(Animator), typeof(CapsuleCollider));
		pick.gameObject.SendMessage("OnTriggerEnter", c);
		return c;
	}

	[Fact]
	public void PersonIsCarriedAndOpensLevel2End()
	{
		Collider man = Carrier(2, "Human");
		Assert.True(pick.BTN.gameObject.activeSelf);
		pick.PickObjectsWithClick();
		Assert.True(man.transform.parent.name == "mixamorig:Hips" && man.GetComponent<Animator>().GetBool("Pick") && pick.Level2Endpoint.activeSelf && !pick.Level9endpoint.activeSelf && !pick.arrow.activeSelf);
		// A Cube entering and leaving while a person is carried must not replace CurrentBox or
		// hide the button.
		Collider box = Hit("Cube");
		pick.gameObject.SendMessage("OnTriggerEnter", box);
		pick.gameObject.SendMessage("OnTriggerExit", box);
		Assert.True(pick.CurrentBox == man.gameObject && pick.BTN.gameObject.activeSelf);
		pick.ObjectsNull();
		Assert.False(pick.CurrentBox || pick.BTN.gameObject.activeSelf);
	}

	[Fact]
	public void PickAndDropAlternateAndLevel9End()
	{
		// Carrier is called for each tag, so every pass uses a fresh player and picker. The first
		// click should pick up (kinematic, parented) and the second should drop.
		foreach (string tag in new[] { "Cube", "Car", "Human" })
		{
			Collider c = Carrier(9, tag);
			Rigidbody body = c.GetComponent<Rigidbody>();
			pick.PickObjectsWithClick();
			Assert.True(body.isKinematic && c.transform.parent != null && !pick.PickOption);
			pick.PickObjectsWithClick();
			Assert.True(!body.isKinematic && c.transform.parent == null && pick.PickOption);
			pick.gameObject.SendMessage("OnTriggerExit", c);
			Assert.Null(pick.CurrentBox);
			// PickCar is expected only for the Car tag, and the level 9 endpoint only for Human,
			// with the level 2 endpoint left closed.
			Assert.Equal(tag == "Car", pick.GetComponentInParent<Animator>().GetBool("PickCar"));
			Assert.Equal(tag == "Human", pick.Level9endpoint.activeSelf && !pick.Level2Endpoint.activeSelf);
		}
	}

	[Fact]
	public void BagMayorAmmocarAndGangster()
	{
		// Built inactive and switched on only after its fields and the Level1 Spawn child exist.
		var gm = Go("GameManager ", false, null, typeof(cutscenescript)).GetComponent<cutscenescript>();
		// The same object fills every one of these fields, with a Light and an Animator for the
		// ones that need them.
		gm.DirLight = gm.SoundG = gm.Level = gm.maincharacter = gm.Level1Char1 = gm.Level1Char2 = gm.Level1Cam = Go("Level", true, null, typeof(Light), typeof(Animator));
		Go("Spawn", true, Go("Level1", true, gm.Level));
		gm.gameObject.SetActive(true);
		var bag = C<moneycollect>("Bag", typeof(bl_MiniMapItem));
		bag.Baginspider = Go("Carried", false);
		bag.Endpoint = Go("End", false);
		var end = C<lvl9endscript>("End9");
		end.Levelsuccess = Go("Success", false, null, typeof(LUnsuccesfulScript));
		var ammo = C<TriggerEvents>("Ammo");
		// Counts ammo trigger events. Ammocar and then Vehicle both enter, but exactly one event
		// is expected.
		int fired = 0;
		ammo.triggerEnterEvents.AddListener(() => fired++);
		var gang = C<gangcollide>("Gangster");
		Enter("Ammocar", ammo);
		Enter("Vehicle", ammo, gang);
		Enter("talk", bag);
		Enter("Mayor", end);
		Engine.Frame();
		Assert.True(gm.isBagPicked && bag.Baginspider.activeSelf && bag.Endpoint.activeSelf && !bag.gameObject.activeSelf && end.Levelsuccess.activeSelf);
		// !gang uses the engine's null check on the component, so the gangster is expected to be
		// destroyed by the Vehicle hit.
		Assert.True(!bag.GetComponent<bl_MiniMapItem>() && fired == 1 && !gang);
	}

	[Fact]
	public void BombDollarAndParkingTimes()
	{
		PlayerPrefs.SetInt("levelNo", 3);
		C<AdsManager>("AdsManager");
		var plant = C<plantingscript>("Spot", typeof(BoxCollider), typeof(MeshRenderer), typeof(bl_MiniMapItem));
		plant.bomb = Go("Bomb", false);
		plant.Lvl8EndPoint = Go("End", false);
		var rich = C<richkill>("Zone", typeof(AudioSource));
		rich.KillButton = Go("Kill", true, null, typeof(Button));
		rich.killB = C<Image>("Image");
		rich.RichPerson = Go("Rich", true, null, typeof(CapsuleCollider), typeof(Animator), typeof(bl_MiniMapItem));
		rich.Lvl2MainChar = plant.MainChar = Go("Player", true, null, typeof(Animator));
		rich.Dollar = Go("Dollar", false, null, typeof(bl_MiniMapItem));
		rich.killRich = new AudioClip();
		var park = C<parkingscript>("Parking", typeof(MeshRenderer), typeof(bl_MiniMapItem));
		Collider car = Hit("Vehicle", typeof(Rigidbody));
		park.car = car.gameObject;
		park.im = Go("Parked", false);
		park.accelarate = park.reverse = park.steerleft = park.steerright = Go("Controls");
		// Sends OnTriggerStay once per frame for s × 50 frames and stops early if timeScale drops
		// to 0. For example, stay(2.9f) sends up to 145 messages.
		Action<float> stay = s =>
		{
			for (int i = 0; i < s * 50 && Time.timeScale > 0; i++, Engine.Frame())
				park.gameObject.SendMessage("OnTriggerStay", car);
		};
		Engine.Frame();
		Enter("MainChar", plant);
		rich.Killed();
		Assert.Same(rich.killRich, rich.GetComponent<AudioSource>().lastPlayed);
		// 145 stay frames are not enough for the bomb, but 50 more are. Parking then completes
		// after a further 0.2 s of stays.
		stay(2.9f);
		Assert.False(plant.bomb.activeSelf);
		stay(1);
		Assert.True(plant.bomb.activeSelf && plant.Lvl8EndPoint.activeSelf && !park.im.activeSelf);
		Engine.Run(2.2f);
		Assert.True(rich.Dollar.activeSelf && !rich.KillButton.activeSelf);
		stay(0.2f);
		// levelNo is 3, so the next level saved on parking is expected to be 4.
		Assert.True(park.im.activeSelf && car.GetComponent<Rigidbody>().isKinematic && PlayerPrefs.GetInt("NextLevel") == 4);
		Assert.Contains("Ads:", Log);
	}

	[Fact]
	public void ClocksCountDownFailingOnce()
	{
		C<AdsManager>("AdsManager");
		var timer = C<Timer>("Timer");
		timer.timerText = C<Text>("Clock");
		timer.UnSuccessful = Go("Failed", false);
		timer.Level_clockTime = 125.7f;
		timer.allowTimer = true;
		// The chained assignment makes count the same Text the tiimescript writes to.
		Text count = C<tiimescript>("Count").text = C<Text>("Ten");
		Engine.Run(0.2f);
		// After 0.2 s about 125.5 s remain, which shows as 2 minutes and 5 seconds: "02:05".
		Assert.Equal("02:05", timer.timerText.text);
		Engine.Run(125);
		string last = count.text;
		Assert.False(timer.UnSuccessful.activeSelf);
		Engine.Run(1);
		// Turning the timer back on after it failed must not fail again. Split giving 2 parts
		// means exactly one "Ads:" line was logged.
		timer.allowTimer = true;
		Engine.Run(1);
		Assert.True(timer.UnSuccessful.activeSelf && Log.Split("Ads:").Length == 2);
		Assert.Equal(last, count.text);
		Assert.Equal(0, float.Parse(last), 1);
	}

	[Fact]
	public void WalkersReachTheirTargets()
	{
		GameObject[] ways = { Go("W0"), Go("W1") };
		ways[1].transform.position = new Vector3(0, 0, 5);
		NavMeshAgent civ = C<NavMeshAgent>("Civ"), taxi = C<NavMeshAgent>("Taxi"), mover = C<NavMeshAgent>("Mover");
		civ.gameObject.AddComponent<navscript>().vari = taxi.gameObject.AddComponent<navcarscript>().vari = ways;
		// heading(w) holds when the walker aims at waypoint w and the taxi aims at the same point,
		// since both share ways.
		Func<int, bool> heading = w => civ.destination.Equals(ways[w].transform.position) && taxi.destination.Equals(civ.destination);
		GameObject cube = mover.gameObject.AddComponent<movingscript>().destcube = Go("Cube");
		var hero = C<maincharscript>("Hero", typeof(NavMeshAgent));
		GameObject car = hero.car = Go("Car", true, null, typeof(Rigidbody));
		car.transform.position = new Vector3(-3, 0, 0);
		var rich = C<richmove>("Rich");
		rich.target = ways[1].transform;
		rich.speed = 1;
		Engine.Run(2.5f);
		Assert.True(heading(1));
		Assert.True(hero.transform.position.Equals(car.transform.position) && car.GetComponent<Rigidbody>().isKinematic);
		// At speed 1 for 2.5 s toward W1 at z = 5, the rich person should be halfway, at z = 2.5.
		Assert.Equal(2.5f, rich.transform.position.z, 2);
		cube.transform.position = new Vector3(10, 0, -10);
		Engine.Run(2);
		Assert.True(heading(0));
		// Moving the cube is expected to retarget the mover within the 2 s run.
		Assert.Equal(cube.transform.position, mover.destination);
	}

	[Fact]
	public void ItemsAreEquippedRandomly()
	{
		C<InvDatabase>("Database").items.Add(new InvBaseItem { id = 5, minItemLevel = 3, maxItemLevel = 4 });
		var items = C<EquipItems>("Hero", typeof(InvEquipment));
		// Forty copies of id 5, whose levels range from 3 to 4, followed by id 9, which the
		// database lacks and which should only log a warning.
		items.itemIDs = Enumerable.Repeat(5, 40).Append(9).ToArray();
		InvEquipment eq = C<EquipRandomItem>("Random").equipment = items.GetComponent<InvEquipment>();
		Engine.Frame();
		Assert.Equal(40, eq.equipped.Count(i => i.id == 5));
		// Over 40 copies, more than one quality and both levels 3 and 4 are expected.
		Assert.True(eq.equipped.Select(i => i.quality).Distinct().Count() > 1);
		Assert.Equal(new[] { 3, 4 }, eq.equipped.Select(i => i.itemLevel).Distinct().OrderBy(l => l));
		Assert.Contains("Warning: Can't resolve the item ID of 9", Log);
		GameObject.Find("Random").SendMessage("OnClick");
		// One OnClick on the random equipper should add exactly one more item.
		Assert.Equal(41, eq.equipped.Count);
	}
}
