using UnityEngine;

public class Acc : MonoBehaviour {

	void OnPress (bool isDown)
	{
		// Accelerator follows the touch: on while pressed, off on release.
		Car.instance.SetAcc (isDown);
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
