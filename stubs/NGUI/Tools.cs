// Stand-in for NGUI's helpers: BetterList, NGUIMath.ConvertToTexCoords, NGUITools.ApplyPMA.
using System;
using UnityEngine;

public class BetterList<T> {
	public T[] buffer;
	public int size = 0;

	public void Add (T item) {
		if (buffer == null || size == buffer.Length) Array.Resize(ref buffer, Math.Max(size * 2, 32));
		buffer[size++] = item;
	}
	public void Clear () { size = 0; }
}

//****
public static class NGUIMath {
	// Pixel rectangle (y down from the top) to texture coordinates (0..1, y up).
	public static Rect ConvertToTexCoords (Rect rect, int width, int height) {
		Rect r = rect;
		if (width != 0 && height != 0) {
			r.xMin = rect.xMin / width;
			r.xMax = rect.xMax / width;
			r.yMin = 1f - rect.yMax / height;
			r.yMax = 1f - rect.yMin / height;
		}
		return r;
	}
}

//****
public static class NGUITools {
	public static Color ApplyPMA (Color c) {
		if (c.a != 1f) { c.r *= c.a; c.g *= c.a; c.b *= c.a; }
		return c;
	}
}
