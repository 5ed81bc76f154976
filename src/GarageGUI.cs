/*
 * Drives the garage screen: enabling it asks MainGUI to refresh the garage, and Refresh forwards
 * to each EnableGUI in objs. Start hides the car-buy popup, then reopens it once if
 * bShowGarageInfo was set beforehand.
 */
using UnityEngine;

public class GarageGUI : MonoBehaviour {

	public static bool bShowGarageInfo = false;
	public EnableGUI[] objs;
	public GameObject carBuyPopup;

	void OnEnable ()
	{

		MainGUI.instance.RefreshGarage();
	}

	public void ShowCarBuyPopup()
	{
		carBuyPopup.SetActive(true);
	}
	public void HideCarBuyPopup()
	{
		carBuyPopup.SetActive(false);
	}
	
	public void Refresh()
	{
		foreach(EnableGUI obj in objs)
		{
			obj.Refresh();
		}
	}
	
	public void ShowTheme()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.THEME);
	}

	// Use this for initialization
	void Start () {
		Refresh();
		HideCarBuyPopup();
		
		if(bShowGarageInfo)
		{
			ShowCarBuyPopup();
			bShowGarageInfo = false;
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
