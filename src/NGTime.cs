/*
 * Draws a time given in centiseconds as digit textures laid out left to right: minutes, seconds
 * and optionally centiseconds. Eleven textures are loaded by formatting the path with 0 to 10.
 * Textures 0 to 9 are the digits, and 10 is drawn between groups.
 */
using UnityEngine;
using NG;

public class NGTime : NGElement {
	
	private int centiSecond;
	private int gap;
	private Texture[] txNum;
	
	private bool showCentisecond = true;
	
	public NGTime(NGGUI.LAYOUT layout, Rect rect, string format, int centiSecond, int gap = 0, bool showCentisecond = true) : base(layout, rect, null, false) {
		this.centiSecond = centiSecond;
		this.gap = gap;
		this.showCentisecond = showCentisecond;
		
		txNum = new Texture[11];
		
		for(int i = 0; i < 11; ++i) {
			txNum[i] = (Texture2D)Resources.Load(string.Format(format, i), typeof(Texture2D));
		}
	}
	
	public void ChangeTime(int centiSecond) {
		this.centiSecond = centiSecond;
	}
	
	public override void DrawMe(bool showLog = false) {
		
		int minute = centiSecond / 100 / 60;
		int second = (centiSecond / 100) % 60;
		// For example, 12345 centiseconds is 123 seconds. That gives minute 2, second 3 and centi
		// 45, drawn as 0 2, 0 3, 4 5.
		int centi = centiSecond % 100;
		
		Rect rt = GetPosition();
		
		// Each glyph is placed at its own texture size from the element's position. The left-top
		// layout is used whatever this element's layout is.
		NGGUI.LAYOUT layout = NGGUI.LAYOUT.LayoutLT;
		float x = rt.x;
		
		NGG.DrawTextureRatio(layout, new Rect(x, rt.y, txNum[minute/10].width, txNum[minute/10].height), txNum[minute/10]);
		// The pen advances by the width just drawn plus gap, so digits of different widths stay
		// packed.
		x += txNum[minute/10].width + gap;
		NGG.DrawTextureRatio(layout, new Rect(x, rt.y, txNum[minute%10].width, txNum[minute%10].height), txNum[minute%10]);
		x += txNum[minute%10].width + gap;
		NGG.DrawTextureRatio(layout, new Rect(x, rt.y, txNum[10].width, txNum[10].height), txNum[10]);
		x += txNum[10].width + gap;
		NGG.DrawTextureRatio(layout, new Rect(x, rt.y, txNum[second/10].width, txNum[second/10].height), txNum[second/10]);
		x += txNum[second/10].width + gap;
		NGG.DrawTextureRatio(layout, new Rect(x, rt.y, txNum[second%10].width, txNum[second%10].height), txNum[second%10]);
		
		if(showCentisecond) {
			x += txNum[second%10].width + gap;
			NGG.DrawTextureRatio(layout, new Rect(x, rt.y, txNum[10].width, txNum[10].height), txNum[10]);
			x += txNum[10].width + gap;
			NGG.DrawTextureRatio(layout, new Rect(x, rt.y, txNum[centi/10].width, txNum[centi/10].height), txNum[centi/10]);
			x += txNum[centi/10].width + gap;
			NGG.DrawTextureRatio(layout, new Rect(x, rt.y, txNum[centi%10].width, txNum[centi%10].height), txNum[centi%10]);
		}
	}
}
