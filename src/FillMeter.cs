/*
 * Holds a fill sprite and label reference and has no behaviour of its own.
 */
using UnityEngine;

public class FillMeter : MonoBehaviour 
{
	public UISprite fill;
	public UILabel label;
}
