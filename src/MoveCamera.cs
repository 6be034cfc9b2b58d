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

            // This test can never be true, because z cannot be above -5 and below -11.5 at once,
            // so speed is never zeroed here.
            if(transform.position.z >-5 && transform.position.z < -11.5f)
            {
                speed = 0;
            }
        }
	}
}
