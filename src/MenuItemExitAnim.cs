using UnityEngine;

/// <summary>
/// Slides a menu item from where it stands to _EndPos (local position) when its screen exits.
/// </summary>
public class MenuItemExitAnim : MonoBehaviour
{
	public Vector3 _EndPos;
	public float _fDelay = 0;
	public float _fDuration = 0.25f;
	public bool isPlaying;

	public void beginAnimation()
	{
		isPlaying = true;
		StartCoroutine(MenuItemEntryAnim.Slide(transform, transform.localPosition, _EndPos, _fDelay, _fDuration, delegate { isPlaying = false; }));
	}
}
