/*
 * Registers itself as the static instance on enable and hides both notification indicators.
 */
using UnityEngine;

public class MenuPanelView : MonoBehaviour
{
	public static MenuPanelView instance;
	public GameObject NotifyOn;
	public GameObject NotifyOff;

    private void OnEnable()
    {
		instance = this;
		this.NotifyOn.SetActive(false);
		this.NotifyOff.SetActive(false);
    }
}
