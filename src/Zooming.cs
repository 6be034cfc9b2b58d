using UnityEngine;

/// <summary>
/// Pulses an item: it grows to _zoomScale times its size and back, then rests _btwAnimationDelay
/// seconds before the next pulse.
/// </summary>
public class Zooming : MonoBehaviour
{
	public float _zoomScale = 1.2f;
	public float _fPulseTime = 0.5f;
	public float _btwAnimationDelay = 0.5f;

	Vector3 mDefaultScale;
	float mTimer;

	void Awake()
	{
		mDefaultScale = transform.localScale;
	}

	void Update()
	{
		mTimer += Time.deltaTime;
		if (mTimer < _fPulseTime)
		{
			float zoom = 1 + (_zoomScale - 1) * Mathf.Sin(Mathf.PI * mTimer / _fPulseTime);
			transform.localScale = mDefaultScale * zoom;
		}
		else
		{
			transform.localScale = mDefaultScale;
			if (mTimer >= _fPulseTime + _btwAnimationDelay)
			{
				mTimer = 0;
			}
		}
	}

	public void SetDefaultScale()
	{
		transform.localScale = mDefaultScale;
	}
}
