/*
 * Drives an eight-slot knockout bracket held in mData. createRandomData places the player in the
 * first slot and the other seven characters at random, and stores each match as a code: 0 for
 * undecided, 1 or 2 for the winning side, 3 for active. moveToNextMatchWithWinner records a result
 * and activates the next match, going through matchSet1, then matchSet2, then matchSet3; refresh
 * copies mData onto the TournamentSectionObjects, and the active node reports its pair back
 * through setPlayer1And2. Matches that include the player go to the delegate, other matches are
 * settled at random, and running past the last match completes the tournament.
 */
using System.Collections.Generic;
using UnityEngine;

public class TournamentHandler : MonoBehaviour
{

    public TournamentDelegate _delegate;
    // pattern1
    //  Player1 > Section1 > Final
    //  Player2 > Section1 > Final

    // pattern2
    //  Player1 Or 2 > Section1 > Section2 > Final
    //  Player3 Or 4 > Section1 > Section2 > Final
    //  Player5 Or 6 > Section1 > Section2 > Final
    //  Player7 Or 8 > Section1 > Section2 > Final




    public TournamentSectionObject[] Preliminary;
    public TournamentSectionObject[] matchSet1;
    public TournamentSectionObject[] matchSet2;
    public TournamentSectionObject[] matchSet3;

    //Player Names must not be same .
    public string[] PlayerNames;


    public Material[] _CharacterMaterial;
    public GameObject nextbutton;
    public CScrollerScr _ScrollScr;
    private int matchIndex1 = 0;
    private int matchIndex2 = 0;
    private int matchIndex3 = 0;

    




    /// <summary>
    /// Bracket state, keyed as player_N for the character in preliminary slot N and as matchSetS_M
    /// for match M of set S.
    /// </summary>
    private Dictionary<string, int> mData = null;
    private void Start()
    {
        if (mData == null)
        {
            createRandomData();
        }

        if (_delegate != null)
        {
            // Registering here lets TournamentDelegate.Update run Init; _delegate is already set,
            // because TournamentCamera assigns it right after Instantiate and before Start runs.
            _delegate._TournamentHandlerScr = this;
        }

    }

    private void createRandomData()
    {
        int[] character = new int[8];

        for (int i = 0; i < character.Length; i++)
        {
            character[i] = i + 1;
        }

        for (int i = 0; i < character.Length; i++)
        {

            for (int j = 0; j < character.Length; j++)
            {
                // Random.Range with ints excludes the maximum, so b is 1 to 7; because j is also
                // skipped at 0, character[0] stays 1 and only slots 2 to 8 are shuffled.
                int b = Random.Range(1, character.Length);
                if (j != b && j != 0)
                {
                    int temp = character[j];
                    character[j] = character[b];
                    character[b] = temp;
                }
            }


        }

        mData = new Dictionary<string, int>();
        mData["player_1"] = character[0];
        mData["player_2"] = character[1];
        mData["player_3"] = character[2];
        mData["player_4"] = character[3];
        mData["player_5"] = character[4];
        mData["player_6"] = character[5];
        mData["player_7"] = character[6];
        mData["player_8"] = character[7];

        mData["player"] = 1;

        mData["matchSet1_1"] = 0;
        mData["matchSet1_2"] = 0;
        mData["matchSet1_3"] = 0;
        mData["matchSet1_4"] = 0;

        mData["matchSet2_1"] = 0;
        mData["matchSet2_2"] = 0;

        mData["matchSet3_1"] = 0;
    }

    private void setMatchStatesWithData()
    {
        TournamentSectionObject[] currMatchSet = matchSet1;
        string prefix = "matchSet";
        prefix = "player";

        // Character 1, which always sits in slot 1, takes the player's picture, so PlayerNames[0]
        // is the player's tag and must equal "Player" for refresh to recognise the player's
        // matches.
        _CharacterMaterial[0].SetTexture("_MainTex",gameManager.instance.PlayerPic.texture);

        for (int i = 1; i <= Preliminary.Length; i++)
        {
            string key = prefix + "_" + i.ToString();
            if (mData.ContainsKey(key))
            {
                int playerTexNumber = mData[key];
                // Character numbers run from 1 to 8, so _CharacterMaterial and PlayerNames need
                // eight entries; a slot numbered above 8 has no key and is left as it is.
                Preliminary[i - 1].gameObject.GetComponent<Renderer>().material = _CharacterMaterial[playerTexNumber - 1];
                Preliminary[i - 1]._CharacterTag = PlayerNames[playerTexNumber - 1];
            }
        }

        prefix = "matchSet";
        for (int j = 1; j <= 3; j++)
        {
            switch(j)
            {
                case 1: currMatchSet = matchSet1; break;
                case 2: currMatchSet = matchSet2; break;
                case 3: currMatchSet = matchSet3; break;
            }

            string mPrefix = prefix + j.ToString() + "_";

            for (int i = 1; i <= currMatchSet.Length; i++)
            {
                string key = mPrefix + i.ToString();

                if (mData.ContainsKey(key))
                {
                    int value = mData[key];
                    switch(value)
                    {
                        case 0: currMatchSet[i - 1]._ProgressState = TournamentProgressState.UnDecided; break;
                        case 1: currMatchSet[i - 1]._ProgressState = TournamentProgressState.Decided_WinnerIs1; break;
                        case 2: currMatchSet[i - 1]._ProgressState = TournamentProgressState.Decided_WinnerIs2; break;
                        case 3: currMatchSet[i - 1]._ProgressState = TournamentProgressState.Active; break;
                    }

                    

                }
            }
        }
    }
    #region Tournament_Handling
    //this function will be called by TournamentDelegate.
    public void Init()
    {
        // NoMatch is not a key in mData, so the opening call records no result; the match indexes
        // are not reset, so a later Init continues from the bracket's current position.
        mCurMatchName = "NoMatch";
       
         moveToNextMatchWithWinner(0);

    }

    //This function updates the whole ui from the dictionary
    private void refresh()
    {
        if (mData != null)
        {
            setMatchStatesWithData();

            for (int i = 0; i < Preliminary.Length; i++)
            {
                Preliminary[i].refreshObject();
            }

            // Lower sets are refreshed first, so a decided match has already copied its winner's
            // name up before the next set reads it as a player tag.
            for (int i = 0; i < matchSet1.Length; i++)
            {
                matchSet1[i].refreshObject();
            }
            for (int i = 0; i < matchSet2.Length; i++)
            {
                matchSet2[i].refreshObject();
            }
            for (int i = 0; i < matchSet3.Length; i++)
            {
                matchSet3[i].refreshObject();
            }

            // mstrPlayer1 and mstrPlayer2 were just set by the active node's refresh; when both
            // sides are AI, the else branch settles the match.
            if (mstrPlayer1 == "Player" || mstrPlayer2 == "Player")
            {
                string Opponent = mstrPlayer1;
                if (mstrPlayer1 == "Player")
                {
                    // PlayerPos records the player's side so that PlayerWon and PlayerLost can
                    // turn the result into winner code 1 or 2.
                    PlayerPos = 1;
                    Opponent = mstrPlayer2;
                }

                if (mstrPlayer2 == "Player")
                {
                    PlayerPos = 2;
                }

                if (_ScrollScr != null)
                {
                    _ScrollScr.moveToPosition(mCurMatch.gameObject.transform.position);
                }

                _delegate.OnMatchBetweenPlayerAndAIType(Opponent);

            }
            else if (mCurMatch._ProgressState == TournamentProgressState.Active)
            {
                // AI-only matches get a random winner of 1 or 2. This recurses through
                // moveToNextMatchWithWinner until the player's next match or the end of the
                // bracket, with at most seven levels; a decided final ends it.
                moveToNextMatchWithWinner(Random.Range(1, 3));
            }

        }
    }
    //This function is used to set status of match between player and random player.
    public void setPlayer1And2 (string pPlayer1,string pPlayer2)
    {
        mstrPlayer1 = pPlayer1;
        mstrPlayer2 = pPlayer2;
    }

    TournamentSectionObject mCurMatch;
    string mCurMatchName;


    //This function is used to change the dictionary and update the ui with winner.
    void moveToNextMatchWithWinner(int pPlayer1Or2)
    {
        if (mData.ContainsKey(mCurMatchName))
        {
            // Records the finished match; for example, winner 2 stores 2 under matchSet1_1, which
            // refresh shows as Decided_WinnerIs2.
            mData[mCurMatchName] = pPlayer1Or2;
        }

        // Each index points at the next unplayed match in its set; with the keys createRandomData
        // makes, play runs through four matches of set 1, then two of set 2, then the final.
        if (matchIndex1 <= matchSet1.Length-1)
        {
            mCurMatch = matchSet1[matchIndex1];
            matchIndex1++;
            mCurMatchName = "matchSet1_" + (matchIndex1).ToString();
            mCurMatch._ProgressState = TournamentProgressState.Active;
            // Code 3 marks the match active, and setMatchStatesWithData turns that code back into
            // the Active state.
            mData[mCurMatchName] = 3;
        }
        else if (matchIndex2 <= matchSet2.Length - 1)
        {
            mCurMatch = matchSet2[matchIndex2];
            matchIndex2++;
            mCurMatchName = "matchSet2_" + (matchIndex2).ToString();
            mCurMatch._ProgressState = TournamentProgressState.Active;
            mData[mCurMatchName] = 3;
        }
        else if (matchIndex3 <= matchSet3.Length - 1)
        {
            mCurMatch = matchSet3[matchIndex3];
            matchIndex3++;
            mCurMatchName = "matchSet3_" + (matchIndex3).ToString();
            mCurMatch._ProgressState = TournamentProgressState.Active;
            mData[mCurMatchName] = 3;
        } else
        {
            // Nothing is active here, so mstrPlayer1/2 still hold the final's pair. The delegate
            // ignores that repeat opponent, and a final between two others is not played again.
            refresh();
            // Running past the last match is reported to the delegate as a win.
            _delegate.mbPlayerLost = false;
            OnTournamentComplete();
            return;
        }

        refresh();
    }

    #endregion
    #region Player_Change_States

    private int PlayerPos = 1;
    private string mstrPlayer1 ="";
    private string mstrPlayer2 = "";
    public void PlayerWon()
    {
        // Example: when the player is on side 2 and wins, the current match stores 2 and the next
        // match is activated.
        moveToNextMatchWithWinner(PlayerPos);
    }

    public void PlayerLost()
    {
        moveToNextMatchWithWinner(PlayerPos == 1 ? 2 : 1);
    }


    void OnTournamentComplete()
    {
        _delegate.OnTournamentComplete();
    }
    #endregion

    #region update_function
    /// <summary>
    /// Set by beginHandler, so Init runs from Update on the next frame rather than at the time of
    /// the call.
    /// </summary>
    bool mbShouldInit = false;
    void Update()
    {
        if (mbShouldInit)
        {
            Init();
            mbShouldInit = false;
        }
    }
    #endregion

    public void beginHandler()
    {
        mbShouldInit = true;
    }
}
