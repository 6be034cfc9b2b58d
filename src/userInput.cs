using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Recorded from ball position when user hit the ball
/// </summary>
public class userInput : MonoBehaviour
{
    // Records userinput
    public LayerMask userControlLayer;
    public float dx;
    private float dy;
    public float dz;
    public float appliedForce = 0;
    public float appliedForce1 = 0;
    public Vector3 appliedDir = new Vector3(0, 0, 0);
    private Vector3 startPoint;
    private Vector3 endPoint;
    private Vector3 startPointScreen;
    private Vector3 endPointScreen;
    private float appliedRotation;
    private bool iosDevice;

    public bool activateControl;
    private bool PlayerControlSwipeflag;
    public GameObject racket;
    public GameObject gameplayBall;                         // Gameplay Ball is where current output ball is saved
    public static userInput instance;                       // Instance for userInput

    public Vector3 ballVelocity;                            // Velocity of ball at time of hit
    public bool serveSuccessflag;
    public bool ballhitCondflag;                            // To check whether user can hit ball or not
    private Quaternion rotation;

    public GameObject ball;                                 // Saves the ball instances

    // Variable required for backend calculation           
    private float startTime;                                // Records a initial time for swipe    
    private float endtime;                                  // Records final time for swipe    
    private float calculatedTime;                           // Time difference between initial and final according to speed of swipe
    public ballGenerator ballgeneratorScr;                  // Script reference to ball generator scr
    public Vector3 balldropPosPlayer;                       // Ball final position when reaches opponent side in case of player shot
    public playerControlScript playerContScrVar;            // Player control scr variable
    private float smashvarTime;                             // For each shot selection different action needs to perform
    private float zPoint;                                   // Apex point required for projectile motion calculation
    private float requiredTime;                             // Time required for ball to reach final position
    private Vector3[] hitPosAI = new Vector3[5];
    private float[] hitTimeAI = new float[5];
    public Vector3 xposition;                               // Target position where serve or hit is targeted

    // User control variable
    public float speed = 4;                                 // speed of swipe required for backend calculation
    public float speedValueMaxAImode;                       // Speed variation given for AImode
    public float angleAlphaLob;                             // Angle for Lob shot at the time of hit
    private float xRotation1;                               // horizontal angle
    private Vector3 velocityDir;                            // Projectile motion velocity direction
    private float angleAlphaSmash;                          // Angle for Smash shot at the time of hit
    public float angleAlphaServe;                           // Angle for serve at the time of hit
    public float angleAlphaDrop;                            // Angle for Drop shot at the time of hit
    public float calculatedSpeedValue;                      // Calculated speed value
    

    public float limitZDifference;                          // States the allowed difference between actual ball and training ball for AImode
    private float xpositionConstraintPVe;                   // Positive x limit 
    private float xpositionConstraintNVe;                   // Negative x limit
    public float referencePointR;                           // Right reference point for calculation
    public float referencePointL;                           // Left reference point for calculation
    public GameObject trailmanager;                         // GameObject for trail
    private GameObject trail;                               // Trail game object
    public bool trailflag;
    public float[] expectedHightPosAI;                      // Heights at which the AI may hit the ball

    /// <summary>
    /// Gameplay mode is defined by TrainingMode
    /// </summary>
    public enum trainingMode
    {
        sinkMode = 0,                                                   // Ball will reset back to camera position
        machineMode = 1,                                                // Ball gets refraction back to user
        aiMode = 2                                                      // AI shot will be initiated
    }
    /// <summary>
    /// Gameplay selection shotSelection
    /// </summary>
    public enum shotSelection
    {
        dropShot = 0,                                                   // Drop shot flag
        lobShot = 1,                                                    // Lob Shot flag
        smashShot = 2                                                   // Smash Shot flag
    }

    /// <summary>
    /// Gameplay selection FingerSelection
    /// </summary>
    public enum Finger
    {
        Single = 0,                                                     // Single finger = lob/smash
        Double = 1,                                                     // Double finger = drop shot
        Tripple = 2,
    }

    public trainingMode trainingModeSwitch;                             // Gameplay mode from main menu
    public shotSelection PlayerShot;                                    // Player shot selection
    /// <summary>
    /// Smash type considering velocity of swiping gesture
    /// </summary>
    private enum smashType
    {
        normal = 0,                                                     // Normal smash  
        smash = 1                                                       // Hard smash  
    }
    private smashType smashtypeVar;                                     // Smash selection during swipe gesture
    private Finger finger;                                              // FIngerGesture

    /// <summary>
    /// input instance initiation at start of game
    /// </summary>
    void Awake()
    {
        enabled = true;
    }

    void Start()
    {
        enabled = false;
        instance = this;
        ballgeneratorScr = gameObject.GetComponent("ballGenerator") as ballGenerator;

        iosDevice = Application.platform == RuntimePlatform.IPhonePlayer;
        playerContScrVar = gameObject.GetComponent("playerControlScript") as playerControlScript;
    }

    /// <summary>
    /// Starts swipe only if ball is in vicinity
    /// </summary>
    void FixedUpdate()
    {
        // Input is read only once the ball is within 20 units in z of the game camera position.
        if (gameplayBall != null && gameplayBall.transform.position.z - ballgeneratorScr.camPositionGame.z <= 20)
        {
            if (!iosDevice)
            {      //Mouse : 
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))     // For Each touch input draw ray to detect hit
                {
                    // Both screen points start at the same spot so that the swipe-distance checks
                    // below measure only movement from this press.
                    startPointScreen = ray.GetPoint(2);
                    endPointScreen = ray.GetPoint(2);
                    dx = 0;
                    dy = 0;
                    if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, userControlLayer)) // If ray detects base or wall collider hit
                    {
                        if (!activateControl)
                        {
                            startTime = Time.time;                                          // Stores start time for swipe
                            if (Camera.main.GetComponent<MoveCamera>() != null)
                            {
                                // The camera glide started by the previous hit is stopped and
                                // removed so the camera stays still while the swipe is made.
                                Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0;
                                Destroy(Camera.main.GetComponent<MoveCamera>());
                            }
                            // The swipe is latched so that later down events are ignored until it
                            // finishes.
                            activateControl = true;
                            // Finger gesture for shot selection                                    
                            if (Input.GetMouseButtonDown(1))
                            {
                                finger = Finger.Double;
                            }
                            else if (Input.GetMouseButtonDown(0))
                            {
                                finger = Finger.Single;
                            }
                            if (hit.collider.name == "Base")                                // Base selection
                            {
                                startPoint = hit.point;
                            }
                            if (hit.collider.tag == "wall")                                 // Wall selection extra calculation is done
                            {
                                rotation = Quaternion.LookRotation(ray.direction);
                                // Clearing x in the quaternion keeps mostly the yaw of the ray.
                                // The result is not renormalised.
                                rotation.x = 0;
                                float angle1 = Vector3.Angle(-Vector3.up, ray.direction);
                                // This moves the wall hit down to height 1 along the ray. The
                                // horizontal run is (y − 1)·tan(angle from straight down).
                                // Example: y = 3 at 45° gives an offset of 2.
                                float dist1 = Mathf.Abs((hit.point.y - 1) * Mathf.Tan(angle1 * Mathf.Deg2Rad));
                                Vector3 pointer = new Vector3(hit.point.x, 1, hit.point.z);
                                startPoint = pointer + rotation * Vector3.forward * dist1;
                            }
                        }
                    }
                }
                if (activateControl)
                {
                    if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
                    {
                        if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0) // Mouse gesture received
                        {
                            // Mouse movement is scaled by 3 so that it builds up a force similar
                            // to touch deltas.
                            dx += 3 * Input.GetAxis("Mouse X") * speed * Time.deltaTime;
                            dy += 3 * Input.GetAxis("Mouse Y") * speed * Time.deltaTime;
                            endPointScreen = ray.GetPoint(2);
                        }
                    }
                }
                // The swipe ends on release after at least 0.1 of movement, or as soon as it
                // reaches 0.2 even while the button is still held.
                if ((((Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)) && Vector3.Distance(endPointScreen, startPointScreen) >= 0.1f)
                    || Vector3.Distance(endPointScreen, startPointScreen) >= 0.2f) && activateControl)
                {
                    if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, userControlLayer))
                    {
                        endtime = Time.time;                        // End time for swipe
                        if (hit.collider.name == "Base")
                        {
                            endPoint = hit.point;
                            // The end point is flattened to the start height so that appliedDir
                            // stays horizontal.
                            endPoint.y = startPoint.y;
                            // The sideways component is mirrored to match the screen-space
                            // direction of the swipe. This guards against perspective flipping the
                            // sign on the floor.
                            if (endPointScreen.x >= startPointScreen.x)
                            {
                                if (endPoint.x < startPoint.x)
                                {
                                    float dist1 = Mathf.Abs(startPoint.x - endPoint.x);
                                    endPoint.x = startPoint.x + dist1;
                                }
                            }
                            else
                            {
                                if (endPoint.x > startPoint.x)
                                {
                                    float dist1 = Mathf.Abs(startPoint.x - endPoint.x);
                                    endPoint.x = startPoint.x - dist1;
                                }
                            }
                        }
                        if (hit.collider.tag == "wall")             // Wall Selection extra calculation is done
                        {
                            rotation = Quaternion.LookRotation(ray.direction);
                            rotation.x = 0;
                            float angle1 = Vector3.Angle(-Vector3.up, ray.direction);
                            float dist1 = Mathf.Abs((hit.point.y - 1) * Mathf.Tan(angle1 * Mathf.Deg2Rad));
                            Vector3 pointer = new Vector3(hit.point.x, 1, hit.point.z);
                            endPoint = pointer + rotation * Vector3.forward * dist1;
                            // The mobile wall branch below does not flatten y like this. There,
                            // appliedDir may keep a vertical part.
                            endPoint.y = startPoint.y;
                            if (endPointScreen.x >= startPointScreen.x)
                            {
                                if (endPoint.x < startPoint.x)
                                {
                                    float dist2 = Mathf.Abs(startPoint.x - endPoint.x);
                                    endPoint.x = startPoint.x + dist2;
                                }
                            }
                            else
                            {
                                if (endPoint.x > startPoint.x)
                                {
                                    float dist2 = Mathf.Abs(startPoint.x - endPoint.x);
                                    endPoint.x = startPoint.x - dist2;
                                }
                            }
                        }
                    }

                    activateControl = false;
                    // The swipe time is scaled ×10. A release in the same frame it starts gives
                    // zero, and the division below then gives infinity, which is read as a hard
                    // smash.
                    calculatedTime = (endtime - startTime) * 10;
                    appliedForce = Mathf.Sqrt(dx * dx + dy * dy);               // Calculated swipe speed

                    smashvarTime = appliedForce / calculatedTime;               
                    // Example: a force of 1.8 over 0.2 s gives 1.8 / 2 = 0.9, a normal smash.
                    // Reaching 9 needs force/time ≥ 0.9 per second ×10.
                    if (smashvarTime >= 9)                                      // In case of fast swipe smash shot will be initiated    
                        smashtypeVar = smashType.smash;
                    else
                        smashtypeVar = smashType.normal;                        // In case of other swipe normal smash


                    // The force is capped after the smash test, so a fast swipe still counts as a
                    // smash even when the force gets clamped.
                    appliedForce = (appliedForce >= 2.5f) ? 2.5f : appliedForce;    // Constraint the velocity of swipe

                    appliedDir = (endPoint - startPoint).normalized;
                    // Choosing hit type according to swipe angle relative to table and finger gesture 
                    if (finger == Finger.Single)
                    {
                        // The first forward (z > 0) single swipe after a new ball is the serve and
                        // fires straight away. Other shots only arm ballhitCondflag and wait for
                        // ballhit1.
                        if (serveSuccessflag == true)
                        {

                            if (appliedDir.z > 0)
                            {
                                serveSuccessflag = false;
                                ballhit();
                            }
                        }
                        else
                        {
                            if (gameplayBall != null && appliedDir.z < 0)
                            {
                                ballhitCondflag = true;
                                PlayerShot = shotSelection.lobShot;
                            }
                            else
                            {
                                // Any single swipe that is not backward is treated as a smash,
                                // even without a ball.
                                PlayerShot = shotSelection.smashShot;
                                ballhitCondflag = true;
                            }
                        }
                    }
                    else if (finger == Finger.Double)
                    {
                        // A two-finger swipe during the serve, or one without a backward z, picks
                        // no shot.
                        if (serveSuccessflag == false)
                        {
                            if (gameplayBall != null)
                            {
                                if (appliedDir.z < 0)
                                {
                                    PlayerShot = shotSelection.dropShot;
                                    ballhitCondflag = true;
                                }
                            }
                        }
                    }
                }
            }
            // IOS devices
            else                                                                    // Mobile condition
            {  //Mobile : 
                foreach (Touch touch in Input.touches)
                {
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);                 // Draw ray at touch input
                    // Only the first finger drives the swipe. A second finger only changes
                    // touchCount, which selects the drop shot.
                    if (touch.fingerId == 0)
                    {
                        if (touch.phase == TouchPhase.Began)
                        {
                            startTime = Time.time;
                            startPointScreen = ray.GetPoint(2);
                            endPointScreen = ray.GetPoint(2);
                            dx = 0;
                            dy = 0;
                            if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, userControlLayer))
                            {
                                if (!activateControl)
                                {
                                    if (Camera.main.GetComponent<MoveCamera>() != null)
                                    {
                                        Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0f;
                                        Destroy(Camera.main.GetComponent<MoveCamera>());
                                    }

                                    activateControl = true;
                                    if (hit.collider.name == "Base")
                                    {
                                        startPoint = hit.point;
                                    }

                                    // The finger count is sampled only when the first finger
                                    // begins, so a second finger must already be down at that
                                    // moment.
                                    if (Input.touchCount == 1)
                                    {
                                        finger = Finger.Single;
                                    }
                                    else if (Input.touchCount == 2)
                                    {
                                        finger = Finger.Double;
                                    }
                                    if (hit.collider.tag == "wall")
                                    {
                                        rotation = Quaternion.LookRotation(ray.direction);
                                        rotation.x = 0;
                                        float angle1 = Vector3.Angle(-Vector3.up, ray.direction);
                                        float dist1 = Mathf.Abs((hit.point.y - 1) * Mathf.Tan(angle1 * Mathf.Deg2Rad));
                                        Vector3 pointer = new Vector3(hit.point.x, 1, hit.point.z);
                                        startPoint = pointer + rotation * Vector3.forward * dist1;
                                    }
                                }
                            }
                        }
                        if (activateControl)
                        {
                            if (touch.phase == TouchPhase.Moved)
                            {
                                if (touch.deltaPosition.x != 0 || touch.deltaPosition.y != 0)
                                {
                                    dx += touch.deltaPosition.x * speed * Time.deltaTime;
                                    // y is subtracted here while the mouse path adds it. Only the
                                    // magnitude is used afterwards, so the sign does not change
                                    // the force.
                                    dy -= touch.deltaPosition.y * speed * Time.deltaTime;
                                    endPointScreen = ray.GetPoint(2);
                                }
                            }
                        }
                        if ((touch.phase == TouchPhase.Ended && Vector3.Distance(endPointScreen, startPointScreen) >= 0.1f)
                            || Vector3.Distance(endPointScreen, startPointScreen) >= 0.2f)
                        {
                            if (activateControl)
                            {
                                if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, userControlLayer))
                                {
                                    endtime = Time.time;
                                    if (hit.collider.name == "Base")
                                    {
                                        endPoint = hit.point;
                                        endPoint.y = startPoint.y;
                                        if (endPointScreen.x >= startPointScreen.x)
                                        {
                                            if (endPoint.x < startPoint.x)
                                            {
                                                float dist1 = Mathf.Abs(startPoint.x - endPoint.x);
                                                endPoint.x = startPoint.x + dist1;
                                            }
                                        }
                                        else
                                        {
                                            if (endPoint.x > startPoint.x)
                                            {
                                                float dist1 = Mathf.Abs(startPoint.x - endPoint.x);
                                                endPoint.x = startPoint.x - dist1;
                                            }
                                        }
                                    }
                                    if (hit.collider.tag == "wall")
                                    {
                                        rotation = Quaternion.LookRotation(ray.direction);
                                        rotation.x = 0;
                                        float angle1 = Vector3.Angle(-Vector3.up, ray.direction);
                                        float dist1 = Mathf.Abs((hit.point.y - 1) * Mathf.Tan(angle1 * Mathf.Deg2Rad));
                                        Vector3 pointer = new Vector3(hit.point.x, 1, hit.point.z);
                                        endPoint = pointer + rotation * Vector3.forward * dist1;
                                        if (endPointScreen.x >= startPointScreen.x)
                                        {
                                            if (endPoint.x < startPoint.x)
                                            {
                                                float dist2 = Mathf.Abs(startPoint.x - endPoint.x);
                                                endPoint.x = startPoint.x + dist2;
                                            }
                                        }
                                        else
                                        {
                                            if (endPoint.x > startPoint.x)
                                            {
                                                float dist2 = Mathf.Abs(startPoint.x - endPoint.x);
                                                endPoint.x = startPoint.x - dist2;
                                            }
                                        }
                                    }
                                }
                                activateControl = false;
                                calculatedTime = (endtime - startTime) * 10;
                                appliedForce = Mathf.Sqrt(dx * dx + dy * dy);
                                smashvarTime = appliedForce / calculatedTime;
                                if (smashvarTime >= 9)
                                    smashtypeVar = smashType.smash;
                                else
                                    smashtypeVar = smashType.normal;


                                appliedForce = (appliedForce >= 2.5f) ? 2.5f : appliedForce;
                                appliedDir = (endPoint - startPoint).normalized;
                                if (finger == Finger.Single)
                                {
                                    if (serveSuccessflag == true)
                                    {

                                        if (appliedDir.z > 0)
                                        {
                                            serveSuccessflag = false;
                                            ballhit();
                                        }
                                    }
                                    else
                                    {
                                        if (gameplayBall != null && appliedDir.z < 0)
                                        {
                                            ballhitCondflag = true;
                                            PlayerShot = shotSelection.lobShot;
                                        }
                                        else
                                        {
                                            PlayerShot = shotSelection.smashShot;
                                            ballhitCondflag = true;
                                        }
                                    }
                                }
                                else if (finger == Finger.Double)
                                {
                                    if (serveSuccessflag == false)
                                    {
                                        if (gameplayBall != null)
                                        {
                                            if (appliedDir.z < 0)
                                            {
                                                PlayerShot = shotSelection.dropShot;
                                                ballhitCondflag = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Receives gameplay training mode from Playscreen
    /// </summary>
    /// <param name="trainingModeVar"></param>
    public void trainingModevalue(trainingMode trainingModeVar)
    {
        trainingModeSwitch = trainingModeVar;
    }

    /// <summary>
    /// Updates new ball required for ball generation or user input
    /// </summary>
    /// <param name="ball"></param>
    public void AssignNewBall(GameObject ball)
    {
        // Used at the start of a rally. serveSuccessflag = true makes the next forward swipe a
        // serve.
        resetSwipeVariableBeforeSwipe();
        activateControl = false;
        serveSuccessflag = true;
        gameplayBall = ball;
        enabled = true;
        appliedForce = 0;
        appliedDir = new Vector3(0, 0, 0);
        dx = 0;
        dy = 0;
    }

    /// <summary>
    /// Updates Ball that is generated from ball generator and enabled user input
    /// </summary>
    /// <param name="ball"></param>
    public void AssignNewBall1(GameObject ball)
    {
        // sinkMode makes no change, so input stays in whatever state it was left.
        switch (trainingModeSwitch)                                 // Enables input only when input mode is enabled
        {
            case trainingMode.machineMode:
                activateControl = false;
                ballhitCondflag = false;
                gameplayBall = ball;
                enabled = true;
                break;
            case trainingMode.aiMode:
                resetSwipeVariableBeforeSwipe();
                gameplayBall = ball;
                enabled = true;
                break;
        }
    }

    /// <summary>
    /// Serve calculation and apex point calculation 
    /// </summary>
    public void ballhit()
    {
        SoundManager.instance.ShotEvent(3, gameplayBall.transform.position);
        trainingBallScript.instance.serveFind(trainingBallScript.serveOnOff.serveOn);
        gameplayBall.GetComponent<Rigidbody>().isKinematic = false;
        gameplayBall.GetComponent<Rigidbody>().useGravity = true;
        // The serve aims at height 0.2 at z = 11, keeping the ball's current x.
        Vector3 ballActualPosition = new Vector3(gameplayBall.transform.position.x, .2f, 11); 
        float ballPositionDistance = Vector3.Distance(gameplayBall.transform.position, ballActualPosition); // Calculating ball position
        float xrotation = Vector3.Angle(Vector3.forward, appliedDir);           // Horizontal axis
        // The sideways offset is range × tan(yaw). Example: distance 10 at 20° gives about 3.64.
        // Near 90° the tangent blows up, and the clamp below limits it.
        float xdistance = ballPositionDistance * Mathf.Tan(xrotation * Mathf.Deg2Rad);   // width
        if (appliedDir.x >= 0)
        {
            xposition = ballActualPosition + Vector3.right * xdistance;         // Applied forece and directon is calculated for height, width and final point
            xpositionConstraintPVe = referencePointR - gameplayBall.transform.position.x;   
            xpositionConstraintNVe = gameplayBall.transform.position.x - referencePointL;
            // The x limits are the distances from the ball to the two reference points, used as
            // absolute x bounds. That matches the court only when the ball is near x = 0.
            if (xposition.x <= (-xpositionConstraintNVe))       // Constraints the limit of hit point
            {
                xposition.x = -xpositionConstraintNVe;
            }
            else if (xposition.x >= xpositionConstraintPVe)
            {
                xposition.x = xpositionConstraintPVe;
            }
        }
        if (appliedDir.x < 0)
        {
            xposition = ballActualPosition - Vector3.right * xdistance;
            xpositionConstraintPVe = referencePointR - gameplayBall.transform.position.x;
            xpositionConstraintNVe = gameplayBall.transform.position.x - referencePointL;
            if (xposition.x <= (-xpositionConstraintNVe))
            {
                xposition.x = -xpositionConstraintNVe;
            }
            else if (xposition.x >= xpositionConstraintPVe)
            {
                xposition.x = xpositionConstraintPVe;
            }
        }
        float xPositionDistance = Vector3.Distance(gameplayBall.transform.position, xposition); 
        Vector3 xyDir = (xposition - gameplayBall.transform.position).normalized;       // Now final projectile motion velocity is calculated
        Vector3 xzDir = new Vector3(xyDir.x, 0, xyDir.z).normalized;                    // Projectile motion final points are calculated
        float yrotation = Vector3.Angle(xyDir, xzDir);                                  // Height calculation
        // Launch speed for a fixed elevation angle so the ball lands at xposition: v² = d·g·cos²β
        // / (sin(2α+β) + sin β), where d is the straight-line distance and β is the angle of the
        // target line from the horizontal. Example: d = 10, g = 9.81, β = 0, α = 30 gives v² =
        // 98.1 / 0.866 ≈ 113.3, so v ≈ 10.6.
        float magnitude = (float)(xPositionDistance * Mathf.Abs(Physics.gravity.y) * Mathf.Cos(yrotation * Mathf.Deg2Rad) * Mathf.Cos(yrotation * Mathf.Deg2Rad));    // Projectile motion equation for serve
        float magnitudeDenom = (float)(Mathf.Sin((2 * angleAlphaServe + yrotation) * Mathf.Deg2Rad) + Mathf.Sin(yrotation * Mathf.Deg2Rad));
        // If the denominator reaches zero or goes negative, the square root yields infinity or
        // NaN, and that goes straight into the rigidbody velocity below.
        speedValueMaxAImode = Mathf.Sqrt(magnitude / magnitudeDenom);
        xRotation1 = Vector3.Angle(Vector3.forward, xzDir);
        // Vector3.Angle is always 0..180, so the sign of the cross product's y decides whether the
        // yaw turns left (negative) or right (positive).
        xRotation1 = (Vector3.Cross(Vector3.forward, xzDir).y > 0) ? xRotation1 : -xRotation1;
        // The pitch is applied first about x and then the yaw about y. Swapping the order would
        // tilt the elevation axis with the yaw.
        velocityDir = Quaternion.Euler(-angleAlphaServe, 0, 0) * Vector3.forward;
        velocityDir = Quaternion.Euler(0, xRotation1, 0) * velocityDir;
        gameplayBall.GetComponent<Rigidbody>().velocity = velocityDir * speedValueMaxAImode;      // Projectile target reaches velcoity is backcalculated 
        // A new MoveCamera glides the camera back to camPosition. Its speed equals the x gap, so
        // the return takes about one second.
        Camera.main.gameObject.AddComponent<MoveCamera>();
        MoveCamera camscr2 = Camera.main.gameObject.GetComponent<MoveCamera>();
        camscr2.speed = Mathf.Abs(Camera.main.transform.position.x - ballgeneratorScr.camPosition.x);           // Camera reset
        camscr2.dir = (ballgeneratorScr.camPosition - Camera.main.transform.position).normalized;
        camscr2.targetPos = ballgeneratorScr.camPosition;

        trainingBallScript.instance.scoreFind(trainingBallScript.scoreEnum.scorePlayer);
        resetSwipeVariableAfterHit();
    }

    /// <summary>
    /// Assigns required data in case of after each hit in case of player shot
    /// </summary>
    public void ballhit1()
    {
        // Physics must be on before the velocity is set in playerhit. A kinematic body would
        // ignore the velocity.
        gameplayBall.GetComponent<Rigidbody>().useGravity = true;
        gameplayBall.GetComponent<Rigidbody>().isKinematic = false;
        switch (trainingModeSwitch)
        {
            case trainingMode.machineMode:                                  
                switch (PlayerShot)                                                     // Shot Selection
                {
                    case shotSelection.dropShot:
                        zPoint = (4 * appliedForce / 5) + 9;                            // Apex Point final value
                        angleAlpha = angleAlphaDrop;                                    // Angle value of projectile motion
                        // Drop and lob shots reverse the z direction toward the opponent and halve
                        // the sideways part. A smash keeps the raw appliedDir.
                        appliedDir = new Vector3(-appliedDir.x / 2, appliedDir.y, -appliedDir.z);// Final direction of ball in projectile motion                    
                        shotIndex = 0;                                                  // Shot index for Audio
                        break;
                    case shotSelection.lobShot:
                        zPoint = (8 * appliedForce / 5) + 14; angleAlpha = angleAlphaLob;       
                        appliedDir = new Vector3(-appliedDir.x / 2, appliedDir.y, -appliedDir.z);
                        shotIndex = 1;
                        break;
                    case shotSelection.smashShot:
                        switch (smashtypeVar)
                        {
                            case smashType.normal:
                                zPoint = (6 * appliedForce / 5) + 14;
                                // A slower swipe gives a steeper smash. Example: 0.5 s makes
                                // calculatedTime 5, so the angle is 20·0.5 + 5 = 15°.
                                angleAlpha = (20 * (calculatedTime / 10) + 5);
                                shotIndex = 2;
                                break;
                            case smashType.smash:
                                zPoint = (6 * appliedForce / 5) + 14;
                                angleAlpha = (20 * (calculatedTime / 10) + 5);
                                shotIndex = 2;
                                break;
                        }
                        break;
                }
                // In machine mode the shot only takes effect while the ball is between z −9 and
                // −2. Outside that window the swipe does nothing.
                if (gameplayBall.transform.position.z <= -2 && gameplayBall.transform.position.z >= -9)
                {
                    playerhit();
                }
                break;
            case trainingMode.aiMode:
                trainingBallScript.instance.serveFind(trainingBallScript.serveOnOff.serveOff);
                switch (PlayerShot)
                {
                    case shotSelection.dropShot:
                        shotIndex = 0;
                        zPoint = (4 * appliedForce / 5) + 9;
                        angleAlpha = angleAlphaDrop;
                        appliedDir = new Vector3(-appliedDir.x / 2, appliedDir.y, -appliedDir.z);
                        break;
                    case shotSelection.lobShot:
                        shotIndex = 1;
                        zPoint = (8 * appliedForce / 5) + 14;
                        angleAlpha = angleAlphaLob;
                        appliedDir = new Vector3(-appliedDir.x / 2, appliedDir.y, -appliedDir.z);
                        break;
                    case shotSelection.smashShot:
                        switch (smashtypeVar)
                        {
                            case smashType.normal:
                                shotIndex = 2;
                                zPoint = (6 * appliedForce / 5) + 16;
                                angleAlpha = (20 * (calculatedTime / 10) + 8);
                                break;
                            case smashType.smash:
                                shotIndex = 3;
                                zPoint = (6 * appliedForce / 5) + 16;
                                // A hard smash in AI mode uses a flat fixed 3.2° angle whatever
                                // the swipe time.
                                angleAlpha = 3.2f;
                                break;
                        }
                        break;
                }
                SoundManager.instance.ShotEvent(shotIndex, gameplayBall.transform.position);
                // If the ball is clear from the ai then start user control to hit ball
                if (Mathf.Abs(gameplayBall.transform.position.z - Camera.main.transform.position.z) >= limitZDifference)
                {
                    if (AIController.instance != null && trainingBallScript.instance.ballPositionDropAI.x <= trainingBallScript.instance.limitpointX
                        && trainingBallScript.instance.ballPositionDropAI.x >= -4.35f) // limit the drop shots for ai shothit
                    {
                        playerhit();
                    }
                }
                break;
            case trainingMode.sinkMode:
                break;
        }
    }

    int shotIndex;
    float angleAlpha;
    /// <summary>
    /// Ball position is calculated and back calculated with respect to final position of projectile motion
    /// </summary>
    private void playerhit()
    {
        Vector3 racketActualPosition = new Vector3(gameplayBall.transform.position.x, 0.2f, zPoint);         // Projectile motion current position calculation
        float racketPositionDistance = Vector3.Distance(gameplayBall.transform.position, racketActualPosition);
        float xrotation = Vector3.Angle(Vector3.forward, appliedDir);                                       // Horizontal angle calculation 
        float xdistance = racketPositionDistance * Mathf.Tan(xrotation * Mathf.Deg2Rad);                               // Width calculation
        if (appliedDir.x >= 0)
        {
            xposition = racketActualPosition + Vector3.right * xdistance;                                   // Horizontal and width calculation 
            xpositionConstraintPVe = referencePointR - gameplayBall.transform.position.x;                   // Final target position calculation
            xpositionConstraintNVe = gameplayBall.transform.position.x - referencePointL;                   // Limit of right and left movement
            if (xposition.x <= (-xpositionConstraintNVe))                                               
            {
                xposition.x = -xpositionConstraintNVe;
            }
            else if (xposition.x >= xpositionConstraintPVe)
            {
                xposition.x = xpositionConstraintPVe;
            }
        }
        if (appliedDir.x < 0)
        {
            xposition = racketActualPosition - Vector3.right * xdistance;
            xpositionConstraintPVe = referencePointR - gameplayBall.transform.position.x;
            xpositionConstraintNVe = gameplayBall.transform.position.x - referencePointL;
            if (xposition.x <= (-xpositionConstraintNVe))
            {
                xposition.x = -xpositionConstraintNVe;
            }
            else if (xposition.x >= xpositionConstraintPVe)
            {
                xposition.x = xpositionConstraintPVe;
            }
        }
        float xPositionDistance = Vector3.Distance(gameplayBall.transform.position, xposition);                         // Distance calculation between actual and target point
        Vector3 xyDir = (xposition - gameplayBall.transform.position).normalized;                                       // Horizontal and vertical directions calculation with distance and applied angle
        Vector3 xzDir = new Vector3(xyDir.x, 0, xyDir.z).normalized;
        float yrotation = Vector3.Angle(xyDir, xzDir);
        // Same back-calculation as the serve, but it uses the per-shot angleAlpha and zPoint set
        // in ballhit1. Both must be assigned before this method runs.
        float magnitude = (float)(xPositionDistance * Mathf.Abs(Physics.gravity.y) * Mathf.Cos(yrotation * Mathf.Deg2Rad) * Mathf.Cos(yrotation * Mathf.Deg2Rad)); // Back calculation of velocity from positive angle alpha
        float magnitudeDenom = (float)(Mathf.Sin((2 * angleAlpha + yrotation) * Mathf.Deg2Rad) + Mathf.Sin(yrotation * Mathf.Deg2Rad));                            // Projectile motion final equation for magnitude calculation
        speedValueMaxAImode = Mathf.Sqrt(magnitude / magnitudeDenom);                                                   // Horizontal velocity and speed calculation
        // As in the serve, the yaw is taken from the flat xzDir, so the pitch does not turn it.
        xRotation1 = Vector3.Angle(Vector3.forward, xzDir);
        xRotation1 = (Vector3.Cross(Vector3.forward, xzDir).y > 0) ? xRotation1 : -xRotation1;                          // Back calulation of ball speed with respect to distance
        velocityDir = Quaternion.Euler(-angleAlpha, 0, 0) * Vector3.forward;                                            // re-construct direction of 3D vector required for back-calculation
        velocityDir = Quaternion.Euler(0, xRotation1, 0) * velocityDir;
        switch (trainingModeSwitch)
        {
            case trainingMode.machineMode:

                // A zero vector is skipped, but NaN components are not caught by this check.
                if ((velocityDir * speedValueMaxAImode) != Vector3.zero)
                {
                    gameplayBall.GetComponent<Rigidbody>().velocity = velocityDir * speedValueMaxAImode;        // Calculated velocity is applied to projectile motion 
                }
                break;
            case trainingMode.aiMode:
                calculatedSpeedValue = speedValueMaxAImode;
                if ((velocityDir * calculatedSpeedValue) != Vector3.zero)
                {
                    gameplayBall.GetComponent<Rigidbody>().velocity = velocityDir * calculatedSpeedValue;
                }
                break;
        }
        // Now  actual data needs to be backcalculated again in order to target correct information to competeditor for imaginary play with opponent
        Vector3 racketPos = gameplayBall.transform.position;                                                            // Actual ball position
        Vector3 ballVelocity = gameplayBall.GetComponent<Rigidbody>().velocity;                                         // Physics back calculation for imaginary training data    
        // Time of flight on a slope inclined by β: t = 2·v·sin(α+β) / (g·cosβ). Example: v = 10, α
        // = 30, β = 0 gives t = 2·10·0.5 / 9.81 ≈ 1.02 s.
        float distance = ballVelocity.magnitude * Mathf.Sin((angleAlpha + yrotation) * Mathf.Deg2Rad);
        requiredTime = (2 * distance) / (Mathf.Abs(Physics.gravity.y) * Mathf.Cos(Mathf.Deg2Rad * yrotation));
        // This inverts the launch-speed formula above to get the range along the slope. With β = 0
        // it becomes v²·sin2α / g.
        float num = (float)(ballVelocity.sqrMagnitude * (Mathf.Sin((2 * angleAlpha + yrotation) * Mathf.Deg2Rad) + Mathf.Sin(yrotation * Mathf.Deg2Rad)));
        float denom = (float)(Mathf.Abs(Physics.gravity.y) * (Mathf.Cos(yrotation * Mathf.Deg2Rad) * Mathf.Cos(yrotation * Mathf.Deg2Rad)));
        float balldropDist = num / denom;
        // The landing point is projected along appliedDir, not along the velocity direction
        // actually applied. appliedDir had its x halved for drop and lob shots.
        balldropPosPlayer = racketPos + appliedDir.normalized * balldropDist;
        float sinNum = Mathf.Sin(angleAlpha * Mathf.Deg2Rad) * Mathf.Sin(angleAlpha * Mathf.Deg2Rad);
        // Vertical speed on arriving back at height 0.2 follows from energy: vy² = (v·sinα)² +
        // 2g·(y − 0.2). Below 0.2 the term can turn negative and give NaN.
        float vyfinal = Mathf.Sqrt(ballVelocity.sqrMagnitude * sinNum + (2 * Mathf.Abs(Physics.gravity.y) * (racketPos.y - .2f)));
        Vector3 vlvector = new Vector3(ballVelocity.x, vyfinal, ballVelocity.z);
        if (AIController.instance != null)                                                                                        // Data is given to AI for backcalculation
        {
            aimovement(vlvector, balldropPosPlayer);
        }
        Camera.main.gameObject.AddComponent<MoveCamera>();
        MoveCamera camscr = Camera.main.gameObject.GetComponent<MoveCamera>();
        camscr.speed = playerContScrVar.playerSpeed * Mathf.Abs(Camera.main.transform.position.x - ballgeneratorScr.camPosition.x)/100;
        camscr.dir = (ballgeneratorScr.camPosition - Camera.main.transform.position).normalized;
        camscr.targetPos = ballgeneratorScr.camPosition;
        trainingBallScript.instance.scoreFind(trainingBallScript.scoreEnum.scorePlayer);
        // scoreFind is called a second time here whenever an AI or machine instance exists.
        if (AIController.instance != null || machineScripts.instance != null)                                                  // Active script instance reset
        {
            trainingBallScript.instance.scoreFind(trainingBallScript.scoreEnum.scorePlayer);
            resetSwipeVariableAfterHit();
        }
        playerContScrVar.playerStamina(racketPos, camscr.speed, calculatedSpeedValue);                                      // Player stamina calculation fun
    }

    /// <summary>
    /// Player swipe data received for backcalculation for AI movement
    /// </summary>
    /// <param name="vlvector"></param>
    /// <param name="balldropPos"></param>
    void aimovement(Vector3 vlvector, Vector3 balldropPos)
    {
        Vector3 vlxzvector = new Vector3(vlvector.x, 0, vlvector.z);
        float angle = Vector3.Angle(vlvector, vlxzvector);
        if (AIController.instance.selectedhitPosUserInput != null)
        {
            AIController.instance.selectedhitPosUserInput.Clear();
            AIController.instance.selectedhitTimeUserInput.Clear();
        }
        float vyValue = vlvector.magnitude * Mathf.Sin(angle * Mathf.Deg2Rad);
        // Apex height above the start is vy² / (2g). gravity.y is negative, so the leading minus
        // makes the result positive.
        float maxHeight = -((vyValue * vyValue) / (2 * Physics.gravity.y));
        // expectedHightPosAI must be sorted in ascending order. The loop stops at the first height
        // the ball cannot reach, and the arrays hold only 5 entries, so more than 5 heights would
        // overflow them.
        for (int i = 0; i < expectedHightPosAI.Length; i++)
        {
            if (expectedHightPosAI[i] < maxHeight)
            {
                // This is the ascending root of y = vy·t − g·t²/2 solved for the given height: t
                // = (vy − √(vy² − 2g·h)) / g. The absolute value undoes the negative gravity.y.
                float time = Mathf.Abs((-(-vyValue) - Mathf.Sqrt((vyValue * vyValue) - (2 * Mathf.Abs(Physics.gravity.y) * expectedHightPosAI[i])))
                    / (1 * Physics.gravity.y));
                float dist = vlxzvector.magnitude * time;
                Vector3 projHitPos = balldropPos + vlxzvector.normalized * dist;
                projHitPos = new Vector3(projHitPos.x, expectedHightPosAI[i], projHitPos.z);  // Expected hit Position
                hitPosAI[i] = projHitPos;                                                     // HitPosAI values for computation of player backcalculation data
                // The time is counted from the hit, so the flight time to the first landing
                // (requiredTime from playerhit) is added.
                hitTimeAI[i] = time + requiredTime;                                           // HItTimeAI to transfer time for opponent      
            }
            else
            {
                break;
            }

            // Only hit points closer than z = 25 are passed to the AI. Points further away are
            // still kept in hitPosAI.
            if (hitPosAI[i].z < 25)                                                          // Data is saved for AI
            {
                AIController.instance.selectedhitPosUserInput.Add(hitPosAI[i]);
                AIController.instance.selectedhitTimeUserInput.Add(hitTimeAI[i]);            // expected hit position and time transfered to AI script
            }
        }

        // The AI is only moved when at least one reachable hit point exists and the landing lies
        // within ±limitpointX.
        if (AIController.instance.selectedhitPosUserInput.Count != 0 && AIController.instance.selectedhitTimeUserInput.Count != 0
            && balldropPos.x >= -trainingBallScript.instance.limitpointX && balldropPos.x <= trainingBallScript.instance.limitpointX)
        {
            AIController.instance.aiMovement(balldropPos);                   // Swiped gesture velocity and direction of final position and required probable hit position transfered to AI accordingly
        }
    }

    /// <summary>
    /// Scripts after hit is reset for further calculations
    /// </summary>
    void resetSwipeVariableAfterHit()
    {
        trainingBallScript.instance.reflectionflag = false;
        ballVelocity = gameplayBall.GetComponent<Rigidbody>().velocity;
        activateControl = false;
        appliedForce = 0;
        appliedDir = new Vector3(0, 0, 0);
        dx = 0;
        dy = 0;
        // Disabling the component stops FixedUpdate, so no more input is read until a new ball is
        // assigned.
        enabled = false;
    }

    /// <summary>
    /// Reset variables of Input touch after each hit
    /// </summary>
    public void resetSwipeVariableBallDestroy()
    {
        // This is re-disabled at the end, so the net effect is that input stays off.
        enabled = true;
        ballhitCondflag = false;
        activateControl = false;
        appliedForce = 0;
        appliedDir = new Vector3(0, 0, 0);
        dx = 0;
        dy = 0;
        enabled = false;
    }

    /// <summary>
    /// Reset swipe gesture variables after each ball hit
    /// </summary>
    void resetSwipeVariableBeforeSwipe()
    {
        appliedForce = 0;
        appliedDir = new Vector3(0, 0, 0);
        dx = 0;
        dy = 0;
    }

    /// <summary>
    /// TrailGeneration required for ball movement
    /// </summary>
    public void trailgeneration()
    {
        if (trail == null)                                              // Trail is generated to movement of ball
        {
            trail = Instantiate(trailmanager);
        }
    }
    
    /// <summary>
    /// Trail is destroyed in case of scene not in use
    /// </summary>
    public void traildestroy()
    {
        if (trail != null)
        {
            Destroy(trail.gameObject);                                  // Trail destroy reference
        }
    }
}
