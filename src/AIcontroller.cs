/*
 * Drives the computer opponent: where it runs, how it moves and how it returns the ball.
 * aiMovementServe, aiMovement and aimovementBall each choose a hit point and a time, derive a
 * running speed from them and from stamina, and set a movement mode. FixedUpdate then moves the
 * body for followTime seconds after timeAI. OnTriggerEnter returns the ball toward a candidate x
 * chosen earlier, sends the AI back to aiDefaultPosition and steers the camera. aiServe launches
 * the AI's own serve, and ballGenerator reaches it through the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class AIController : MonoBehaviour
{
    /// <summary>
    /// Movement modes read by FixedUpdate. Only missinside moves differently, because it
    /// decelerates until its speed goes negative. backatinitialposition heads to aiDefaultPosition
    /// instead of the hit point.
    /// </summary>
    private enum Translate
    {
        outside,
        inside,
        missinside,
        backatinitialposition
    }

    private float camPositionAI;
    private float xtargetPosAI;
    private float timeTaken;
    private float followTime;
    private float distance;
    private float aiSpeed;
    private float timeAI;
    private List<float> selectedShotVariation = new List<float>();
    public Vector3 aiDefaultPosition;
    public Vector3 aiDefaultVelocity;
    public string AIName;
    public Vector3 ballvelocity1;
    public Vector3 cameraMoveZpos;
    private Vector3 ballpositionAISide;
    public List<Vector3> selectedhitPos = new List<Vector3>();
    public List<Vector3> selectedhitPosUserInput = new List<Vector3>();
    public List<float> selectedhitTime = new List<float>();
    public List<float> selectedhitTimeUserInput = new List<float>();
    private Vector3 hitPositionAI;
    private Vector3 dropPositionAi;
    public float[] shotSelctionProbability;
    public float[] shotVariationProbability;
    public float[] throwAngle;
    public float[] zPositiontarget;
    bool aimoveServeFlag;
    private bool triggerflag;
    public float dropPositionBallMin;
    public float dropPositionBallMax;
    public float pointStamina;
    public float AIStamina;
    public float speedCutOff;
    public float distanceCutOff;
    public float resetSpeed;
    public float staminaReducingFact;
    public float appliedAISpeed;
    int i, j, k,p;
    float maxXpos, minXpos, maxXpos1, maxXpos2, minXpos1, minXpos2, wrongXmax, wrongXmin, wrongX;

    public Sprite AIphoto;

    AIController.Translate aiTranslate;
    Vector3 targetPositionAI, horzPositionAI, tiltDir, horzDir, velocityDir;
    float dirAngleAI, disAItoTargetPosition, NumeratorSpeedAI, DenominatorSpeedAI, speedValueAI, xRotation, disCurnttoInitialPosition, alphaAngle, zPosition;
    public Vector3 dropBallPositionServePos1, dropBallPositionServePos2;
    public float rotationAngleServe;
    public float aimoveSpeedServe;
    Vector3 aiPosition;
    private userInput user_Input;
    public static AIController instance;
    private void Start()
    {
        
        user_Input = GameObject.FindGameObjectWithTag("GameController").GetComponent("userInput") as userInput;
        instance = this;


    }

    private void FixedUpdate()
    {

        // Serve walk. Inside FixedUpdate, Time.deltaTime is the fixed timestep, so speed falls by
        // one unit per second from the value set in setaiPositionplayerServe. The walk ends once x
        // is at or beyond ±2.
        if (aimoveServeFlag)
        {
            transform.position = Vector3.MoveTowards(transform.position, aiPosition, aimoveSpeedServe * Time.deltaTime);
            aimoveSpeedServe -= Time.deltaTime;
            if ((transform.position.x >= 2) || (transform.position.x<=-2))
            {
                aimoveServeFlag = false;
            }
        }

        // Moves only within the followTime window that starts at timeAI. After that the body stays
        // put until a movement call or OnTriggerEnter restarts the window.
        if (((Time.time - timeAI) < (followTime)))
        {
            switch (aiTranslate)
            {
                case Translate.outside:
                    transform.position = Vector3.MoveTowards(transform.position, hitPositionAI, appliedAISpeed * Time.deltaTime);
                    break;

                case Translate.missinside:
                    // Stops once the decelerating speed drops below zero, so a slowed AI may stop
                    // short of the hit point.
                    if (appliedAISpeed >= 0)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, hitPositionAI, appliedAISpeed * Time.deltaTime);
                        appliedAISpeed -= Time.deltaTime;
                    }
                    break;

                case Translate.inside:
                    transform.position = Vector3.MoveTowards(transform.position, hitPositionAI, appliedAISpeed * Time.deltaTime);
                    break;

                case Translate.backatinitialposition:
                    transform.position = Vector3.MoveTowards(transform.position, aiDefaultPosition, appliedAISpeed * Time.deltaTime);
                    break;
            }
        }
    }

    public void aiServe(GameObject ballInSceneServe)
    {
        if (ballInSceneServe.gameObject != null)
        {
            transform.GetChild(0).GetComponent<Animation>().CrossFade("Hit");
            aimoveServeFlag = false;
            trainingBallScript.instance.serveFind(trainingBallScript.serveOnOff.serveOn);

            // Even aiserveCount targets dropBallPositionServePos1 and odd targets
            // dropBallPositionServePos2.
            targetPositionAI = (ballGenerator.aiserveCount % 2 == 0) ? dropBallPositionServePos1 : dropBallPositionServePos2;
            tiltDir = (targetPositionAI - ballInSceneServe.transform.position).normalized;
            horzPositionAI = new Vector3(ballInSceneServe.transform.position.x, 0.2f, ballInSceneServe.transform.position.z);
            horzDir = (targetPositionAI - horzPositionAI).normalized;
            // β is the unsigned angle between the straight line to the target and its horizontal
            // projection.
            dirAngleAI = Vector3.Angle(horzDir, tiltDir);
            disAItoTargetPosition = Vector3.Distance(targetPositionAI, ballInSceneServe.transform.position);
            // Inverts the range R = v²(sin(2α+β)+sin β)/(g cos²β) of a shot launched α =
            // rotationAngleServe above horizontal onto a point β below it. For example, α 45, β 0,
            // R 10 and g 9.81 give v = √98.1 ≈ 9.9. A zero or negative denominator yields infinity
            // or NaN.
            NumeratorSpeedAI = (float)((disAItoTargetPosition) * (Mathf.Abs(Physics.gravity.y) * Mathf.Cos(dirAngleAI * Mathf.Deg2Rad)) * (Mathf.Cos(dirAngleAI * Mathf.Deg2Rad)));
            DenominatorSpeedAI = (float)(Mathf.Sin((2 * rotationAngleServe + dirAngleAI) * Mathf.Deg2Rad) + Mathf.Sin(dirAngleAI * Mathf.Deg2Rad));
            speedValueAI = Mathf.Sqrt(NumeratorSpeedAI / DenominatorSpeedAI);
            // Yaw of the horizontal direction measured from +z. The cross product sets the sign,
            // so targets toward +x get positive angles.
            xRotation = Vector3.Angle(Vector3.forward, horzDir);
            xRotation = (Vector3.Cross(Vector3.forward, horzDir).y > 0) ? xRotation : -xRotation;
            // Tilts +z upward by the launch angle, since a negative x rotation raises it, and then
            // yaws it toward the target.
            velocityDir = Quaternion.Euler(-rotationAngleServe, 0, 0) * Vector3.forward;
            velocityDir = Quaternion.Euler(0, xRotation, 0) * velocityDir;
            ballInSceneServe.GetComponent<Rigidbody>().useGravity = true;
            ballInSceneServe.GetComponent<Rigidbody>().isKinematic = false;
            ballInSceneServe.GetComponent<Rigidbody>().velocity = velocityDir * speedValueAI;

            userInput.instance.gameplayBall = ballInSceneServe;
            userInput.instance.AssignNewBall1(ballInSceneServe);
            trainingBallScript.instance.scoreFind(trainingBallScript.scoreEnum.scoreAI);
        }
    }
    public void aiMovementServe(Vector3 hitPosition, float time, Vector3 dropPosition)
    {
        triggerflag = false;
        timeAI = Time.time;
        selectedShotVariation.Clear();
        camPositionAI = ballGenerator.instance.camPositionGame.x;
        // The candidate x values depend on the camera side. Left of -1, max, min and wrong all lie
        // on +x. Right of 1, max and wrong lie on -x while min stays on +x. Between the two, each
        // is drawn between a positive and a negative bound. A camera x of exactly 1 matches no
        // band, so the previous values remain.
        if (camPositionAI < -1)
        {
            maxXpos = UnityEngine.Random.Range(3f, 4.2f);
            minXpos = UnityEngine.Random.Range(0f, 3f);
            wrongX = UnityEngine.Random.Range(4.3f, 5f);
            
        }

        if (camPositionAI < 1 && camPositionAI >= -1)
        {
            maxXpos1 = UnityEngine.Random.Range(3f, 4.2f);
            maxXpos2 = UnityEngine.Random.Range(-3f, -4.2f);
            maxXpos = UnityEngine.Random.Range(maxXpos1, maxXpos2);
            minXpos1 = UnityEngine.Random.Range(1f, 3f);
            minXpos2 = UnityEngine.Random.Range(-1f, -3f);
            minXpos = UnityEngine.Random.Range(minXpos2, minXpos1);
            wrongXmax = UnityEngine.Random.Range(4.3f, 5f);
            wrongXmin = UnityEngine.Random.Range(-5, -4.3f);
            wrongX = UnityEngine.Random.Range(wrongXmin, wrongXmax);
        }
        if (camPositionAI > 1)
        {
            minXpos = UnityEngine.Random.Range(1f, 4.2f);
            maxXpos = UnityEngine.Random.Range(-3f, -4.2f);
            wrongX = UnityEngine.Random.Range(-5f, -4.3f);
        }
        // Order fixes the index used by shotVariationProbability: 0 max, 1 min, 2 camera x, 3
        // wrong.
        selectedShotVariation.Add(maxXpos);
        selectedShotVariation.Add(minXpos);
        selectedShotVariation.Add(camPositionAI);
        selectedShotVariation.Add(wrongX);
        hitPositionAI = hitPosition;
        dropPositionAi = dropPosition;
        timeTaken = time;
        followTime = timeTaken;
        distance = Vector3.Distance(hitPositionAI, transform.position);
        // The speed lets the AI cover the straight distance in exactly the given time: 6 units in
        // 1.5 s gives 4 per second. A zero time gives infinity.
        aiSpeed = distance / timeTaken;
        appliedAISpeed = aiSpeed;
        // Fixes the shot index at 5 for the return, so zPositiontarget and throwAngle need at
        // least six entries.
        p = 5;

        // Leans the body ±90° about z toward the hit point. When the x values are equal, both
        // tests pass and -90 wins.
        if (transform.position.x >= hitPositionAI.x)
        {
            transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
        }
        if (transform.position.x <= hitPositionAI.x)
        {
            transform.rotation = Quaternion.AngleAxis(-90, Vector3.forward);
        }
        // shotVariationProbability may hold at most four weights, one per candidate. An empty
        // array makes Choose return -1, and the indexing then throws.
        j = Choose(shotVariationProbability);
        xtargetPosAI = selectedShotVariation[j];

        // Stamina is spent only when the hit point lies within distanceCutOff and the drop x is in
        // range. It falls by distance × staminaReducingFact / 100, so 4 × 50 / 100 = 2.
        if (distance <= distanceCutOff && ((dropPositionAi.x >= dropPositionBallMin) && (dropPositionAi.x <= dropPositionBallMax)))
        {
            pointStamina -= distance * staminaReducingFact / 100f;
            // appliedAISpeed was just set equal to aiSpeed, so this branch always picks inside.
            if (appliedAISpeed >= aiSpeed)
            {
                aiTranslate = AIController.Translate.inside;
            }
            else if (appliedAISpeed < aiSpeed)
            {
                aiTranslate = AIController.Translate.missinside;
            }
        }
        else
        {
            aiTranslate = AIController.Translate.outside;
        }
    }


    public void aiMovement(Vector3 dropPosition)
    {
        triggerflag = false;
        selectedShotVariation.Clear();
        dropPositionAi = dropPosition;

        // The weights are the first selectedhitPosUserInput.Count entries of
        // shotSelctionProbability, so that array needs at least that many. They are normalised to
        // sum to 1.
        float[] newshotSelectionProbability = new float[selectedhitPosUserInput.Count];
        float totalProbability = 0;

        camPositionAI = ballGenerator.instance.camPositionGame.x;
        if (camPositionAI < -1)
        {
            maxXpos = UnityEngine.Random.Range(3f, 4.2f);
            minXpos = UnityEngine.Random.Range(0f, 3f);
            wrongX = UnityEngine.Random.Range(4.3f, 5f);
            
        }

        if (camPositionAI < 1 && camPositionAI >= -1)
        {
            maxXpos1 = UnityEngine.Random.Range(3f, 4.2f);
            maxXpos2 = UnityEngine.Random.Range(-3f, -4.2f);
            maxXpos = UnityEngine.Random.Range(maxXpos1, maxXpos2);
            minXpos1 = UnityEngine.Random.Range(1f, 3f);
            minXpos2 = UnityEngine.Random.Range(-1f, -3f);
            minXpos = UnityEngine.Random.Range(minXpos2, minXpos1);
            wrongXmax = UnityEngine.Random.Range(4.3f, 5f);
            wrongXmin = UnityEngine.Random.Range(-5, -4.3f);
            wrongX = UnityEngine.Random.Range(wrongXmin, wrongXmax);
        }
        if (camPositionAI > 1)
        {
            minXpos = UnityEngine.Random.Range(1f, 4.2f);
            maxXpos = UnityEngine.Random.Range(-3f, -4.2f);
            wrongX = UnityEngine.Random.Range(-5f, -4.3f);
        }
        selectedShotVariation.Add(maxXpos);
        selectedShotVariation.Add(minXpos);
        selectedShotVariation.Add(camPositionAI);
        selectedShotVariation.Add(wrongX);
        j = Choose(shotVariationProbability);
        xtargetPosAI = selectedShotVariation[j];


        for (i = 0; i < newshotSelectionProbability.Length; i++)
            totalProbability += shotSelctionProbability[i];
        // An empty list or a zero total returns here. The candidate x has already changed, but the
        // target, timing and mode stay as they were.
        if (totalProbability <= 0)
            return;

        for (i = 0; i < newshotSelectionProbability.Length; i++)
            newshotSelectionProbability[i] = shotSelctionProbability[i] / totalProbability;

        // k picks the hit point and its time. p is left unchanged, so OnTriggerEnter still reads
        // the index from the last aimovementBall call, or the 5 set by aiMovementServe.
        k = Choose(newshotSelectionProbability);
        timeAI = Time.time;
        hitPositionAI = selectedhitPosUserInput[k];
        timeTaken = selectedhitTimeUserInput[k];
        followTime = timeTaken;
        distance = Vector3.Distance(hitPositionAI, transform.position);
        aiSpeed = distance / timeTaken;
        // Full speed while pointStamina / 5 reaches speedCutOff; below that, speed scales by
        // pointStamina percent. For example, pointStamina 40 and speedCutOff 10 give 8 < 10, so
        // speed is multiplied by 0.4 and an in-range drop becomes missinside.
        appliedAISpeed = ((pointStamina / 5) >= speedCutOff) ? aiSpeed : (aiSpeed * pointStamina) / 100;

        if (transform.position.x >= hitPositionAI.x)
        {
            transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
        }
        if (transform.position.x <= hitPositionAI.x)
        {
            transform.rotation = Quaternion.AngleAxis(-90, Vector3.forward);
        }

        // Unlike the serve path, there is no distance cutoff here, so any in-range drop costs
        // stamina.
        if ((dropPositionAi.x >= dropPositionBallMin) && (dropPositionAi.x <= dropPositionBallMax))
        {
            pointStamina -= distance * staminaReducingFact / 100f;
            if (appliedAISpeed >= aiSpeed)
            {
                aiTranslate = AIController.Translate.inside;
            }
            else if (appliedAISpeed < aiSpeed)
            {
                aiTranslate = AIController.Translate.missinside;
            }
        }
        else
        {
            aiTranslate = AIController.Translate.outside;
        }
    }

    /// <summary>
    /// Weighted random pick: draws a point in [0, total] and walks the weights, subtracting each
    /// one. Weights [1, 3] with Random.value 0.5 give point 2, which passes index 0 and lands in
    /// index 1. The last index is the fallback when the point equals the total. An empty array
    /// returns -1.
    /// </summary>
    int Choose(float[] probArray)
    {
        float total = 0;
        foreach (float elem in probArray)
        {
            total += elem;
        }
        float randomPoint = UnityEngine.Random.value * total;
        for (int i = 0; i < probArray.Length; i++)
        {
            if (randomPoint < probArray[i])
                return i;
            else
                randomPoint -= probArray[i];
        }
        return probArray.Length - 1;
    }



    public void aimovementBall(Vector3 dropPosition)
    {

        transform.GetChild(0).GetComponent<Animation>().CrossFade("Hit");
        timeAI = Time.time;

        float[] newshotSelectionProbability = new float[selectedhitPos.Count];
        float totalProbability = 0;

        for (i = 0; i < newshotSelectionProbability.Length; i++)
            totalProbability += shotSelctionProbability[i];
        if (totalProbability <= 0)
            return;

        for (i = 0; i < newshotSelectionProbability.Length; i++)
            newshotSelectionProbability[i] = shotSelctionProbability[i] / totalProbability;
        if (newshotSelectionProbability.Length == 0)
            return;
        // p picks the hit point and time, and also which zPositiontarget and throwAngle entries
        // OnTriggerEnter uses, so those arrays run parallel to selectedhitPos.
        p = Choose(newshotSelectionProbability);
        hitPositionAI = selectedhitPos[p];
        timeTaken = selectedhitTime[p];
        followTime = timeTaken;
        distance = Vector3.Distance(hitPositionAI, transform.position);
        aiSpeed = distance / timeTaken;
        appliedAISpeed = ((pointStamina / 5) >= speedCutOff) ? aiSpeed : (aiSpeed * pointStamina) / 100;
        dropPositionAi = dropPosition;
        if ((dropPositionAi.x >= dropPositionBallMin) && (dropPositionAi.x <= dropPositionBallMax))
        {
            pointStamina -= distance * staminaReducingFact / 100;
            if (appliedAISpeed >= aiSpeed)
            {
                aiTranslate = AIController.Translate.inside;
            }
            else if (appliedAISpeed < aiSpeed)
            {
                aiTranslate = AIController.Translate.missinside;
            }
        }
        else
        {
            aiTranslate = AIController.Translate.outside;
        }



    }
    /// <summary>
    /// Fires for any collider that enters the AI's trigger. That collider needs a Rigidbody, which
    /// is read here and overwritten as the returned ball.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {


        triggerflag = true;


        // The return lands at the candidate x from the last movement call, with the depth and
        // launch angle of shot p. It uses the same range inversion as aiServe.
        zPosition = zPositiontarget[p];
        alphaAngle = throwAngle[p];
        targetPositionAI = new Vector3(xtargetPosAI, 0.2f, zPosition);
        horzPositionAI = new Vector3(other.GetComponent<Rigidbody>().position.x, 0.2f, other.GetComponent<Rigidbody>().position.z);
        tiltDir = (targetPositionAI - other.GetComponent<Rigidbody>().position).normalized;
        horzDir = (targetPositionAI - horzPositionAI).normalized;
        dirAngleAI = Vector3.Angle(horzDir, tiltDir);
        disAItoTargetPosition = Vector3.Distance(targetPositionAI, other.GetComponent<Rigidbody>().position);
        NumeratorSpeedAI = (float)((disAItoTargetPosition) * (Mathf.Abs(Physics.gravity.y) * Mathf.Cos(dirAngleAI * Mathf.Deg2Rad)) * (Mathf.Cos(dirAngleAI * Mathf.Deg2Rad)));
        DenominatorSpeedAI = (float)(Mathf.Sin((2 * alphaAngle + dirAngleAI) * Mathf.Deg2Rad) + Mathf.Sin(dirAngleAI * Mathf.Deg2Rad));
        speedValueAI = Mathf.Sqrt(NumeratorSpeedAI / DenominatorSpeedAI);
        xRotation = Vector3.Angle(Vector3.forward, horzDir);
        xRotation = (Vector3.Cross(Vector3.forward, horzDir).y > 0) ? xRotation : -xRotation;
        velocityDir = Quaternion.Euler(-alphaAngle, 0, 0) * Vector3.forward;
        velocityDir = Quaternion.Euler(0, xRotation, 0) * velocityDir;
        other.GetComponent<Rigidbody>().velocity = velocityDir * speedValueAI;


        SoundManager.instance.AIBallReturnEvent(transform.position, 1f);
        disCurnttoInitialPosition = Vector3.Distance(aiDefaultPosition,transform.position);
        // followTime makes the walk back at resetSpeed end on arrival: 3 units at 1.5 per second
        // gives 2 s. A zero resetSpeed gives an infinite window at zero speed.
        followTime = disCurnttoInitialPosition / (resetSpeed);
        appliedAISpeed = resetSpeed;
        timeAI = Time.time;

        aiTranslate = AIController.Translate.backatinitialposition;
        trainingBallScript.instance.reflectionflag = false;
        trainingBallScript.instance.serveFind(trainingBallScript.serveOnOff.serveOff);

        trainingBallScript.instance.scoreFind(trainingBallScript.scoreEnum.scoreAI);
        ballvelocity1 = other.GetComponent<Rigidbody>().velocity;

        transform.GetChild(0).GetComponent<Animation>().CrossFade("idle");
        // After half a second the body is set upright at y 1.3 with zero rotation, undoing the
        // ±90° lean.
        StartCoroutine(resetAIafterHit(0.5f));


        Vector3 ballPosition = other.GetComponent<Rigidbody>().position;
        Vector3 ballVelocity = other.GetComponent<Rigidbody>().velocity;
        // Predicts the landing distance from the new velocity using the same range formula.
        // Because the speed was derived from that distance, ballpositionAISide comes out at the
        // aimed target, up to float error.
        float totalVelSqr = (float)((ballVelocity.sqrMagnitude) * ((Mathf.Sin((2 * alphaAngle + dirAngleAI) * Mathf.Deg2Rad) + Mathf.Sin(dirAngleAI * Mathf.Deg2Rad))));
        float denominatorgx = (float)(Mathf.Abs(Physics.gravity.y) * (Mathf.Cos(dirAngleAI * Mathf.Deg2Rad) * Mathf.Cos(dirAngleAI * Mathf.Deg2Rad)));
        float distanceFromSide = totalVelSqr / denominatorgx;
        ballpositionAISide = ballPosition + tiltDir.normalized * distanceFromSide;
        // Short returns, with depth below 3, pull the camera back to z -11. Deeper ones pull it to
        // z -6. Both keep a height of 2.5 over the landing x.
        if (zPosition < 3f)
        {
            cameraMoveZpos = new Vector3(ballpositionAISide.x, 2.5f, -11f);

        }
        else if (zPosition >= 3f)
        {
            cameraMoveZpos = new Vector3(ballpositionAISide.x,2.5f,-6f);
        }
        // A MoveCamera is added on each call. Its speed is the player's speed times a hundredth of
        // the distance, so playerSpeed 5 over 10 units gives 0.5, and PlayerStaminaHit receives
        // that value.
        Camera.main.gameObject.AddComponent<MoveCamera>();
        MoveCamera moveCameraClass = Camera.main.gameObject.GetComponent<MoveCamera>();
        moveCameraClass.speed = Mathf.Abs(playerControlScript.instance.playerSpeed)*((cameraMoveZpos - Camera.main.transform.position).magnitude/100f);
        moveCameraClass.dir = (cameraMoveZpos - Camera.main.transform.position).normalized;
        moveCameraClass.targetPos = cameraMoveZpos;
        playerControlScript.instance.PlayerStaminaHit(moveCameraClass.speed);


        user_Input.AssignNewBall1(other.gameObject);
    }
    public void resetaiPosition()
    {
        // Snaps back to the default spot, upright and still, and then starts the serve walk.
        transform.position = aiDefaultPosition;
        this.gameObject.GetComponent<Rigidbody>().rotation = Quaternion.AngleAxis(0, Vector3.forward);
        this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        setaiPositionplayerServe();
    }

    public void setaiPositionplayerServe()
    {
        // The walk target keeps the current z and the default height. Its x is +2 on even
        // serveCount and -2 on odd, and FixedUpdate starts the walk at speed 3.
        aiPosition = new Vector3(transform.position.x, aiDefaultPosition.y, transform.position.z);

        aiPosition.x = (ballGenerator.serveCount % 2 == 0) ? 2f : -2f;
        aimoveServeFlag = true;
        aimoveSpeedServe = 3;
    }

    public void setaiservePosition(Vector3 aiposServe)
    {
        // Teleports one unit further along z than the serve ball. This point also becomes the
        // serve-walk target.
        aiPosition = new Vector3(aiposServe.x,aiposServe.y,aiposServe.z+1);
        transform.position = aiPosition;
    }

    IEnumerator resetAIafterHit(float lagTime)
    {
        yield return new WaitForSeconds(lagTime);
        transform.position = new Vector3(transform.position.x, 1.3f, transform.position.z);
        this.gameObject.GetComponent<Rigidbody>().rotation = Quaternion.AngleAxis(0, Vector3.forward);
    }

    /// <summary>
    /// Exposes triggerflag, which aiMovementServe and aiMovement clear and OnTriggerEnter sets.
    /// </summary>
    public bool triggerFlagStatus
    {
        set { triggerflag = value; }
        get { return triggerflag; }
    }


}
