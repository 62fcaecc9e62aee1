// Stand-in for the NGUI widgets the game uses, which cannot be had here: plain holders of the text,
// sprite name and value that NGUI would draw.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
	private float sliderValue;

	// Kept between 0 and 1, as NGUI keeps it.
	public float value
	{
		get { return this.sliderValue; }
		set { this.sliderValue = Mathf.Clamp01(value); }
	}
}
