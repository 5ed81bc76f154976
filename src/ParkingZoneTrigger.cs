using UnityEngine;

public class ParkingZoneTrigger : MonoBehaviour {
	
	public bool enable = true;
	public int animationIndex = 0;
	public bool bSendMessage = false;

	public int enteredColliderCount = 0;
	
	private float parkingTime;
	private bool bSuccess;
	
	public void Enable(bool v) {
		enable = v;
		enteredColliderCount = 0;
		bSuccess = false;
	}
	
	public void Restart() {
		enteredColliderCount = 0;
		bSuccess = false;
	}
	
	void OnEnable() {
		// Each zone that becomes active turns into the navigation target, so showing the next step
		// redirects Navi.
		Navi.target = this.transform;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	bool IsReverse() {

		if(Car.instance == null) return false;

		Transform trCar = Car.instance.transform;
		
		float angle = Mathf.Abs(trCar.eulerAngles.y - transform.eulerAngles.y); // 앵글은 차가 주차 지역을 바라보는 방향을 나타낸다.
		
		// The absolute heading difference is within 0–360. Anything within 90 degrees either way
		// counts as forward. For example, car 350 and zone 10 give 340, which is forward.
		if(angle < 90 || 270 < angle) {
			return false;
		}
		return true;
	}
	
	// Update is called once per frame
	void Update () {		
		
		// Success needs more than 0.2 s fully inside and facing forward. bSuccess limits it to
		// once until the zone is enabled or restarted again.
		if(IsEnter()) {
			
			if(!IsReverse()) {
				// 엔터된 상태 (차가 네모 영역 안에 들어갔다.)
				// 차의 방향이 주차 지역 방향과 같다!
			
				if(0.2f < parkingTime && !bSuccess) {
					ParkingTrigger.instance.Success();
					parkingTime = 0;
					
					bSuccess = true;
				} else {
					parkingTime += Time.deltaTime;
				}
			}
		} else {
			
			parkingTime = 0;			
			
			// The reverse warning shows while the car is partly inside (two or three colliders)
			// and facing backward.
			if(IsReverse() && 1 < enteredColliderCount) {
				ReverseParking.Show(true);
			}
		}
	}
	void OnTriggerEnter(Collider other) {

		if(!enable) return;

		if(other.gameObject.CompareTag("Parking")) {
			++enteredColliderCount;
		}

		if(bSendMessage && IsEnter()) {
			SendMessage("MsgEntered", animationIndex);
		}
	}

	void OnTriggerExit(Collider other) {
		if(!enable) return;

		if(other.gameObject.CompareTag("Parking")) {
			--enteredColliderCount;
			// Clamped because Enable resets the count, so exits can outnumber the entries counted
			// since.
			if(enteredColliderCount < 0) {
				enteredColliderCount = 0;
			}
		}
		
		ReverseParking.Show(false);
	}
	
	public bool IsEnter() {
		// Entered means exactly four "Parking"-tagged colliders are inside at once.
		return (enteredColliderCount == 4);
	}
}
