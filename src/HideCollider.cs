using UnityEngine;

/// <summary>
/// Holds a target object but does nothing on trigger exit.
/// </summary>
public class HideCollider : MonoBehaviour
{
	public GameObject m_go;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnTriggerExit( Collider other )
	{
	}
}
