/*
 * Moves the object in myTransform around a slightly tilted loop centred at (0, 0.7, 0) and keeps
 * it aimed at (0, 0.5, 10). Start places it at (0, 0.7, -3). Each fixed step then advances the
 * orbit angle and recomputes the position.
 */
using UnityEngine;

public class GUICamRot : MonoBehaviour {

	public Transform myTransform;
	Vector3 startposition;
	Vector3 ellipseCenter;
	float startAngle;
	public static GUICamRot instance;
	void Start () {
        instance = this;
		startposition=new Vector3(0,0.7f,-3f);
		startAngle=0;
		ellipseCenter=new Vector3(0,0.7f,0);
		myTransform.position=startposition;
	}
	
	float camSpeed=7f;
	void FixedUpdate () {
		startAngle+=camSpeed*Time.deltaTime;
		if(startAngle>360)
		{
			startAngle=0;
		}
		Vector3 vec=Quaternion.Euler(5,startAngle,1)*Vector3.right;
		// The divisor gives a radius of 30/sqrt(36cos²+25sin²), which makes the path an ellipse.
		// At 0° it is 30/6 = 5 units, and at 90° it is 30/5 = 6 units.
		myTransform.position= ellipseCenter+vec* (30/Mathf.Sqrt(6*Mathf.Cos(Mathf.Deg2Rad*startAngle)*(6*Mathf.Cos(Mathf.Deg2Rad*startAngle))+5*Mathf.Sin(Mathf.Deg2Rad*startAngle)*(5*Mathf.Sin(Mathf.Deg2Rad*startAngle))));
        myTransform.rotation = Quaternion.LookRotation(new Vector3(0 , 0.5f , 10) - myTransform.position);
	}
}
