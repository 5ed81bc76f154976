using UnityEngine;

/// <summary>
/// Kept across scene loads with GameController; the list pages set the scene names of their stages.
/// </summary>
public class StageManager : MonoBehaviour {

	static StageManager _instance;
	public static StageManager instance
	{
		get { return _instance; }
	}

	public string[] sceneName;

	void Awake()
	{
		if(_instance == null)
			_instance = this;
	}

	public void LoadStage(int stage)
	{
		MainGUI.instance.LoadStage();
		Application.LoadLevel(sceneName[stage - 1]);
	}
}
