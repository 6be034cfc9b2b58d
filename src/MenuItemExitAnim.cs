using UnityEngine;
using System.Collections;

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
		StartCoroutine(Slide());
	}

	IEnumerator Slide()
	{
		Vector3 start = transform.localPosition;
		yield return new WaitForSeconds(_fDelay);
		for (float t = 0; t < _fDuration; t += Time.deltaTime)
		{
			transform.localPosition = Vector3.Lerp(start, _EndPos, t / _fDuration);
			yield return null;
		}
		transform.localPosition = _EndPos;
		isPlaying = false;
	}
}
