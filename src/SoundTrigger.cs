using UnityEngine;

public class SoundTrigger : MonoBehaviour
{
	public SoundManager.Sound_Type type;
	public string[] tags;

	public void OnTriggerEnter(Collider other) 
	{
		if( false == Condition( other.tag ) )
			return;

		SoundManager.instance.Play( type );
	}

	bool Condition( string text )
	{
		foreach( string each in tags )
		{
			if( each == text )
			{
				return true;
			}
		}

		return false;
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
