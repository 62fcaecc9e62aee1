/*
 * While enabled, sets GameManager's mode by casting setMode's numeric value, so both enums must
 * list their values in the same order. Disabling sets the mode back to Playing.
 */
using UnityEngine;

public class SetGameMode : MonoBehaviour 
{
	public enum SetMode
	{
		Welcome,
		Playing,
		ViewMenu,
	}
	public SetMode setMode;
	
	void OnEnable () 
	{
		if( GameManager.instance )
		{
			GameManager.instance.gameMode = ( GameManager.GameMode ) setMode;
		}
	}
	
	void OnDisable () 
	{
		if( GameManager.instance )
		{
			GameManager.instance.gameMode = GameManager.GameMode.Playing;
		}
	}
}
