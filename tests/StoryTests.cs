/*
 * Exercises the story scripts through small built scenes. Builders create the dialogue button, the
 * briefing, the level manager and the trigger spots, fill each script's remaining public fields
 * through Wire, and are called inside Engine.Load. Builders nest: Level makes a Brief, which makes
 * a Dialogue, so one level build wires the whole chain. Each test sets PlayerPrefs first where a
 * level or setting matters, then presses OK, runs engine time or sends trigger messages, and
 * checks texts, scene numbers, active flags and animator bools.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : SceneTest
{
	// Gives each unset GameObject, Image and string[] field a fresh object (shown when on) or six lines named after the field.
	static void Wire(MonoBehaviour m, bool on)
	{
		foreach (FieldInfo f in m.GetType().GetFields())
		{
			// Fields already set by a builder, such as textobj or OkButton, are left as they are.
			if (f.GetValue(m) != null) continue;
			// A string[] field named Convo becomes Convo1 to Convo6. Since string[] is neither
			// GameObject nor Image, the next check skips the rest for it.
			if (f.FieldType == typeof(string[])) f.SetValue(m, Enumerable.Range(1, 6).Select(i => f.Name + i).ToArray());
			if (f.FieldType != typeof(GameObject) && f.FieldType != typeof(Image)) continue;
			GameObject go = Go(f.Name, on, null, typeof(Animator), typeof(Canvas), typeof(Image), typeof(Light), typeof(bl_MiniMapItem));
			// The chained assignment turns both the Canvas and the Image on or off together,
			// matching the active flag given to Go.
			go.GetComponent<Canvas>().enabled = go.GetComponent<Image>().enabled = on;
			f.SetValue(m, f.FieldType == typeof(Image) ? go.GetComponent<Image>() : go);
		}
	}

	static GameObject Kept()
	{
		GameObject k = Go("Fade");
		Engine.Keep(k);
		return k;
	}

	static GameObject Text(GameObject ok)
	{
		GameObject t = Go("Text", true, null, typeof(Text), typeof(WriteMyText));
		t.GetComponent<WriteMyText>().OkBtn = ok;
		return t;
	}

	static NextConvo Dialogue()
	{
		// Made inactive, so a test shows the dialogue only when it calls SetActive or when another
		// script does.
		GameObject b = Go("OkButton", false, null, typeof(NextConvo), typeof(Button), typeof(Image));
		Go("Spinner", true, b, typeof(Image));
		NextConvo nc = b.GetComponent<NextConvo>();
		nc.textobj = Text(b);
		// Kept registers the fade object through Engine.Keep, and every builder that needs a fade
		// makes its own.
		nc.fadepain = Kept();
		Wire(nc, false);
		// The field was given a fresh object by Wire on the line before, so this adds the
		// component to that object.
		nc.Levelsuccess.AddComponent<LUnsuccesfulScript>();
		return nc;
	}

	static briefconvo Brief()
	{
		briefconvo bc = Go("BriefOk", false, null, typeof(briefconvo), typeof(Button)).GetComponent<briefconvo>();
		bc.textobj = Text(bc.gameObject);
		bc.OkButton = Dialogue().gameObject;
		Wire(bc, false);
		return bc;
	}

	static cutscenescript Level()
	{
		cutscenescript cs = Go("GameManager ", true, null, typeof(cutscenescript)).GetComponent<cutscenescript>();
		cs.Level = Go("Level");
		// Makes children L1 to L10 under Level, each holding a Spawn at x = i. The level test
		// expects level 7 to put the main character at x = 7.
		for (int i = 1; i <= 10; i++)
			Go("Spawn", true, Go("L" + i, true, cs.Level)).transform.position = new Vector3(i, 0, 0);
		cs.BriefOkButton = Brief().gameObject;
		cs.fadepain = Kept();
		Wire(cs, false);
		return cs;
	}

	static T Spot<T>() where T : MonoBehaviour
	{
		T t = Go("Spot", true, null, typeof(T), typeof(BoxCollider), typeof(MeshRenderer), typeof(Halo)).GetComponent<T>();
		// Reflection sets OkButton because T is only known to be a MonoBehaviour. Every script
		// passed here must declare a public field of that name.
		typeof(T).GetField("OkButton").SetValue(t, Dialogue().gameObject);
		Wire(t, true);
		return t;
	}

	static Collider Body(string tag)
	{
		GameObject p = Go("Player", true, null, typeof(CapsuleCollider));
		p.tag = tag;
		return p.GetComponent<CapsuleCollider>();
	}

	// Presses OK for lines from..count-1: each is typed out from its first letter, and OK comes back once it is written.
	static void Say(GameObject ok, GameObject text, string[] lines, int count, int from = 0)
	{
		for (int i = from; i < count; i++)
		{
			ok.SendMessage("Okpressing");
			Assert.False(ok.GetComponent<Button>().interactable);
			// Right after a press only the first letter is shown: for the line Convo3 the text is
			// "C" and the button is disabled until the 0.5 s run completes the line.
			Assert.Equal(lines[i][..1], text.GetComponent<Text>().text);
			Engine.Run(0.5f);
			Assert.Equal(lines[i], text.GetComponent<Text>().text);
			Assert.True(ok.GetComponent<Button>().interactable);
		}
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(2, 0)]
	[InlineData(3, 4)]
	[InlineData(4, 4)]
	[InlineData(5, 0)]
	[InlineData(6, 3)]
	[InlineData(7, 3)]
	[InlineData(8, 4)]
	[InlineData(9, 4)]
	[InlineData(10, 6)]
	public void ChosenLevelPlaysItsIntroThenBriefsItsConversation(int level, int enemies)
	{
		PlayerPrefs.SetInt("levelNo", level);
		cutscenescript cs = null;
		Engine.Load(() => cs = Level());
		// The test expects 8.5 seconds of engine time to cover the intro before the briefing shows
		// its first line.
		Engine.Run(8.5f);
		briefconvo bc = cs.BriefOkButton.GetComponent<briefconvo>();
		// Picks the conversation field by level. Level 1 gives "conversation0", which trims to
		// "conversation"; level 4 gives "conversation3"; level 10 gives "conversation9", since
		// only trailing zeros are trimmed.
		string[] convo = (string[])typeof(cutscenescript).GetField(("conversation" + (level - 1)).TrimEnd('0')).GetValue(cs);
		Assert.Equal(level, bc.BriefNo);
		Assert.Equal(convo[0], bc.textobj.GetComponent<Text>().text);
		Assert.Equal(enemies, cs.NoEnemies);
		Assert.Equal(level, cs.maincharacter.transform.position.x);
		Assert.True(cs.SoundG.activeSelf);
		Assert.Equal(0.8f, cs.DirLight.GetComponent<Light>().shadowStrength);
	}

	[Fact]
	public void SavedOffSettingsSilenceSoundAndShadows()
	{
		PlayerPrefs.SetInt("BGM", 1);
		PlayerPrefs.SetInt("HG", 1);
		cutscenescript cs = null;
		// SoundG is switched on while building, so the assertion shows the scene turns it off
		// again when the saved values of BGM and HG are 1.
		Engine.Load(() => (cs = Level()).SoundG.SetActive(true));
		Assert.False(cs.SoundG.activeSelf);
		Assert.Equal(0, cs.DirLight.GetComponent<Light>().shadowStrength);
	}

	[Fact]
	public void BriefingShowsALinePerPressThenClosesAndGivesTheControls()
	{
		briefconvo bc = null;
		Engine.Load(() => bc = Brief());
		bc.gameObject.SetActive(true);
		bc.Brieftextbar.SetActive(true);
		Say(bc.gameObject, bc.textobj, bc.Convo, 6);
		// A press after the sixth line is expected to close the briefing bar and the button, and
		// to bring back the health bar, punch button, minimap and analog.
		bc.Okpressing();
		Engine.Frame();
		Assert.False(bc.Brieftextbar.activeSelf || bc.gameObject.activeSelf);
		Assert.True(bc.Healthbar.activeSelf && bc.punchB.activeSelf && bc.MiniMap.GetComponent<Canvas>().enabled && bc.LeftAn.enabled);
	}

	[Fact]
	public void BriefSixStartsTheBossSceneWhoseEndBringsThePlayerAndEnemies()
	{
		briefconvo bc = null;
		Engine.Load(() => bc = Brief());
		bc.BriefNo = 6;
		bc.gameObject.SetActive(true);
		Say(bc.gameObject, bc.textobj, bc.Convo, 6);
		bc.Okpressing();
		Engine.Frame();
		NextConvo nc = bc.OkButton.GetComponent<NextConvo>();
		// Brief number 6 is expected to hand over to the dialogue as scene 4.
		Assert.Equal(4, nc.sceneNo);
		Engine.Run(0.5f);
		// Starts at index 1 because the first line is already typed out during the 0.5 s run just
		// before.
		Say(nc.gameObject, nc.textobj, nc.conversation1, 4, 1);
		nc.Okpressing();
		Engine.Run(3.5f);
		Assert.True(nc.MainChar.activeSelf && nc.Lvl6E1.activeSelf && nc.Healthbar.activeSelf);
		Assert.False(bc.Healthbar.activeSelf);
	}

	[Theory]
	[InlineData(1, 3, "Level1Enemy", true)]
	[InlineData(11, 1, "Levelsuccess", false)]
	[InlineData(2, 6, "sword", true)]
	[InlineData(3, 3, "Lvl5briefcase", true)]
	[InlineData(4, 4, "Lvl6E1", true)]
	[InlineData(5, 3, "Levelsuccess", false)]
	[InlineData(6, 2, "Levelsuccess", false)]
	[InlineData(7, 2, "Levelsuccess", false)]
	public void DialogueTypesItsLinesThenRunsTheScenesClose(int scene, int lines, string closed, bool controls)
	{
		NextConvo nc = null;
		Engine.Load(() => nc = Dialogue());
		nc.sceneNo = scene;
		nc.Convo = nc.conversation1;
		nc.gameObject.SetActive(true);
		// Reads the field named by closed, which must be hidden while lines are still typing and
		// shown after the final press plus 8 seconds.
		GameObject shown = (GameObject)typeof(NextConvo).GetField(closed).GetValue(nc);
		Say(nc.gameObject, nc.textobj, nc.Convo, lines);
		Assert.False(shown.activeSelf);
		nc.Okpressing();
		Engine.Run(8);
		Assert.True(shown.activeSelf);
		// The health bar should return only for scenes whose row passes true.
		Assert.Equal(controls, nc.Healthbar.activeSelf);
	}

	[Fact]
	public void TalkSpotHidesTheHudAndStartsTheMayorSceneOnce()
	{
		Mayortalk m = null;
		Engine.Load(() => m = Spot<Mayortalk>());
		// A body tagged Untagged is ignored, so the health bar stays on.
		m.gameObject.SendMessage("OnTriggerEnter", Body("Untagged"));
		Assert.True(m.Healthbar.activeSelf);
		m.gameObject.SendMessage("OnTriggerEnter", Body("talk"));
		NextConvo nc = m.OkButton.GetComponent<NextConvo>();
		Engine.Run(0.5f);
		// Wire names lines after their field, so "Conversation61" is the first line of the
		// script's Conversation6 array.
		Assert.Equal("Conversation61", nc.textobj.GetComponent<Text>().text);
		Assert.Equal(3, nc.sceneNo);
		Assert.True(m.Boss.GetComponent<Animator>().GetBool("InfTalk"));
		Assert.False(m.Healthbar.activeSelf || m.PunchB.activeSelf || m.Mmap.GetComponent<Canvas>().enabled || m.LeftAn.enabled);
		Assert.False(m.GetComponent<Halo>().enabled || m.GetComponent<BoxCollider>().enabled);
	}

	[Theory]
	[InlineData(1, false, 1, "Conversation5")]
	[InlineData(1, true, 11, "Conversation6")]
	[InlineData(2, false, 5, "Conversation6")]
	[InlineData(8, false, 7, "Conversation8")]
	[InlineData(9, false, 6, "Conversation7")]
	[InlineData(3, false, 0, null)]
	public void GangsterTalkStartsTheLevelsConversation(int level, bool bag, int scene, string convo)
	{
		PlayerPrefs.SetInt("levelNo", level);
		gansgtertalk g = null;
		Engine.Load(() =>
		{
			// The level manager is built alongside the spot so the gangster talk can take its bag
			// state. Level 1 with the bag picked selects scene 11 instead of 1.
			Level().isBagPicked = bag;
			g = Spot<gansgtertalk>();
		});
		Engine.Frame();
		g.gameObject.SendMessage("OnTriggerEnter", Body("talk"));
		Engine.Run(0.5f);
		NextConvo nc = g.OkButton.GetComponent<NextConvo>();
		Assert.Equal(scene, nc.sceneNo);
		// Level 3 has no conversation, so the expected text is empty and the scene number stays 0.
		// Otherwise "Conversation5" becomes "Conversation51".
		Assert.Equal(convo == null ? "" : convo + 1, nc.textobj.GetComponent<Text>().text);
		Assert.False(g.Healthbar.activeSelf || g.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void InformantSpotTurnsThePlayerToTheTalkingInformantOnce()
	{
		inftalk t = null;
		Engine.Load(() => t = Spot<inftalk>());
		t.Infor = t.Informant.transform;
		t.Lvl3mainC = t.Lvl3MainChar.transform;
		t.Infor.position = new Vector3(5, 0, 0);
		t.gameObject.SendMessage("OnTriggerEnter", Body("MainChar"));
		Engine.Frame();
		Assert.True(t.Informant.GetComponent<Animator>().GetBool("InfTalk"));
		Assert.False(t.LeftAnalog.enabled || t.GetComponent<BoxCollider>().enabled);
		// The informant is placed at x = 5, and the player's object is left at its default
		// position, so facing the informant gives a forward x of 1 to three decimals.
		Assert.Equal(1, t.Lvl3mainC.forward.x, 3);
	}

	[Fact]
	public void CutSceneWritesItsThreeLinesThenNoMore()
	{
		nextconvo2 n = null;
		Engine.Load(() =>
		{
			n = Go("Ok", true, null, typeof(nextconvo2), typeof(Button)).GetComponent<nextconvo2>();
			n.textobj = Text(n.gameObject);
			Wire(n, false);
		});
		Engine.Frame();
		// Four presses over three lines: the fourth leaves the third line showing, and the button
		// then stays disabled.
		for (int i = 0; i < 4; i++)
		{
			n.OkPressed2();
			Engine.Run(0.5f);
			Assert.Equal(n.Convo[i < 3 ? i : 2], n.textobj.GetComponent<Text>().text);
		}
		Assert.False(n.GetComponent<Button>().interactable);
	}
}
