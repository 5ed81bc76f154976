using UnityEngine;

public class VersionChecker : MonoBehaviour {

	/// <summary>
	/// Unity creates components itself, and this constructor does no setup.
	/// </summary>
	public VersionChecker()
	{
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
