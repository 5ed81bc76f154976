/*
 * A tree of on-screen elements. Draw skips a hidden element together with its whole subtree;
 * otherwise it draws the element's texture first and then its children, in the order they were
 * added.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NG {
	public class NGElement {

		public NGGUI.LAYOUT layout;
		public Rect rect;
		public bool show = true;
		public List<NGElement> childs = new List<NGElement>();
		public Texture texture;

		public NGElement() {
		}

		// debug is accepted for the callers' sake; nothing reads it.
		public NGElement(NGGUI.LAYOUT layout, Rect rect, string textureName, bool debug) {
			this.layout = layout;
			this.rect = rect;
			if(textureName != null) {
				// With a null textureName there is no texture, and DrawMe then draws nothing.
				texture = (Texture2D)Resources.Load(textureName, typeof(Texture2D));
			}
		}

		public void Add(NGElement element) {
			childs.Add(element);
		}

		public void Draw() {
			// Hiding a parent hides every child, whatever the children's own show flags say.
			if(!show) return;
			DrawMe();
			DrawChils();
		}

		public virtual void Show(bool show) {
			this.show = show;
		}

		public virtual void DrawMe(bool showLog = false) {
			if(texture != null) {
				NGG.DrawTextureRatio(layout, rect, texture);
			}
		}

		public virtual void DrawChils() {
			foreach(NGElement child in childs) {
				child.Draw();
			}
		}

		public Rect GetPosition() {
			return rect;
		}

		// area is relative to this element's origin.
		public Rect GetPosition(Rect area) {
			// With rect at (100,50) and area (10,5,40,20), the result is (110,55,40,20).
			return new Rect(rect.x + area.x, rect.y + area.y, area.width, area.height);
		}
	}
}
