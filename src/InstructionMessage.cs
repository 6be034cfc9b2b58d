/*
 * Singleton holding inspector-filled message arrays for each match situation, published in Awake
 * so other scripts can read them through instance.
 */
using UnityEngine;

public class InstructionMessage : MonoBehaviour
{
    public string[] challengerAlertMsg;
    public string[] pointSetWinMsg;
    public string[] pointSetLostMsg;
    public string[] tournamentGameWinMsg;
    public string[] tournamentGameLostMsg;
    public string[] netCollisionMsg;
    public string[] hittingOutsideMsg;
    public static InstructionMessage instance;
    void Awake()
    {
        instance = this;
    }
}
