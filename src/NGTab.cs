/*
 * Groups toggle buttons and keeps one selected. Clicking a child turns it on and all the others
 * off, and that child is drawn last so it sits on top.
 */
using UnityEngine;
using NG;

public class NGTab : NGElement {
	
	private NGElement clickedButton;
	
	public NGTab(NGGUI.LAYOUT layout, Rect rect) : base(layout, rect, null, false) {

	}
	
	public override void DrawChils() {
		
		if(childs.Count <= 0) {
			return;
		}
		
		for(int i= childs.Count-1; 0 <= i; --i) {
			NGElement element = childs[i];
			
			if(element != clickedButton) {
				element.Draw();
			}
		}
		
		clickedButton.Draw();
	}
	
	public void Add(NGToggleButton element) {
		base.Add(element);
		// Every Add re-selects the first child, so the first tab added stays selected until
		// ClickTab or a click changes it.
		element.function += this.ClickedTabButton;

		ClickedTabButton(childs[0]);
	}
	
	public void ClickTab(int index) {

		if(index < childs.Count) {
			// Negative indexes fall back to the first tab, and indexes past the end are ignored.
			ClickedTabButton(0 <= index ? childs[index] : childs[0]);
		}
	}
	
	private void ClickedTabButton(NGElement toggle) {
		this.clickedButton = toggle;
		
		foreach(NGToggleButton t in this.childs) {
			if(t == toggle) {
					t.On();
			} else {
				t.Off();
			}
		}
	}
}
