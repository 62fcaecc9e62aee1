/*
 * Fills the prize panel's labels with the number held of each prize type and subtype, and records
 * which item is selected for selling. Each OnEnable publishes the instance and refreshes the
 * counts, so opening the panel shows current numbers. PrizeManager.SellPrize refreshes them again
 * after a sale.
 */
using UnityEngine;

public class InitPrizePanelData : MonoBehaviour
{
	public static InitPrizePanelData instance;
	// One ItemPanel for each prize type.
	public ItemPanelCollection Panels;
	public SellPrize SellButton;
	// Marks the selected item.
	public Transform Selection;

	private void OnEnable()
	{
		instance = this;
		this.ShowCounts();
	}

	public void ShowCounts()
	{
		int[][] count = PrizeManager.instance.PrizeCollection.Count;
		for (int i = 0; i < this.Panels.itemPanel.Length; i++)
		{
			ItemPanel panel = this.Panels.itemPanel[i];
			panel.Subtype1.text = count[i][0].ToString();
			panel.Subtype2.text = count[i][1].ToString();
			panel.Subtype3.text = count[i][2].ToString();
			panel.Subtype4.text = count[i][3].ToString();
		}
	}

	public void IdentSelectedPrize(int type, int subType, Transform item)
	{
		this.Selection.position = item.position;
		this.SellButton.Type = type;
		this.SellButton.SubType = subType;
	}
}
