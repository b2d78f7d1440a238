/*
 * Extends the NGUI UISprite so that a Filled sprite is drawn as a nine-slice grid whose columns
 * fill from left to right with fillAmount; all other sprite types go to the base class. OnFill
 * builds the sprite's outer and inner rectangles from the atlas, turns them into texture
 * coordinates and hands them to SlicedFill. SlicedFill appends quads to the vertex, UV and colour
 * lists. The colour comes from drawingColor.
 */
using UnityEngine;

public class UISpritePlus : UISprite {
	protected void SlicedFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Rect mOuterUV, Rect mInnerUV) {
		Vector4 border = this.border * this.pixelSize;
		Color32 drawingColor = this.drawingColor;
		Vector4 drawingDimensions = this.drawingDimensions;
		float fillAmount = this.fillAmount;
        // x and z are the left and right borders as fractions of the widget width, and middle is what
        // lies between them.
        float x = border.x / mWidth;
        float z = border.z / mWidth;
        float middle = 1f - (x + z);
        // These are the filled fractions of the left, middle and right columns. With 10 pixel side
        // borders on a width of 100, x and z are 0.1 and middle is 0.8; a fillAmount of 0.5 gives
        // 1, 0.5 and 0, so the left border is full, the middle is half drawn and the right border
        // is skipped.
        float[] filled = new float[] { Mathf.Clamp01(fillAmount / x), Mathf.Clamp01((fillAmount - x) / middle), Mathf.Clamp01(((fillAmount - x) - middle) / z) };
        mTempPos[0].x = drawingDimensions.x;
        mTempPos[1].x = drawingDimensions.x + (border.x * filled[0]);
        // The middle column ends at its filled share of the inner width. For a 0 to 100 area with
        // 10 pixel borders, the earlier example gives positions 0, 10, 50 and 90.
        mTempPos[2].x = mTempPos[1].x + (((drawingDimensions.z - drawingDimensions.x) - border.x) - border.z) * filled[1];
        mTempPos[3].x = drawingDimensions.z - (border.z * (1f - filled[2]));
        mTempUVs[0].x = mOuterUV.xMin;
        mTempUVs[1].x = mOuterUV.xMin + ((mInnerUV.xMin - mOuterUV.xMin) * filled[0]);
        // The left and right UVs shrink with their fill so those borders are cropped, but the
        // middle column always maps the whole inner texture and is stretched across whatever width
        // is filled.
        mTempUVs[2].x = mInnerUV.xMax;
        mTempUVs[3].x = mInnerUV.xMax + ((mOuterUV.xMax - mInnerUV.xMax) * filled[2]);
        // The rows are a plain nine-slice that fill does not affect.
        mTempPos[0].y = drawingDimensions.y;
        mTempPos[1].y = mTempPos[0].y + border.y;
        mTempPos[2].y = drawingDimensions.w - border.w;
        mTempPos[3].y = drawingDimensions.w;
        mTempUVs[0].y = mOuterUV.yMin;
        mTempUVs[1].y = mInnerUV.yMin;
        mTempUVs[2].y = mInnerUV.yMax;
        mTempUVs[3].y = mOuterUV.yMax;
        for (int i = 0; i < 3; i++) {
            if (filled[i] > 0f) {
                int nextX = i + 1;
                for (int j = 0; j < 3; j++) {
					// When centerType is Invisible, the centre cell is left out.
					if (centerType != AdvancedType.Invisible || i != 1 || j != 1) {
                        int nextY = j + 1;
                        // Each cell adds corners (i,j), (i,j+1), (i+1,j+1) and (i+1,j), the
                        // matching UVs and four copies of the colour, so the three lists keep
                        // equal lengths.
                        verts.Add(new Vector3(mTempPos[i].x, mTempPos[j].y));
                        verts.Add(new Vector3(mTempPos[i].x, mTempPos[nextY].y));
                        verts.Add(new Vector3(mTempPos[nextX].x, mTempPos[nextY].y));
                        verts.Add(new Vector3(mTempPos[nextX].x, mTempPos[j].y));
                        uvs.Add(new Vector2(mTempUVs[i].x, mTempUVs[j].y));
                        uvs.Add(new Vector2(mTempUVs[i].x, mTempUVs[nextY].y));
                        uvs.Add(new Vector2(mTempUVs[nextX].x, mTempUVs[nextY].y));
                        uvs.Add(new Vector2(mTempUVs[nextX].x, mTempUVs[j].y));
                        cols.Add(drawingColor);
                        cols.Add(drawingColor);
                        cols.Add(drawingColor);
                        cols.Add(drawingColor);
                    }
                }
            }
        }
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        if (type == UIBasicSprite.Type.Filled)
        {
            Texture mainTexture = this.mainTexture;
            // With no texture or no sprite, nothing is added to the lists.
            if (mainTexture == null) return;
            if (mSprite == null) mSprite = atlas.GetSprite(spriteName);
            if (mSprite == null) return;

            Rect outer = new Rect(mSprite.x, mSprite.y, mSprite.width, mSprite.height);
            Rect inner = new Rect(mSprite.x + mSprite.borderLeft, mSprite.y + mSprite.borderTop,
                mSprite.width - mSprite.borderLeft - mSprite.borderRight,
                mSprite.height - mSprite.borderBottom - mSprite.borderTop);

            outer = NGUIMath.ConvertToTexCoords(outer, mainTexture.width, mainTexture.height);
            inner = NGUIMath.ConvertToTexCoords(inner, mainTexture.width, mainTexture.height);

            // This is the vertex count before this sprite's quads are added; onPostFill receives
            // it so a listener can find where they begin.
            int offset = verts.size;

            SlicedFill(verts, uvs, cols, outer, inner);
            
            if (onPostFill != null)
                onPostFill(this, offset, verts, uvs, cols);
        }
        else base.OnFill(verts, uvs, cols);
    }

	private Color32 drawingColor
	{
		get
		{
            Color color = this.color;
            // The colour's own alpha is replaced by finalAlpha before any further conversion.
            color.a = finalAlpha;

            if (premultipliedAlpha) color = NGUITools.ApplyPMA(color);

            // In linear colour space each channel is raised to the power 2.2, so 0.5 becomes about
            // 0.218.
            if (QualitySettings.activeColorSpace == ColorSpace.Linear) {
                color.r = Mathf.Pow(color.r, 2.2f);
                color.g = Mathf.Pow(color.g, 2.2f);
                color.b = Mathf.Pow(color.b, 2.2f);
            }
            return color;
        }
	}
}
