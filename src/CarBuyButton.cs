using UnityEngine;

public class CarBuyButton : MonoBehaviour {
	public GarageSelect gs;
	public GarageGUI gui;
	
	public int m_nCarIndex;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Does nothing while coins are below the price shown on the linked GarageSelect.
		if(GameController.instance.GetGameCoin()<gs.price)
			return;
		
		MainGUI.instance.SendBuyCar(m_nCarIndex);
		
		MainGUI.instance.SelectByCarIndex(m_nCarIndex);
		print("BUY - m_nCarIndex = "+m_nCarIndex);
		
		// Redraws the garage's EnableGUI labels after the purchase.
		gui.Refresh();
	}
}
