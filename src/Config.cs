/*
 * Downloads settings from url when the object starts, using a WWW coroutine. Each "[Section]" line
 * opens a section, and each "key=value" line below it is stored in a static dictionary under
 * "Section/key". After a successful parse it tells MainGUI the settings are ready. Until then,
 * GetValue returns null and GetInt returns 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The studio's settings: "[Section]" and "key=value" lines downloaded from url. Once loaded,
/// MainGUI.LoadedConfig reads them.
/// </summary>
public class Config : MonoBehaviour {

	public string url = "http://www.studio.example/rp3d/config.txt";

	/// <summary>
	/// Static, so stored values outlive the component. A key repeated later in the file overwrites
	/// the earlier value.
	/// </summary>
	static Dictionary<string, string> values = new Dictionary<string, string>();

	public static string GetValue(string section, string key)
	{
		string value;
		return values.TryGetValue(section + "/" + key, out value) ? value : null;
	}

	public static int GetInt(string section, string key)
	{
		int value;
		// TryParse leaves 0 on a missing or non-numeric value, so an absent key and "0" both read
		// as 0.
		int.TryParse(GetValue(section, key), out value);
		return value;
	}

	void Start()
	{
		StartCoroutine(Load());
	}

	IEnumerator Load()
	{
		WWW www = new WWW(url);
		yield return www;

		if(www.error != null)
		{
			print("Config : " + www.error);
			// On a download error nothing is stored and LoadedConfig is not called.
			yield break;
		}

		// Pairs before any header go into section "", so "a=1" is stored under "/a".
		string section = "";
		foreach(string line in www.text.Split('\n'))
		{
			string text = line.Trim();
			int equal = text.IndexOf('=');
			// The header test runs first, so "[Ads]" sets section "Ads" even if it contains '='.
			// Then "rate = 5" stores values["Ads/rate"] = "5". A line with no '=' or with '='
			// first is skipped.
			if(text.StartsWith("["))
				section = text.Trim('[', ']');
			else if(0 < equal)
				values[section + "/" + text.Substring(0, equal).Trim()] = text.Substring(equal + 1).Trim();
		}
		MainGUI.instance.LoadedConfig();
	}
}
