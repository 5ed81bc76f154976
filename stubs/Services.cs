// Stand-ins for the services that are not rebuilt (ads, billing, analytics, the studio ranking server): they print what they are asked.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NGAdmob
{
	public static void Init()
	{
		Debug.Log("NGAdmob: Init");
	}

	public static void ShowBanner(bool show)
	{
		Debug.Log(show ? "NGAdmob: banner shown" : "NGAdmob: banner hidden");
	}
}

public class IAPManager
{
	public static bool paid = false;

	public static void Init()
	{
		Debug.Log("IAPManager: Init");
		Tell("BillingSupportedEvent");
	}

	public static void GetProductData()
	{
		Debug.Log("IAPManager: GetProductData");
	}

	public static void RequestPurchase(int index)
	{
		Answer("purchase of item " + index);
	}

	public static void restoreCompletedTransactions()
	{
		Answer("restore");
	}

	// Unpaid unless a test has set paid; a paid answer reaches ShopGUI.BuyNoAd on the MainGUI object.
	static void Answer(string request)
	{
		Debug.Log("IAPManager: " + request + (paid ? ": paid" : ": not paid"));
		if (paid) Tell("BuyNoAd");
	}

	static void Tell(string message)
	{
		GameObject go = GameObject.Find("MainGUI");
		if (go != null) go.SendMessage(message);
	}
}

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void LogScreen(string name)
	{
		Debug.Log("GoogleAnalytics: LogScreen " + name);
	}
}

public class DorvotroNetwork
{
	public delegate void delegateResult(string result);
}

public class GameNetwork
{
	// key -> (id -> value)
	static Dictionary<string, Dictionary<string, int>> data = new Dictionary<string, Dictionary<string, int>>();

	static Dictionary<string, int> Values(string key)
	{
		if (!data.ContainsKey(key)) data[key] = new Dictionary<string, int>();
		return data[key];
	}

	public static void SetData(string id, string key, int value)
	{
		Values(key)[id] = value;
	}

	public static void GetData(string id, string key, DorvotroNetwork.delegateResult cb)
	{
		GetDataRank(id, key, cb);
	}

	public static void GetDataRank(string id, string key, DorvotroNetwork.delegateResult cb)
	{
		Dictionary<string, int> values = Values(key);
		cb(values.ContainsKey(id) ? "[" + Entry(values, values[id]) + "]" : "[{\"r\": \"n\"}]");
	}

	public static void GetDataTopRank(string key, int count, DorvotroNetwork.delegateResult cb)
	{
		Dictionary<string, int> values = Values(key);
		IEnumerable<string> top = values.Values.OrderByDescending(v => v).Take(count).Select(v => Entry(values, v));
		cb(values.Count == 0 ? "[{\"r\": \"n\"}]" : "[" + string.Join(", ", top) + "]");
	}

	// rank is 1 + the number of ids with a higher value
	static string Entry(Dictionary<string, int> values, int value)
	{
		int rank = 1 + values.Values.Count(v => v > value);
		return "{\"r\": \"y\", \"value\": \"" + value + "\", \"rank\": \"" + rank + "\"}";
	}
}
