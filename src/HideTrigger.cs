/*
 * Hides the target object while a Player or Parking collider is inside this trigger and shows it
 * again when that collider leaves.
 */
using UnityEngine;

public class HideTrigger : MonoBehaviour
{
	public GameObject target;
	void OnTriggerEnter(Collider other) 
	{
		if( other.tag == "Player" || other.tag == "Parking" )
		{
			target.SetActive(false);
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		if( other.tag == "Player" || other.tag == "Parking" )
		{
			target.SetActive(true);
		}
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
