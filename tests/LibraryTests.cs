/*
 * Exercises the library types directly, outside the menu scripts: NG widgets drawn and clicked one
 * engine step at a time, the relay's swim selection, prize tables, stage-object lookup, the car
 * roster, JSON fields and angle helpers. Widgets are drawn by Frame, which hangs the element on a
 * throwaway object whose OnGUI draws it. Frame steps the host once and returns the draw log as
 * text. Clicks reach the tests through the static Click callback.
 */
using NG;
using UnityEngine;
using Xunit;

public class LibraryTests : GameTest
{
	/// <summary>
	/// Gives an NGElement an OnGUI call, so the element is drawn during Host.Step like any scene
	/// object.
	/// </summary>
	class Drawer : MonoBehaviour
	{
		public NGElement element;

		void OnGUI() { element.Draw(); }
	}

	/// <summary>
	/// Written by Click, the callback handed to the widgets. Tests that count calls reset clicks
	/// first.
	/// </summary>
	static NGElement clicked;
	static int clicks;

	static void Click(NGElement element) { clicked = element; clicks++; }

	/// <summary>
	/// An x below zero means no click. Otherwise the click goes to Engine.Click before Host.Step.
	/// The object is destroyed after the step so a later Frame draws only its own element. The
	/// result joins GUI.draws with spaces and is matched by prefix, suffix or substring.
	/// </summary>
	static string Frame(NGElement element, float x = -1, float y = -1)
	{
		GameObject go = new GameObject("Widgets");
		go.AddComponent<Drawer>().element = element;
		if(0 <= x)
			Engine.Click(new Vector2(x, y));
		Host.Step();
		Object.Destroy(go);
		return string.Join(" ", GUI.draws);
	}

	[Fact]
	public void WidgetsDrawAndAnswerClicks()
	{
		// 12345 read as hundredths of a second is 2 min 3.45 s. It is drawn as eight 32-pixel
		// glyphs "0 2 : 0 3 : 4 5" from x = 10, with num_10 as the separator. The last glyph
		// therefore sits at 10 + 7 × 32 = 234.
		Assert.StartsWith("num_0 (10, 10, 32, 32) num_2 (42, 10, 32, 32) num_10 (74, 10",
			Frame(new NGTime(NGGUI.LAYOUT.LayoutLT, new Rect(10, 10, 0, 0), "num_{0}", 12345)));
		Assert.EndsWith("num_4 (202, 10, 32, 32) num_5 (234, 10, 32, 32)",
			Frame(new NGTime(NGGUI.LAYOUT.LayoutLT, new Rect(10, 10, 0, 0), "num_{0}", 12345)));

		NGToggleButton toggle = new NGToggleButton(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 100, 50), "on", "off", Click);
		// A toggle starts on. The click at (10, 10) is inside its 100 × 50 rect, so it turns off
		// and passes itself to the callback. The next draw then begins with the "off" sprite.
		Frame(toggle, 10, 10);
		Assert.False(toggle.IsOn());
		Assert.Same(toggle, clicked);
		Assert.StartsWith("off", Frame(toggle));

		NGTab tab = new NGTab(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 400, 50));
		NGToggleButton first = new NGToggleButton(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 100, 50), "tab1", "tab1off");
		NGToggleButton second = new NGToggleButton(NGGUI.LAYOUT.LayoutLT, new Rect(200, 0, 100, 50), "tab2", "tab2off", Click);
		tab.Add(first);
		tab.Add(second);
		// A tab turns on the first button added to it.
		Assert.True(first.IsOn() && !second.IsOn());
		string draws = Frame(tab);
		Assert.StartsWith("tab1 ", draws.Substring(draws.LastIndexOf("tab")));
		clicks = 0;
		// (210, 10) falls inside the second button's rect, which spans x 200 to 300. The callback
		// runs exactly once and the tab moves "on" from the first button to the second.
		Frame(tab, 210, 10);
		Assert.Equal(1, clicks);
		Assert.True(second.IsOn() && !first.IsOn());
		// Splitting on " tab2 " keeps what is drawn before the second button, which must show the
		// first one in its off sprite.
		Assert.Contains("tab1off", Frame(tab).Split(" tab2 ")[0]);

		NGSpriteButton sprite = new NGSpriteButton(NGGUI.LAYOUT.LayoutRB, new Rect(700, 380, 100, 100), Click, "frame_{0}", 10);
		sprite.Update(0.1f);
		// A LayoutRB rect laid out for 800 × 480 doubles at 1600 × 960, so (700, 380, 100, 100)
		// becomes (1400, 760, 200, 200) and the click at (1500, 800) lands inside it.
		Screen.width = 1600;
		Screen.height = 960;
		Assert.StartsWith("frame_2 (1400, 760, 200, 200)", Frame(sprite, 1500, 800));
		// The static screen size goes back to 800 × 480 before the next assertion, so the tests
		// that follow see the default size.
		Screen.width = 800;
		Screen.height = 480;
		Assert.Same(sprite, clicked);
		sprite.Show(false);
		// A hidden button adds nothing to the draw log.
		Assert.Equal("", Frame(sprite));

		// The last constructor argument is the index that GetIndex hands back to the click
		// callback.
		StageButton stage = new StageButton(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 50, 50), "stage", Click, 7);
		Frame(stage, 5, 5);
		Assert.Equal(7, ((StageButton)clicked).GetIndex());
	}

	[Fact]
	public void GetSwimFillsTheFirstSlotEachTimeBeats()
	{
		Relay relay = new GameObject("Relay").AddComponent<Relay>();
		// Only the first time of each record is set, and it is the Free time that GetSwim reads.
		relay.records = new Record[4];
		float[] free = { 30, 25, 40, 20 };
		for(int i = 0; i < 4; ++i)
			relay.records[i] = new Record { times = new float[] { free[i], 0, 0, 0 } };
		Swim swim = relay.GetSwim(Record.Type.Free);
		// The expected arrays follow this trace: 30 takes slot 0, then 25 overwrites slot 0. Next,
		// 40 does not beat slot 0 and lands in slot 1, and 20 overwrites slot 0 again. Unfilled
		// slots keep 999 with index 0.
		Assert.Equal(new float[] { 20, 40, 999, 999 }, swim.time);
		Assert.Equal(new int[] { 3, 2, 0, 0 }, swim.index);
	}

	[Fact]
	public void PrizeTablesFollowTheirLimitTimes()
	{
		// Three separate tables are pinned here: the normal theme, time attack, and a single
		// stage's data, whose prize follows its goldTime.
		ThemeManager theme = GameController.instance.GetComponent<NormalManager>();
		Assert.Equal(1400, theme.GetPrize(20, GameController.Award.SILVER));
		Assert.Equal(0, theme.GetPrize(26, GameController.Award.GOLD));
		Assert.Equal(0, theme.GetPrize(1, GameController.Award.NONE));
		Assert.Equal(1600, GameController.instance.GetComponent<TimeAttackManager>().GetPrize(2, GameController.Award.GOLD));
		StageData data = new GameObject("Data").AddComponent<StageData>();
		data.goldTime = 25;
		Assert.Equal(1200, data.GetPrize(StageData.Award.Gold));
	}

	[Fact]
	public void StageObjectsCycleByFiveAndPayByLimitTime()
	{
		StartStage();
		StageObjectManager stages = StageObjectManager.instance;
		// Stage n maps to stageObjects[(n − 1) % 5]: 7 gives 1 and 10 gives 4.
		Assert.Same(stages.stageObjects[1].GetComponent<StageData>(), stages.GetStageData(7));
		Assert.Same(stages.stageObjects[4].GetComponent<StageData>(), stages.GetStageData(10));
		stages.limitTimes = new int[] { 10, 35 };
		Assert.Equal(1600, stages.GetPrize(2, StageObjectManager.Award.Gold));
		Assert.Same(Car.instance, RP3D.GetCliusCar());
		// ChangeCar(5) leaves GetCliusCar empty. ChangeCar(0) restores the first car before the
		// test ends.
		RP3D.ChangeCar(5);
		Assert.Null(RP3D.GetCliusCar());
		RP3D.ChangeCar(0);
	}

	[Fact]
	public void RosterCarIndexAndTextures()
	{
		Assert.Equal(13, CarDataManager.instance.carData.Length);
		// LoadMain plus two steps recomputes minPrice. Owning car 1 raises it from 13000 to 13500.
		GameController.instance.LoadMain();
		Host.Step(2);
		Assert.Equal(13000, CarDataManager.minPrice);
		PlayerPrefs.SetInt("HaveCar1", 1);
		GameController.instance.LoadMain();
		Host.Step(2);
		Assert.Equal(13500, CarDataManager.minPrice);

		// A negative saved selection is answered with car 0.
		PlayerPrefs.SetInt("SelectedCar", -3);
		Assert.Equal(0, RP3D.GetCarIndex());
		RP3D.ChangeCar(2);
		Assert.Equal("Car2", RP3D.GetCarName());
		RP3D.ChangeCar(0);
		Texture[] textures = new Texture[2];
		// The pattern is formatted with each slot's index, and the stub's Resources names each
		// texture by its path, so slot 1 reads "t1".
		RP3D.LoadTextures(textures, "t{0}", 2);
		Assert.Equal("t1", textures[1].name);
	}

	[Fact]
	public void JsonAndAnglesOnTheirCallersCases()
	{
		NGJson json = new NGJson("[{\"r\": \"y\", \"rank\": \"2\", \"value\": 15}]");
		// Values come back as strings even when the JSON holds a number, as with 15.
		Assert.Equal("y", json.GetData(0, "r"));
		Assert.Equal("15", json.GetData(0, "value"));
		// A key missing from the object, or an index past the end of the array, gives null.
		Assert.Null(new NGJson("[{\"r\": \"n\"}]").GetData(0, "rank"));
		Assert.Null(json.GetData(1, "r"));

		Assert.Equal(90, NGMath.Angle180(new Vector3(1, 0, 0), new Vector3(0, 1, 0)), 3);
		// Each vector lies atan(0.01) ≈ 0.573° off the negative x axis, so they are 1.15° apart.
		// The expected sign is negative for this order of arguments.
		Assert.Equal(-1.15f, NGMath.Angle180(new Vector3(-1, -0.01f, 0), new Vector3(-1, 0.01f, 0)), 2);
		Assert.Equal(90, NGMath.ContAngle180(new Vector3(0, 0, 1), new Vector3(1, 0, 0)), 3);
		// (1, 0, 1) and (−1, 0, 0) are 135° apart in the xz plane, and the expected result carries
		// a minus sign.
		Assert.Equal(-135, NGMath.ContAngle180(new Vector3(1, 0, 1), new Vector3(-1, 0, 0)), 3);
		// The y difference of 0.001 is within the 0.002 tolerance. In the float case, 0.2 exceeds
		// 0.1.
		Assert.True(NGMath.Equal(new Vector3(1, 0, 0), new Vector3(1, 0.001f, 0), 0.002f));
		Assert.False(NGMath.Equal(1f, 1.2f, 0.1f));
	}
}
