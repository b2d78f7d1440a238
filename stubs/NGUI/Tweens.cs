// Stand-in for NGUI's tweens: UITweener, TweenScale, TweenAlpha, playing over frames in unscaled time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	public float tweenFactor = 0f;
	float mDir = 1f;

	// Moves the factor along in the direction played; stops at the end.
	void Update () {
		tweenFactor = duration > 0f ? Mathf.Clamp01(tweenFactor + mDir * Time.unscaledDeltaTime / duration) : (mDir > 0f ? 1f : 0f);
		OnUpdate(tweenFactor);
		if (tweenFactor == (mDir > 0f ? 1f : 0f)) enabled = false;
	}
	public void PlayForward () { Play(true); }
	public void PlayReverse () { Play(false); }
	public void Play (bool forward) { mDir = forward ? 1f : -1f; enabled = true; }
	public void ResetToBeginning () { tweenFactor = mDir > 0f ? 0f : 1f; OnUpdate(tweenFactor); }
	protected abstract void OnUpdate (float factor);
}

//****
public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void OnUpdate (float factor) { transform.localScale = from * (1f - factor) + to * factor; }
}

//****
public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;
	// The alpha of the widget on this object (if any).
	protected override void OnUpdate (float factor) { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = Mathf.Lerp(from, to, factor); }
}
