/*
 * Marks a product as bought by hiding its buy button and blanking its price label.
 */
using UnityEngine;

public class ShopProduct : MonoBehaviour
{
	public GameObject buyButton;
	public UILabel lbPrice;

	public void Buy()
	{
		buyButton.SetActive( false );
		lbPrice.text = string.Empty;
	}

	void Start() {}	
	void Update() {}
}
