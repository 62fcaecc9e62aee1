/*
 * Registers itself as the instance when enabled, and refreshes the score manager's level bar on
 * both enable and start.
 */
using UnityEngine;

public class CentralView : MonoBehaviour
{
	public static CentralView instance;
	
    private void OnEnable()
    {
		instance = this;
		ScoreManager.instance.InitLevelBar();
    }

    void Start()
    {
		ScoreManager.instance.InitLevelBar();
    }
}
