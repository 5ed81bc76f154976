using UnityEngine;

public class StageLabel : MonoBehaviour {

	static int stage=1;
	
	public static void ChangeStage(int s)
	{
		stage = s;
	}
		
	// Use this for initialization
	void Start () 
	{
		stage = GameController.instance.GetCurrStage();
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame from the static stage, so ChangeStage shows on the next frame.
		GetComponent<UILabel>().text = stage.ToString();
	}
}
