/*
 * Deactivates its own object a set number of seconds after each enable.
 */
using UnityEngine;

public class CloseThroughTime : MonoBehaviour
{
	public float time = 3f;

    private void OnEnable()
    {
		Invoke("Close", time);
    }

    private void Close()
    {
		gameObject.SetActive(false);
    }
}
