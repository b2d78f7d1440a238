/*
 * Switches between two groups of objects. True activates true_ and deactivates false_, False does
 * the reverse, and status records which of the two ran last.
 */
using UnityEngine;

public class ToggleObjects : MonoBehaviour 
{
	public GameObject[] true_;
	public GameObject[] false_;
	public bool status = true;

	public void SetStatus(bool value)
	{
		if (value)
		{
			True();
		}
		else
		{
			False();
		}
	}

	public void True()
	{
		status = true;
		foreach (var item in true_)
		{
			item.SetActive(true);
		}

		foreach (var item in false_)
		{
			item.SetActive(false);
		}
	}

	public void False()
	{
		status = false;
		foreach (var item in true_)
		{
			item.SetActive(false);
		}
		
		foreach (var item in false_)
		{
			item.SetActive(true);
		}
	}

	/// <summary>
	/// The flip is based on status, which starts true, so the first Toggle calls False.
	/// </summary>
	public void Toggle()
	{
		if (!status)
		{
			True();
		}
		else
		{
			False();
		}
	}
}
