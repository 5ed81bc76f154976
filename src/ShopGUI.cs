/*
 * Button handlers for the shop screen: ad-removal purchase, restoring earlier purchases through
 * IAPManager, and returning to the main menu.
 */
using UnityEngine;

public class ShopGUI:MonoBehaviour {
    public ShopProduct noAd;
    
    public void BuyNoAd(){
		// noAd must be assigned on the component, or this call fails.
		noAd.Buy();
	}
	
	public void ClickRestore(){
		/**** Restore previous purchase ****/
		IAPManager.Init();
		IAPManager.restoreCompletedTransactions();
	}
	
	public void ClickBack(){
		MainGUI.instance.SetMode(MainGUI.GUIMode.MAIN_MENU);
	}
	
	public void ClickBuyRemveAd(){
		/**** Forward to purchase ****/
		IAPManager.Init();
		Log.Print("ClickBuyRemveAd");
		IAPManager.RequestPurchase(0);
	}

	void Start () {}
	void Update () {}
}
