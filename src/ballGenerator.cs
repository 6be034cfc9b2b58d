/*
 * Spawns the ball for each serve and eases the main camera toward the serving side.
 * generateBallTraining places the player's ball at once. generateBallaiServe places the AI's ball,
 * moves the AI beside it and arms a timer that Update turns into AIController.aiServe. The static
 * serveCount and aiserveCount are read here and by the AI scripts for parity to alternate sides,
 * and camPositionGame is refreshed each frame for AIController's aiming.
 */
using UnityEngine;

public class ballGenerator : MonoBehaviour {
    public GameObject trainingBall;
    public GameObject ball;
    public Transform generationPoint;
    public GameObject serveobject;
    public GameObject serveobject1;
    public Vector3 generationPointPosition;
    public static ballGenerator instance;
    private userInput user_Input;
    private gameManager gameManagerVar;
    public Vector3 camPosition;
    public GameObject cameraMain;
    private Vector3 camPositionServe;
    public static int serveCount;
    public Vector3 camPositionGame;
    public int serveChange;
    public bool generateballPlayerflag;
    public bool generateballAIflag;
    private float camSpeed = 2f;
    public float timerBall;
    public float delayGenerationTime;
    public float delayGenerationAI;
    public GameObject evlatecBall;
    bool cameraMove;
    Vector3 cameraMoveTarget;
    public Transform generationPointAI;
    public Vector3 aiServePosition;
    public static int aiserveCount;
    public GameObject serveBallAI;
    public GameObject aiBall;
    public GameObject ai;

	// Use this for initialization
	void Start () {
        // userInput and gameManager must sit on this same object. Both counters restart at zero,
        // so the first serves use the even-parity side.
        instance = this;
        user_Input = gameObject.GetComponent("userInput") as userInput;
        gameManagerVar = gameObject.GetComponent("gameManager") as gameManager;
        camPosition = gameManagerVar.resetCamPosition;
        camPositionServe = gameManagerVar.resetCamPosition;
        generationPointPosition = generationPoint.position;
        aiServePosition = generationPointAI.position;
        serveCount = 0;
        aiserveCount = 0;
    }
	
	// Update is called once per frame
	void Update () {
        camPositionGame = cameraMain.transform.position;

        if (cameraMove)
        {
            cameraMain.transform.position = Vector3.MoveTowards(cameraMain.transform.position, cameraMoveTarget, camSpeed * Time.deltaTime);
            // Speed falls by 2 per second from the 3 or 2 set at launch. The glide ends once the
            // camera x is at or beyond -1 or 1.
            camSpeed -= Time.deltaTime * 2;
            if ((cameraMain.transform.position.x <= -1f)|| (cameraMain.transform.position.x >= 1f))
            {
                cameraMove = false;
            }
        }


        if (generateballPlayerflag)
        {
            // Waits delayGenerationTime seconds after generationCoroutineTrainingAI before
            // spawning the player's ball.
            timerBall += Time.deltaTime;
            if(timerBall >= delayGenerationTime)
            {
                generateBallTraining();
                generateballPlayerflag = false;
                timerBall = 0f;
            }
        }

        if (generateballAIflag)
        {
            // Shares timerBall with the player branch, so with both flags set the timer advances
            // twice per frame. aiServe receives the ball made by generateBallaiServe.
            timerBall += Time.deltaTime;
            if (timerBall >= delayGenerationAI)
            {
                AIController.instance.aiServe(ball);
                generateballAIflag = false;
                timerBall = 0f;
            }
        }
        }
    public void generateBallTraining()
    {
        // Even serveCount puts the ball at x -1 and the camera one unit left. Odd serveCount puts
        // the ball at x +1 and the camera one unit right.
        generationPointPosition.x = (serveCount % 2 == 0)?-1f:1f;
        ball = Instantiate(trainingBall, generationPointPosition, Quaternion.identity);
        user_Input.AssignNewBall(ball);
        camPositionServe.x = (serveCount % 2 == 0) ? camPosition.x-1f : camPosition.x+1f;
        cameraMoveTarget = new Vector3(camPositionServe.x, camPosition.y, camPosition.z);
        cameraMove = true;
        camSpeed = 3f;
    }

    public void generationCoroutineTrainingAI()
    {
        generateballPlayerflag = true;
    }

    public void generateBallaiServe(AIController aiScript)
    {
        // Even aiserveCount shifts the serve point 2 units left of the AI generation point. Odd
        // uses the point as it is.
        aiServePosition.x = (aiserveCount % 2 == 0) ? generationPointAI.position.x-2f : (generationPointAI.position.x);
        // Removes one leftover player ball, found by its clone name, before the AI ball appears.
        if ((GameObject.Find("trainingBall(Clone)")) != null)
        {
            Destroy(GameObject.Find("trainingBall(Clone)"));
        }
        ball = Instantiate(
            aiBall , aiServePosition, Quaternion.identity);
        camPositionServe.x = (aiserveCount % 2 == 0) ? camPosition.x+1f : camPosition.x-1f;
        cameraMoveTarget = new Vector3(camPositionServe.x, camPosition.y, camPosition.z);
        cameraMove = true;
        camSpeed = 2f;
        // The AI is placed one unit further along z than the ball before the timer is armed, so
        // aiServe fires delayGenerationAI seconds later on this ball.
        aiScript.setaiservePosition(aiServePosition);
        generationCoroutineServeAI();

    }
    
    public void generationCoroutineServeAI()
    {
        generateballAIflag = true;
    }

}
