/*
 * Spawns a ball every generationTime seconds and launches it toward a random x between x1 and x2
 * on the line y = 0, z = 0. generateBall() solves for a launch speed at a fixed elevation, turns
 * the velocity toward the target and passes the ball to userInput.
 */
using UnityEngine;

public class machineScripts : MonoBehaviour {													//Machine shooting ball using mouse click

	public GameObject machineBall;
	public Vector3 machineBallGenerationPos;
	public GameObject target;

	Vector3 pos;
	Vector3 dir1;
	Vector3 dir;
	float angle1;
	float range;
	float t;
    public float x1, x2;

    public float generationTime;

    public Vector3 ballvelocityMachine;
    public Vector3 ballpositionAISide;
    Vector3 randomPosition;

    public Vector3 cameraMoveZpos;

    public static machineScripts instance;

    public float generationDifference;

    public int ballNo = 0, previousBallNo = 0;


    // Use this for initialization
    void Start () {
        instance = this;
    }

    // Update is called once per frame
    void Update () {
        generationDifference += Time.deltaTime;
        if(generationDifference >= generationTime)
        {
            generateBall();

            // Any time past generationTime is dropped when the counter resets, so intervals never
            // catch up.
            generationDifference = 0;
        }
    }

    public void generateBall()
    {
        ballNo++;
        previousBallNo = ballNo - 1;
        target = Instantiate(machineBall, machineBallGenerationPos, Quaternion.identity);

        randomPosition = new Vector3(Random.Range(x1, x2), 0.0f, 0.0f);


        // t is the launch elevation in degrees; it is used by the speed formula and by the pitch
        // rotation below.
        t = Random.Range(7, 8);


        dir = (randomPosition - target.transform.position).normalized;
        pos = new Vector3(randomPosition.x, target.transform.position.y, randomPosition.z);

        // dir1 is the level direction to the target, and angle1 is how far the straight line to
        // the target dips below it.
        dir1 = (pos - target.transform.position).normalized;
        angle1 = Vector3.Angle(dir1, dir);
        range = Vector3.Distance(target.transform.position, randomPosition);

        float num1, b, vy;
        num1 = range * Mathf.Abs(Physics.gravity.y) * Mathf.Cos(angle1 * Mathf.Deg2Rad) * Mathf.Cos(angle1 * Mathf.Deg2Rad);
        b = Mathf.Sin(Mathf.Deg2Rad * (2 * t + angle1)) + Mathf.Sin(angle1 * Mathf.Deg2Rad);
        // vy is the full launch speed, not a vertical part. If b is zero or negative, the square
        // root gives infinity or NaN.
        vy = Mathf.Sqrt(num1 / b);

        target.GetComponent<Rigidbody>().isKinematic = false;
        target.GetComponent<Rigidbody>().useGravity = true;

        float initAngle = Vector3.Angle(Vector3.forward, dir1);
        // The sign of the cross product gives a signed yaw: a target along +x gives +90 and one
        // along −x gives −90.
        initAngle = (Vector3.Cross(Vector3.forward, dir1).y > 0) ? initAngle : -initAngle;

        Vector3 velvector;
        // A negative x rotation tilts forward upward by t degrees, and the yaw is applied after
        // it.
        velvector = Quaternion.Euler(-t, 0, 0) * Vector3.forward;
        velvector = Quaternion.Euler(0, initAngle, 0) * velvector;
        target.GetComponent<Rigidbody>().velocity = velvector * vy;
        ballvelocityMachine = target.GetComponent<Rigidbody>().velocity;



        userInput.instance.AssignNewBall1(target);



    }
}
