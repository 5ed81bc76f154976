/*
 * Plays the chosen SoundManager sound type whenever this widget is clicked.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
	public SoundManager.Sound_Type type;

	void OnClick()
	{
		SoundManager.instance.Play( type );
	}

	void Start()
	{
	}
	
	void Update()
	{
	}
}
