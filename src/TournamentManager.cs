/*
 * Holds per-tournament settings and pays out tournament wins. Awake publishes the instance that
 * TournamentDelegate reads. setTournamentStatus, called on a win, raises the win counters, pays
 * either the first-win amount or the repeat amount, and saves through dataStorageInDeviceManager.
 */
using UnityEngine;

public class TournamentManager : MonoBehaviour
{
    [System.Serializable]
    public class TournamentStatus
    {
        public string _sName;
        /// <summary>
        /// Sets per match, read by TournamentDelegate when a tournament is created.
        /// </summary>
        public int _iSetOfMatch;
        public int _iWinningAmountFirst;
        public int _iWinningAmountAlreadywin;
        public int _iEnterCost;
        public Sprite _tTournamentNmaeTexture;

        public enum tournamentStatus { UnAchived=0, Achieved=1 }
        public tournamentStatus tournamentStatusType = tournamentStatus.UnAchived;
    };

    public static TournamentManager instance;
    private int miselectedTournament;

    public gameManager _sgameManager;
    public dataStorageInDeviceManager _sdataStorageInDeviceManager;
    private GUIItemsManager _manager;
    public GameObject scorePopUp;
    public GameObject achievementPopUp;
    public TournamentStatus[] TournamentStatusData;
   
    void Awake()
    {
        instance = this;
    }

    public void setTournamentStatus()
    {
        _sgameManager.tournamentWinCount++;
        _sgameManager.totalGameWin++;
        

        // Rewards use SelectedTournamentIndex rather than the delegate's _TournamentType, so both
        // must name the same entry. Example: the first win of an entry with _iWinningAmountFirst
        // 500 adds 500 to both rewardCoin and TotalCoin and marks the entry Achieved; later wins
        // pay _iWinningAmountAlreadywin.
        if (TournamentStatusData[SelectedTournamentIndex].tournamentStatusType == TournamentStatus.tournamentStatus.UnAchived)
        {
            TournamentStatusData[SelectedTournamentIndex].tournamentStatusType = TournamentStatus.tournamentStatus.Achieved;
            _sgameManager.rewardCoin += TournamentStatusData[SelectedTournamentIndex]._iWinningAmountFirst;
            _sgameManager.TotalCoin += TournamentStatusData[SelectedTournamentIndex]._iWinningAmountFirst;

            if (SelectedTournamentIndex == 0)
            {
                // Only indexes 0 and 1 send an achievement request, each with its own id.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "19", null);
            }
            if (SelectedTournamentIndex == 1)
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "20", null);
            }
        }
        else if (TournamentStatusData[SelectedTournamentIndex].tournamentStatusType != TournamentStatus.tournamentStatus.UnAchived)
        {
            _sgameManager.rewardCoin += TournamentStatusData[SelectedTournamentIndex]._iWinningAmountAlreadywin;
            _sgameManager.TotalCoin += TournamentStatusData[SelectedTournamentIndex]._iWinningAmountAlreadywin;
        }
        _sdataStorageInDeviceManager.DataFromDevice(false);   //Update new values
    }

    public int SelectedTournamentIndex
    {
        get { return miselectedTournament; }
        set { miselectedTournament = value; }
    }

   
}
