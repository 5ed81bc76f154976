/*
 * Plain data holder for one theme: its number, names and stage count. ToString prints the name and
 * maxStage.
 */
using UnityEngine;

public class ThemeData {
	public int themeNumber;
	public string name;
	public string stageName;
	public int maxStage;
	
	public ThemeData(int themeNumber, string name, string stageName, int maxStage) {
		this.themeNumber = themeNumber;
		this.name = name;
		this.stageName = stageName;
		this.maxStage = maxStage;
	}
	
	public override string ToString() {
		return "name = " + name + ", maxStage = " + maxStage;
	}
}
