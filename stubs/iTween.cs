// Stand-in for iTween: Hash, a linear MoveTo driven by Time.deltaTime, and Stop.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool isLocal;
	float time = 1f;
	float elapsed;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Moves linearly and ignores every key but x, y, z, time and islocal, unlike iTween, whose
	/// default easing is not linear.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.isLocal = args.ContainsKey("islocal") && System.Convert.ToBoolean(args["islocal"]);
		tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.to = new Vector3(
			args.ContainsKey("x") ? System.Convert.ToSingle(args["x"]) : tween.from.x,
			args.ContainsKey("y") ? System.Convert.ToSingle(args["y"]) : tween.from.y,
			args.ContainsKey("z") ? System.Convert.ToSingle(args["z"]) : tween.from.z);
		if (args.ContainsKey("time"))
			tween.time = System.Convert.ToSingle(args["time"]);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = time > 0f ? elapsed / time : 1f;
		Vector3 p = Vector3.Lerp(from, to, k);
		if (isLocal)
			transform.localPosition = p;
		else
			transform.position = p;
		if (k >= 1f)
		{
			enabled = false;
			Destroy(this);
		}
	}
}
