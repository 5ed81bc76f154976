/*
 * Steps through a stage's parking zones, showing one at a time and reporting progress to
 * GameController. Init picks the starting zone. Each Success from the active zone either shows the
 * next zone or, at the last one, clears the level.
 */
using UnityEngine;
using System;

public class ParkingTrigger : MonoBehaviour {
	
	static ParkingTrigger _instance;	
	public static ParkingTrigger instance {
		get{return _instance;}
	}
	
	public bool randomParkingZone = false;

	public ParkingZoneTrigger[] parkingZone;
	
	private int totalStep = 1;
	/// <summary>
	/// This field is static, so every instance shares it, and it keeps its value across scene loads
	/// until Init resets it.
	/// </summary>
	private static int currStep = 1;
	
	public void Restart() {
		Init();
	}
	
	private void Init() {
		currStep = 1;
		
		if(randomParkingZone) {

			// 파킹존을 랜덤하게 설정한다.
			int r = UnityEngine.Random.Range(1, parkingZone.Length + 1);
			// Random.Range with ints excludes the max, so r is 1 to the zone count. Setting both
			// steps to r makes the first Success clear the level.
			ShowParkingZone(r);
			totalStep = r;
			currStep = r;
		}
		else {

			// 스테이지 순서로 보여준다. 랜덤 설정이 아니므로 제일 첫 스테이지를 보여준다.
			ShowParkingZone(1);
			GameController.instance.SetTotalStep(totalStep);
		}
	}
	
	void Awake() {
		if(_instance == null) {
			_instance = this;
		}
	}

	// Use this for initialization
	void Start () {
		totalStep = parkingZone.Length;
		Init();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ShowParkingZone(int step) {
		for(int i = 0; i < parkingZone.Length; ++i) {
			
			if(parkingZone[i] == null) continue;
			
			// Steps are 1-based, so step 2 shows parkingZone[1]. Its Enable(true) call resets that
			// zone's counters.
			if(step == (i+1)) {
				parkingZone[i].gameObject.SetActive(true);
				parkingZone[i].Enable(true);
			} else {
				parkingZone[i].gameObject.SetActive(false);
			}
		}
	}
	public void Success() {

		int nextStep = 0;
		
		GameController.instance.SetCurrStep(currStep);
		
		print("currStep = " + currStep + ", totalStep = " + totalStep);
		// With three zones, Success at step 1 shows zone 2 and at step 2 shows zone 3. At step 3
		// it clears the level and keeps currStep at 3.
		if(currStep == totalStep) {
			GameController.instance.ClearLevel();
			nextStep = currStep;
		} else {
			nextStep = currStep + 1;
			ShowParkingZone(nextStep);
		}

		currStep = nextStep;
	}
}
