/*
 * Component holding a byte id and an asset name for one asset.
 */
using UnityEngine;

public class AssetMainM :MonoBehaviour {
	public byte id;
	public string assetName; //prefabs
	
	
	public AssetMainM()
	{
	}
}
