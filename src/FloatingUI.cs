/*
 * Pins a UI element over a world target each frame. It maps the target's main-camera viewport
 * position into the floating UI camera and shrinks the element with depth.
 */
using UnityEngine;

public class FloatingUI : MonoBehaviour 
{
	public Transform target;
	public UILabel label;
	public UI2DSprite sprite;
	Vector3 viewPos;
	Vector3 uiPos;

	void Update()
	{
		Follow();
		Scale();
	}

	void Follow()
	{
		viewPos = Camera.main.WorldToViewportPoint(target.transform.position);

		// A negative z means the target is behind the camera, so x is mirrored and y is pushed to
		// an edge, which keeps the element on screen.
		if (viewPos.z < 0)
		{
			viewPos.x = 1 - viewPos.x;
			viewPos.y = Mathf.CeilToInt(-viewPos.y);
		}

		viewPos.x = Mathf.Clamp(viewPos.x, 0.02f, 0.98f);
		viewPos.y = Mathf.Clamp(viewPos.y, 0, 0.96f);
		viewPos.z *= 0.002f;
		
		uiPos = MnFloatingUI.ins.floatingCam.ViewportToWorldPoint(viewPos);				
		transform.position = uiPos;
	}

	void Scale()
	{
		// The scale falls from 1 to 0.35 as the absolute world z goes from 0 to 0.25, and it stays
		// at 0.35 beyond that.
		transform.localScale = Vector3.one * Mathf.Lerp(1.0f, 0.35f, Mathf.Abs(uiPos.z)*4);
	}
}
