// Stand-in for the ad and social services (Facebook, Game Center, more games, free games), which
// cannot be reached here: each call only reports what it would ask the service for.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	private void Awake()
	{
		instance = this;
	}

	public void PostFacebook()
	{
		Debug.Log("AdManager: post to Facebook");
	}

	public void Showleaderboard()
	{
		Debug.Log("AdManager: show the Game Center leaderboard");
	}

	public void GetData()
	{
		Debug.Log("AdManager: get the Game Center data");
	}

	public void SetMoreGames()
	{
		Debug.Log("AdManager: show more games");
	}

	public void SetFreeGames()
	{
		Debug.Log("AdManager: show free games");
	}
}
