using UnityEngine;

public class EnableDisableGo : MonoBehaviour
{
	public GameObject[] EnableObjects;

	/// <summary>
	/// Switches the listed objects on and off together with this one; an empty slot throws in
	/// OnEnable, while OnDisable skips destroyed entries.
	/// </summary>
	private void OnEnable()
	{
		if (this.EnableObjects.Length > 0)
		{
			GameObject[] array = this.EnableObjects;
			for (int i = 0; i < array.Length; i++)
			{
				GameObject gameObject = array[i];
				gameObject.SetActive(true);
			}
		}
	}
	
	private void OnDisable()
	{
		if (this.EnableObjects.Length > 0)
		{
			GameObject[] array = this.EnableObjects;
			for (int i = 0; i < array.Length; i++)
			{
				GameObject gameObject = array[i];
				if (gameObject)
				{
					gameObject.SetActive(false);
				}
			}
		}
	}
}
