/*
 * Sends a FreeGames press to AdManager. A MoreCoins press makes no call, and nothing happens
 * without an AdManager instance.
 */
using UnityEngine;

public class RightMenuButton : MonoBehaviour 
{
	public enum RB_State
	{
		FreeGames,
		MoreCoins,
	}	
	public RB_State state;
	
	public void SetPress()
	{
		if( AdManager.instance )
		{
			switch( state )
			{
				case RB_State.FreeGames:
						AdManager.instance.SetFreeGames();
						break;
				case RB_State.MoreCoins:
						break;
			}
		}
	}
}
