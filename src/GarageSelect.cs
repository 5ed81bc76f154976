/*
 * Represents one car slot in the garage. Show fills the name, price, picture and three stat bars,
 * and Lock, ShowSelect and the buy-button methods toggle overlays. A click selects the car through
 * MainGUI unless the lock overlay is active. CarBuyButton compares the stored price with the
 * player's coins.
 */
using UnityEngine;

public class GarageSelect : MonoBehaviour {
	
	public int carIndex;
	public int price;

	public UISprite m_uspCar;
	public UISprite m_uspSpeed; 
	public UISprite m_uspBreak; 
	public UISprite m_uspControl; 

	public UISprite m_uspLock;
	public UISprite m_uspBuy;
	public UILabel m_ulbCarName;              
	public UILabel m_ulbCarPrice;


	public UISprite m_uspSelect;

	public CarBuyButton m_pBuyBtn;

	public void Show(string carName, int price, string spriteName, float speed, float power, float control)
	{
		print("spriteName = "+spriteName);
		this.price = price;
		m_ulbCarName.text = carName;
		m_ulbCarPrice.text = price.ToString();
		m_uspCar.spriteName = spriteName;
		// Stats are scaled by 0.01, so 100 fills a bar; for example, 45 gives a fill of 0.45.
		m_uspSpeed.fillAmount = speed*0.01f;
		m_uspBreak.fillAmount = power*0.01f;
		m_uspControl.fillAmount = control*0.01f;
	}
	
	public void Lock(bool isLock)
	{
		m_uspLock.gameObject.SetActive(isLock);
	}
	
	public void ShowSelect(bool isSelect)
	{
		m_uspSelect.gameObject.SetActive(isSelect);
	}
	
	public void ChangeBuyButton(bool canBuy)
	{
		if(canBuy)
		{
			m_uspBuy.spriteName = "bttn_BuyRed_001";
		}
		else
		{
			m_uspBuy.spriteName = "bttn_BuyGrey_001";
		}
	}
	
	public void HideBuyButton()
	{
		m_uspBuy.gameObject.SetActive(false);
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnClick()
	{
		if(m_uspLock.gameObject.activeSelf)
			return;
		MainGUI.instance.SelectByCarIndex(carIndex);
	}
}
