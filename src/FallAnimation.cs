/*
 * Moves the object at one unit per second to x 1, 0.3 above its start, then down to y -0.1.
 */
using UnityEngine;

public class FallAnimation : MonoBehaviour {

	private Vector3 finalPosition;
	private float speed;

	void Start()
	{
		finalPosition = new Vector3(1f,transform.position.y + 0.3f,transform.position.z);
		speed = 1f;
	}
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position,finalPosition, speed*Time.deltaTime);
		if(transform.position.Equals(finalPosition))
		{
			// Destroy(this) removes only this script.
			if(transform.position.y < 0)
				Destroy(this);
			finalPosition = new Vector3(1f, -0.1f , transform.position.z);
		}
	}
}
