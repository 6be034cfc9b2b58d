/*
 * Keeps a single shared instance that shows the bonus screen at most once per calendar day, judged
 * by a date string in PlayerPrefs. StartBonus opens the screen on a new day, shuffles _arr into
 * _arrData for the screen to display, and stores the callback; SendCallBack later passes the
 * picked value to that callback once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*
 * Attach this script to only 1 gameobject in Scene . 
 * Shows the daily bonus screen once per day and passes the
 * selected bonus value to the registered callback.
 * 
 * This class is singleton class because it needs to be accessed
 * from the bonus screen GUI items manager.
 */

public class DailyBonusHandler : MonoBehaviour {
	
	#region addtional_request_response_strun_data

	public delegate void ReceivedCallBack(int bonus);

	#endregion
		
	#region unity_scene_object_references	
	
	public ScreenManager DailyBonusScreenManager;
	public ScreenManager mainScreenManager;
	public int[] _arrData;
	public int[] _arr;
    private ReceivedCallBack receivedCallBack;
    public Camera UICam;
	
	string currentday;

    public static DailyBonusHandler instance;

	#endregion

	// Use this for initialization
	void Start () {
		instance = this;
		
	}
	
	public void StartBonus(ReceivedCallBack onCallBack) {
		
		if(PlayerPrefs.GetString("StoredDateTime") == "") 
		{
			getDayDifference(onCallBack);

			// Parts are unpadded, so month 3 and day 7 store as 3 and 7; int.Parse reads them back
			// either way.
			currentday = ""+System.DateTime.Now.Year+"_"+System.DateTime.Now.Month+"_"+System.DateTime.Now.Day;
			
			PlayerPrefs.SetString("StoredDateTime", currentday);
		}
		else 
		{
			string[] getDate = PlayerPrefs.GetString("StoredDateTime").Split('_');
			// Any differing field counts as a new day, so an earlier or later date both show the
			// screen.
			if(System.DateTime.Now.Year != int.Parse(getDate[0]) || System.DateTime.Now.Month != int.Parse(getDate[1]) || System.DateTime.Now.Day != int.Parse(getDate[2]))
			{
				getDayDifference (onCallBack);

				currentday = ""+System.DateTime.Now.Year+"_"+System.DateTime.Now.Month+"_"+System.DateTime.Now.Day;
				
				PlayerPrefs.SetString("StoredDateTime", currentday);
			}
		}

	}
	
	public void SendCallBack(int selectedIndex)
    {
        if (receivedCallBack != null)
        {
            if (selectedIndex == -1)
            {
                // No pick gives a bonus of 0.
                receivedCallBack(0);
            }
            else
            {
			    receivedCallBack(_arrData[selectedIndex]);
            }
        }
		// Clearing the callback makes each StartBonus deliver at most one value.
		receivedCallBack = null;
    }

    public int GetAvailableBonusValue(int index)
	{
		return _arrData[index];
	}

	public int[] randomizeArrayData(int[] _arr)
    {
        List<int> o_Int = new List<int>();
        for(int i =0 ;i <_arr.Length;i++)
		{
			o_Int.Add(_arr[i]);
		}

        List<int> randomizedList = new List<int>();
        // Draws a random remaining element each pass until the copy is empty, so the result is a
        // permutation of the input; an empty input yields an empty array.
        while(o_Int.Count > 0)
        {
            int r = UnityEngine.Random.Range(0,o_Int.Count);
            randomizedList.Add(o_Int[r]);
            o_Int.RemoveAt(r);
        }
        return randomizedList.ToArray();
    }

	private void getDayDifference(ReceivedCallBack onCallBack)
    {
        // To Show Daily Bonus Screen. 
        DailyBonusScreenManager.LoadScreen("BonusUIButtonScreen4");

        _arrData = new int[_arr.Length];
        randomizeArrayData(_arr).CopyTo(_arrData,0);
        receivedCallBack = null;
        receivedCallBack = onCallBack;
    }

    public Camera getUICamera()
    {
        return UICam;
    }
}
