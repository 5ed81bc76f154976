/*
 * Each enable switches the theme to practice and hands the scene names to StageManager. The first
 * enable also builds one unlocked button per scene, skipping the last, and shows each stage's
 * saved award and lap time.
 */
using UnityEngine;

public class PracticePage : MonoBehaviour {
	public GameObject scrollGrid;
	public GameObject stageButtonPrefab;
	
	public string[] sceneNames;
	
	StageBtnClick[] stageButtons;

	void OnEnable ()
	{
		if(GameController.instance == null)
			return;

		GameController.instance.ChangeTheme(GameController.GameMode.PRACTICE);
		StageManager.instance.sceneName = sceneNames;
		// If the grid already has children, the buttons were built on an earlier enable, so
		// building stops here; the prefab is destroyed after the first build.
		if(0<scrollGrid.transform.childCount)  return;	//	already build scroll grid

		stageButtons = new StageBtnClick[sceneNames.Length];
		
		for(int i=0; i<sceneNames.Length; ++i)
		{
			// The last scene gets no button, so its slot in stageButtons stays null.
			if(i==(sceneNames.Length-1))	continue;
			
			int stage = i+1;
			stageButtons[i] = NGUITools.AddChild(scrollGrid, stageButtonPrefab).GetComponent<StageBtnClick>();
			stageButtons[i].name = stage.ToString();
			stageButtons[i].UnLock();
			
			stageButtons[i].SetStage(stage);
			int coin = PlayerPrefs.GetInt(string.Format(GameController.instance.GetDataName() +"Award " +stage));
			int time = PlayerPrefs.GetInt(string.Format(GameController.instance.GetDataName() +"Lap Time "+stage));
			stageButtons[i].Show(coin, time);
		}
		
		Destroy(stageButtonPrefab);
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
