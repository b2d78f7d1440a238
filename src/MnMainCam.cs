using UnityEngine;

// Follows the target from the view PlayerSave.cam names: offsets[i] (in the target's space) for views[i].
public class MnMainCam : Singleton<MnMainCam>
{
	public string[] views = new string[]{"inner", "outer"};
	public Vector3[] offsets = new Vector3[]{new Vector3(0, 1.2f, 0.2f), new Vector3(0, 3f, -7f)};
	public Transform target;

	public void SetTarget(Transform value)
	{
		target = value;
	}

	void LateUpdate()
	{
		// An unknown view name takes the first view.
		int view = Mathf.Max(0, System.Array.IndexOf(views, Singleton<MnPlayer>.ins.playerSave.cam));
		transform.position = target.position + target.rotation * offsets[view];
		transform.rotation = target.rotation;
	}
}
