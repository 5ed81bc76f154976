using UnityEngine;

public class EffectCollider : MonoBehaviour 
{
	public GameObject effect;
	public int limitCount;
	int count=0;
	
	void OnCollisionEnter (Collision other) 
	{
		// Spawns the effect at most limitCount times, and only for colliders tagged Player or
		// Parking.
		if(limitCount<=count) return;
		if(other.collider.tag != "Player" && other.collider.tag != "Parking") return;
		Instantiate(effect, transform.position, transform.rotation);
		count++;
	}
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
