using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Idle,
	Entering,
	Settled,
	Exiting,
	Exited
}

public enum eGUI_ITEM_TYPE
{
	Image,
	Text,
	Button
}

/// <summary>
/// Base of every screen. Init adopts the child GUIItems, plays their entry animations and then
/// settles; setting State to Exiting plays the exit animations and then calls back. Clicks on the
/// items come in through OnSelectedEvent, the back key through OnBackButton.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public delegate void actionComplete();

	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState;
	public actionComplete onExitCompleteCallBack;

	List<GUIItem> _items = new List<GUIItem>();
	List<GUIItem> _tabButtons = new List<GUIItem>();

	// Managers in the order they were initialised; the newest live one gets the back key.
	static List<GUIItemsManager> s_managers = new List<GUIItemsManager>();

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			if (value == eGUI_ITEMS_MANAGER_STATE.Exiting && meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
			{
				meState = value;
				StartCoroutine(PlayExitAnimation());
			}
			else
			{
				meState = value;
			}
		}
	}

	/// <summary>
	/// True while the screen manager that owns this screen takes input. A screen made without a
	/// screen manager always takes input.
	/// </summary>
	public bool TakesInput
	{
		get { return _screenManager == null || _screenManager.TakesInput; }
	}

	/// <summary>
	/// Called by every screen first thing in Start.
	/// </summary>
	public void Init()
	{
		_items.Clear();
		foreach (GUIItem item in GetComponentsInChildren<GUIItem>(true))
		{
			item._guiItemsManager = this;
			_items.Add(item);
		}
		s_managers.Remove(this);
		s_managers.Add(this);
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine(PlayEntryAnimation());
	}

	IEnumerator PlayEntryAnimation()
	{
		List<MenuItemEntryAnim> anims = new List<MenuItemEntryAnim>();
		foreach (GUIItem item in _items)
		{
			MenuItemEntryAnim anim = item.GetComponent<MenuItemEntryAnim>();
			if (anim != null && item.gameObject.activeInHierarchy)
			{
				anim.beginAnimationWithCallBack();
				anims.Add(anim);
			}
		}
		// The subclass finishes its own Start before the screen settles.
		yield return null;
		while (anims.Exists(a => a != null && a.isPlaying))
		{
			yield return null;
		}
		if (meState == eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
	}

	IEnumerator PlayExitAnimation()
	{
		List<MenuItemExitAnim> anims = new List<MenuItemExitAnim>();
		foreach (GUIItem item in _items)
		{
			MenuItemExitAnim anim = item != null ? item.GetComponent<MenuItemExitAnim>() : null;
			if (anim != null && item.gameObject.activeInHierarchy)
			{
				anim.beginAnimation();
				anims.Add(anim);
			}
		}
		yield return null;
		while (anims.Exists(a => a != null && a.isPlaying))
		{
			yield return null;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Exited;
		OnExitAnimationCompleted();
		if (onExitCompleteCallBack != null)
		{
			onExitCompleteCallBack();
		}
	}

	/// <summary>
	/// For pop-ups that close themselves: exits after the given time on show, then is destroyed.
	/// </summary>
	protected void CloseAfter(float seconds)
	{
		StartCoroutine(CloseAfterDelay(seconds));
	}

	IEnumerator CloseAfterDelay(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		onExitCompleteCallBack = delegate { Destroy(gameObject); };
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}

	public static List<GUIItemsManager> ScreensOf(ScreenManager screenManager)
	{
		s_managers.RemoveAll(m => m == null);
		return s_managers.FindAll(m => m._screenManager == screenManager);
	}

	/// <summary>
	/// Hands the back key to the newest live screen that handles it and takes input, once it has
	/// settled; screens that do not handle it (pop-ups that only show something) let it through.
	/// </summary>
	public static void SendBackButton()
	{
		s_managers.RemoveAll(m => m == null);
		for (int i = s_managers.Count - 1; i >= 0; i--)
		{
			GUIItemsManager manager = s_managers[i];
			bool handlesBack = manager.GetType().GetMethod("OnBackButton").DeclaringType != typeof(GUIItemsManager);
			if (handlesBack && manager.isActiveAndEnabled && manager.TakesInput)
			{
				if (manager.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
				{
					manager.OnBackButton();
				}
				return;
			}
		}
	}

	public void setAsTabButton(string name)
	{
		foreach (GUIItem item in GetComponentsInChildren<GUIItem>(true))
		{
			if (item.name == name)
			{
				_tabButtons.Add(item);
				return;
			}
		}
	}

	/// <summary>
	/// Shows the tab button at index (in setAsTabButton order) in its selected or normal state.
	/// </summary>
	public void setTabButtonActive(int index, bool active)
	{
		if (index < 0 || index >= _tabButtons.Count || _tabButtons[index] == null)
		{
			return;
		}
		GUIItemButton button = _tabButtons[index].GetComponent<GUIItemButton>();
		if (button != null)
		{
			button.SetSelected(active);
		}
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	public virtual void OnBackButton()
	{
	}
}
