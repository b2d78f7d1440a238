/*
 * Wraps a UILabel's text with the front and end strings, 0.1 seconds after each enable.
 */
using UnityEngine;

public class AddString : MonoBehaviour 
{
	public string front;
	public string end;

	void OnEnable()
	{
		Invoke("LateStart", 0.1f);
	}

	void LateStart()
	{
		var label = GetComponent<UILabel>();
		label.text = front + " " + label.text + " " + end;
	}	
}
