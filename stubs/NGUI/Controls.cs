// Stand-in for NGUI's controls: UIPopupList, LanguageSelection, UIEventTrigger, UIScrollView, UICamera (touch state the host sets).
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour {
	public static UIPopupList current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mSelectedItem;

	public string value { get { return mSelectedItem; } set { Set(value); } }

	// A new value runs onChange (when notify) with current set to this list.
	public void Set (string value, bool notify = true) {
		if (mSelectedItem == value) return;
		mSelectedItem = value;
		if (!notify) return;
		UIPopupList old = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = old; }
	}
}

//****
// NGUI's language chooser on a popup list: sets the one picked.
public class LanguageSelection : MonoBehaviour {
	void Awake () {
		UIPopupList list = GetComponent<UIPopupList>();
		list.Set(Localization.language, false);
		list.onChange.Insert(0, new EventDelegate(() => Localization.language = UIPopupList.current.value));
	}
}

//****
public class UIEventTrigger : MonoBehaviour {
	public static UIEventTrigger current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	// The drag's delta is UICamera.currentTouch.delta.
	public List<EventDelegate> onDrag = new List<EventDelegate>();

	void OnClick () { Execute(onClick); }
	void OnPress (bool pressed) { Execute(pressed ? onPress : onRelease); }
	void OnDrag (Vector2 delta) { Execute(onDrag); }

	void Execute (List<EventDelegate> list) {
		UIEventTrigger old = current;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = old; }
	}
}

//****
public class UIScrollView : MonoBehaviour {
	Vector3 mStart;
	bool mStarted;

	void Awake () { mStart = transform.localPosition; mStarted = true; }
	// Back to where the content started.
	public void ResetPosition () { if (mStarted) transform.localPosition = mStart; }
}

//****
public static class UICamera {
	public class MouseOrTouch { public Vector2 pos, delta; }
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}
