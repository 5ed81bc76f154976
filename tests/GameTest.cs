/*
 * Base class for the game tests. Each constructor resets the static GUI mode and the paid flag,
 * then calls Host.Start. The helpers drive the game by passing text commands to Host.Run and read
 * the scene back by object name. Parallel runs are turned off for the whole assembly because the
 * tests share static state: Output swaps Console.Out, and the constructor and the tests write
 * static fields.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a new install would, on the example's menu scene.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		// These statics outlive each test instance, so they are set before Host.Start rather than
		// left as an earlier test had them.
		MainGUI.staticMode = MainGUI.GUIMode.MAIN_MENU;
		IAPManager.paid = false;
		Host.Start();
	}

	protected static void Run(params string[] lines)
	{
		foreach(string line in lines)
			Host.Run(line);
	}

	protected static string Output(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally puts the real console back even when a command throws, so later output is
		// not written into this discarded writer.
		try { Run(lines); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static GameObject Child(string parent, string name) { return Find(parent).transform.FindChild(name).gameObject; }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	protected static string Label(string name) { return Get<UILabel>(name).text; }
	protected static string Sprite(string name) { return Get<UISprite>(name).spriteName; }
	protected static MainGUI.GUIMode Mode { get { return MainGUI.instance.GetMode(); } }

	protected static void StartStage(string theme = "ThemeStage", string stage = "1")
	{
		Run("tap 01_MainBG", "tap " + theme);
		if(theme == "ThemeTimeAttack")
			Run("tap TimeAttackStart");
		else
			Run("tap " + stage);
		// The 3.2-second wait covers the countdown, which TapSkipsIntroAndCountdownTicks sees
		// reach PLAY after 1.05 plus 2.1 seconds from the skip.
		Run("wait 0.1", "tap GamePlayReadySkip", "wait 3.2");
	}

	protected static void Park(string zone)
	{
		// All four corner colliders enter the zone before the wait. ParkingNeedsFourCorners...
		// shows that a zone is still there 0.1 seconds after the fourth corner and gone 0.2
		// seconds later, so the 0.5 here is past that.
		foreach(string corner in new string[] { "ParkingFL", "ParkingFR", "ParkingRL", "ParkingRR" })
			Run("enter " + zone + " " + corner);
		Run("wait 0.5");
	}
}
