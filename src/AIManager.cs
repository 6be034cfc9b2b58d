/*
 * Spawns the opponent chosen by name. generateAI copies the matching entry of the AI array onto
 * the AIController of a new aiPrefab instance, passes its picture and name to gameManager and sets
 * the global time scale. Awake caches the prefab's position and the static instance so that other
 * scripts can call generateAI.
 */
using System;
using UnityEngine;

public class AIManager : MonoBehaviour
{
    /// <summary>
    /// One opponent's tuning values. The arrays are handed to AIController by reference, and that
    /// class indexes zPositionSelection and angleSelection by the same shot index.
    /// </summary>
    [Serializable]
    public class AIProperties
    {
        public string AIname;
        public float maxReachedSpeed;
        public float resetSpeedtoInitialPos;
        public float staminaReducingFactor;
        public float servedistanceReached;
        public float throwAngleServe;
        public float stamina;
        public float[] shotSelectionProbability;
        public float[] shotVariationProbability;
        public float[] angleSelection;
        public float[] zPositionSelection;
        public Sprite AIpic;
        public float _timeVlaue;
    }
    public GameObject aiPrefab;
    public GameObject ai;
    public Vector3 aiPositionGameManager;
    public static AIManager instance;
    public GameObject AIStaminaObj;
    public AIProperties[] AI;

    void Awake()
    {
        aiPositionGameManager = aiPrefab.transform.position; instance = this; }


    public void generateAI(string ainame)
    {
        // Offsets the spawn x from the prefab's x by serve parity: with prefab x 0, serveCount 3
        // gives -2 and serveCount 4 gives +2.
        aiPositionGameManager.x = (ballGenerator.serveCount % 2 != 0) ? (aiPrefab.transform.position.x) - 2f : (aiPrefab.transform.position.x) + 2f;


        (AIStaminaObj.transform.GetChild(0).GetComponent("ProgrssbarScript") as ProgrssbarScript)._Completion = 1f;
        for (int i=0; i<AI.Length; i++)
        {
            // Every entry whose name matches spawns its own copy, and ai keeps the last one. With
            // no match nothing spawns, though the stamina bar above is still reset. A null name
            // throws.
            if (ainame.Equals(AI[i].AIname))
            {
                ai = Instantiate(aiPrefab, aiPositionGameManager, Quaternion.identity);
                AIController aiScript = ai.GetComponent<AIController>();
                aiScript.AIName = AI[i].AIname;
                aiScript.shotSelctionProbability = AI[i].shotSelectionProbability;
                aiScript.distanceCutOff = AI[i].servedistanceReached;
                aiScript.speedCutOff = AI[i].maxReachedSpeed;
                aiScript.resetSpeed = AI[i].resetSpeedtoInitialPos;
                aiScript.staminaReducingFact = AI[i].staminaReducingFactor;
                aiScript.shotVariationProbability = AI[i].shotVariationProbability;
                aiScript.zPositiontarget = AI[i].zPositionSelection;
                aiScript.throwAngle = AI[i].angleSelection;
                aiScript.rotationAngleServe = AI[i].throwAngleServe;
                aiScript.AIStamina = AI[i].stamina;

                gameManager.instance.AIpic = AI[i].AIpic;
                gameManager.instance.AIname = AI[i].AIname;

                Time.timeScale = AI[i]._timeVlaue;
            }
        }
    }
}
