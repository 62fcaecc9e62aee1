/*
 * Reduces a width and height to an aspect ratio by searching for the smallest whole multiplier
 * that turns the width-to-height ratio into a near-whole number. It returns that product, rounded
 * to two decimals, as x and the multiplier as y. The four overloads share one loop; two take a
 * Vector2, and two can also log the result.
 */
using System;
using UnityEngine;

public static class AspectRatio
{
	public static Vector2 GetAspectRatio(int x, int y)
	{
		float ratio = (float)x / y;
		int multiplier = 0;
		// Example: 1920x1080 gives a ratio of 1.777…; multipliers 1 to 8 give non-whole products
		// such as 1.78 and 14.22, and at 9 the product rounds to 16.00, so the result is (16, 9).
		do
		{
			multiplier++;
		}
		while (Math.Round(ratio * multiplier, 2) != Mathf.RoundToInt(ratio * multiplier));
		return new Vector2((float)Math.Round(ratio * multiplier, 2), multiplier);
	}

	public static Vector2 GetAspectRatio(Vector2 xy)
	{
		float ratio = xy.x / xy.y;
		int multiplier = 0;
		do
		{
			multiplier++;
		}
		while (Math.Round(ratio * multiplier, 2) != Mathf.RoundToInt(ratio * multiplier));
		return new Vector2((float)Math.Round(ratio * multiplier, 2), multiplier);
	}

	public static Vector2 GetAspectRatio(int x, int y, bool debug)
	{
		float ratio = (float)x / y;
		int multiplier = 0;
		do
		{
			multiplier++;
		}
		while (Math.Round(ratio * multiplier, 2) != Mathf.RoundToInt(ratio * multiplier));
		if (debug)
		{
			UnityEngine.Debug.Log("Aspect ratio is " + (ratio * multiplier).ToString() + ":" + multiplier + " (Resolution: " + x + "x" + y + ")");
		}
		return new Vector2((float)Math.Round(ratio * multiplier, 2), multiplier);
	}

	public static Vector2 GetAspectRatio(Vector2 xy, bool debug)
	{
		float ratio = xy.x / xy.y;
		int multiplier = 0;
		do
		{
			multiplier++;
		}
		while (Math.Round(ratio * multiplier, 2) != Mathf.RoundToInt(ratio * multiplier));
		if (debug)
		{
			UnityEngine.Debug.Log("Aspect ratio is " + (ratio * multiplier) + ":" + multiplier + " (Resolution: " + xy.x + "x" + xy.y + ")");
		}
		return new Vector2((float)Math.Round(ratio * multiplier, 2), multiplier);
	}
}
