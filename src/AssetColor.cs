/*
 * A priced catalogue entry holding one colour, white unless set otherwise.
 */
using UnityEngine;

public class AssetColor : AssetBaseM {
	public Color color = Color.white;
}
