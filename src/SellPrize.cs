/*
 * Passes this button's Type and SubType, set from code, to PrizeManager to sell that prize.
 */
using UnityEngine;

public class SellPrize : MonoBehaviour 
{
	[HideInInspector]
	public int Type;
	[HideInInspector]
	public int SubType;
	
	public void SetPress()
	{
		if( PrizeManager.instance )
		{
			PrizeManager.instance.SellPrize( Type, SubType );
		}
	}
}
