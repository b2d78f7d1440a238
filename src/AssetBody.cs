// On each car prefab. Stats from 0 to 1; tier: free with a premium of that tier or above.
public class AssetBody : AssetBaseM {
	public int tier;
	public float speed;
	public float acceleration;
	public float steerSpeed;
}
