using UnityEngine;
using PhonePlatform;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	ApplicationQuit,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Show_Video_Ads,
	InAppConsumable,
	InAppNonConsumable,
	DirectRateApplication,
	GoogleAnalyticsScreen,
	GoogleAnalyticsEvent,
	Send_Score,
	Show_Score,
	Send_Achievement,
	Show_Achievement,
	MicStatus,
	StartLoadingScreen,
	StopLoadingScreen
}

public enum eEXTERNAL_Build_Type
{
	Default,
	Free,
	FreeWithAlphonso,
	FreeWithOutIAP,
	Premium,
	Custom,
	CustomWithIAP,
	CustomWithQuit
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
	Deactivate
}

/// <summary>
/// The game's bridge to the phone: store, ads, analytics, leaderboard, achievements, rating, mic
/// and quit. Each request goes to the platform; its answer goes to the callback.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public delegate void ExternalCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string result);

	public static ExternalInterfaceHandler Instance;

	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	public bool IsMicOn;

	void Awake()
	{
		Instance = this;
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE type, string data = "", ExternalCallback callback = null)
	{
		string result = Phone.Send(type.ToString(), data);
		if (type == eEXTERNAL_REQ_TYPE.MicStatus)
		{
			IsMicOn = result == "true";
		}
		if (callback != null)
		{
			callback(type, data, result);
		}
	}
}
