using UnityEngine;

public class ExitPannel : MonoBehaviour {
	public void	Hide()
	{
		gameObject.SetActive(false);
	}
	public void	Exit()
	{
		// Unity ignores Application.Quit in the editor.
		Application.Quit();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
