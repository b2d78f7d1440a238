/*
 * Holds a diffuse colour for custom .NET serialization under the key "diffuse". GetObjectData
 * writes it, and the deserializing constructor reads it back through GetValue.MyGetObject.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

[System.Serializable]
	public class PaintBase: ISerializable{

	public Color diffuse = Color.white;

	public PaintBase()
	{}
	public PaintBase(SerializationInfo info,StreamingContext context){
		GetValue.MyGetObject(info,ref diffuse, "diffuse");
	}
	
	public void GetObjectData(SerializationInfo info, StreamingContext context){
		info.AddValue("diffuse", diffuse);

	}
}
