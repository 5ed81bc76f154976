using UnityEngine;

/// <summary>
/// The player's car. Accelerator, brake, gear and steering set its speed and heading each frame;
/// Booster adds a short burst of speed in the gear's direction.
/// </summary>
public class Car : MonoBehaviour {

	static Car _instance;
	public static Car instance
	{
		get { return _instance; }
	}

	public float maxSpeed = 12f;
	public float reverseSpeed = 5f;
	public float accel = 8f;
	public float brakeDecel = 20f;
	public float drag = 4f;
	public float steerSpeed = 90f;
	public float boostSpeed = 8f;
	public float boostTime = 0.5f;

	public float speed = 0;
	bool acc = false;
	bool brake = false;
	bool drive = true;
	float steer = 0;
	float boostRemain = 0;

	public void SetAcc(bool isOn)
	{
		acc = isOn;
	}

	public void SetBrake(bool isOn)
	{
		brake = isOn;
	}

	/// <summary>
	/// -1 is full left and 1 full right.
	/// </summary>
	public void SetSteer(float steer)
	{
		this.steer = steer;
	}

	public void SetGear(bool isDrive)
	{
		drive = isDrive;
	}

	public void Booster()
	{
		boostRemain = boostTime;
	}

	void Awake()
	{
		_instance = this;
	}

	void Update()
	{
		float dt = Time.deltaTime;
		float target = 0;
		float rate = drag;
		if(brake)
			rate = brakeDecel;
		else if(acc)
		{
			target = drive ? maxSpeed : -reverseSpeed;
			rate = accel;
		}
		speed += Mathf.Max(-rate * dt, Mathf.Min(rate * dt, target - speed));

		float v = speed;
		if(0 < boostRemain)
		{
			boostRemain -= dt;
			v += drive ? boostSpeed : -boostSpeed;
		}

		// The car turns in proportion to its speed, so a standing car does not turn.
		transform.Rotate(new Vector3(0, steer * steerSpeed * dt * v / maxSpeed, 0));
		transform.position = transform.position + transform.forward * v * dt;
	}
}
