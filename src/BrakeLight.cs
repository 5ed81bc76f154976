/*
 * Switches two light objects on or off as a pair; Start hides both, and Show sets both to the
 * given state.
 */
using UnityEngine;

public class BrakeLight : MonoBehaviour
{
	public GameObject leftLight;
	public GameObject rightLight;	

	public void Show( bool isShow )
	{
		leftLight.SetActive( isShow );
		rightLight.SetActive( isShow );
	}

	void Start()
	{
		leftLight.SetActive( false );
		rightLight.SetActive( false );
	}

	void Update() {}
}
