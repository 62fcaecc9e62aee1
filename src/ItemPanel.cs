/*
 * Serializable group of UI references for one panel item: four subtype labels with matching
 * background sprites, plus six bonus sprites.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemPanel
{
	public UILabel Subtype1;
	public UILabel Subtype2;
	public UILabel Subtype3;
	public UILabel Subtype4;
	public UISprite BackgrountSubtypeText1;
	public UISprite BackgrountSubtypeText2;
	public UISprite BackgrountSubtypeText3;
	public UISprite BackgrountSubtypeText4;
	public UISprite Bonus1;
	public UISprite Bonus2;
	public UISprite Bonus3;
	public UISprite Bonus4;
	public UISprite Bonus5;
	public UISprite Bonus6;
}
