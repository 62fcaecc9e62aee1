/*
 * Begins loading the MainGame scene asynchronously, using Start as a coroutine that waits until
 * the load completes.
 */
using UnityEngine;
using System.Collections;

public class AsyncLoader : MonoBehaviour 
{	
	void Awake()
	{
	}
	
	public GameObject PlayHavenManagerRequester;
	public GameObject PlayHavenManagerRequester_moregames;

	IEnumerator Start()
	{
		AsyncOperation async = Application.LoadLevelAsync( "MainGame" );
		
		yield return async;
	}

	void Update () 
	{

	}
}
