using UnityEngine;

public class BoosterGUI : MonoBehaviour 
{	
	public UISprite delay;
	public GameObject full;

	public float boosterDelay = 1f;
	public float remainTime = 0;
	
	/// <summary>
	/// Boosts and restarts the cooldown once the fill is full; a tap during the cooldown does nothing.
	/// </summary>
	public void ClickBosster()
	{
		if(0 < remainTime)
			return;
		remainTime = boosterDelay;
		Car.instance.Booster();
	}
	public void ChangeRatio (float r) 
	{
		delay.fillAmount = r;
		if(r == 1)
		{
			full.SetActive(true);	
		}else
		{
			full.SetActive(false);
		}
	}

	void OnEnable()
	{
		remainTime = boosterDelay;
	}
	void Start ()
	{
		ChangeRatio(0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		remainTime -= Time.deltaTime;
		// With boosterDelay 1 and remainTime 0.25 the fill is 0.75. At zero or below it is 1 and
		// the full marker shows.
		if(0 < remainTime)
			ChangeRatio(1 - remainTime / boosterDelay);
		else
			ChangeRatio(1);
	}
}
