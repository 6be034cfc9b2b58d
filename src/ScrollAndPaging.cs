using UnityEngine;

/// <summary>
/// Base of the scrolling shop pages. InitScroll initialises the screen and brings up the camera
/// that shows the scroll area ("ScrollCamera(Clone)"), which goes with the page. A page made
/// directly from a screen manager's list (a shop tab) belongs to the newest manager that lists it,
/// and closes with it.
/// </summary>
public class ScrollAndPaging : GUIItemsManager
{
	public GameObject _scrollCameraPrefab;

	GameObject mScrollCamera;

	public void InitScroll()
	{
		Init();
		if (_screenManager == null)
		{
			string prefabName = name.Replace("(Clone)", "");
			foreach (ScreenManager manager in ScreenManager.s_screenManagers)
			{
				if (manager._GUIItmManagerArr != null && System.Array.Exists(manager._GUIItmManagerArr, screen => screen != null && screen.name == prefabName))
				{
					_screenManager = manager;
				}
			}
		}
		if (_scrollCameraPrefab != null)
		{
			mScrollCamera = Instantiate(_scrollCameraPrefab);
		}
	}

	void OnDestroy()
	{
		if (mScrollCamera != null)
		{
			Destroy(mScrollCamera);
		}
	}
}
