/*
 * Animated button that cycles through a numbered texture sequence and calls a delegate when
 * pressed.
 */
using UnityEngine;
using NG;

public class NGSpriteButton : NGElement {

	protected int countImage;
	protected Texture[] txImages;
	protected float fps;
	protected int currIndex;
	protected float playTime;

	public NGSpriteButton.delegateResult function;

	public NGSpriteButton(
			NGGUI.LAYOUT layout,
			Rect rect,
			NGSpriteButton.delegateResult function, 
			string format,
			int count,
			float fps = 20) : base(layout, rect, null, false)
	{
		this.countImage = count;
		this.function = function;
		this.fps = fps;

		txImages = new Texture[count];
		RP3D.LoadTextures(txImages, format, count);	
	}

	public override void Show(bool show) {
		this.show = show;

		if(!show) {
			// Hiding rewinds the clock, so after showing again the next Update restarts near the
			// first frame.
			playTime = 0;
		}
	}

	public override void DrawMe(bool showLog = false) {
		if(!show) return;

		NGG.DrawTextureRatio(layout, rect, CurrImage());	

		// The texture is drawn and then passed again as the button face. A press calls function
		// with this element.
		if(NGG.ButtonRatio(layout, rect, CurrImage())) {
			function(this);
		}
	}

	public void Update(float dt) {
		if(!show) return;
		playTime += dt;
		// The frame is elapsed time times fps, wrapped by the image count. At fps 20 after 0.37 s,
		// 7.4 truncates to 7, and with 5 images that gives frame 2.
		currIndex = (int)(playTime*fps) % countImage;
	}

	protected Texture CurrImage() {
		return txImages[currIndex];
	}

	public delegate void delegateResult(NGElement element);
}
