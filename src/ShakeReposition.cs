/*
 * Holds a reference to a Target object; Start does nothing.
 */
using UnityEngine;

public class ShakeReposition : MonoBehaviour {
	public GameObject Target;
	void Start () {
	
	}
}
