/*
 * Runs one ball in a training scene. Each physics step compares the ball's position with fixed
 * court coordinates to find bounces, serves, faults, balls leaving the court, and net or target
 * hits, then awards points, plays sounds and passes predicted hit points to the AI. The mode in
 * userInput picks the rule set; in the AI mode, senderPlayer and serveOnOffCheck (set through
 * scoreFind and serveFind) pick the branch. Once-per-ball flags stop an event from being handled
 * twice, and coroutineflag starts the countdown that ends the rally and destroys the ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each ball object carries its own component, and the static instance refers to the ball whose
/// Start ran most recently.
/// </summary>
public class trainingBallScript : MonoBehaviour
{
    private Vector3 rigidbodyVelocity;
    private Vector3 incomingVelocity;
    /// <summary>
    /// Holds the velocity right after the bounce reflection in positionCalculateAIServe and
    /// positionCalculateAI.
    /// </summary>
    public Vector3 outgoingVelocity;
    private Vector3 posVector;
    public Vector3 generationVector;
    /// <summary>
    /// Holds the ball position at the bounce that feeds the AI prediction, and is passed to
    /// AIController as the starting point.
    /// </summary>
    public Vector3 Xdrop;
    public Vector3 XdropPlayer;
    public Vector3 vlvector;
    public Vector3 hrvector;
    /// <summary>
    /// Cached once in Start from Physics.gravity.y, so later gravity changes are not seen here.
    /// With Unity's default gravity it is negative, and the flight formulas below depend on that
    /// sign.
    /// </summary>
    private float g;
    public float angle;
    public float forwardVelocity;
    public float ballHight;
    /// <summary>
    /// Holds the time in seconds for the ball to reach z 19.5 after the serve bounce, as computed
    /// in positionCalculateAIServe.
    /// </summary>
    public float t;
    public float tdrop;
    public float Xposition;
    public Vector3 hitPosition;
    public Vector3 hitPosition1;
    /// <summary>
    /// Has one slot per entry of expectedHightPos, so that array can hold at most five heights
    /// before the prediction loop runs past these arrays.
    /// </summary>
    private Vector3[] hitPosAI = new Vector3[5];
    private float[] hitTimeAI = new float[5];
    private GameObject ai;
    /// <summary>
    /// Lets the AI velocity reset in the player's rally branch happen at most once per ball.
    /// </summary>
    private bool seconddropflag;
    /// <summary>
    /// Once true, the out-of-court scoring and the wide-bounce fault checks ignore this ball, so
    /// those paths award at most one point per ball.
    /// </summary>
    private bool scoreflag;
    /// <summary>
    /// Set when a point closes a set. At the end of the countdown, FixedUpdate then calls the
    /// winner pop-up instead of launching the next serve.
    /// </summary>
    private bool mbsetflag;
    /// <summary>
    /// Set when a serve lands in its box. During a serve, the ball leaving the court only awards
    /// the point when this is true.
    /// </summary>
    private bool servesucess;
    private bool evlatecCondflag;
    /// <summary>
    /// Seconds a machine-mode ball lingers after leaving the z range before it destroys itself.
    /// </summary>
    private float timerDestroyMachineBall = 10f;

    public static trainingBallScript instance;
    public GameObject texturePrefab;
    public bool playerwinflag;
    public bool aiwinflag;
    /// <summary>
    /// Marks that the ball's ground contact has been handled. This class only ever sets it to true,
    /// so each ball reacts to one bounce through these branches.
    /// </summary>
    public bool reflectionflag;
    /// <summary>
    /// Starts the end-of-rally countdown in FixedUpdate, which counts timer up to delayTime.
    /// </summary>
    public bool coroutineflag;
    
   
    private Vector3 ballpositionAISide;
    /// <summary>
    /// Half-width of the court in x: a bounce with x in [-limitpointX, limitpointX] counts as in.
    /// </summary>
    public float limitpointX;
    public bool collisionflag;


    /// <summary>
    /// Heights at which the AI may meet the ball. positionCalculateAI turns each one into a
    /// position and a time.
    /// </summary>
    public float[] expectedHightPos;
    /// <summary>
    /// These fault counters are static, so they survive the destroy-and-respawn of each ball
    /// between rallies. An odd count is a first fault and an even count is a second fault.
    /// </summary>
    static int faultCountPlayer;
    static int faultCountAI;
    /// <summary>
    /// Stays at the zero vector until a bounce is recorded, and zero lies inside the x limits, so
    /// the exit check in FixedUpdate passes for a side that never bounced.
    /// </summary>
    private Vector3 ballPositionDropPlayer;
    public Vector3 ballPositionDropAI;

    private Transform ballTransform;

    public GameObject[] pointPrefab;
    public GameObject[] targetbrokenPrefab;
    public float delayTime;
    /// <summary>
    /// Counts up while coroutineflag is set. Zero means the countdown has not yet taken its first
    /// step.
    /// </summary>
    public float timer;


    public enum scoreEnum
    {
        scorePlayer,
        scoreAI,
    }

    public enum serveOnOff
    {
        serveOn,
        serveOff,
    }


    /// <summary>
    /// Chosen from outside through scoreFind; it selects whose shot the bounce and exit rules
    /// judge.
    /// </summary>
    public scoreEnum senderPlayer;
    public serveOnOff serveOnOffCheck;
    Point pointScriptVar;
    private int count;

    /// <summary>
    /// Nonzero only between pausing a moving ball and resuming it.
    /// </summary>
    private Vector3 storedVelocity;
    private Vector3 storedAngVelocity;

    /// <summary>
    /// Set when the ball breaks a target, which keeps the machine-mode exit from resetting the
    /// streak.
    /// </summary>
    public bool streakflag;
    /// <summary>
    /// Counts time after a machine ball leaves the court, compared against timerDestroyMachineBall.
    /// </summary>
    private float timerDestroyMachineBall1;
    public bool machineBallflag;
    private void Start()
    {
        // The transform is cached because FixedUpdate reads the position many times per step.
        ballTransform = this.transform;
        instance = this;
        // Takes the AI object from AIManager, so AIManager.instance must exist before the ball
        // starts.
        ai = AIManager.instance.ai;
        g = Physics.gravity.y;
        // Subscribes to the pause event. removedelegateOnDestroy removes this handler before the
        // ball is destroyed.
        gameManager.instance.ballPauseState += ballGameState;
    }

    void FixedUpdate()
    {
        // This is the end-of-rally countdown, started by scoring, faults, bad serves and net hits.
        // It runs before the mode rules, in the same step.
        if (coroutineflag == true)
        {
            // Runs on the first step of the countdown, while timer is still zero. After that,
            // timer is positive and this call is not repeated.
            if (timer == 0)
            {
                BallJumpOutside();
            }
            // Inside FixedUpdate, Unity returns the fixed step length for Time.deltaTime, so timer
            // advances by one physics step per call.
            timer += Time.deltaTime;
            if (Camera.main.GetComponent<MoveCamera>() != null)
            {
                destroyCameramovementScript();
            }
            // Without an AIController, the flag clears here but the timer is not reset and the
            // ball is not destroyed in this block.
            if (timer >= delayTime)
            {
                coroutineflag = false;
                // Snaps the camera back to the generator's stored position once the camera
                // movement component has been removed.
                Camera.main.transform.position = ballGenerator.instance.camPosition;
                if (AIController.instance != null)
                {
                    AIController.instance.resetaiPosition();

                    // A player needs Ceil(totalSet / 2) sets to win. With totalSet 3 that is 2, so
                    // the next serve is only queued while both win counts are below 2.
                    if (scoreManager.instance.AIwinCount < Mathf.Ceil(scoreManager.instance.totalSet / 2f) && scoreManager.instance.PlayerwinCount < Mathf.Ceil(scoreManager.instance.totalSet / 2f))
                    {
                        if (mbsetflag == false)
                        {
                            // The parity of serveChange picks the server. Even calls
                            // generationCoroutineTrainingAI and odd calls generateBallaiServe.
                            // Each set win in playerScore and aiScore adds one, which swaps the
                            // parity.
                            if (ballGenerator.instance.serveChange % 2 == 0)
                            {
                                ballGenerator.instance.generationCoroutineTrainingAI();
                            }
                            else
                            {
                                ballGenerator.instance.generateBallaiServe(ai.GetComponent<AIController>());
                            }
                        }
                        else if (mbsetflag == true)
                        {
                            scoreManager.instance.setwinnerPopUp();
                        }
                    }
                    timer = 0;
                    // Unsubscribes from the pause event and destroys this ball, which ends this
                    // component's updates.
                    removedelegateOnDestroy();
                }
            }
        }
        // sinkMode has no rules here, so only the countdown above runs for it.
        switch (userInput.instance.trainingModeSwitch)
        {
            case userInput.trainingMode.aiMode:
                {
                    // Leaving z [-10, 25) means the ball has left the court lengthwise, which ends
                    // the rally for scoring.
                    if (ballTransform.position.z < -10f || ballTransform.position.z >= 25f)
                    {
                        // Both recorded bounces must lie inside the x limits. For example, with
                        // limitpointX 4, a drop at x 3.9 passes and x 4.1 does not. A wide bounce
                        // is instead scored where it happens below.
                        if (ballPositionDropPlayer.x >= -limitpointX && ballPositionDropPlayer.x <= limitpointX && ballPositionDropAI.x >= -limitpointX && ballPositionDropAI.x <= limitpointX && scoreflag == false)
                        {
                            switch (senderPlayer)
                            {
                                case scoreEnum.scorePlayer:
                                    switch (serveOnOffCheck)
                                    {
                                        case serveOnOff.serveOn:
                                            // During a serve, the exit only scores once the serve
                                            // landed in its box. Otherwise the fault branches have
                                            // already decided the point.
                                            if (servesucess == true)
                                            {
                                                playerScore();
                                            }
                                            break;
                                        case serveOnOff.serveOff:
                                            if (ballPositionDropPlayer.x >= -limitpointX && ballPositionDropPlayer.x <= limitpointX )
                                            {
                                                // A player shot wins the point if its bounce on the
                                                // far side had z in [8, 20]. For example, a bounce
                                                // at z 21 gives the point to the AI.
                                                if (ballPositionDropPlayer.z >= 8f && ballPositionDropPlayer.z <= 20f)
                                                {
                                                    playerScore();
                                                }
                                                else
                                                {
                                                    aiScore();
                                                }
                                            }
                                            break;
                                    }
                                    break;
                                case scoreEnum.scoreAI:
                                    switch (serveOnOffCheck)
                                    {
                                        case serveOnOff.serveOn:
                                            if (servesucess == true)
                                            {
                                                aiScore();
                                            }
                                            break;
                                        case serveOnOff.serveOff:
                                            if (ballPositionDropAI.x >= -limitpointX && ballPositionDropAI.x <= limitpointX)
                                            {
                                                // An AI shot wins the point if its bounce had z in
                                                // [-4.5, 8] on the player's side. Anything else
                                                // scores for the player.
                                                if (ballPositionDropAI.z <= 8f && ballPositionDropAI.z >= -4.5f)
                                                {
                                                    aiScore();
                                                }
                                                else
                                                {
                                                    playerScore();
                                                }
                                            }
                                            break;
                                    }
                                    break;
                            }
                            // Runs after every sender branch, even one that awarded no point, and
                            // then starts the countdown. scoreflag stops this block from running
                            // again for this ball.
                            AIController.instance.triggerFlagStatus = true;
                            userInput.instance.resetSwipeVariableBallDestroy();
                            AIController.instance.appliedAISpeed = 0;
                            coroutineflag = true;
                            scoreflag = true;
                        }
                    }

                    // While the ball passes z -9 to -2 and userInput has flagged a hit, ballhit1
                    // runs. Clearing the flag keeps it to one call per hit.
                    if( ballTransform.position.z <= -2f && ballTransform.position.z >= -9f)
                    {
                        if (userInput.instance.ballhitCondflag == true)
                        {
                            userInput.instance.ballhit1();
                            userInput.instance.ballhitCondflag = false;
                        }
                    }

                    switch (senderPlayer)
                    {
                        case scoreEnum.scorePlayer:
                            // The ball is outside the court in x, so a bounce here is wide.
                            if (ballTransform.position.x < -limitpointX || ballTransform.position.x > limitpointX)
                            {
                                // y at or below 0.2 counts as touching the ground. The userInput
                                // enabled state must be false in this branch and true in the AI
                                // branch below.
                                if (ballTransform.position.y <= 0.2f && userInput.instance.enabled == false && reflectionflag == false)
                                {
                                    if (scoreflag == false)
                                    {
                                        // Restores the AI's default velocity as soon as the wide
                                        // bounce is seen, before the point is settled.
                                        ai.GetComponent<Rigidbody>().velocity = AIController.instance.aiDefaultVelocity;
                                        reflectionflag = true;
                                        ballPositionDropPlayer = ballTransform.position;

                                        var random = Random.Range(0, 5);
                                        SoundManager.instance.BallBounceEvent(ballPositionDropPlayer, (10f / (Camera.main.transform.position - ballTransform.position).magnitude));

                                        if (Camera.main.GetComponent<MoveCamera>() != null)
                                        {
                                            destroyCameramovementScript();
                                        }
                                        switch (serveOnOffCheck)
                                        {
                                            case serveOnOff.serveOn:
                                                faultCountPlayer++;
                                                // The first fault (odd count) plays the
                                                // unsuccessful-serve sound and calls faultCondition
                                                // without a point. The second (even count) gives the
                                                // AI the point and advances serveCount. For example,
                                                // counts 1 then 2 mean a fault and then a double
                                                // fault.
                                                if (faultCountPlayer%2 == 0)
                                                {
                                                    ballGenerator.serveCount++;
                                                    
                                                    aiScore();

                                                    SoundManager.instance.faultEvent();

                                                    scoreManager.instance.PointCondition = "FAULT";
                                                }
                                                else if (faultCountPlayer%2 != 0)
                                                {
                                                    SoundManager.instance.serveUnsucessEvent();

                                                    scoreManager.instance.PointCondition = "FAULT";

                                                    scoreManager.instance.faultCondition();
                                                }
                                                break;
                                            case serveOnOff.serveOff:
                                                // Outside a serve, a wide bounce of the player's
                                                // shot is an out, and the point goes to the AI.
                                                scoreManager.instance.PointCondition = "OUT";

                                                aiScore();
                                                break;
                                        }

                                        // Both flags are set together, so the exit scoring above
                                        // cannot add a second point for this ball.
                                        coroutineflag = true;
                                        scoreflag = true;
                                    }
                                }
                            }

                            if (ballTransform.position.x >= -limitpointX && ballTransform.position.x <= limitpointX )
                            {
                                // Ground contact inside the x limits. reflectionflag keeps this to
                                // the first such contact.
                                if (ballTransform.position.y <= 0.2f && userInput.instance.enabled == false && reflectionflag == false)
                                {
                                    reflectionflag = true;
                                    ballPositionDropPlayer = ballTransform.position;

                                    // Leaves a bounce mark, which InstantiateTexture destroys
                                    // after half a second.
                                    InstantiateTexture();
                                    SoundManager.instance.BallBounceEvent(ballPositionDropPlayer, (10f/(Camera.main.transform.position-ballTransform.position).magnitude));
                                    if (Camera.main.GetComponent<MoveCamera>() != null)
                                    {
                                        destroyCameramovementScript();
                                    }
                                    switch (serveOnOffCheck)
                                    {
                                        case serveOnOff.serveOn:

                                            // The serve side is taken from the sign of the serve
                                            // origin's x. A positive x needs a landing in the
                                            // negative-x half, and a negative x needs the
                                            // positive-x half, so the serve must go cross-court.
                                            if (ballGenerator.instance.generationPointPosition.x > 0)
                                            {
                                                // The landing z must lie in (origin z + 12.5, origin
                                                // z + 17.5]. For example, an origin at (2, y, -2)
                                                // accepts x in [-4.25, 0] and z in (10.5, 15.5].
                                                if (ballTransform.position.x <= 0f && ballTransform.position.x >= -4.25f && ballTransform.position.z > ballGenerator.instance.generationPointPosition.z +12.5f && ballTransform.position.z <= ballGenerator.instance.generationPointPosition.z + 17.5f)
                                                {
                                                    // A good serve clears the fault count, so the next
                                                    // fault counts as a first fault again.
                                                    faultCountPlayer = 0;

                                                    servesucess = true;

                                                    ballGenerator.serveCount++;
                                                    positionCalculateAIServe();
                                                }
                                                else
                                                {
                                                    // A bad serve starts the countdown right away and
                                                    // flips the vertical velocity so the ball keeps
                                                    // bouncing until it is removed.
                                                    coroutineflag = true;
                                                    faultCountPlayer++;
                                                    incomingVelocity = GetComponent<Rigidbody>().velocity;
                                                    // v - 2(v·up)up negates only the y component. For
                                                    // example, (1, -4, 6) becomes (1, 4, 6).
                                                    GetComponent<Rigidbody>().velocity = incomingVelocity - 2 * Vector3.Dot(Vector3.up, incomingVelocity) * Vector3.up;

                                                    if (faultCountPlayer % 2 == 0)
                                                    {
                                                        ballGenerator.serveCount++;
                                                        aiScore();

                                                        SoundManager.instance.faultEvent();
                                                        scoreManager.instance.PointCondition = "FAULT";
                                                    }
                                                    else if (faultCountPlayer % 2 != 0)
                                                    {
                                                        SoundManager.instance.serveUnsucessEvent();

                                                        scoreManager.instance.PointCondition = "FAULT";

                                                        scoreManager.instance.faultCondition();
                                                    }
                                                }
                                            }


                                            // A serve origin with x exactly 0 matches neither side
                                            // test, so such a serve gets no box check here.
                                            if (ballGenerator.instance.generationPointPosition.x < 0)
                                            {
                                                if (ballTransform.position.x >= 0 && ballTransform.position.x <= 4.25f && ballTransform.position.z > ballGenerator.instance.generationPointPosition.z + 12.5f && ballTransform.position.z <= ballGenerator.instance.generationPointPosition.z + 17.5f)
                                                {
                                                    faultCountPlayer = 0;

                                                    servesucess = true;

                                                    ballGenerator.serveCount++;
                                                    positionCalculateAIServe();
                                                }
                                                else
                                                {
                                                    coroutineflag = true;
                                                    faultCountPlayer++;
                                                    incomingVelocity = GetComponent<Rigidbody>().velocity;
                                                    GetComponent<Rigidbody>().velocity = incomingVelocity - 2 * Vector3.Dot(Vector3.up, incomingVelocity) * Vector3.up;

                                                    if (faultCountPlayer % 2 == 0)
                                                    {
                                                        ballGenerator.serveCount++;
                                                        aiScore();

                                                        SoundManager.instance.faultEvent();
                                                        scoreManager.instance.PointCondition = "FAULT";
                                                    }
                                                    else if (faultCountPlayer % 2 != 0)
                                                    {
                                                        SoundManager.instance.serveUnsucessEvent();
                                                        scoreManager.instance.PointCondition = "FAULT";

                                                        scoreManager.instance.faultCondition();
                                                    }
                                                }

                                            }
                                            break;
                                        case serveOnOff.serveOff:
                                            scoreManager.instance.PointCondition = "MISS";

                                            if (AIController.instance != null)
                                            {
                                                // Predicts where the ball would land again on flat
                                                // ground, from its velocity at this bounce.
                                                Vector3 velocity = GetComponent<Rigidbody>().velocity;
                                                Vector3 horizontalVelocity = new Vector3(velocity.x, 0, velocity.z);
                                                // This is the unsigned angle between the velocity
                                                // and its horizontal part, so it always lies between
                                                // 0 and 90 degrees.
                                                float angle = Vector3.Angle(velocity, horizontalVelocity);
                                                // Uses the flat-ground range v² sin(2θ) / 9.8. For
                                                // example, v² = 100 at 45 degrees gives about 10.2.
                                                float distance = velocity.sqrMagnitude * Mathf.Sin(2 * angle * Mathf.Deg2Rad) / 9.8f;
                                                ballpositionAISide = (ballTransform.position + horizontalVelocity.normalized * distance);

                                                // If the predicted next landing has z at or below
                                                // 10, the AI is put back to its default velocity,
                                                // once per ball.
                                                if (ballpositionAISide.z <= 10f)
                                                {
                                                    if (seconddropflag == false)
                                                    {
                                                        if (AIController.instance != null)
                                                        {
                                                            ai.GetComponent<Rigidbody>().velocity = AIController.instance.aiDefaultVelocity;
                                                        }
                                                        seconddropflag = true;
                                                    }
                                                }
                                                // The AI only plans a return for bounces at z 8 or
                                                // beyond.
                                                if (ballPositionDropPlayer.z >= 8f)
                                                {
                                                    positionCalculateAI();
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                        case scoreEnum.scoreAI:
                            if (ballTransform.position.x < -limitpointX || ballTransform.position.x > limitpointX)
                            {
                                // The ball must also be falling faster than 1 unit per second
                                // downward, which skips contacts while it rises or rolls.
                                if (ballTransform.position.y <= 0.2f && userInput.instance.enabled == true && GetComponent<Transform>().GetComponent<Rigidbody>().velocity.y <= -1f && reflectionflag == false)
                                {
                                    if (scoreflag == false)
                                    {
                                        // Disabling userInput here makes the in-bounds branch
                                        // below fail its enabled test, so a wide bounce is handled
                                        // only once.
                                        userInput.instance.enabled = false;
                                        reflectionflag = true;
                                        ballPositionDropAI = ballTransform.position;
                                        SoundManager.instance.BallBounceEvent(ballPositionDropAI, (10f / (Camera.main.transform.position - ballTransform.position).magnitude));
                                        if (Camera.main.GetComponent<MoveCamera>() != null)
                                        {
                                            destroyCameramovementScript();
                                        }
                                        switch (serveOnOffCheck)
                                        {
                                            case serveOnOff.serveOn:
                                                // Same fault rule as the player serve, mirrored. The
                                                // second fault gives the player the point and
                                                // advances aiserveCount.
                                                faultCountAI++;
                                                if (faultCountAI % 2 == 0)
                                                {
                                                    ballGenerator.aiserveCount++;
                                                    playerScore();
                                                    SoundManager.instance.faultEvent();
                                                    scoreManager.instance.PointCondition = "FAULT";
                                                }
                                                else if (faultCountAI % 2 != 0)
                                                {
                                                    SoundManager.instance.serveUnsucessEvent();
                                                    scoreManager.instance.PointCondition = "FAULT";

                                                    scoreManager.instance.faultCondition();
                                                }
                                                break;
                                            case serveOnOff.serveOff:
                                                scoreManager.instance.PointCondition = "OUT";

                                                playerScore();
                                                break;
                                        }

                                        coroutineflag = true;
                                        scoreflag = true;
                                    }
                                }
                            }

                            if(ballTransform.position.x >= -limitpointX && ballTransform.position.x <= limitpointX)
                            {
                                if (ballTransform.position.y <= 0.2f && userInput.instance.enabled == true && GetComponent<Transform>().GetComponent<Rigidbody>().velocity.y <= -1f && reflectionflag == false)
                                {
                                    reflectionflag = true;
                                    ballPositionDropAI = ballTransform.position;

                                    SoundManager.instance.BallBounceEvent(ballPositionDropAI, (10f / (Camera.main.transform.position - ballTransform.position).magnitude));
                                    if (Camera.main.GetComponent<MoveCamera>() != null)
                                    {
                                        destroyCameramovementScript();
                                    }
                                    InstantiateTexture();
                                    switch (serveOnOffCheck)
                                    {
                                        case serveOnOff.serveOn:
                                            // The AI serve box is mirrored toward negative z. For
                                            // example, aiServePosition z 20 accepts landing z in
                                            // [2.5, 7.5), with the x half chosen by the sign of
                                            // the serve x, as for the player.
                                            if (ballGenerator.instance.aiServePosition.x > 0)
                                            {
                                                if (ballTransform.position.x <= 0 && ballTransform.position.x >= -4.25f && ballTransform.position.z < ballGenerator.instance.aiServePosition.z - 12.5f && ballTransform.position.z >= ballGenerator.instance.aiServePosition.z - 17.5f)
                                                {
                                                    faultCountAI = 0;

                                                    servesucess = true;
                                                    
                                                    ballGenerator.aiserveCount++;
                                                    positionCalculatePlayer();
                                                }
                                                else
                                                {
                                                    coroutineflag = true;
                                                    faultCountAI++;
                                                    incomingVelocity = GetComponent<Rigidbody>().velocity;
                                                    GetComponent<Rigidbody>().velocity = incomingVelocity - 2 * Vector3.Dot(Vector3.up, incomingVelocity) * Vector3.up;

                                                    if (faultCountAI % 2 == 0)
                                                    {
                                                        ballGenerator.aiserveCount++;
                                                        playerScore();
                                                        SoundManager.instance.faultEvent();
                                                        scoreManager.instance.PointCondition = "FAULT";
                                                    }
                                                    else if (faultCountAI % 2 != 0)
                                                    {
                                                        SoundManager.instance.serveUnsucessEvent();

                                                        scoreManager.instance.PointCondition = "FAULT";

                                                        scoreManager.instance.faultCondition();
                                                    }
                                                }
                                            }


                                            if (ballGenerator.instance.aiServePosition.x < 0)
                                            {
                                                if (ballTransform.position.x >= 0 && ballTransform.position.x <= 4.25f && ballTransform.position.z < ballGenerator.instance.aiServePosition.z - 12.5f && ballTransform.position.z >= ballGenerator.instance.aiServePosition.z - 17.5f)
                                                {
                                                    faultCountAI = 0;
                                                    servesucess = true;
                                                    
                                                    ballGenerator.aiserveCount++;
                                                    positionCalculatePlayer();
                                                }
                                                else
                                                {
                                                    coroutineflag = true;
                                                    faultCountAI++;
                                                    incomingVelocity = GetComponent<Rigidbody>().velocity;
                                                    GetComponent<Rigidbody>().velocity = incomingVelocity - 2 * Vector3.Dot(Vector3.up, incomingVelocity) * Vector3.up;

                                                    if (faultCountAI % 2 == 0)
                                                    {
                                                        ballGenerator.aiserveCount++;
                                                        playerScore();
                                                        SoundManager.instance.faultEvent();
                                                        scoreManager.instance.PointCondition = "FAULT";
                                                    }
                                                    else if (faultCountAI % 2 != 0)
                                                    {
                                                        SoundManager.instance.serveUnsucessEvent();
                                                        scoreManager.instance.PointCondition = "FAULT";

                                                        scoreManager.instance.faultCondition();
                                                    }
                                                }
                                            }
                                            break;
                                        case serveOnOff.serveOff:
                                            // An in-bounds AI shot only bounces here, and the
                                            // player then has to return it.
                                            scoreManager.instance.PointCondition = "MISS";
                                            positionCalculatePlayer();
                                            break;
                                    }
                                }
                            }
                            break;

                    }
                }
                break;
            case userInput.trainingMode.machineMode:
                {
                    // In machine mode, leaving the z range ends the ball and may end the target
                    // streak.
                    if (ballTransform.position.z < -10f || ballTransform.position.z >= 25f)
                    {
                        machineBallflag = true;
                        // A ball that broke a target leaves the streak alone. Otherwise the streak
                        // count is saved as the new maximum when it is at least the current
                        // maximum, and reset to 0 either way.
                        if (streakflag == false)
                        {
                            if (smashTargetScript.instance != null)
                            {
                                if (smashTargetScript.instance.streakCount >= smashTargetScript.instance.maxValueStreak)
                                {
                                    smashTargetScript.instance.maxValueStreak = smashTargetScript.instance.streakCount;
                                    smashTargetScript.instance.streakCount = 0;
                                }
                                else
                                {
                                    smashTargetScript.instance.streakCount = 0;
                                }
                            }
                        }
                    }
                    // Once the ball has left, it runs a linger timer every step. When
                    // timerDestroyMachineBall is reached, the ball unsubscribes and destroys
                    // itself.
                    if (machineBallflag == true)
                    {
                        timerDestroyMachineBall1 += Time.deltaTime;
                        // Moves the ball to layer 18 and hides its trail while it lingers.
                        ballTransform.gameObject.layer = 18;
                        ballTransform.GetComponent<TrailRenderer>().enabled = false;
                        if (timerDestroyMachineBall1 >= timerDestroyMachineBall)
                        {
                            removedelegateOnDestroy();
                            machineBallflag = false;
                        }
                    }
                    // This z band (-9, -2] is where a player hit is registered in machine mode,
                    // the same band as in the AI mode.
                    if (ballTransform.position.z <= -2f && ballTransform.position.z > -9f)
                    {
                        if (userInput.instance.ballhitCondflag == true)
                        {
                            // evlatecCondflag marks that the player struck this ball, and only then
                            // can a target hit score.
                            evlatecCondflag = true;
                            userInput.instance.ballhit1();

                            userInput.instance.ballhitCondflag = false;
                        }
                    }
                    // Only the first ground contact in machine mode is handled, by bouncing the
                    // ball back up.
                    if (ballTransform.position.y <= 0.2f && userInput.instance.enabled == true && reflectionflag == false)
                    {
                        reflectionflag = true;
                        incomingVelocity = GetComponent<Rigidbody>().velocity;
                        // The 0.9 factor applies only to the reflection term, so the vertical
                        // speed keeps 80 percent. For example, v.y -5 becomes -5 + 9 = 4.
                        GetComponent<Rigidbody>().velocity = incomingVelocity - 2 * Vector3.Dot(Vector3.up, incomingVelocity) * Vector3.up * 0.9f;

                        if (Camera.main.GetComponent<MoveCamera>() != null)
                        {
                            destroyCameramovementScript();
                        }
                    }
                }
                break;
            // sinkMode applies no bounce or scoring rules in this method.
            case userInput.trainingMode.sinkMode:
                break;

        }


    }

   
    private void positionCalculateAIServe()
    {
        // The bounce reflects the vertical velocity, and the prediction then uses the outgoing
        // velocity.
        incomingVelocity = GetComponent<Rigidbody>().velocity;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().velocity = incomingVelocity - 2 * Vector3.Dot(Vector3.up, incomingVelocity) * Vector3.up;
        outgoingVelocity = GetComponent<Rigidbody>().velocity;

        Xdrop = ballTransform.position;
        vlvector = GetComponent<Rigidbody>().velocity;
        hrvector = new Vector3(vlvector.x, 0f, vlvector.z);
        // Because the angle is unsigned, |v| sin(angle) below equals |v.y|.
        angle = Vector3.Angle(vlvector, hrvector);
        forwardVelocity = Mathf.Sqrt(vlvector.x * vlvector.x + vlvector.z * vlvector.z);
        // This is the time to reach z 19.5, taking the whole horizontal speed as if it were along
        // z. For example, a bounce at z 14 with horizontal speed 5.5 gives t = 1.
        t = (19.5f - Xdrop.z) / forwardVelocity;
        tdrop = (vlvector.y - userInput.instance.ballVelocity.y) / g;
        // x is projected from userInput.instance.ballVelocity.x rather than from the ball's
        // current rigidbody velocity.
        Xposition = (userInput.instance.ballVelocity.x * t) + Xdrop.x;

        // The height after t seconds is |v.y| t + ½ g t², with g negative. For example, v.y 6 and
        // t 1 give 6 - 4.905 = 1.095.
        ballHight = GetComponent<Rigidbody>().velocity.magnitude * Mathf.Sin(angle * Mathf.Deg2Rad) * t + (0.5f * g * t * t);
        hitPosition = new Vector3(Xposition, ballHight, 19.5f);
        if (AIController.instance != null)
        {
            // The AI receives the target point, the time to get there and the bounce point for its
            // serve return.
            AIController.instance.aiMovementServe(hitPosition, t, Xdrop);
        }
    }
    private void positionCalculateAI()
    {
        // A stationary ball gets no prediction and the lists stay as they were.
        if (GetComponent<Rigidbody>().velocity.magnitude > 0)
        {
            incomingVelocity = GetComponent<Rigidbody>().velocity;
            GetComponent<Rigidbody>().velocity = incomingVelocity - 2 * Vector3.Dot(Vector3.up, incomingVelocity) * Vector3.up;
            outgoingVelocity = GetComponent<Rigidbody>().velocity;

            Xdrop = ballTransform.position;
            vlvector = GetComponent<Rigidbody>().velocity;
            hrvector = new Vector3(vlvector.x, 0, vlvector.z);
            angle = Vector3.Angle(vlvector, hrvector);

            if (AIController.instance != null)
            {
                // The lists are cleared first, so the AI only sees candidates from this bounce.
                AIController.instance.selectedhitPos.Clear();
                AIController.instance.selectedhitTime.Clear();
            }


            // m is the vertical speed after the bounce, the same as |v.y|.
            float m = vlvector.magnitude * Mathf.Sin(angle * Mathf.Deg2Rad);
            for (int i = 0; i < expectedHightPos.Length; i++)
            {
                // Solves h = m·t - ½|g|t² for the ascending root, t = (m - sqrt(m² - 2|g|h))/g
                // taken in absolute value. For example, m = 5 and h = 1 give |(5 - 2.32)/-9.81| ≈
                // 0.27 s. A height the ball never reaches gives NaN, which the z range below drops.
                float expectedhightTime = Mathf.Abs((-(-m) - Mathf.Sqrt(m * m - 2 * Mathf.Abs(Physics.gravity.y) * expectedHightPos[i])) / (1 * Physics.gravity.y));
                // The horizontal travel is the horizontal speed times the time. For example, speed
                // 8 for 0.27 s covers 2.16 along the flight direction.
                float dropvecocityHoriLength = hrvector.magnitude * expectedhightTime;
                Vector3 dropHitPos = ballTransform.position + hrvector.normalized * dropvecocityHoriLength;
                // The y value is forced to the target height, because the horizontal projection
                // starts from the ground-level bounce point.
                dropHitPos = new Vector3(dropHitPos.x, expectedHightPos[i], dropHitPos.z);
                hitPosAI[i] = dropHitPos;
                hitTimeAI[i] = expectedhightTime;
                // Only points with z in [8, 25) are offered to the AI. NaN times give NaN
                // positions, which fail these comparisons.
                if (hitPosAI[i].z < 25f && hitPosAI[i].z >= 8f)
                {
                    AIController.instance.selectedhitPos.Add(hitPosAI[i]);
                    AIController.instance.selectedhitTime.Add(hitTimeAI[i]);
                }

            }

            // The AI only moves if at least one height gave a reachable point. The lists are
            // cleared after aimovementBall has used them.
            if (AIController.instance != null && AIController.instance.selectedhitPos.Count != 0 && AIController.instance.selectedhitTime.Count != 0)
            {
                AIController.instance.aimovementBall(Xdrop);
                AIController.instance.selectedhitPos.Clear();
                AIController.instance.selectedhitTime.Clear();
            }


        }

    }

    private void positionCalculatePlayer()
    {
        incomingVelocity = GetComponent<Rigidbody>().velocity;
        // Reflects the bounce and records where the ball landed on the player's side.
        GetComponent<Rigidbody>().velocity = incomingVelocity - 2 * Vector3.Dot(Vector3.up, incomingVelocity) * Vector3.up;
        XdropPlayer = ballTransform.position;
    }


    void InstantiateTexture()
    {
        // The mark is placed at y 0.16 under the ball, keeps the prefab's rotation and is
        // destroyed after 0.5 seconds.
        Destroy(GameObject.Instantiate(texturePrefab, new Vector3(ballTransform.position.x, 0.16f, ballTransform.position.z), texturePrefab.transform.rotation).gameObject, 0.5f);
    }

    /// <summary>
    /// The serve state must be set before the ball lands, because the bounce and exit rules in
    /// FixedUpdate read it.
    /// </summary>
    public void serveFind(serveOnOff serveOnOffVar)
    {
        serveOnOffCheck = serveOnOffVar;
    }

    public void scoreFind(scoreEnum scoringPlayer)
    {
        senderPlayer = scoringPlayer;
    }



    /// <summary>
    /// Picks the scoreManager update from the current tallies, testing the branches in this order.
    /// For example, Playerscore 40 and AIscore 40 with no advantage gives advantage, and advantage
    /// followed by another point with AIscore 40 gives the set.
    /// </summary>
    void playerScore()
    {
        SoundManager.instance.ClapEvent();

        if (scoreManager.instance.Playerscore < 30)
        {
            scoreManager.instance.PlayerScore(scoreManager.Score.scoreAdd15);
            scoreManager.instance.scoreSoundIndex();
        }
        else if (scoreManager.instance.Playerscore >= 30 && scoreManager.instance.Playerscore < 40)
        {
            scoreManager.instance.PlayerScore(scoreManager.Score.scoreAdd10);
            scoreManager.instance.scoreSoundIndex();
        }
        else if (scoreManager.instance.AIscore == 40 && scoreManager.instance.AIadvantage == 0 && scoreManager.instance.Playerscore == 40 && scoreManager.instance.Playeradvantage == 0)
        {
            scoreManager.instance.PlayerScore(scoreManager.Score.scoreAdvantage);
            scoreManager.instance.advantagePopUp(1);
        }
        else if (scoreManager.instance.AIadvantage == 1 && scoreManager.instance.Playerscore == 40)
        {
            // If the AI held the advantage, a player point returns to deuce.
            scoreManager.instance.PlayerScore(scoreManager.Score.scoreDeuce);
            scoreManager.instance.advantagePopUp(3);
        }
        else if (scoreManager.instance.AIscore == 40 && scoreManager.instance.Playeradvantage == 1)
        {
            // A set win raises mbsetflag, so the countdown shows the winner pop-up, and bumps
            // serveChange, which swaps the server.
            mbsetflag = true;
            scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);

            ballGenerator.instance.serveChange = ballGenerator.instance.serveChange+1;

        }
        else if (scoreManager.instance.Playerscore == 40 && scoreManager.instance.AIscore < 40)
        {
            mbsetflag = true;
            scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);

            ballGenerator.instance.serveChange = ballGenerator.instance.serveChange + 1;
        }
    }

    /// <summary>
    /// Mirrors playerScore, but tests the AI's advantage before the player's. With AIadvantage 1
    /// and Playerscore at most 40, the AI takes the set.
    /// </summary>
    void aiScore()
    {
        SoundManager.instance.ClapEvent();

        if (scoreManager.instance.AIscore < 30)
        {
            scoreManager.instance.AIScore(scoreManager.Score.scoreAdd15);
            scoreManager.instance.scoreSoundIndex();
        }
        else if (scoreManager.instance.AIscore >= 30 && scoreManager.instance.AIscore < 40)
        {
            scoreManager.instance.AIScore(scoreManager.Score.scoreAdd10);
            scoreManager.instance.scoreSoundIndex();
        }
        else if (scoreManager.instance.AIscore == 40 && scoreManager.instance.AIadvantage == 0 && scoreManager.instance.Playerscore == 40 && scoreManager.instance.Playeradvantage == 0)
        {
            scoreManager.instance.AIScore(scoreManager.Score.scoreAdvantage);
            scoreManager.instance.advantagePopUp(2);
        }
        else if (scoreManager.instance.AIadvantage == 1 && scoreManager.instance.Playerscore <= 40)
        {
            mbsetflag = true;
            scoreManager.instance.AIScore(scoreManager.Score.scoreSet);

            ballGenerator.instance.serveChange = ballGenerator.instance.serveChange + 1;
        }
        else if (scoreManager.instance.AIscore == 40 && scoreManager.instance.Playeradvantage == 1)
        {
            // If the player held the advantage, an AI point returns to deuce.
            scoreManager.instance.AIScore(scoreManager.Score.scoreDeuce);
            scoreManager.instance.advantagePopUp(3);
        }
        else if (scoreManager.instance.AIscore >= 40 && scoreManager.instance.Playerscore < 40)
        {
            mbsetflag = true;
            scoreManager.instance.AIScore(scoreManager.Score.scoreSet);

            ballGenerator.instance.serveChange = ballGenerator.instance.serveChange + 1;
        }
    }

    private void destroyCameramovementScript()
    {
        // The speed is zeroed first because Destroy only removes the component at the end of the
        // frame, so the camera stops moving in this frame too.
        Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0;
        Destroy(Camera.main.GetComponent<MoveCamera>());
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Net contact counts only in the AI mode and only once per ball, guarded by collisionflag.
        if (collision.collider.tag == "net" && collisionflag == false && userInput.instance.trainingModeSwitch == userInput.trainingMode.aiMode)
        {
            if (gameManager.instance.NetObj != null)
            {
                // The net animation is chosen by the ball's x band: at or below -3 is LeftMost, -3
                // to -1 LeftMiddle, -1 to 1 Middle, 1 to 3 RightMiddle, and 3 or more RightMost.
                // For example, x 2 plays RightMiddle.
                if (ballTransform.position.x <= -3f)
                {
                    if (gameManager.instance.NetObj.GetComponent<Animation>() != null)
                    {
                        gameManager.instance.NetObj.GetComponent<Animation>().CrossFade("LeftMost");
                    }
                }
                else if (ballTransform.position.x > -3f && ballTransform.position.x < -1f)
                {
                    if (gameManager.instance.NetObj.GetComponent<Animation>() != null)
                    {
                        gameManager.instance.NetObj.GetComponent<Animation>().CrossFade("LeftMiddle");
                    }
                }
                else if (ballTransform.position.x >= -1f && ballTransform.position.x < 1f)
                {
                    if (gameManager.instance.NetObj.GetComponent<Animation>() != null)
                    {
                        gameManager.instance.NetObj.GetComponent<Animation>().CrossFade("Middle");
                    }
                }
                else if (ballTransform.position.x >= 1f && ballTransform.position.x < 3)
                {
                    if (gameManager.instance.NetObj.GetComponent<Animation>() != null)
                    {
                        gameManager.instance.NetObj.GetComponent<Animation>().CrossFade("RightMiddle");
                    }
                }
                if (ballTransform.position.x >= 3)
                {
                    if (gameManager.instance.NetObj.GetComponent<Animation>() != null)
                    {
                        gameManager.instance.NetObj.GetComponent<Animation>().CrossFade("RightMost");
                    }
                }
            }


            // Random.Range with int bounds excludes 5, so the index is 0 to 4 and netCollisionMsg
            // needs at least five entries.
            var random = Random.Range(0, 5);
            InstructionManager.instance.sendInstructionReq(InstructionManager.emotion.angry, InstructionMessage.instance.netCollisionMsg[random]);
            SoundManager.instance.BallHitNetEvent(this.transform.position, 1);

            // These flags block bounce handling and further net or target hits, and they start the
            // end-of-rally countdown.
            collisionflag = true;
            reflectionflag = true;
            coroutineflag = true;
            // The ball is stopped dead at the net before the delayed score is decided.
            ballTransform.GetComponent<Transform>().GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            if (AIController.instance != null)
            {
                ai.GetComponent<Rigidbody>().velocity = AIController.instance.aiDefaultVelocity;
            }
            // The point is decided half a second later, from where the ball has come to rest.
            StartCoroutine(getCollisionScore());
        }
    }

    IEnumerator getCollisionScore()
    {
        yield return new WaitForSeconds(0.5f);
        // A ball resting at z 8 or less gives the point to the AI, and anything beyond gives it to
        // the player.
        if (ballTransform.position.z <= 8f)
        {
            aiScore();
        }
        else
        {
            playerScore();
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        // Target hits count only for a ball the player struck (evlatecCondflag) that has not
        // already hit the net or a target.
        if (collisionflag == false && evlatecCondflag == true)
        {
            // The streak grows for every trigger that passes the guard, before the tag is checked.
            smashTargetScript.instance.streakCount++;
            streakflag = true;
            // Each tag selects prefab index 0, 1 or 2 and awards 100, 300 or 500 points. The
            // pop-up object shows the same value and is removed after one second, and the
            // broken-target effect after 0.8 seconds.
            if (collision.GetComponent<Collider>().tag == "target30")
            {
                SoundManager.instance.boardBreakingEvent(this.transform.position, 0);
                GameObject pointHit = GameObject.Instantiate(pointPrefab[0], collision.transform.position, Quaternion.identity);
                Destroy(GameObject.Instantiate(targetbrokenPrefab[0], collision.transform.position, targetbrokenPrefab[0].transform.rotation).gameObject, 0.8f);
                pointScriptVar = pointHit.GetComponent("Point") as Point;
                pointScriptVar.Point1 = 100;
                pointScriptVar.PointPosition = collision.transform.position;
                Destroy(pointHit, 1f);

                smashTargetScript.instance.smashScore = smashTargetScript.instance.smashScore + 100;
            }

            if (collision.GetComponent<Collider>().tag == "target70")
            {
                SoundManager.instance.boardBreakingEvent(this.transform.position, 1);
                GameObject pointHit = GameObject.Instantiate(pointPrefab[1], collision.transform.position, Quaternion.identity);
                Destroy(GameObject.Instantiate(targetbrokenPrefab[1], collision.transform.position, targetbrokenPrefab[1].transform.rotation).gameObject, 0.8f);
                pointScriptVar = pointHit.GetComponent("Point") as Point;
                pointScriptVar.Point1 = 300;
                pointScriptVar.PointPosition = collision.transform.position;
                Destroy(pointHit, 1f);
                smashTargetScript.instance.smashScore = smashTargetScript.instance.smashScore + 300;
            }

            if (collision.GetComponent<Collider>().tag == "target100")
            {
                SoundManager.instance.boardBreakingEvent(this.transform.position, 2);
                GameObject pointHit = GameObject.Instantiate(pointPrefab[2], collision.transform.position, Quaternion.identity);
                Destroy(GameObject.Instantiate(targetbrokenPrefab[2], collision.transform.position, targetbrokenPrefab[2].transform.rotation).gameObject, 0.8f);
                pointScriptVar = pointHit.GetComponent("Point") as Point;
                pointScriptVar.Point1 = 500;
                pointScriptVar.PointPosition = collision.transform.position;
                Destroy(pointHit, 1f);
                smashTargetScript.instance.smashScore = smashTargetScript.instance.smashScore + 500;
            }

            if (smashTargetScript.instance != null)
            {
                // collisionflag stops this ball from scoring again. All three targets are then
                // shrunk and their board scripts disabled.
                collisionflag = true;
                smashTargetScript.instance.gameTime = smashTargetScript.instance.gameTime + 1;
                if (TextManager.instance != null)
                {
                    TextManager.instance.profuntext();
                }
                smashTargetScript.instance.targetHitNo = smashTargetScript.instance.targetHitNo + 1;

                for (int i = 0; i < 3; i++)
                {
                    smashTargetScript.instance.smashTarget[i].transform.localScale = new Vector3(0.01f, 0.01f, 1f);
                    smashTargetScript.instance.smashTarget[i].GetComponent<evlatecBoardScript>().enabled = false;
                }
                // New targets are created at the end of the frame, after this trigger callback has
                // finished.
                StartCoroutine(creation());
            }

        }
    }

    IEnumerator creation()
    {
        // Waiting for the end of the frame puts createsmashTarget after the shrink and disable
        // above have run.
        yield return new WaitForEndOfFrame();
        smashTargetScript.instance.createsmashTarget();
    }

    public void ballGameState(bool ballpauseflag)
    {
        // Pausing only stores state for a moving ball. A ball already at rest is left as it is.
        if (ballpauseflag == true && ballTransform.gameObject.GetComponent<Rigidbody>().velocity != new Vector3(0f, 0f, 0f))
        {
            // Disabling this component stops FixedUpdate, but the pause event still reaches
            // ballGameState, so resuming can enable it again.
            GetComponent<trainingBallScript>().enabled = false;
            storedVelocity = GetComponent<Rigidbody>().velocity;
            storedAngVelocity = GetComponent<Rigidbody>().angularVelocity;

            // Kinematic mode with no gravity holds the ball in place while it is paused.
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<Rigidbody>().useGravity = false;
        }
        else if (ballpauseflag == false)
        {

            // Resuming only acts when a velocity was stored. For example, a ball paused while at
            // rest stored nothing, so this branch is skipped.
            if (storedVelocity != new Vector3(0f,0f,0f))
            {
                GetComponent<Rigidbody>().isKinematic = false;
                GetComponent<Rigidbody>().useGravity = true;

                GetComponent<Rigidbody>().velocity = storedVelocity;
                GetComponent<Rigidbody>().angularVelocity = storedAngVelocity;
                // Clearing the stored velocity keeps a second resume from restoring it again.
                storedVelocity = Vector3.zero;

                GetComponent<trainingBallScript>().enabled = true;
            }
        }
    }

    public void removedelegateOnDestroy()
    {
        // The handler is removed before Destroy so the pause event no longer refers to this ball.
        gameManager.instance.ballPauseState -= ballGameState;

        Destroy(this.gameObject);
        // GameObject.Find matches by name, so this destroys the first active object named
        // Shadow(Clone).
        Destroy(GameObject.Find("Shadow(Clone)").gameObject);
    }

    void BallJumpOutside()
    {
        // The coroutine is needed so the layer changes half a second after the countdown starts.
        StartCoroutine(ballJump(0.5f));
    }

    IEnumerator ballJump(float delaytime)
    {
        // After the delay the ball moves to layer 18, the layer machine mode also uses for a ball
        // that has left the court.
        yield return new WaitForSeconds(delaytime);
        ballTransform.gameObject.layer = 18;
    }
}
