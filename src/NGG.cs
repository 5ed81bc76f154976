using System;
using UnityEngine;

namespace NG {
	/// <summary>
	/// Rects are given on an 800 x 480 design screen and scaled to the real one by the smaller of the
	/// two axis ratios, keeping their distance to the layout's corner.
	/// </summary>
	public class NGG {

		const float designWidth = 800;
		const float designHeight = 480;

		public static void DrawTextureRatio(NGGUI.LAYOUT layout, Rect rect, Texture texture) {
			GUI.DrawTexture(Ratio(layout, rect), texture);
		}

		public static bool ButtonRatio(NGGUI.LAYOUT layout, Rect rect, Texture texture) {
			return GUI.Button(Ratio(layout, rect), texture);
		}

		// area is where the click counts; draw says whether the texture is drawn at rect.
		public static bool ButtonRatio(NGGUI.LAYOUT layout, Rect rect, Rect area, Texture texture, bool draw) {
			if(draw) {
				DrawTextureRatio(layout, rect, texture);
			}
			return GUI.Button(Ratio(layout, area), null);
		}

		static Rect Ratio(NGGUI.LAYOUT layout, Rect rect) {
			float ratio = Math.Min(Screen.width / designWidth, Screen.height / designHeight);
			float x = rect.x * ratio;
			float y = rect.y * ratio;

			if(layout == NGGUI.LAYOUT.LayoutRT || layout == NGGUI.LAYOUT.LayoutRB) {
				x = Screen.width - (designWidth - rect.x) * ratio;
			}
			if(layout == NGGUI.LAYOUT.LayoutLB || layout == NGGUI.LAYOUT.LayoutRB) {
				y = Screen.height - (designHeight - rect.y) * ratio;
			}
			return new Rect(x, y, rect.width * ratio, rect.height * ratio);
		}
	}
}
