/*
 * Writes game and profile values into UI Text labels. Each instance is set up in the Inspector
 * with one of the bool flags, and text is filled with objects that carry a Text component; the
 * flag decides which value goes to which index. Shop screens refresh every frame in Update, the
 * match, profile and pause screens only when other code calls scoreUpdation, and smash mode only
 * through profuntext. In each method the first matching flag wins, because most branches return.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextManager : MonoBehaviour
{

    public bool isprofunText;
    [Space]
    public bool ischallengeText;
    [Space]
    public bool istournamentText;
    [Space]
    public bool isExhibitionText;
    [Space]
    public bool ischallengeScreenText;
    [Space]
    public bool isprofunloadingScreenText;
    [Space]
    public bool ispausetext;
    [Space]
    public bool ischallegeOverText;
    [Space]
    public bool istournamentOverText;
    [Space]
    public bool isExhibitionOverText;
    [Space]
    public bool isShopScreenText;
    public bool isShopPlayerScreenText;
    public bool isShopStadiumScreenText;
    public bool isprofileScreenText;

    [Space]
    public bool isprofunOvertext;

    public GameObject[] text;
    /// <summary>
    /// Set in Start rather than Awake, so it is null until some TextManager has started, and with
    /// several instances the last one to start wins.
    /// </summary>
    public static TextManager instance;
     
     void Start()
     {
         instance = this;
     }

    // Update is called once per frame
    void Update()
    {
        // The early return means isShopPlayerScreenText is ignored when this flag is also set.
        if(isShopScreenText)
        {
            text[0].GetComponent<Text>().text = gameManager.instance.TotalCoin.ToString();
            return;
        }

        // Needs three labels for the three shop costs read from gameManager, at indices 0 to 2.
        if(isShopPlayerScreenText)
        {
           text[0].GetComponent<Text>().text = gameManager.instance.shopPlayerCoinReq.ToString();
           text[1].GetComponent<Text>().text= gameManager.instance.shopSpeedCoinReq.ToString(); 
           text[2].GetComponent<Text>().text =gameManager.instance.shopStaminaCoinReq.ToString(); 
        }
    }

    /// <summary>
    /// Index 0 gets the smash score and index 1 the result of smashTargetScript.instance.getTime,
    /// both as text.
    /// </summary>
    public void profuntext()
    {
        if(isprofunText)
             {
                 text[0].GetComponent<Text>().text = smashTargetScript.instance.smashScore.ToString();
                 text[1].GetComponent<Text>().text = smashTargetScript.instance.getTime().ToString();
             }   
    }

    /// <summary>
    /// Update does not refresh these screens, so callers must invoke this after any score or
    /// profile change.
    /// </summary>
    public void scoreUpdation()
    {
        // The exhibition, challenge and tournament branches write the same twelve labels. Indices
        // 0 to 5 get PlayerSet, Playerscore, AISet, AIscore, PlayerName and AIname, and 6 to 11
        // repeat them, so text needs at least twelve entries.
        if(isExhibitionText)
        {
            text[0].GetComponent<Text>().text = scoreManager.instance.PlayerSet.ToString();
            text[1].GetComponent<Text>().text =  scoreManager.instance.Playerscore.ToString();
            text[2].GetComponent<Text>().text =  scoreManager.instance.AISet.ToString();
            text[3].GetComponent<Text>().text =  scoreManager.instance.AIscore.ToString();
            text[4].GetComponent<Text>().text = gameManager.instance.PlayerName;
            text[5].GetComponent<Text>().text = gameManager.instance.AIname;
            text[6].GetComponent<Text>().text = scoreManager.instance.PlayerSet.ToString();
            text[7].GetComponent<Text>().text =  scoreManager.instance.Playerscore.ToString();
            text[8].GetComponent<Text>().text =  scoreManager.instance.AISet.ToString();
            text[9].GetComponent<Text>().text =  scoreManager.instance.AIscore.ToString();
            text[10].GetComponent<Text>().text = gameManager.instance.PlayerName;
            text[11].GetComponent<Text>().text = gameManager.instance.AIname;
            return;
        }

        if(ischallengeText==true)
        {
              text[0].GetComponent<Text>().text = scoreManager.instance.PlayerSet.ToString();
              text[1].GetComponent<Text>().text = scoreManager.instance.Playerscore.ToString();
              text[2].GetComponent<Text>().text =scoreManager.instance.AISet.ToString();
              text[3].GetComponent<Text>().text =  scoreManager.instance.AIscore.ToString();
              text[4].GetComponent<Text>().text = gameManager.instance.PlayerName;
              text[5].GetComponent<Text>().text = gameManager.instance.AIname;

              text[6].GetComponent<Text>().text = scoreManager.instance.PlayerSet.ToString();
              text[7].GetComponent<Text>().text =scoreManager.instance.Playerscore.ToString();
              text[8].GetComponent<Text>().text =  scoreManager.instance.AISet.ToString();
              text[9].GetComponent<Text>().text =  scoreManager.instance.AIscore.ToString();
              text[10].GetComponent<Text>().text = gameManager.instance.PlayerName;
              text[11].GetComponent<Text>().text = gameManager.instance.AIname;
              return;
        }
        if(istournamentText ==true)
        {
              text[0].GetComponent<Text>().text = scoreManager.instance.PlayerSet.ToString();
              text[1].GetComponent<Text>().text = scoreManager.instance.Playerscore.ToString();
              text[2].GetComponent<Text>().text = scoreManager.instance.AISet.ToString();
              text[3].GetComponent<Text>().text = scoreManager.instance.AIscore.ToString();
              text[4].GetComponent<Text>().text = gameManager.instance.PlayerName;
              text[5].GetComponent<Text>().text = gameManager.instance.AIname;

              text[6].GetComponent<Text>().text =scoreManager.instance.PlayerSet.ToString();
              text[7].GetComponent<Text>().text = scoreManager.instance.Playerscore.ToString();
              text[8].GetComponent<Text>().text =  scoreManager.instance.AISet.ToString();
              text[9].GetComponent<Text>().text =  scoreManager.instance.AIscore.ToString();
              text[10].GetComponent<Text>().text = gameManager.instance.PlayerName;
              text[11].GetComponent<Text>().text =gameManager.instance.AIname;
              return;
         }

         // Profile screen: seven statistics from gameManager at indices 0 to 6.
         if(isprofileScreenText)
         {
             text[0].GetComponent<Text>().text = gameManager.instance.totalGamePlayed.ToString();
             text[1].GetComponent<Text>().text = gameManager.instance.tournamentWinCount.ToString();
             text[2].GetComponent<Text>().text = gameManager.instance.breakPointCount.ToString();
             text[3].GetComponent<Text>().text = gameManager.instance.rewardCoin.ToString();
             text[4].GetComponent<Text>().text = gameManager.instance.totalGameWin.ToString();
             text[5].GetComponent<Text>().text = gameManager.instance.tournamentNumPlayed.ToString();
             text[6].GetComponent<Text>().text = gameManager.instance.BreakpointSucess.ToString();
             return;
         }

         // Pause screen shows only the coin total.
         if(ispausetext)
         {
             text[0].GetComponent<Text>().text= gameManager.instance.TotalCoin.ToString();
             return;
         }

         // Tournament-over screen uses only the first six labels; as the last branch it needs no
         // return.
         if(istournamentOverText==true)
         {
              text[0].GetComponent<Text>().text =scoreManager.instance.PlayerSet.ToString();
              text[1].GetComponent<Text>().text = scoreManager.instance.Playerscore.ToString();
              text[2].GetComponent<Text>().text =scoreManager.instance.AISet.ToString();
              text[3].GetComponent<Text>().text =scoreManager.instance.AIscore.ToString();
              text[4].GetComponent<Text>().text =gameManager.instance.PlayerName;
              text[5].GetComponent<Text>().text =gameManager.instance.AIname;
         }
         
    }
    
}
