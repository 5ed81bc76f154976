/*
 * Drives the game from typed commands in place of the engine's own loop. Start resets the engine,
 * registers the scene builders, loads the menu scene and advances two frames. Run splits a command
 * into words. It handles quit, show, wait and key itself and passes every other command to Touch,
 * which sends NGUI or physics messages to the object named by the second word. Key and touch
 * commands are each followed by exactly one frame, so the scripts react before the next command is
 * read.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Runs the game as the engine would: loads the menu, steps frames at 1/30 s and turns typed
/// commands into the touches, keys and contacts that NGUI and the physics would send.
/// </summary>
public static class Host
{
	/// <summary>
	/// Frame length in seconds. The wait command divides by it, so "wait 0.5" becomes 0.5 / (1/30)
	/// = 15 frames.
	/// </summary>
	public const float Frame = 1f / 30;

	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("select_level");
		Step(2);
	}

	public static void Step(int frames = 1)
	{
		for(int i = 0; i < frames; ++i)
			Engine.Step(Frame);
	}

	/// <summary>
	/// Runs one command and the frames it takes; false once the input asks to quit.
	/// </summary>
	public static bool Run(string line)
	{
		// RemoveEmptyEntries stops repeated spaces from producing empty words, and a blank line
		// yields no words and is skipped.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return true;
		switch(words[0])
		{
		case "quit": return false;
		case "show": Show(); return true;
		// The second word is seconds, parsed with the invariant culture so "0.5" reads the same on
		// any locale. It is rounded to whole frames: "wait 0.01" gives 0.3, which rounds to 0
		// frames.
		case "wait": Step((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Frame)); return true;
		// Escape is sent whatever words follow "key".
		case "key": Engine.Key(KeyCode.Escape); break;
		default:
			// GameObject.Find returns only active objects, which is why the message below says "no
			// active object".
			GameObject target = words.Length < 2 ? null : GameObject.Find(words[1]);
			if(target == null)
			{
				Console.WriteLine("no active object: " + line);
				return true;
			}
			Touch(target, words);
			break;
		}
		// Show, wait and a missing object return early without a step; an unknown command that
		// reached Touch still costs one frame.
		Step();
		return true;
	}

	static void Touch(GameObject target, string[] words)
	{
		// The third word names a second object for enter, exit and hit; drag reads words 2 and 3
		// as coordinates instead.
		GameObject other = words.Length < 3 ? null : GameObject.Find(words[2]);
		switch(words[0])
		{
		// A tap delivers press, release and click within the same frame.
		case "tap":
			Engine.Touch();
			target.SendMessage("OnPress", true);
			target.SendMessage("OnPress", false);
			target.SendMessage("OnClick");
			break;
		// Press and release can be split across commands to hold a control down, e.g. "press Acc",
		// "wait 1", "release Acc".
		case "press": Engine.Touch(); target.SendMessage("OnPress", true); break;
		case "release": target.SendMessage("OnPress", false); break;
		case "drag":
			// The shared current touch moves to absolute coordinates and only the difference is
			// sent. From (0,0), "drag X 30 0" sends (30,0); a following "drag X 50 0" sends
			// (20,0).
			Vector2 from = UICamera.currentTouch.pos;
			UICamera.currentTouch.pos = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
			target.SendMessage("OnDrag", UICamera.currentTouch.pos - from);
			break;
		case "enter": target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); break;
		case "exit": target.SendMessage("OnTriggerExit", other.GetComponent<Collider>()); break;
		case "hit": target.SendMessage("OnCollisionEnter", new Collision(other.GetComponent<Collider>())); break;
		default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static void Show()
	{
		// activeInHierarchy also skips objects whose own flag is set but which sit under an
		// inactive parent.
		foreach(GameObject go in Engine.Objects)
		{
			if(!go.activeInHierarchy)
				continue;
			string path = go.name;
			// Parents are prepended one at a time, giving e.g. "MainGUI/MAIN_MENU/ShopBtn".
			for(Transform t = go.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			if(label != null)
				path += "  \"" + label.text + "\"";
			if(sprite != null)
				path += "  [" + sprite.spriteName + " " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "]";
			Console.WriteLine(path + Vector("@", go.transform.localPosition) + Vector("^", go.transform.localRotation.eulerAngles));
		}
	}

	static string Vector(string mark, Vector3 v)
	{
		// Each component is rounded to one decimal. Adding 0.0 turns a negative zero into a
		// positive one, so -0.04 prints "0" instead of "-0".
		string text = string.Join(" ", Array.ConvertAll(new float[] { v.x, v.y, v.z }, f => (Math.Round(f, 1) + 0.0).ToString(CultureInfo.InvariantCulture)));
		// An all-zero vector prints nothing; the main camera at (0,5,-20) prints "  @(0 5 -20)".
		return text == "0 0 0" ? "" : "  " + mark + "(" + text + ")";
	}
}
