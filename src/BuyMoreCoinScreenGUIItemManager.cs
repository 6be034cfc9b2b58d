using UnityEngine;

/// <summary>
/// Sits on the coin pop-up beside its items manager and hides the rate-app button once the app
/// has been rated.
/// </summary>
public class BuyMoreCoinScreenGUIItemManager : GUIItemsManager
{
	public static BuyMoreCoinScreenGUIItemManager instance;
	public GameObject _rateAppButton;

	void Awake()
	{
		instance = this;
	}

	public void disableRateAppButton()
	{
		_rateAppButton.SetActive(false);
	}
}
