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
		StartCoroutine(Slide(transform, _StartPos, _EndPos, _fDelay, _fDuration, delegate { isPlaying = false; }));
	}

	/// <summary>
	/// Moves the item from one local position to another after a delay, then calls done.
	/// </summary>
	public static IEnumerator Slide(Transform item, Vector3 from, Vector3 to, float delay, float duration, System.Action done)
	{
		item.localPosition = from;
		yield return new WaitForSeconds(delay);
		for (float t = 0; t < duration; t += Time.deltaTime)
		{
			item.localPosition = Vector3.Lerp(from, to, t / duration);
			yield return null;
		}
		item.localPosition = to;
		done();
	}
}
