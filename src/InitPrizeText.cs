/*
 * Writes a fixed prize message into this object's GUIText; calls made before Start has cached the
 * component do nothing.
 */
using UnityEngine;

public class InitPrizeText : MonoBehaviour 
{
	private GUIText component;
	
	void Start () 
	{
		component = GetComponent<GUIText>();
	}	

	public void SetText()
	{
		if( component )
		{
			component.text = "You won XXXX prize! Collect them all";	
		}
	}
}
