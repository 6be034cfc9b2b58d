/*
 * Singleton that throttles and shows instruction pop-ups. sendInstructionReq first asks
 * getInstructionStatus whether a pop-up is due. If no pop-up object is held, it stores the message
 * and the emotion's sprite, then loads the prefab screen and keeps the clone it finds. The pop-up
 * screen reads the stored text and sprite back through the two properties. The throttle uses
 * either a 30-second gap or every third request, and it starts in counter mode.
 */
using UnityEngine;


public class InstructionManager : MonoBehaviour {
    
    public ScreenManager InstructionScreenManager;
    private float _fInstructionDisplayInterval = 30;

    public enum eINSRUCTION_DISPLAY_INTERVAL_TIME
    {
        TimeDelay,
        Counter,
    }
    
    eINSRUCTION_DISPLAY_INTERVAL_TIME einstructiondisplayintervaltime = eINSRUCTION_DISPLAY_INTERVAL_TIME.Counter;
    private int _iCounterInterval = 3;

    public static InstructionManager instance;

    public enum emotion { 
                      happy,
                      angry,
                      sad
                    }

    public Sprite happyTexture;
    public Sprite angryTexture;
    public Sprite sadTexture;
    public Sprite mtEmotionTexture;

    string msInstructionContent;
    GameObject mgInstructionObj;

    public emotion eEmotionType;

    float mfPrevInstructionShownTime;

    int miCurrentDisplayedCounter;

    
    /// <summary>
    /// The last instance to wake becomes the shared one.
    /// </summary>
    void Awake() {
    instance = this;
    }

    //Emotion can be of type :happy,sad,angry
    public void sendInstructionReq(emotion emotionTypeVar,string instructionmsg)
    {
        if (getInstructionStatus())
        {
            eEmotionType = emotionTypeVar;
            // Unity makes a destroyed object compare equal to null, so a new pop-up can open only
            // after the previous one is destroyed. The throttle counter still advances on requests
            // that this check blocks.
            if (getInsructionObj() == null)
            {
                getInstructionContent = instructionmsg;

                switch (eEmotionType)
                {
                    case emotion.happy:
                        mtEmotionTexture = happyTexture;
                        break;
                    case emotion.angry:
                        mtEmotionTexture = angryTexture;
                        break;
                    case emotion.sad:
                        mtEmotionTexture = sadTexture;
                        break;
                }
                findGameObjClone();
            }
        }
    }

    void findGameObjClone() {
        InstructionScreenManager.LoadScreen("IndtructionPrefab");
        // Find searches by name, so the stored reference is null if the loaded screen's clone has
        // a different name.
        mgInstructionObj = GameObject.Find("IndtructionPrefab(Clone)");
    }

    GameObject getInsructionObj() {
        return mgInstructionObj;
    }


    public string getInstructionContent
    {
        set { msInstructionContent = value; }
        get { return msInstructionContent; }
    }

    public Sprite getEmotionTexture{
        set { mtEmotionTexture = value; }
        get { return mtEmotionTexture;}
    }

    bool getInstructionStatus()
    {
        switch (einstructiondisplayintervaltime)
        {
            case (eINSRUCTION_DISPLAY_INTERVAL_TIME.TimeDelay):
            // The previous time starts at 0, so the first pass needs Time.time of at least 30.
            // After a pop-up shown at 40, the next one is allowed from 70.
            if (Time.time - mfPrevInstructionShownTime >= _fInstructionDisplayInterval)
            {
                mfPrevInstructionShownTime = Time.time;
                return true;
            }

            break;

            case (eINSRUCTION_DISPLAY_INTERVAL_TIME.Counter):
                // With an interval of 3, the first and second calls return false. The third
                // returns true and resets the counter to 0.
                miCurrentDisplayedCounter++;

                if (miCurrentDisplayedCounter >= _iCounterInterval)
                {
                    miCurrentDisplayedCounter = 0;
                    return true;
                }

            break;
        }

        return false;
    }

}
