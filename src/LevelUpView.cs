/*
 * Checks every frame and hides its object while the game manager is in menu view mode.
 */
using UnityEngine;

public class LevelUpView : MonoBehaviour
{
	private void OnEnable()
    {
    }
	
	private void Update()
	{
		if (GameManager.instance.gameMode == GameManager.GameMode.ViewMenu)
		{
			// Once the object is inactive, Update stops running, so this script cannot reactivate
			// its own object.
			base.gameObject.SetActive(false);
		}
		else
		{
			base.gameObject.SetActive(true);
		}
	}
}
