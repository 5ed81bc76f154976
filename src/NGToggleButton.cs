/*
 * Button with on and off textures that flips its state when pressed and then calls its delegate.
 * NGTab drives On and Off from outside to keep one tab selected.
 */
using UnityEngine;
using NG;

public class NGToggleButton : NGButton {
	
	string onTextureName;
	string offTextureName;
	Texture txOff;
	
	/// <summary>
	/// Starts on, so the on texture shows until Off is called or the button is pressed.
	/// </summary>
	private bool clicked = true;
	
	public bool showtest = false;
	
	public NGToggleButton() {
		
	}
	
	public NGToggleButton(
			NGGUI.LAYOUT layout,
			Rect rect,
			string onTextureName,
			string offTextureName,
			NGButton.delegateResult function = null,
			bool debug = false) : base(layout, rect, onTextureName, function, debug) {
		this.layout = layout;
		this.txOff = (Texture2D)Resources.Load(offTextureName, typeof(Texture2D));
		this.function = function;
	}
	
	public NGToggleButton(
			NGGUI.LAYOUT layout,
			Rect rect,
			Rect rtArea,
			string onTextureName,
			string offTextureName,
			NGButton.delegateResult function) : base(layout, rect, rtArea, onTextureName, function) {
		this.layout = layout;
		this.txOff = (Texture2D)Resources.Load(offTextureName, typeof(Texture2D));
		this.function = function;
	}

	public void On() {
		clicked = true;
	}
	
	public void Off() {
		clicked = false;
	}
	
	public bool IsOn() {
		return clicked;
	}
	
	public override void DrawMe(bool showLog = false) {
		
		if(clicked) {
			// Presses do nothing while no function is set. The state flips before function runs,
			// so a handler sees the new state through IsOn.
			if(NGG.ButtonRatio(layout, GetPosition(), GetPosition(rtArea), texture, true) && function != null) {
				Off();
				function(this);
			}
		} else {
			if(NGG.ButtonRatio(layout, GetPosition(), GetPosition(rtArea), txOff, true) && function != null) {
				On();
				function(this);
			}
		}
	}
}
