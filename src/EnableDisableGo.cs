/*
 * Mirrors its own active state onto a list of objects: enabling turns them all on, and disabling
 * turns off those that still exist.
 */
using UnityEngine;

public class EnableDisableGo : MonoBehaviour
{
	public GameObject[] EnableObjects;

	private void OnEnable()
	{
		if (this.EnableObjects.Length > 0)
		{
			foreach (GameObject enableObject in this.EnableObjects)
			{
				enableObject.SetActive(true);
			}
		}
	}
	
	private void OnDisable()
	{
		if (this.EnableObjects.Length > 0)
		{
			foreach (GameObject enableObject in this.EnableObjects)
			{
				// Skips entries that are null or already destroyed.
				if (enableObject)
				{
					enableObject.SetActive(false);
				}
			}
		}
	}
}
