using UnityEngine;

public class MoveCamera : MonoBehaviour {															//Camera motion controll
    public float speed;
    public Vector3 dir;

    public static MoveCamera instance;

    public Vector3 targetPos;

    void Start()
    {
        instance = this;
    }
 
	void Update () {
        if(Vector3.Distance(targetPos, transform.position) > 0.1f)
        {
            transform.Translate(dir * speed * Time.deltaTime);

            // The camera stops once it leaves the z range from -11.5 to -5.
            if(transform.position.z >-5 || transform.position.z < -11.5f)
            {
                speed = 0;
            }
        }
	}
}
