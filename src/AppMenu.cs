/*
 * Keeps one menu object alive across scene loads and exposes the most recently awakened one
 * through a static instance.
 */
using UnityEngine;

public class AppMenu : MonoBehaviour {
	
	public static AppMenu instance = null;
	public static string UserName = "Anonymous";
	
	void Awake () {
		instance = this;
		DontDestroyOnLoad(this);
	}
	
	// Use this for initialization
	void Start () 
	{
		Debug.Log("Unity : AppMenu.Start()");
	}
	
	public void ShowPromotion()
	{
	}
}
