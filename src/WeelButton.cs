/*
 * When pressed, passes its Start or Stop value to SpinWeelManager's SetState.
 */
using UnityEngine;

public class WeelButton : MonoBehaviour 
{
	public enum Init
	{
		Start,
		Stop,
	}	
	public Init init;
	
	public void SetPress()
	{
		if( SpinWeelManager.instance )
		{
			SpinWeelManager.instance.SetState( init );
		}
	}
}
