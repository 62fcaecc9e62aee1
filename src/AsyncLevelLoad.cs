/*
 * Waits one second after start, then loads the MainGame scene asynchronously and waits in a
 * coroutine until loading finishes.
 */
using System.Collections;
using UnityEngine;

public class AsyncLevelLoad : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine(this.LoadLevel());
	}

	private IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds(1f);
		AsyncOperation async = Application.LoadLevelAsync("MainGame");
		yield return async;
		yield break;
	}
}
