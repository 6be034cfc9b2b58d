/*
 * Draws a score label with OnGUI that fades and climbs. Its x is the spawn position projected
 * through the main camera, and its y starts 100 pixels below screen centre and rises 150 pixels
 * per second.
 */
using UnityEngine;


public class Point : MonoBehaviour {										//Change 3D points to 2D points

	public float Point1; // points text value
	private float GetHitEffect;
	private float targY;
	public Vector3 PointPosition; // position of ball
	public GUIStyle pointstyle;

	private Color tempColor;
	private Color initialColor;

	public Camera camerachild;


	// Use this for initialization
	void Start () {
        // GUI.color is global, so this alpha of 1 also applies to other OnGUI drawing that
        // follows.
        initialColor = GUI.color;
        initialColor.a = 1f;
        GUI.color = initialColor;
        targY = Screen.height / 2 + 100;
        PointPosition = transform.position;
		camerachild = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
        tempColor = GUI.color;
	}

	void OnGUI () {
        

        if (tempColor.a > 0.0f)
        {
            // OnGUI can run several times per frame, so the fade follows the number of GUI events,
            // not time: 200 calls take alpha from 1 to 0.
            tempColor.a -= 0.005f;
            GUI.color = tempColor;
        }

        else if (tempColor.a <= 0f)
        {
            tempColor.a = 0f;
            GUI.color = tempColor;
        }


		GUI.Label (new Rect (camerachild.WorldToScreenPoint(PointPosition).x, targY - 20, 140, 140), Point1.ToString (), pointstyle);
	}

    void Update()
    {
        targY = targY - (Time.deltaTime * 150);
   
    }

}
