using UnityEngine;

public class ShopPage : MonoBehaviour
{
	/// <summary>
	/// Empty handler: tapping the no-ad button does nothing.
	/// </summary>
	public void OnClickBuyNoAd()
	{
	}
	
	void	OnEnable()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
