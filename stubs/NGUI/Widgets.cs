// Stand-in for NGUI's widgets: UIWidget, UIBasicSprite, UISprite, UI2DSprite, UILabel, UIAtlas and its sprite data.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public delegate void OnPostFillCallback (UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols);
	public OnPostFillCallback onPostFill;
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	// A parent widget stands for NGUI's panel: its alpha fades the widgets under it.
	public float finalAlpha {
		get {
			UIWidget p = transform.parent != null ? transform.parent.GetComponentInParent<UIWidget>() : null;
			return alpha * (p != null ? p.finalAlpha : 1f);
		}
	}
	public int width { get { return mWidth; } }
	public int height { get { return mHeight; } }
	public void SetDimensions (int w, int h) { mWidth = w; mHeight = h; }
	// Corners (left, bottom, right, top) around the centre pivot.
	public virtual Vector4 drawingDimensions { get { return new Vector4(-mWidth * 0.5f, -mHeight * 0.5f, mWidth * 0.5f, mHeight * 0.5f); } }
	public virtual Texture mainTexture { get { return null; } }
	public virtual void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }
}

//****
public abstract class UIBasicSprite : UIWidget {
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum AdvancedType { Invisible, Sliced, Tiled }
	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected float mFillAmount = 1f;
	public AdvancedType centerType = AdvancedType.Sliced;
	protected static Vector2[] mTempPos = new Vector2[4];
	protected static Vector2[] mTempUVs = new Vector2[4];

	public Type type { get { return mType; } set { mType = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	public virtual Vector4 border { get { return new Vector4(); } }
	public virtual float pixelSize { get { return 1f; } }
	public virtual bool premultipliedAlpha { get { return false; } }

	// One quad over the widget; a Filled sprite is cut from the left at fillAmount.
	protected void Fill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Rect uv) {
		// Sliced, Tiled and Advanced sprites also get this one plain quad and border is not used,
		// unlike NGUI, which cuts them into nine slices or repeats the tile.
		Vector4 d = drawingDimensions;
		float f = mType == Type.Filled ? mFillAmount : 1f;
		if (f <= 0f) return;
		float x1 = d.x + (d.z - d.x) * f, u1 = uv.xMin + uv.width * f;
		verts.Add(new Vector3(d.x, d.y)); verts.Add(new Vector3(d.x, d.w)); verts.Add(new Vector3(x1, d.w)); verts.Add(new Vector3(x1, d.y));
		uvs.Add(new Vector2(uv.xMin, uv.yMin)); uvs.Add(new Vector2(uv.xMin, uv.yMax)); uvs.Add(new Vector2(u1, uv.yMax)); uvs.Add(new Vector2(u1, uv.yMin));
		Color c = color;
		c.a = finalAlpha;
		if (premultipliedAlpha) c = NGUITools.ApplyPMA(c);
		for (int i = 0; i < 4; i++) cols.Add(c);
	}
}

//****
public class UISprite : UIBasicSprite {
	public UIAtlas atlas;
	[SerializeField] string mSpriteName;
	[NonSerialized] protected UISpriteData mSprite;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; mSprite = null; } }
	public override Texture mainTexture { get { return atlas != null ? atlas.texture : null; } }
	public override float pixelSize { get { return atlas != null ? atlas.pixelSize : 1f; } }
	public override bool premultipliedAlpha { get { return atlas != null && atlas.premultipliedAlpha; } }
	public override Vector4 border {
		get {
			UISpriteData s = GetAtlasSprite();
			return s == null ? new Vector4() : new Vector4(s.borderLeft, s.borderBottom, s.borderRight, s.borderTop);
		}
	}
	public UISpriteData GetAtlasSprite () {
		if (mSprite == null && atlas != null) mSprite = atlas.GetSprite(mSpriteName);
		return mSprite;
	}
	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) {
		Texture tex = mainTexture;
		UISpriteData s = GetAtlasSprite();
		if (tex == null || s == null) return;
		int offset = verts.size;
		Fill(verts, uvs, cols, NGUIMath.ConvertToTexCoords(new Rect(s.x, s.y, s.width, s.height), tex.width, tex.height));
		if (onPostFill != null) onPostFill(this, offset, verts, uvs, cols);
	}
}

//****
public class UI2DSprite : UIBasicSprite {
	/// <summary>
	/// UI2DSprite has no OnFill of its own, so it draws nothing, unlike NGUI's, which fills a quad
	/// from the sprite.
	/// </summary>
	[SerializeField] Sprite mSprite;
	public Sprite sprite2D { get { return mSprite; } set { mSprite = value; } }
}

//****
public class UILabel : UIWidget {
	/// <summary>
	/// UILabel has no font and adds no vertices here, while NGUI's label draws its text.
	/// </summary>
	[SerializeField] string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

//****
[Serializable]
public class UISpriteData {
	public string name;
	public int x, y, width, height;
	public int borderLeft, borderRight, borderTop, borderBottom;
}

public class UIAtlas : MonoBehaviour {
	public Texture texture;
	public float pixelSize = 1f;
	public bool premultipliedAlpha;
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public UISpriteData GetSprite (string name) { return spriteList.Find(s => s.name == name); }
}
