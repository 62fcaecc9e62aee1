/*
 * MovePlate raises the shared static GameManager.pausePlate flag while its object is enabled and
 * lowers it on disable; ShowFreeCoin has empty methods.
 */
using UnityEngine;

public class MovePlate : MonoBehaviour 
{
	private void OnEnable()
    {
		GameManager.pausePlate = true;
	}
	
	private void OnDisable()
    {
		GameManager.pausePlate = false;
	}
}

public class ShowFreeCoin : MonoBehaviour 
{
	//Initialization
	void Start () 
	{

		
	}
	public void SetPress ()
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
	
	
	}
}
