namespace NG {
	public class NGGUI {
		// The screen corner a rect is anchored to.
		public enum LAYOUT { LayoutLT, LayoutRT, LayoutLB, LayoutRB }
	}
}
