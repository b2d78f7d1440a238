/*
 * Component holding a single int that can be edited in the inspector.
 */
using UnityEngine;

public class InfoInt : MonoBehaviour {

		public int _int;
}
