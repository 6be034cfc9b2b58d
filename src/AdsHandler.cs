/*
 * Lets every request type through except full-screen ads, which pass only after the interval in
 * real time since the last allowed one.
 */
using UnityEngine;

public class AdsHandler : MonoBehaviour {


    float mfPrevAdsShownTime;
   public  float _fAdsDisplayInterval;
    public bool IsAdsDisplayAllowed(eEXTERNAL_REQ_TYPE eExtRequestType)
    {
        if (eExtRequestType != eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads)
        {
            return true;
        }

        if((Time.realtimeSinceStartup - mfPrevAdsShownTime) >= _fAdsDisplayInterval)
        {
            // Later gaps are 30 seconds, whatever the start value.
            _fAdsDisplayInterval = 30.0f;
            mfPrevAdsShownTime = Time.realtimeSinceStartup;
            return true;
        }


        return false;
    }
   
}
