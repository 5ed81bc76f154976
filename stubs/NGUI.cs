// Stand-in for the NGUI widget kit: the widgets, grid, camera touch and NGUITools calls the scripts use.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	/// <summary>
	/// Empty here; in NGUI this anchors the widget to the given object.
	/// </summary>
	public void SetAnchor(GameObject go)
	{
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	/// <summary>
	/// Puts every child in one row at i times cellWidth; NGUI's grid can also sort, wrap and skip
	/// inactive children.
	/// </summary>
	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; ++i)
			transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0f, 0f);
	}
}

public class UIScrollView : MonoBehaviour
{
}

public class UIDragScrollView : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		Vector3 localPosition = prefab.transform.localPosition;
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		go.layer = parent.layer;
		return go;
	}

	public static Camera FindCameraForLayer(int layer)
	{
		foreach (GameObject go in GameObject.all)
		{
			if (go.layer != layer) continue;
			Camera cam = go.GetComponent<Camera>();
			if (cam != null) return cam;
		}
		return null;
	}
}

public class UIButton : MonoBehaviour
{
	public System.Action onClick;

	void OnClick()
	{
		if (onClick != null) onClick();
	}
}
