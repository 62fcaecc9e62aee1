/*
 * Shows HelpGui on a help button press and hides it on a window press.
 */
using UnityEngine;

public class HelpShow : MonoBehaviour 
{
	public GameObject HelpGui;
	
	public void OnHelpButtonpress()
	{
		HelpGui.SetActive(true);
	}	

	public void OnHelpWindowPress()
	{
		HelpGui.SetActive(false);
	}
}
