using UnityEngine;

public class ReverseParking : MonoBehaviour {

	static GameObject instance;

	public static void Show(bool isShow)
	{
		if(instance == null)
			return;
		instance.SetActive(isShow);
	}
	// Use this for initialization
	void Start ()
	{
		// Registers itself, then hides. Show calls made before this Start are ignored.
		instance = gameObject;
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
