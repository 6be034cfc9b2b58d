using UnityEngine;

/// <summary>
/// Scrolls the tournament tree camera so that a given bracket node comes to the middle.
/// </summary>
public class CScrollerScr : MonoBehaviour
{
	public float _fSpeed = 10;

	Vector3 mTarget;
	bool mbMoving;

	public void moveToPosition(Vector3 position)
	{
		mTarget = new Vector3(position.x, position.y, transform.position.z);
		mbMoving = true;
	}

	void Update()
	{
		if (mbMoving)
		{
			transform.position = Vector3.MoveTowards(transform.position, mTarget, _fSpeed * Time.deltaTime);
			mbMoving = transform.position != mTarget;
		}
	}
}
