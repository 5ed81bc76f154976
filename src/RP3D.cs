/*
 * Static game settings and helpers: the selected car, per-stage values and texture loading.
 */
using UnityEngine;

public class RP3D {

	public const int maxStageChallenge = 8;
	
	public static bool useOil = false;
	public static bool useHeart = false;
	public static bool showNotice = false;
	
	public static int GetCarIndex() {
		// A missing key reads as 0, and negative stored values are clamped to 0.
		int index = PlayerPrefs.GetInt("SelectedCar");
		if(index < 0) {
			index = 0;
		}
		return index;
	}
	
	public static void ChangeCar(int index) {
		PlayerPrefs.SetInt("SelectedCar", index);
		// GetCarName reads this field, not PlayerPrefs, so it returns Car0 until ChangeCar runs in
		// this session.
		carIndex = index;
	}
	
	static int carIndex = 0;
	public static int[] goldTimes = new int[] {
		300, 135, 56, 150, 76, 66, 100, 230,
		
	};
	
	public static string GetCarName() {
		return "Car" + carIndex;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	public static void LoadTextures(Texture[] textures, string format, int count) {
		for(int i = 0; i < count; ++i) {
			// The format's {0} gets the index: "btn_{0}" with count 3 loads btn_0, btn_1 and
			// btn_2.
			textures[i] = (Texture2D)Resources.Load(string.Format(format, i), typeof(Texture2D));
		}
	}
	
	public static Car GetCliusCar() {
		GameObject car = GameObject.Find(RP3D.GetCarName());
		if(car == null) {
			return null;
		}
		
		if(null == car.transform.parent) {
			return null;
		}

		// The Car component sits on the parent of the object named by GetCarName. Null is returned
		// if either the object or its parent is missing.
		Car cliusCar = car.transform.parent.GetComponent<Car>();
		
		return cliusCar;
	}
}
