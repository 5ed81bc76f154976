/*
 * Draws its texture at rect and calls function with itself when the rtArea part of the button is
 * clicked.
 */
using UnityEngine;

namespace NG {
	public class NGButton : NGElement {

		public delegateResult function;
		// The clickable part of the button, relative to its origin.
		public Rect rtArea;

		public NGButton() {
		}

		public NGButton(NGGUI.LAYOUT layout, Rect rect, string textureName, delegateResult function, bool debug)
				: base(layout, rect, textureName, debug) {
			this.function = function;
			// The default click area covers the whole rect, measured from the button's own origin.
			this.rtArea = new Rect(0, 0, rect.width, rect.height);
		}

		public NGButton(NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string textureName, delegateResult function)
				: base(layout, rect, textureName, false) {
			this.function = function;
			this.rtArea = rtArea;
		}

		public override void DrawMe(bool showLog = false) {
			// Without a function, the button is still drawn and still takes the click.
			if(NGG.ButtonRatio(layout, GetPosition(), GetPosition(rtArea), texture, true) && function != null) {
				function(this);
			}
		}

		public delegate void delegateResult(NGElement element);
	}
}
