// Stand-in for UnityEngine.GUI and UnityEngine.Screen: a fixed screen, and draws recorded as text lines.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public static class Screen {
		public static int width = 800, height = 480;
	}

	public class GUI {

		// One line per draw this frame; the engine clears it before each OnGUI pass.
		public static List<string> draws = new List<string>();

		public static void DrawTexture(Rect position, Texture image) {
			Record(position, image);
		}

		// The first button under the click takes it; the engine clears this before each OnGUI pass.
		internal static bool clickUsed;

		// Mouse position is in GUI coordinates (origin top-left).
		public static bool Button(Rect position, Texture image) {
			Record(position, image);
			if(clickUsed || !Input.GetMouseButtonDown(0) || !position.Contains(Input.mousePosition))
				return false;
			return clickUsed = true;
		}

		// A null image draws nothing, so nothing is recorded.
		static void Record(Rect position, Texture image) {
			if(image == null) return;
			draws.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}, {3}, {4})",
					image.name, position.x, position.y, position.width, position.height));
		}
	}
}
