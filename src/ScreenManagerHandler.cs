using UnityEngine;

/// <summary>
/// Chooses which groups of screen managers take input while pop-ups come and go, and hands the
/// back key to the screen on top.
/// </summary>
public class ScreenManagerHandler : MonoBehaviour
{
	static string[] s_activeGroups;

	/// <summary>
	/// Counts the choices of groups; a screen manager made after the last choice is not held by it.
	/// </summary>
	public static int Choice { get; private set; }

	void Awake()
	{
		s_activeGroups = null;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GUIItemsManager.SendBackButton();
		}
	}

	/// <summary>
	/// Input goes to the managers of the named groups only; those get their input back.
	/// </summary>
	public void SetActiveScreenManagerGroup(string[] names)
	{
		s_activeGroups = names;
		Choice++;
		foreach (ScreenManager manager in ScreenManager.s_screenManagers)
		{
			if (System.Array.IndexOf(names, manager._groupName) >= 0)
			{
				manager.EnableInput();
			}
		}
	}

	/// <summary>
	/// A group takes input when no groups were chosen, when it is chosen, or when no manager of
	/// the chosen groups is left.
	/// </summary>
	public static bool IsGroupActive(string group)
	{
		if (s_activeGroups == null || System.Array.IndexOf(s_activeGroups, group) >= 0)
		{
			return true;
		}
		foreach (ScreenManager manager in ScreenManager.s_screenManagers)
		{
			if (manager != null && System.Array.IndexOf(s_activeGroups, manager._groupName) >= 0)
			{
				return false;
			}
		}
		return true;
	}
}
