using System;
using UnityEngine;

[System.Serializable]
public class DBM0 : ScriptableObject{	
	/// <summary>
	/// Shared by every getter, so GetByOrder steps from whatever was picked last.
	/// </summary>
	private int curSelection;

	public AssetMainM[] assets;
	
	/// <summary>
	/// Id 255 means pick at random; an id not in the list falls back to the first entry.
	/// </summary>
	public AssetMainM GetByID(byte id){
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
				
				// No match falls back to the first entry, not to a random one.
				if(curSelection==-1){
					curSelection=0;
				}
			}else{
				// With an empty list, index 0 is past the end, so Get returns a fresh default
				// entry.
				curSelection=0;
			}
		}

		// If assets is null, the previous selection is passed on unchanged.
		return GetByIndex(curSelection);
	}
	
	/// <summary>
	/// Gets the by index.
	/// </summary>
	/// <returns>The by index.</returns>
	/// <param name="index">Index. Pass -1 for random</param>
	public AssetMainM GetByIndex(int index){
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
	public AssetMainM GetByOrder(int value){
		// Wraps only when the result lands exactly one past either end, so steps must be 0, 1 or
		// -1.
		curSelection+=value;

		if(curSelection==assets.Length){
			curSelection=0;
		}else if(curSelection==-1){
			curSelection=assets.Length-1;
		}
		
		return assets.Get(curSelection);
	}
	
	public AssetMainM GetRandom(){
		curSelection= UnityEngine.Random.Range(0,assets.Length);
		return assets.Get(curSelection);
	}	
}

public class DBM1 : ScriptableObject{	
	public string name;
	public DBM0[] db0;
	
	public AssetMainM GetByID(byte type1,byte id){
		// An empty sub-catalogue slot returns null instead of an entry.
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
	public AssetMainM GetByIndex(byte type1,byte index){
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
	public AssetMainM GetByOrder(byte type1,int value){
		if(db0[type1]==null){
			return null;
		}
		var result=db0.Get(type1).GetByOrder(value);
		return result;
	}
	
}
