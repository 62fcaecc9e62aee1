/*
 * Serializable wrapper around an array of item panels, kept in one field.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemPanelCollection
{
	public ItemPanel[] itemPanel;
}
