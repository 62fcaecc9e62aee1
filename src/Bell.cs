/*
 * Drives a slider-based shake meter. A press spends 0.3 of the slider when it is above 0.33,
 * vibrating the main bet through the game manager and playing a shake sound. Each check adds a
 * tiny amount back, and the effect object is shown while the value stays above 0.33.
 */
using UnityEngine;

public class Bell : MonoBehaviour
{
	private GameManager gameManager;
	public UISlider IndicatorSlider;
	public GameObject Effect;
	private float scale;
	private float startScale = 0.0001f;
	public float SpeedDecrement = 5f;
	private bool initScale;

	private void Awake()
	{
		this.gameManager = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
		if (this.gameManager == null)
		{
			Debug.LogError("GameManager is not found!");
		}
		if (this.IndicatorSlider == null)
		{
			Debug.LogError("Indicator is not assigned!");
		}
	}

	public void SetPress()
	{
		if (this.IndicatorSlider.value > 0.33f)
		{
			this.gameManager.VibroCollisionCount = 20;
			this.gameManager.VibrateMainBet();
			this.Decrement();
			if (SoundManager.instance)
			{
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_Shake, base.transform.position);
			}
		}
	}

	public void CheckBell()
	{
		this.Increment();
	}

	private void Decrement()
	{
		if (!this.initScale)
		{
			this.initScale = true;
		}
		this.scale = this.IndicatorSlider.value;
		// Example: a slider at 0.5 drops to 0.2, which is at or below 0.33, so the effect is
		// switched off.
		this.scale -= 0.3f;
		if (this.scale > 0.33f)
		{
			if (!this.Effect.activeSelf)
			{
				this.Effect.SetActive(true);
			}
		}
		else
		{
			this.Effect.SetActive(false);
		}
		this.IndicatorSlider.value = this.scale;
	}

	private void Increment()
	{
		this.scale = this.IndicatorSlider.value;
		// startScale is 0.0001, so each call adds only 0.000033, and about 10000 calls are needed
		// to add 0.33.
		this.scale += 0.33f * this.startScale;
		if (this.scale > 0.33f)
		{
			this.Effect.SetActive(true);
		}
		this.IndicatorSlider.value = this.scale;
	}
}
