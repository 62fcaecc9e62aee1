/*
 * Sends a menu button press to AdManager according to the button's buttonState, and does nothing
 * when there is no AdManager instance.
 */
using UnityEngine;

public class MenuPanelButton : MonoBehaviour 
{
	public enum ButtonState
	{
		Facebook,
		MoreGames,
		GameCenter,
		NotifyOn,
		NotifyOff,
	}	
	public ButtonState buttonState;
	
	public void SetPress()
	{
		if( AdManager.instance )
		{
			switch( buttonState )
			{
				case ButtonState.Facebook:
						AdManager.instance.PostFacebook();
						break;
				// Game Center opens the leaderboard first and then requests data.
				case ButtonState.GameCenter:
						AdManager.instance.Showleaderboard();
						AdManager.instance.GetData();
						break;
				case ButtonState.MoreGames:
						AdManager.instance.SetMoreGames();
						break;
			}
		}
		
		
	}
}
