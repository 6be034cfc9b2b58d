using UnityEngine;
using System.Collections;

/// <summary>
/// Slides a menu item from _StartPos to _EndPos (local position) when its screen enters.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour
{
	public Vector3 _StartPos;
	public Vector3 _EndPos;
	public float _fDelay = 0;
	public float _fDuration = 0.25f;
	public bool isPlaying;

	public void beginAnimationWithCallBack()
	{
		isPlaying = true;
		StartCoroutine(Slide());
	}

	IEnumerator Slide()
	{
		transform.localPosition = _StartPos;
		yield return new WaitForSeconds(_fDelay);
		for (float t = 0; t < _fDuration; t += Time.deltaTime)
		{
			transform.localPosition = Vector3.Lerp(_StartPos, _EndPos, t / _fDuration);
			yield return null;
		}
		transform.localPosition = _EndPos;
		isPlaying = false;
	}
}
