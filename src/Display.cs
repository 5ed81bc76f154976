using UnityEngine;

public class Display : MonoBehaviour {

	public GameObject[] objects;

	public virtual void Show ( int index )
	{
		// An index past the end is ignored and the current object stays shown. A negative index
		// throws.
		if(objects.Length <= index)
			return;
		Hide();
		objects[index].SetActive(true);
	}

	void Hide()
	{
		foreach(GameObject obj in objects)
		{
			obj.SetActive(false);
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
