// Stand-ins for the services that are not rebuilt (ads, billing, analytics, the studio ranking server): they print what they are asked.
using System.Collections.Generic;
using System.Linq;
using System.Text;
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
		GameObject go = GameObject.Find("MainGUI");
		if (go != null) go.SendMessage("BillingSupportedEvent");
	}

	public static void GetProductData()
	{
		Debug.Log("IAPManager: GetProductData");
	}

	public static void RequestPurchase(int index)
	{
		if (!paid)
		{
			Debug.Log("IAPManager: purchase of item " + index + " was not paid");
			return;
		}
		Debug.Log("IAPManager: purchase of item " + index + " was paid");
		GameObject go = GameObject.Find("MainGUI");
		if (go != null) go.SendMessage("BuyNoAd");
	}

	public static void restoreCompletedTransactions()
	{
		if (!paid)
		{
			Debug.Log("IAPManager: nothing was restored");
			return;
		}
		Debug.Log("IAPManager: restored BuyNoAd");
		GameObject go = GameObject.Find("MainGUI");
		if (go != null) go.SendMessage("BuyNoAd");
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
	// key -> (id -> value), ids in the order they were first stored
	static Dictionary<string, List<KeyValuePair<string, int>>> data = new Dictionary<string, List<KeyValuePair<string, int>>>();

	public static void SetData(string id, string key, int value)
	{
		List<KeyValuePair<string, int>> entries;
		if (!data.TryGetValue(key, out entries))
		{
			entries = new List<KeyValuePair<string, int>>();
			data[key] = entries;
		}
		for (int i = 0; i < entries.Count; ++i)
		{
			if (entries[i].Key == id)
			{
				entries[i] = new KeyValuePair<string, int>(id, value);
				return;
			}
		}
		entries.Add(new KeyValuePair<string, int>(id, value));
	}

	public static void GetData(string id, string key, DorvotroNetwork.delegateResult cb)
	{
		Answer(id, key, cb);
	}

	public static void GetDataRank(string id, string key, DorvotroNetwork.delegateResult cb)
	{
		Answer(id, key, cb);
	}

	public static void GetDataTopRank(string key, int count, DorvotroNetwork.delegateResult cb)
	{
		List<KeyValuePair<string, int>> entries;
		List<KeyValuePair<string, int>> top = new List<KeyValuePair<string, int>>();
		if (data.TryGetValue(key, out entries))
			top = entries.OrderByDescending(e => e.Value).Take(count).ToList();	// stable: earlier entries win ties
		if (top.Count == 0)
		{
			Send(cb, "[{\"r\": \"n\"}]");
			return;
		}
		StringBuilder json = new StringBuilder("[");
		for (int i = 0; i < top.Count; ++i)
		{
			if (i > 0) json.Append(", ");
			json.Append(Entry(top[i].Value, Rank(entries, top[i].Value)));
		}
		json.Append("]");
		Send(cb, json.ToString());
	}

	static void Answer(string id, string key, DorvotroNetwork.delegateResult cb)
	{
		List<KeyValuePair<string, int>> entries;
		if (data.TryGetValue(key, out entries))
		{
			foreach (KeyValuePair<string, int> e in entries)
			{
				if (e.Key == id)
				{
					Send(cb, "[" + Entry(e.Value, Rank(entries, e.Value)) + "]");
					return;
				}
			}
		}
		Send(cb, "[{\"r\": \"n\"}]");
	}

	static int Rank(List<KeyValuePair<string, int>> entries, int value)
	{
		int rank = 1;
		foreach (KeyValuePair<string, int> e in entries)
			if (e.Value > value) ++rank;
		return rank;
	}

	static string Entry(int value, int rank)
	{
		return "{\"r\": \"y\", \"value\": \"" + value + "\", \"rank\": \"" + rank + "\"}";
	}

	static void Send(DorvotroNetwork.delegateResult cb, string json)
	{
		if (cb != null) cb(json);
	}
}
