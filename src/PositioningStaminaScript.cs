/*
 * Scales this object's x position by a resolution multiplier once in Awake, before any Start runs.
 */
using UnityEngine;

public class PositioningStaminaScript : MonoBehaviour							//Script for staminabar positioning
{
	private float mfResMultiplier = 1.0f;

	private float mfCurrentResolution;

	void Awake()
	{
		Vector3 vPosition = this.gameObject.transform.position;
		vPosition.x *= mfResMultiplier;
		this.gameObject.transform.position = vPosition;
	}
}
