/*
 * Behaviour with empty Start and Update methods; it does no work of its own.
 */
using UnityEngine;

public class Config : MonoBehaviour 
{
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
