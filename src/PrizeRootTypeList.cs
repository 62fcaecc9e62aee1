using System;

// How many prizes are held: Count[prize type][prize subtype].
[Serializable]
public class PrizeRootTypeList
{
	public int[][] Count = new int[10][];

	public PrizeRootTypeList()
	{
		for (int i = 0; i < this.Count.Length; i++)
		{
			this.Count[i] = new int[4];
		}
	}
}
