/*
 * On the first instance's Awake, builds one child AudioSource per Sound_Type, each named after its
 * type, and plays or stops a sound by using the enum value as the array index; later instances
 * leave instance unchanged.
 */
using UnityEngine;

/// <summary>
/// Kept across scene loads with GameController; one AudioSource per sound type.
/// </summary>
public class SoundManager : MonoBehaviour {

	public enum Sound_Type { TitleBGM, GameBGM, Success, Failed };

	static SoundManager _instance;
	public static SoundManager instance
	{
		get { return _instance; }
	}

	AudioSource[] sources;

	void Awake()
	{
		if(_instance != null)
			return;
		_instance = this;
		sources = new AudioSource[4];
		for(int i = 0; i < sources.Length; ++i)
		{
			GameObject go = new GameObject(((Sound_Type)i).ToString());
			go.transform.parent = transform;
			sources[i] = go.AddComponent<AudioSource>();
		}
	}

	public void Play(Sound_Type type)
	{
		sources[(int)type].Play();
	}

	public void Stop(Sound_Type type)
	{
		sources[(int)type].Stop();
	}
}
