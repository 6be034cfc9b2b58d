/*
 * Keeps the stadium, difficulty and match-length choices as numbers 1 to 3 and mirrors them on
 * nine tab buttons, registered in tabNames order so that a name's position in tabNames is also its
 * tab button index. Clicks count only once the screen has settled. A tab click is looked up in
 * tabNames, changes one choice and repaints every tab. Play passes "GameAreaScreen" to the loading
 * screen through userdata.
 */
using UnityEngine;

/// <summary>
/// Exhibition set-up: stadium, difficulty and match length. Play hands the choice to the loading
/// screen, which starts the match. A stadium not bought yet shows the locked pop-up.
/// </summary>
public class DiffScreenGUIItemsManager : GUIItemsManager
{
	public static DiffScreenGUIItemsManager instance;

	public int selectedStadium = 1;
	public int selectedDifficulty = 1;
	public int selectedMatch = 1;

	public GameObject SubScreenPrefab;
	ScreenManager _subScreenManager;

	/// <summary>
	/// Order matters: index / 3 picks the group (stadium, difficulty, match) and index % 3 + 1
	/// picks the choice.
	/// </summary>
	static readonly string[] tabNames = { "Stadium1", "Stadium2", "Stadium3", "Difficulty1", "Difficulty2", "Difficulty3", "Match1", "Match2", "Match3" };

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Init();
		_screenManager = GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
		foreach (string tabName in tabNames)
		{
			setAsTabButton(tabName);
		}
		ShowSelection();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return;
		}
		int index = System.Array.IndexOf(tabNames, item.name);
		if (index >= 0)
		{
			SoundManager.instance.NormalButtonSoundEvent();
			// For example, "Difficulty2" sits at index 4, giving choice 2 in the difficulty group.
			int choice = index % 3 + 1;
			if (index < 3)
			{
				// Stadium 2 (West Side Court) is bought as stadium3Value, stadium 3 (Staples
				// Arena) as stadium2Value.
				if ((choice == 2 && gameManager.instance.stadium3Value == 0) || (choice == 3 && gameManager.instance.stadium2Value == 0))
				{
					// The stadium choice stays unchanged and the tabs are not repainted.
					ShowLocked();
					return;
				}
				selectedStadium = choice;
			}
			else if (index < 6)
			{
				selectedDifficulty = choice;
			}
			else
			{
				selectedMatch = choice;
			}
			ShowSelection();
		}
		else if (item.name == "PlayButton")
		{
			SoundManager.instance.NormalButtonSoundEvent();
			_screenManager.userdata = "GameAreaScreen";
			_screenManager.LoadScreen("LoadingEvlatecScreen");
		}
		else if (item.name == "BackButton")
		{
			OnBackButton();
		}
	}

	public override void OnBackButton()
	{
		SoundManager.instance.NormalButtonSoundEvent();
		_screenManager.LoadScreen("HomeScreenButton");
	}

	void ShowSelection()
	{
		for (int i = 0; i < tabNames.Length; i++)
		{
			int selected = i < 3 ? selectedStadium : (i < 6 ? selectedDifficulty : selectedMatch);
			// The tab at i = 7 ("Match2") shows as selected only while selectedMatch is 2.
			setTabButtonActive(i, i % 3 + 1 == selected);
		}
	}

	void ShowLocked()
	{
		GameObject tempObj = Instantiate(SubScreenPrefab);
		_subScreenManager = tempObj.GetComponent<ScreenManager>();
		_subScreenManager.subScreenDelegate = LockedScreenClosed;
		// The sub-screen manager's Start runs after this method, so it loads "LockedScreen" from
		// the value set here.
		_subScreenManager.defaultScreen = "LockedScreen";
	}

	void LockedScreenClosed(GUIItem item)
	{
		SoundManager.instance.NormalButtonSoundEvent();
		_subScreenManager.closeScreenManager();
		// A click on the locked screen closes its whole sub-screen manager.
		_subScreenManager.subScreenDelegate = null;
	}
}
