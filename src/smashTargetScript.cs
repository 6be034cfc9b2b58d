/*
 * Runs one timed round of the target game and moves, spawns and scales its three targets. Update
 * counts gameTime down in steps of k seconds and speeds up a ticking sound in the last ten
 * seconds. When time runs out, it ends the round: it saves a higher score, clears balls, parks the
 * targets, reports the score and loads the over screen. createsmashTarget may raise the level,
 * fills each of the three slots with a pooled board of a type chosen by weighted chance, picks the
 * movement mode from targetHitNo and then starts staggered scaling. levelNumber must be at least 1
 * before createsmashTarget runs or a moving mode is active, because both index Level[levelNumber -
 * 1].
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class smashTargetScript : MonoBehaviour
{
    /// <summary>
    /// Three target slots, indexed 0 to 2. createsmashTarget fills them from the board pool, Update
    /// moves them, and the end of the round parks them.
    /// </summary>
    public GameObject[] smashTarget = new GameObject[3];
    /// <summary>
    /// Time.time at the last counted tick. Update measures elapsed time from here to decide when to
    /// take k off gameTime.
    /// </summary>
    float calculatedGametime = 0;
    float calculatedGametimeSound = 0;
    public float gameTime = 0;

    /// <summary>
    /// Tick length in seconds. Each tick takes k from gameTime and adds it to totalTime, so a round
    /// of gameTime 60 with k 1 lasts about sixty ticks.
    /// </summary>
    public float k;
    public float gameTimeSound;
    /// <summary>
    /// Per slot direction state. Both flags are set when a target reaches the far limit and cleared
    /// at the near limit. While moveflag1 is set, the target travels back.
    /// </summary>
    private bool[] moveflag = new bool[3];
    private bool[] moveflag1 = new bool[3];
    public GameObject[] smashtargetPrefab;
    /// <summary>
    /// i is the loop counter shared by Update and createsmashTarget. l holds the board type last
    /// returned by Choose.
    /// </summary>
    int i = 0, l = 0;
    public static smashTargetScript instance;
    machineScripts machinescriptVar;
    /// <summary>
    /// Spawn ranges per slot: x to y bounds the X position and z to w bounds the Z position.
    /// </summary>
    public Vector4[] targetPosition;

    /// <summary>
    /// Selects the movement mode in createsmashTarget: 3 to 9 gives hit5, 10 to 19 gives hit10, and
    /// 20 or more gives hit15 with forward motion.
    /// </summary>
    public int targetHitNo;
    public float limitX;
    public float limitZmin;
    public float limitZmax;
    public int smashScore;
    public int highScore;
    public int totalTime;
    /// <summary>
    /// LevelUpValue[n - 1] is the score needed to leave level n.
    /// </summary>
    public int[] LevelUpValue;
    public int maxValueStreak;
    public int currntballNo;
    public int streakCount;
    private GameObject[] selectforDeletion;
    private GameObject[] selectfordeletionShadow;
    private GameObject[] selectforDeletionInput;
    /// <summary>
    /// Per level tuning. The weights in pobabilityArray choose a board type, which also indexes
    /// yPosition. speed holds one entry per slot, so it needs at least three entries.
    /// </summary>
    [System.Serializable]
    public class level
    {
        public float[] pobabilityArray;
        public float scaleReductionFactor;
        public float[] speed;
        public float[] yPosition;

    }
    public level[] Level;
    public level currentLevel;
    /// <summary>
    /// One based; array lookups use levelNumber - 1.
    /// </summary>
    public int levelNumber;
    public enum targMove
    {
        right,
        forward
    }
    public targMove targetMove;

    public enum hitNo
    {
        hit,
        hit5,
        hit10,
        hit15,
    }
    /// <summary>
    /// Starts at hit, the first value, which Update does not handle, so targets stay still until
    /// targetHitNo reaches 3. Nothing shown lowers it again.
    /// </summary>
    hitNo targetHit;

    public float[] xScaleFinal;
    public float[] xScaleInitial;
    public bool scaleflag1;
    public bool scaleflag2;
    public bool scaleflag3;
	ScreenManager scrmanager;
    GameObject soundObj;
    public GameObject soundObjPrefab;
    /// <summary>
    /// Registers the static instance and starts the tick clock. An object tagged ScreenManager must
    /// exist, or the GetComponent call fails.
    /// </summary>
    void Start()
    {
        instance = this;
        calculatedGametime = Time.time;
        machinescriptVar = (machineScripts)this.gameObject.GetComponent("machineScripts");
        scrmanager = (ScreenManager)GameObject.FindGameObjectWithTag("ScreenManager").GetComponent("ScreenManager");
        
    }
    public AudioClip timerSound;
    public AudioClip timerendSound;
    /// <summary>
    /// Accumulates frame time between warning ticks. It is not reset when gameTime crosses into a
    /// faster band, so the first tick there can come early.
    /// </summary>
    float timer;
    Vector3 genPos;
    // Update is called once per frame
    void Update()
    {

        // At most one tick is counted per frame. Resetting calculatedGametime to Time.time drops
        // any time beyond k; after a 2.5 s gap with k 1, only 1 second is taken.
        if ((Time.time - calculatedGametime) >= k)
        {

            // The sum is truncated to int. With a whole-number k the count is exact; with k 0.5
            // and totalTime 0 it stays 0.
            totalTime = (int)(totalTime+ k);

            gameTime -= k;
            calculatedGametime = Time.time;

            if (TextManager.instance != null)
            {
                TextManager.instance.profuntext();
            }

            // Round over. This block runs once, because the next line disables this component and
            // its Update stops.
            if (gameTime <= 0)
            {

                this.enabled = false;
                machinescriptVar.enabled = false;
                // soundObj exists only when createSoundObj ran with sound effects on, so the end
                // sound is skipped otherwise.
                if (timerendSound != null && soundObj != null)
                {
                    soundObj.GetComponent<AudioSource>().clip = timerendSound;
                    soundObj.GetComponent<AudioSource>().Play();

                }

                // The score is written to gameManager before DataFromDevice(false), and only when
                // it is strictly above the stored best.
                if (smashScore > gameManager.instance.evlatecHighScore)
                {
                    highScore = smashScore;
                    gameManager.instance.evlatecHighScore = highScore;

                    dataStorageInDeviceManager.instance.DataFromDevice(false);
                }

                // Balls and shadows go first, so nothing left over can hit a target after it has
                // been parked. The sound object goes once the end sound has played.
                destroyBallInScene();
                for (i = 0; i < 3; i++)
                {
                    if (smashTarget[i] != null)
                    {
                        // Parked off to one side at z -40 with the board script off and a tiny
                        // scale.
                        smashTarget[i].transform.position = new Vector3(0, 1.5f, -40f);
                        smashTarget[i].GetComponent<evlatecBoardScript>().enabled = false;
                        smashTarget[i].transform.localScale = new Vector3(0.1f, 0.1f, 1f);
                    }
                }
                // Keeps the larger of the current streak and the best streak, which is then passed
                // to the achievement check.
                if (streakCount >= maxValueStreak)
                {
                    maxValueStreak = streakCount;
                }

                // The final score is sent as a decimal string through the external interface.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, smashScore.ToString(), null);

                AchievementScript.instance.achievementStatus(maxValueStreak, smashScore);
                // Loaded last, after the score and achievements are handled.
                scrmanager.LoadScreen("EvlatecOverScreen");


            }
        }

        // Warning ticks speed up as time runs out: every 1 s from 10 down to just above 5, every
        // 0.5 s down to just above 2, every 0.2 s down to just above 0. gameTime changes only in k
        // steps, so the band shifts on tick boundaries.
        if (gameTime <= 10f && gameTime > 5f)
        {
            if (soundObj != null)
            {
                timer += Time.deltaTime;
                if (timer >= 1f)
                {
                    timer = 0;
                    soundObj.GetComponent<AudioSource>().clip = timerSound;
                    soundObj.GetComponent<AudioSource>().Play();
                }

            }

        }
        else if (gameTime <= 5 && gameTime > 2)
        {
            if (soundObj != null)
            {
                timer += Time.deltaTime;
                if (timer >= 0.5f)
                {
                    timer = 0;
                    soundObj.GetComponent<AudioSource>().clip = timerSound;
                    soundObj.GetComponent<AudioSource>().Play();
                }
            }
        }
        else if (gameTime > 0 && gameTime <= 2)
        {
            if (soundObj != null)
            {
                timer += Time.deltaTime;
                if (timer >= 0.2f)
                {
                    timer = 0;
                    soundObj.GetComponent<AudioSource>().clip = timerSound;
                    soundObj.GetComponent<AudioSource>().Play();
                }
            }
        }

        // hit5 moves only slot 0, at that level's speed[0]. Right motion covers -limitX to limitX
        // and forward motion covers limitZmin to limitZmax.
        if (targetHit == hitNo.hit5)
        {
            switch (targetMove)
            {
                case targMove.right:
                    // Outbound leg: runs while the world position is below the far limit and
                    // moveflag is clear. Translate uses the target's own axes by default, while
                    // the limit is checked on world position.
                    if (smashTarget[0] != null && smashTarget[0].transform.position.x < limitX && moveflag[0] == false)
                    {

                        smashTarget[0].transform.Translate(Vector3.right * Time.deltaTime * Level[levelNumber - 1].speed[0]);
                        if (smashTarget[0] != null)
                        {
                            if (smashTarget[0].transform.position.x >= limitX)
                            {
                                moveflag[0] = true;
                                moveflag1[0] = true;

                            }
                        }
                    }
                    else if (moveflag1[0] == true && smashTarget[0] != null)
                    {
                        // Return leg, run while moveflag1 is set. It stops at -limitX, so sideways
                        // travel is symmetric about x 0.
                        smashTarget[0].transform.Translate(Vector3.right * Time.deltaTime * (-(Level[levelNumber - 1].speed[0])));
                        if (smashTarget[0] != null)
                        {
                            if (smashTarget[0].transform.position.x <= -limitX)
                            {
                                moveflag[0] = false;
                                moveflag1[0] = false;

                            }
                        }
                    }


                    break;

                case targMove.forward:
                    // Same two-leg pattern along z. A target that spawns at or beyond limitZmax
                    // with both flags clear matches neither branch and stays put.
                    if (smashTarget[0] != null && smashTarget[0].transform.position.z < limitZmax && moveflag[0] == false)
                    {

                        smashTarget[0].transform.Translate(Vector3.forward * Time.deltaTime * Level[levelNumber - 1].speed[0]);
                        if (smashTarget[0] != null)
                        {
                            if (smashTarget[0].transform.position.z >= limitZmax)
                            {
                                moveflag[0] = true;
                                moveflag1[0] = true;

                            }
                        }
                    }
                    else if (moveflag1[0] == true && smashTarget[0] != null)
                    {
                        smashTarget[0].transform.Translate(Vector3.forward * Time.deltaTime * (-(Level[levelNumber - 1].speed[0])));
                        if (smashTarget[0] != null)
                        {
                            // The forward return stops at limitZmin rather than a negated limit,
                            // so the z range need not be centred.
                            if (smashTarget[0].transform.position.z <= limitZmin)
                            {
                                moveflag[0] = false;
                                moveflag1[0] = false;

                            }
                        }
                    }


                    break;

            }
        }

        if (targetHit == hitNo.hit10)
        {

            switch (targetMove)
            {
                case targMove.right:
                    // Steps by 2, so slots 0 and 2 move and slot 1 stays still.
                    for (i = 0; i <= 2; i = i + 2)
                    {
                        if (smashTarget[i] != null && smashTarget[i].transform.position.x < limitX && moveflag[i] == false)
                        {

                            smashTarget[i].transform.Translate(Vector3.right * Time.deltaTime * Level[levelNumber - 1].speed[i]);
                            if (smashTarget[i] != null)
                            {
                                if (smashTarget[i].transform.position.x >= limitX)
                                {
                                    moveflag[i] = true;
                                    moveflag1[i] = true;

                                }
                            }

                        }
                        else if (moveflag1[i] == true && smashTarget[i] != null)
                        {
                            smashTarget[i].transform.Translate(Vector3.right * Time.deltaTime * (-(Level[levelNumber - 1].speed[i])));
                            if (smashTarget[i] != null)
                            {
                                if (smashTarget[i].transform.position.x <= -limitX)
                                {
                                    moveflag[i] = false;
                                    moveflag1[i] = false;

                                }
                            }
                        }
                    }
                    break;



                case targMove.forward:
                    for (i = 0; i <= 2; i = i + 2)
                    {
                        if (smashTarget[i] != null && smashTarget[i].transform.position.z < limitZmax && moveflag[i] == false)
                        {

                            smashTarget[i].transform.Translate(Vector3.forward * Time.deltaTime * Level[levelNumber - 1].speed[i]);
                            if (smashTarget[i] != null)
                            {
                                if (smashTarget[i].transform.position.z >= limitZmax)
                                {
                                    moveflag[i] = true;
                                    moveflag1[i] = true;

                                }
                            }

                        }
                        else if (moveflag1[i] == true && smashTarget[i] != null)
                        {
                            smashTarget[i].transform.Translate(Vector3.forward * Time.deltaTime * (-(Level[levelNumber - 1].speed[i])));
                            if (smashTarget[i] != null)
                            {
                                if (smashTarget[i].transform.position.z <= limitZmin)
                                {
                                    moveflag[i] = false;
                                    moveflag1[i] = false;

                                }
                            }
                        }
                    }
                    break;

            }



        }

        if (targetHit == hitNo.hit15)
        {
            switch (targetMove)
            {
                case targMove.right:
                    // hit15 moves all three slots, each at its own speed[i].
                    for (i = 0; i <= 2; i++)
                    {
                        if (smashTarget[i] != null && smashTarget[i].transform.position.x < limitX && moveflag[i] == false)
                        {

                            smashTarget[i].transform.Translate(Vector3.right * Time.deltaTime * Level[levelNumber - 1].speed[i]);
                            if (smashTarget[i] != null)
                            {
                                if (smashTarget[i].transform.position.x >= limitX)
                                {
                                    moveflag[i] = true;
                                    moveflag1[i] = true;

                                }
                            }

                        }
                        else if (moveflag1[i] == true && smashTarget[i] != null)
                        {
                            smashTarget[i].transform.Translate(Vector3.right * Time.deltaTime * (-(Level[levelNumber - 1].speed[i])));
                            if (smashTarget[i] != null)
                            {
                                if (smashTarget[i].transform.position.x <= -limitX)
                                {
                                    moveflag[i] = false;
                                    moveflag1[i] = false;

                                }
                            }
                        }
                    }
                    break;


                case targMove.forward:
                    for (i = 0; i <= 2; i++)
                    {
                        if (smashTarget[i] != null && smashTarget[i].transform.position.z < limitZmax && moveflag[i] == false)
                        {

                            smashTarget[i].transform.Translate(Vector3.forward * Time.deltaTime * Level[levelNumber - 1].speed[i]);
                            if (smashTarget[i] != null)
                            {
                                if (smashTarget[i].transform.position.z >= limitZmax)
                                {
                                    moveflag[i] = true;
                                    moveflag1[i] = true;

                                }
                            }

                        }
                        else if (moveflag1[i] == true && smashTarget[i] != null)
                        {
                            smashTarget[i].transform.Translate(Vector3.forward * Time.deltaTime * -(Level[levelNumber - 1].speed[i]));
                            if (smashTarget[i] != null)
                            {
                                if (smashTarget[i].transform.position.z <= limitZmin)
                                {
                                    moveflag[i] = false;
                                    moveflag1[i] = false;

                                }
                            }
                        }
                    }
                    break;
            }

        }





    }

    //createSmashTarget
    public void createsmashTarget()
    {
        // At most one level up per call, even when the score is past several thresholds. Example:
        // levelNumber 1 with LevelUpValue[0] 50 and score 55 gives level 2.
        if (smashScore >= LevelUpValue[levelNumber - 1])
        {
            levelNumber++;


            // Sets currentLevel for levels 1 to 10 only. Above 10 it keeps its old value. Spawning
            // below reads Level[levelNumber - 1] directly, so Level must have an entry for every
            // level reached.
            switch (levelNumber)
            {
                case 1:
                    currentLevel = Level[0];
                    break;
                case 2:
                    currentLevel = Level[1];
                    break;
                case 3:
                    currentLevel = Level[2];
                    break;
                case 4:
                    currentLevel = Level[3];
                    break;
                case 5:
                    currentLevel = Level[4];
                    break;

                case 6:
                    currentLevel = Level[5];
                    break;
                case 7:
                    currentLevel = Level[6];
                    break;
                case 8:
                    currentLevel = Level[7];
                    break;
                case 9:
                    currentLevel = Level[8];
                    break;
                case 10:
                    currentLevel = Level[9];
                    break;
            }


        }
        for (i = 0; i <= 2; i++)
        {
            // Picks a board type for this slot from the level's weights; the type chooses both the
            // pooled board and its height.
            l = Choose(Level[levelNumber - 1].pobabilityArray);




            // Random.Range with floats can return either bound. Each slot draws from its own box
            // in targetPosition.
            genPos.x = Random.Range(targetPosition[i].x, targetPosition[i].y);
            genPos.y = Level[levelNumber - 1].yPosition[l];


            genPos.z = Random.Range(targetPosition[i].z, targetPosition[i].w);



            // Pooled boards are laid out as evlatecBoard[slot + 3 * type]. For example, slot 1 with
            // type 2 uses evlatecBoard[7]. Only types 0 to 2 are handled, so a probability array
            // longer than three can leave a slot with its old target.
            if (i == 0)
            {
                if (l == 0)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[0].gameObject;

                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;

                }
                else if (l == 1)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[3].gameObject;
                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;
                }
                else if (l == 2)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[6].gameObject;
                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;
                }


            }
            else if (i == 1)
            {

                if (l == 0)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[1].gameObject;

                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;

                }
                else if (l == 1)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[4].gameObject;
                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;
                }
                else if (l == 2)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[7].gameObject;
                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;
                }

            }
            else if (i == 2)
            {

                if (l == 0)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[2].gameObject;

                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;

                }
                else if (l == 1)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[5].gameObject;
                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;
                }
                else if (l == 2)
                {
                    smashTarget[i] = pofun.instance.evlatecBoard[8].gameObject;
                    smashTarget[i].transform.position = genPos;
                    smashTarget[i].GetComponent<evlatecBoardScript>().enabled = true;
                }

            }
        }




        // The ranges do not overlap, so only one mode is chosen. Slot boards are already placed
        // when this runs, so the new mode affects movement from the next frame.
        if (targetHitNo >= 3 && targetHitNo < 10)
        {
            targetHit = hitNo.hit5;

        }

        if (targetHitNo >= 10 && targetHitNo < 20)
            targetHit = hitNo.hit10;

        if (targetHitNo >= 20)
        {
            targetHit = hitNo.hit15;
            targetMove = targMove.forward;
        }

        // Scaling is started after every slot has its new board.
        scaleSmashTarget();


    }

    /// <summary>
    /// Staggers setScale on slots 0, 1 and 2 at 0.1 s, 0.5 s and 0.9 s, so the targets appear one
    /// after another.
    /// </summary>
    public void scaleSmashTarget()
    {
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                StartCoroutine(delayscaling(0.1f, i));
            }
            if (i == 1)
            {
                StartCoroutine(delayscaling(0.5f, i));
            }
            if (i == 2)
            {
                StartCoroutine(delayscaling(0.9f, i));
            }
        }
    }

    /// <summary>
    /// The parameter k hides the tick length field. smashTarget[k] is read after the wait, so a
    /// board swapped into that slot in the meantime is the one scaled.
    /// </summary>
    IEnumerator delayscaling(float yieldtime, int k)
    {
        yield return new WaitForSeconds(yieldtime);

        (smashTarget[k].GetComponent("evlatecBoardScript") as evlatecBoardScript).setScale();

    }

    /// <summary>
    /// Weighted pick: draws a point in 0 to the sum of weights and walks the weights, subtracting
    /// each one until the point falls inside one. With weights 2, 1, 1 and Random.value 0.6, the
    /// point is 2.4. Subtracting 2 leaves 0.4, which is below 1, so index 1 is returned.
    /// </summary>
    private int Choose(float[] probArray)
    {
        float total = 0;
        foreach (float elem in probArray)
        {
            total += elem;
        }

        float randomPoint = Random.value * total;

        for (int i = 0; i < probArray.Length; i++)
        {
            if (randomPoint < probArray[i])
            {
                return i;
            }
            else
            {
                randomPoint -= probArray[i];
            }
        }
        // Reached when the point lands exactly on the total, because Random.value can be 1, or
        // when every weight is zero. Either way the last index is returned; an empty array gives
        // -1.
        return probArray.Length - 1;
    }
    /// <summary>
    /// Pausing with true stops the countdown, warning ticks and movement. calculatedGametime is not
    /// moved, so on resume one tick of k is counted at once and the rest of the pause is dropped.
    /// </summary>
    public void smashTargetState(bool smashflag)
    {
        if (smashflag == true)
        {
            this.enabled = false;



        }
        else
        {
            this.enabled = true;

        }
    }

    /// <summary>
    /// Called only from the end-of-round block. The sound object is kept for the length of the end
    /// clip so it can finish, or destroyed at once if there is no clip.
    /// </summary>
    void destroyBallInScene()
    {
        if (soundObj != null)
        {
            Destroy(soundObj, timerendSound != null ? timerendSound.length : 0f);
        }




        selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
        selectfordeletionShadow = GameObject.FindGameObjectsWithTag("Shadow");
        // Turns off the input trail before the balls are removed.
        userInput.instance.trailflag = false;
       

        foreach (GameObject gobj in selectforDeletion)
        {
            // The paused ball reference is cleared for each ball destroyed, so none is left
            // pointing at a destroyed object.
            gameManager.instance.ballPauseState = null;
            Destroy(gobj.gameObject);
        }
        foreach (GameObject gobj in selectfordeletionShadow)
        {

           
                Destroy(gobj.gameObject);
          
        }
    }

    /// <summary>
    /// Returns null when sound effects are off or after the round has ended and the object was
    /// destroyed.
    /// </summary>
    public GameObject getSoundObj()
    {
        return soundObj;
    }

    public float getTime()
    {

        return gameTime;

    }


    /// <summary>
    /// Creates the shared sound object only when gameManager.sfx is 1. It is stopped at once, so
    /// nothing plays until a clip is assigned.
    /// </summary>
    public void createSoundObj()
    {
        if (gameManager.instance.sfx == 1)
        {
            soundObj = Instantiate(soundObjPrefab);
            soundObj.GetComponent<AudioSource>().Stop();
        }
    }
}
