/*
 * Combines gas with a direction sign and sends gas × dir as the MnInput vertical value.
 */
using UnityEngine;

public class InputCor : MonoBehaviour
{
	public float gas;
	public float dir;
	
	public void SetGas(float var)
	{
		gas = var;
		SendVertical();
	}
	
	public void SetDir(float var)
	{
		// Maps 0..1 to -1..1: 0 gives -1, 0.5 gives 0, 1 gives 1.
		dir = (2 * var) - 1;
		SendVertical();
	}

	void SendVertical()
	{
		MnInput.ins.SetVertical(gas * dir);
	}
}
