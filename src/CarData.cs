/// <summary>
/// One car of the roster: stats are on a 0–100 scale.
/// </summary>
public class CarData {
	public string name;
	public bool use;
	public int price;
	public int speed;
	public int power;
	public int control;

	public CarData(string name, bool use, int price, int speed, int power, int control) {
		this.name = name;
		this.use = use;
		this.price = price;
		this.speed = speed;
		this.power = power;
		this.control = control;
	}
}
