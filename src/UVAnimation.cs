using UnityEngine;

public class UVAnimation : MonoBehaviour {
	
	public float scrollSpeedX = 0.0f;
	public float scrollSpeedY = 0.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Vector2 offset = new Vector2(Float2OffsetValue(Time.time * scrollSpeedX), Float2OffsetValue(Time.time * scrollSpeedY));
		renderer.material.SetTextureOffset("_MainTex", offset);
	}
	
	float Float2OffsetValue(float f) {
		// Keeps the fractional part. 2.75 gives 0.75, and -1.25 gives -0.25 because the cast
		// truncates toward zero.
		return f - (int)f;
	}
}
