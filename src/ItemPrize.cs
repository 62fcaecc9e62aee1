/*
 * Serializable wrapper holding an array of prize panel entries.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemPrize
{
	public IdentPrizeInPanel[] data;
}
