/*
 * Copies this component's enabled state into the static g_fShow flag, and the component is kept
 * across scene loads.
 */
using UnityEngine;

public class InfoViewPanel : MonoBehaviour 
{
	public static bool g_fShow = true;
	void Start () 
	{
		DontDestroyOnLoad(this);
	}

	void Update () 
	{
	
	}
	void OnEnable()
	{
		g_fShow = true;
	}
	void OnDisable()
	{
		g_fShow = false;
	}
}
