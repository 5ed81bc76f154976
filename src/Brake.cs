using UnityEngine;

public class Brake : MonoBehaviour {
	void OnPress (bool isDown)
	{
		Car.instance.SetBrake(isDown);
		
		// Expects a BrakeLight under the car, looked up on every press.
		BrakeLight bl = Car.instance.GetComponentInChildren<BrakeLight>();
		bl.Show(isDown);
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
