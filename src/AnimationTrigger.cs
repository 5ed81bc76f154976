/*
 * When a collider tagged Player enters this trigger, sets the Go bool on this object's Animator to
 * true.
 */
using UnityEngine;

public class AnimationTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider other) 
	{
		if( other.tag == "Player" )
		{
			Animator ani = this.GetComponent<Animator>();
			ani.SetBool( "Go", true );
		}
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
