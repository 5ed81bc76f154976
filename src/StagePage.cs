/*
 * Each enable switches the theme to normal and hands the scene names to StageManager. On the first
 * enable it builds one button per scene that shows the saved award and lap time. The last button
 * is marked coming soon, and stages past the one after clearStage are locked.
 */
using UnityEngine;

public class StagePage : MonoBehaviour {
	public GameObject scrollGrid;
	public GameObject stageButtonPrefab;
	
	public string[] sceneNames;
	
	StageBtnClick[] stageButtons;

	void OnEnable ()
	{
		GameController.instance.ChangeTheme(GameController.GameMode.NORMAL);
		StageManager.instance.sceneName = sceneNames;
		if(0<scrollGrid.transform.childCount)  return;	//	already build scroll grid
		
		stageButtons = new StageBtnClick[sceneNames.Length];
		
		for(int i=0; i<sceneNames.Length; ++i)
		{
			int stage = i+1;
			stageButtons[i] = NGUITools.AddChild(scrollGrid, stageButtonPrefab).GetComponent<StageBtnClick>();
			stageButtons[i].name = stage.ToString();
			
			stageButtons[i].SetStage(stage);
			
			if(i==(sceneNames.Length-1))
			{
				stageButtons[i].CommingSoon();
			}else
			{
				int coin = PlayerPrefs.GetInt(string.Format(GameController.instance.GetDataName() +"Award " +stage));
				int time = PlayerPrefs.GetInt(string.Format(GameController.instance.GetDataName() +"Lap Time "+stage));
				stageButtons[i].Show(coin, time);
				
				// Example: with clearStage 2, stages 1 to 3 are unlocked and stage 4 onwards is
				// locked.
				if(GameController.instance.clearStage+1 < stage)
				{
					stageButtons[i].Lock();
				}else
				{	
					stageButtons[i].UnLock();
				}
			}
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
