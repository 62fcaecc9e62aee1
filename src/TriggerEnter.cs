/*
 * When any collider enters this trigger, its object's name is parsed as an integer and sent to
 * ScoreManager and SpinWeelManager, once DetectColliderOnce is true.
 */
using UnityEngine;

public class TriggerEnter : MonoBehaviour 
{
    public static bool DetectColliderOnce = false;
	
    void Start () 
    {
       DetectColliderOnce = true;
	}
	
	void Update () 
    {
	
	}

    void OnTriggerEnter(Collider Coll)
    {
        if(DetectColliderOnce)
        {
            // int.Parse throws on a non-numeric name, so every object that can enter must have a
            // numeric name.
            int _scoreValue = int.Parse(Coll.gameObject.name);
			if(ScoreManager.instance)
			{
			    ScoreManager.instance.SetPartyCoinsCount(_scoreValue);
			}
			if(SpinWeelManager.instance)
			{
			 SpinWeelManager.instance.ViewText(_scoreValue);
			}
		}
    }
}
