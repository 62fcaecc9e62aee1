using System;
using UnityEngine;

public static class AspectRatio
{
	/// <summary>
	/// Finds the smallest integer multiplier that makes width/height whole to two decimals, e.g.
	/// 1920x1080 gives 1.777...; times 9 is 16.0, so the result is (16, 9). A zero height gives an
	/// infinite ratio and the loop never ends.
	/// </summary>
	public static Vector2 GetAspectRatio(int x, int y)
	{
		float num = (float)x / (float)y;
		int num2 = 0;
		do
		{
			num2++;
		}
		while (Math.Round((double)(num * (float)num2), 2) != (double)Mathf.RoundToInt(num * (float)num2));
		return new Vector2((float)Math.Round((double)(num * (float)num2), 2), (float)num2);
	}

	public static Vector2 GetAspectRatio(Vector2 xy)
	{
		float num = xy.x / xy.y;
		int num2 = 0;
		do
		{
			num2++;
		}
		while (Math.Round((double)(num * (float)num2), 2) != (double)Mathf.RoundToInt(num * (float)num2));
		return new Vector2((float)Math.Round((double)(num * (float)num2), 2), (float)num2);
	}

	/// <summary>
	/// Same search as the other overloads; debug only adds a log line and does not change the
	/// result.
	/// </summary>
	public static Vector2 GetAspectRatio(int x, int y, bool debug)
	{
		float num = (float)x / (float)y;
		int num2 = 0;
		do
		{
			num2++;
		}
		while (Math.Round((double)(num * (float)num2), 2) != (double)Mathf.RoundToInt(num * (float)num2));
		if (debug)
		{
			UnityEngine.Debug.Log("Aspect ratio is " + (num * (float)num2).ToString() + ":" + num2 + " (Resolution: " + x + "x" + y + ")");
		}
		return new Vector2((float)Math.Round((double)(num * (float)num2), 2), (float)num2);
	}

	public static Vector2 GetAspectRatio(Vector2 xy, bool debug)
	{
		float num = xy.x / xy.y;
		int num2 = 0;
		do
		{
			num2++;
		}
		while (Math.Round((double)(num * (float)num2), 2) != (double)Mathf.RoundToInt(num * (float)num2));
		if (debug)
		{
			UnityEngine.Debug.Log("Aspect ratio is " + (num * (float)num2) + ":" + num2 + " (Resolution: " + xy.x + "x" + xy.y + ")");
		}
		return new Vector2((float)Math.Round((double)(num * (float)num2), 2), (float)num2);
	}
}
