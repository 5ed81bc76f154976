using UnityEngine;

public class NGMath {

	/// <summary>
	/// Signed angle from a to b in the x-y plane, counter-clockwise positive, -180 to 180.
	/// </summary>
	public static float Angle180(Vector3 a, Vector3 b)
	{
		return Wrap(Degrees(b.y, b.x) - Degrees(a.y, a.x));
	}

	/// <summary>
	/// Signed angle from a to b about the y axis, clockwise seen from above positive, -180 to 180.
	/// </summary>
	public static float ContAngle180(Vector3 a, Vector3 b)
	{
		return Wrap(Degrees(b.x, b.z) - Degrees(a.x, a.z));
	}

	public static bool Equal(Vector3 a, Vector3 b, float eps)
	{
		return (a - b).magnitude <= eps;
	}

	public static bool Equal(float a, float b, float eps)
	{
		return Mathf.Abs(a - b) <= eps;
	}

	static float Degrees(float y, float x)
	{
		return (float)(System.Math.Atan2(y, x) * 180 / System.Math.PI);
	}

	static float Wrap(float angle)
	{
		while(180 < angle)
			angle -= 360;
		while(angle < -180)
			angle += 360;
		return angle;
	}
}
