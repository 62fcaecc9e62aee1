/*
 * Tags a panel entry with a prize type and subtype. When its action runs, it passes both as
 * integers, together with its transform, to the prize panel data instance, if one exists.
 */
using UnityEngine;

public class IdentPrizeInPanel : MonoBehaviour
{
	public enum PrizeType
	{
		Prize1,
		Prize2,
		Prize3,
		Prize4,
		Prize5,
		Prize6,
		Prize7,
		Prize8,
		Prize9,
		Prize10
	}

	public enum PrizeSubType
	{
		PrizeSub_1,
		PrizeSub_2,
		PrizeSub_3,
		PrizeSub_4
	}
	
	public PrizeType prizeType;
	public PrizeSubType prizeSubType;
	private bool fSet;
	
	private void OnEnable()
	{
		if (!this.fSet)
		{
			this.fSet = true;
		}
	}
	
	public void prizesAction()
	{
		if (InitPrizePanelData.instance)
		{
			InitPrizePanelData.instance.IdentSelectedPrize((int)this.prizeType, (int)this.prizeSubType, base.transform);
		}
	}
}
