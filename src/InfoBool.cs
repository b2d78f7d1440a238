/*
 * Component holding one flag defaulting to true and one defaulting to false.
 */
using UnityEngine;

public class InfoBool : MonoBehaviour
{
	public bool _true=true;
	public bool _false;
}
