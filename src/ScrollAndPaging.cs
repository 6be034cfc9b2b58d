using UnityEngine;

/// <summary>
/// Base of the scrolling shop pages. InitScroll initialises the screen and brings up the camera
/// that shows the scroll area ("ScrollCamera(Clone)"), which goes with the page.
/// </summary>
public class ScrollAndPaging : GUIItemsManager
{
	public GameObject _scrollCameraPrefab;

	GameObject mScrollCamera;

	public void InitScroll()
	{
		Init();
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
