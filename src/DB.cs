using System;
using UnityEngine;

/// <summary>
/// Plain serializable catalogue entry with the same shape as AssetMainM, but not a component.
/// </summary>
[System.Serializable]
public class AssetMain {
	public byte  id;
	public string assetName; //prefabs
}

[System.Serializable]
public class DB0 : ScriptableObject{	
	/// <summary>
	/// Shared by every getter, so GetByOrder continues from the last pick of any kind.
	/// </summary>
	private int curSelection;

	public AssetMain[] assets;
	
	/// <summary>
	/// Id 255 means pick at random; an unknown id falls back to the first entry.
	/// </summary>
	public AssetMain GetByID(byte id){
		if(assets!=null){
			if(id==255){
				curSelection=-1;
			}else if(assets.Length>0){
				curSelection=-1;

				try{
					curSelection=assets.FindIndex(asset=> asset.id==id);
				}catch(Exception e){
					Debug.Log(e);
				}

				// No match falls back to index 0, not to a random entry.
				if(curSelection==-1){
					curSelection=0;
				}

			}else{
				// With an empty list, index 0 is past the end, so Get returns a fresh default
				// entry.
				curSelection=0;
			}
		}

		// If assets is null, the previous selection is reused.
		return GetByIndex(curSelection);
	}
	
	/// <summary>
	/// Gets the by index.
	/// </summary>
	/// <returns>The by index.</returns>
	/// <param name="index">Index. Pass -1 for random</param>
	public AssetMain GetByIndex(int index){
		if(index==-1){
			index=UnityEngine.Random.Range(0,assets.Length);
		}
		curSelection=index;
		return assets.Get(curSelection);
	}
	
	/// <summary>
	/// Gets the by order.
	/// </summary>
	/// <returns>The by order.</returns>
	/// <param name="value">Value. Zero, one or -1</param>
	public AssetMain GetByOrder(int value){
		// Wraps only one step past either end; steps other than 0, 1 or -1 are not wrapped.
		curSelection+=value;

		if(curSelection==assets.Length){
			curSelection=0;
		}else if(curSelection==-1){
			curSelection=assets.Length-1;
		}
		
		return assets.Get(curSelection);
	}
	
	public AssetMain GetRandom(){
		curSelection= UnityEngine.Random.Range(0,assets.Length);
		return assets.Get(curSelection);
	}	
}

public class DB1 : ScriptableObject{	
	public string name;
	public DB0[] db0;

	public AssetMain GetByID(byte type1,byte id){
		// type1 selects the sub-catalogue; an empty slot returns null.
		if(db0[type1]==null){
			return null;
		}
		var result=db0.Get(type1).GetByID(id);
		return result;
	}
	
	/// <summary>
	/// Gets the by index.
	/// </summary>
	/// <returns>The by index.</returns>
	/// <param name="type1">Type1.</param>
	/// <param name="index">Index.</param>
	public AssetMain GetByIndex(byte type1,byte index){
		if(db0[type1]==null){
			return null;
		}
		var result=db0.Get(type1).GetByIndex(index);
		return result;
	}
	
	/// <summary>
	/// Gets the by order.
	/// </summary>
	/// <returns>The by order.</returns>
	/// <param name="type1">Type1.</param>
	public AssetMain GetByOrder(byte type1,int value){
		if(db0[type1]==null){
			return null;
		}
		var result=db0.Get(type1).GetByOrder(value);
		return result;
	}
	
}
