/*
 * NGButton that stores an integer index given at construction and returns it from GetIndex.
 */
using UnityEngine;
using NG;

public class StageButton : NGButton {

	int index;
	
	public StageButton(NGGUI.LAYOUT layout, Rect rect, string textureName, NGButton.delegateResult function, int index)
			: base(layout, rect, textureName, function, false) {
		this.index = index;
	}
	
	public int GetIndex() {
		return index;
	}
}
