/*
 * Holds the table of thirteen cars and exposes it through a static instance that Awake sets. Start
 * builds the table, then derives minPrice: the price of the first car, in table order, that is
 * marked usable and is not owned according to the "HaveCar" PlayerPrefs key for its index.
 */
using UnityEngine;

public class CarDataManager : MonoBehaviour {

	static CarDataManager _instance;
	public static CarDataManager instance
	{
		get{
			return _instance;
		}
	}

	public CarData[] carData;
	static int _minPrice = 0;
	public static int minPrice
	{
		get{
			return _minPrice;
		}
	}
	
	void Awake()
	{
		// A second instance only logs an error and then replaces the first as the shared instance.
		if(_instance != null)
		{
			Debug.LogError("CarDataManager is already exist. "+name);
		}

		_instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		carData = new CarData[13];
		
		carData[0]	= new CarData("Charger"	,true,   0,43, 30, 46);
		carData[1]	= new CarData("CAMMARO_RS"	,true,13000,45, 46, 55);
		carData[2]	= new CarData("RAM_SRT-10"	,true,13500,25, 55, 35);
		
		carData[3]	= new CarData("Mustang"		,false		,14500,49, 46, 46);
		carData[4]	= new CarData("2006_GT"		,true		,20000,52, 46, 49);
		carData[5]	= new CarData("Carrera_Turbo"	,true		,22000,65, 38, 58);
		carData[6]	= new CarData("H2-SUT"		,false		,23500,33, 68, 46);
		carData[7]	= new CarData("VIPER_GTS"		,true		,30000,66, 45, 55);
		carData[8]	= new CarData("Gallardo"		,false		,32000,70, 45, 58);
		carData[9]	= new CarData("MacLaren_F1"	,false	,35000,70, 60, 58);
		carData[10]	= new CarData("458_Italia"	,false		,36000,72, 52, 70);
		
		carData[11]	= new CarData("Reventon"		,false	,50000,77, 72, 73);
		carData[12]	= new CarData("Veyron"		,false		,120000,87, 80, 78);


		// Reset so that minPrice stays 0 when every usable car is owned. Example: if car 0 is
		// owned and car 1 is not, minPrice becomes 13000.
		_minPrice = 0;
		for(int i=0;i<carData.Length;++i)
		{
			CarData carData = this.carData[i];
			if(!carData.use) continue;
			if(PlayerPrefs.GetInt("HaveCar"+i) == 0)
			{
				_minPrice = carData.price;
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
