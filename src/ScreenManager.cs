using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads screens by name from its list of screen prefabs, one at a time: the screen on show exits
/// and is destroyed when the next one loads. Sub-screen managers are made from a prefab and show
/// their defaultScreen; their screens report clicks through subScreenDelegate.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public delegate void subScreenDelegateFunction(GUIItem item);

	public GameObject[] _GUIItmManagerArr;
	public string defaultScreen;
	public string userdata = "";
	public string _PersistantObjectState = "";
	/// <summary>
	/// Input group of this manager for ScreenManagerHandler: "mainManager", "subscreen1", ...
	/// </summary>
	public string _groupName = "mainManager";
	public subScreenDelegateFunction subScreenDelegate;

	GUIItemsManager mCurrentScreen;
	List<GameObject> mPersistantObjects = new List<GameObject>();
	bool mInputEnabled = true;
	int mChoice;

	public static List<ScreenManager> s_screenManagers = new List<ScreenManager>();

	void Awake()
	{
		s_screenManagers.RemoveAll(manager => manager == null);
		s_screenManagers.Add(this);
		mChoice = ScreenManagerHandler.Choice;
	}

	void Start()
	{
		if (!string.IsNullOrEmpty(defaultScreen))
		{
			LoadScreen(defaultScreen);
		}
	}

	void OnDestroy()
	{
		s_screenManagers.Remove(this);
	}

	public bool TakesInput
	{
		get { return mInputEnabled && (mChoice == ScreenManagerHandler.Choice || ScreenManagerHandler.IsGroupActive(_groupName)); }
	}

	public void LoadScreen(string name)
	{
		GameObject prefab = null;
		foreach (GameObject screen in _GUIItmManagerArr)
		{
			if (screen != null && screen.name == name)
			{
				prefab = screen;
				break;
			}
		}
		if (prefab == null)
		{
			Debug.LogError("ScreenManager " + gameObject.name + " has no screen " + name);
			return;
		}
		ExitScreens();
		mCurrentScreen = Instantiate(prefab).GetComponent<GUIItemsManager>();
		if (mCurrentScreen != null)
		{
			mCurrentScreen._screenManager = this;
		}
	}

	/// <summary>
	/// The screens on show exit and are destroyed, and so is this manager.
	/// </summary>
	public void closeScreenManager()
	{
		ExitScreens();
		Destroy(gameObject);
	}

	/// <summary>
	/// Every screen this manager shows exits and is then destroyed: the one it loaded last and
	/// any screen made directly that took this manager as its own.
	/// </summary>
	void ExitScreens()
	{
		List<GUIItemsManager> screens = GUIItemsManager.ScreensOf(this);
		if (mCurrentScreen != null && !screens.Contains(mCurrentScreen))
		{
			screens.Add(mCurrentScreen);
		}
		mCurrentScreen = null;
		foreach (GUIItemsManager screen in screens)
		{
			if (screen.meState != eGUI_ITEMS_MANAGER_STATE.Exiting && screen.meState != eGUI_ITEMS_MANAGER_STATE.Exited)
			{
				GameObject screenObj = screen.gameObject;
				screen.onExitCompleteCallBack = delegate { Destroy(screenObj); };
				screen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
			}
		}
	}

	public void EnableInput()
	{
		mInputEnabled = true;
	}

	public void DisableInput()
	{
		mInputEnabled = false;
	}

	public void AddPersistantObject(GameObject obj)
	{
		mPersistantObjects.Add(obj);
	}

	public void RemoveAllPersistantGameObjects()
	{
		foreach (GameObject obj in mPersistantObjects)
		{
			Destroy(obj);
		}
		mPersistantObjects.Clear();
		_PersistantObjectState = "";
	}
}
