/*
 * Null-tolerant helpers for arrays whose element type has a parameterless constructor. Reads past
 * the end give a fresh value instead of throwing, and writes past the end grow the array. Set
 * grows the array through IncreseLenght, which copies the old contents into a longer array via
 * MergeArray and can fill null slots through Initalize, so callers must pass the array by ref to
 * see the new array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static class ArrayEx {

	public static T Get<T>(this T[] source, int index) where T : new()   
	{
		if(source==null){
			// For value types this is default(T); for reference types it is a new instance, so
			// this branch never hands back null.
			return default(T) != null ? default(T) : Activator.CreateInstance<T>();
		}
		if(index>=source.Length){
			return default(T) != null ? default(T) : Activator.CreateInstance<T>();
		}
		return source[index];
	}
	
	public static T Get<T>(ref T[] source, int index, bool setNull=true, bool initilize=true) where T : new()  {
			if(setNull){
				Set(ref source, index, default(T) != null ? default(T) : Activator.CreateInstance<T>(),initilize);
			}
		
		return source.Get(index);
	}
	
	public static void IncreseLenght<T>(ref T[] target, int index, bool initialize=true) where T : new()   {
		if(index<0){
			return;
		}
		
		if(target==null){
			target=new T[index+1];
		}
		
		if(index>=target.Length){
			// Example: with length 3 and index 5, this gives a new array of 6 whose first 3 slots
			// hold the old elements.
			var source=new T[index+1];

			MergeArray(ref source, target);

			target=source;
		}
		
		if(initialize){
			Initalize(ref target);
		}
	}

	/// <summary>
	/// Initializes the array. Useful for protecting null exceptions.
	/// </summary>
	/// <param name="target">Target.</param>
	public static void Initalize<T>(ref T[] target) where T : new()   {
		if(target==null){
			target=new T[0];
		}
		
		for(int i=0;i<target.Length;i++){
			if(target[i]==null){
				target[i]=default(T) != null ? default(T) : 
					Activator.CreateInstance<T>();
			}
		}
	}
	
	public static void Set<T>(ref T[] target, int index, [Optional]T obj,bool initialize=true) where T : new()  {
		if(index<0){
			return;
		}
		
		IncreseLenght(ref target, index, initialize);
		
		if(obj==null){
			obj = default(T) != null ? default(T) : 
					Activator.CreateInstance<T>();
		}
		
		target[index]=obj;
	}
	
	//Dizi uzunlugukları farklıysa uzun olandakileri diğerine dolduruyor.
	public static void MergeArray<T>(ref T[] target, T[] source) where T : new()   {
		if(target==null){
			target=new T[0];
		}
		if(source!=null){
			if(target.Length>=source.Length){
				source.CopyTo(target,0);
			}else{
				// When source is longer, target's own contents are discarded and replaced by a
				// copy of source.
				target = (T[])source.Clone();
			}
		}
	}

	public static int FindIndex<T>(this T[] items, Func<T, bool> predicate)
	{
		if(items == null) return -1;
		if(predicate == null) return -1;
		
		int retVal = -1;
		if (items.Length > 0) {
			foreach (var item in items) {
				// The counter starts at -1 so the first item gets 0; a result of -1 means no
				// match.
				retVal++;
				if (predicate(item)) return retVal;
			}
		}
		return -1;
	}
}
