/*
 * Holds static settings and shared runtime flags: game identity, API and store values, ad ids, ad
 * timing values kept as numeric text, share and social links, update-check values and popup button
 * state. MoreGameDetails describes one entry of moreList. Every member is internal static, so any
 * script in the assembly can read or overwrite them. The MonoBehaviour itself has no behaviour of
 * its own.
 */
using System.Collections.Generic;
using UnityEngine;
using AlneZo;

[System.Serializable]
public class MoreGameDetails
{
	public string imagePath{get;set;}
	public string gameName{get;set;}
	public string storeLink{get;set;}
}

public class PlayerManagment : MonoBehaviour {

	public enum LeaderBoardNames
	{
		HighScore
	}

	internal static bool IsPhoenixLoad = false;


	internal static int charIndex = 0;
	internal static bool isOneTimeButtonPressed = false;

	internal static string GameName = "Color Dulp";
	internal static string BundleId = "com.alnezo.colordulp";
	internal static string IosAppId =string.Empty;


	//API Variable
	internal static string OurAPIGetLink="https://api.example:3000/admin/pkeyword/unity_colordulp";
	internal static bool IsOurStoreLoad = false;
	internal static string APIOurStoreLink =string.Empty;
	internal static int OurStoreItemLenght = 0;
	/// <summary>
	/// Starts empty and is shared by every reader, since it is a single static list.
	/// </summary>
	internal static List<MoreGameDetails> moreList = new List<MoreGameDetails> ();

	internal static bool IsAPILoad =false;

	internal static string LocalNotiLeaveMsg = string.Empty;

	internal static bool IsAdsShow =true;
	internal static bool IsBannerShow = true;
	internal static bool IsAdminAdsShow = true;
	internal static string AdblockTimeInSec ="0";
	internal static string MinimumInterstitialShowInSec = "0";
	internal static string MinimumInterstitialShowInGamePlay ="5";
	internal static string InterstitialShowIntervalInSec = "30";
	internal static string GameStartTime =string.Empty;
	internal static string GameInterstitialTime = string.Empty;
	internal static string RemoveAdsPopupShowInSec = "900";
	internal static string RemoveAdsPopupShowGamePlay = "5";
	internal static int GamePlayLastInterstitialLoad = 0;
	internal static bool IsPlayingScreenBannerShow = false;
	internal static int GamePlayCounter=0;
	internal static int InterstitialCounter = 0;
	internal static string InterCloseSkipPopUp ="0";
	internal static bool isGameOpenFirstTime =false;
	internal static string InterstitialSkipAfterLoad = "0";
	internal static string PageInterstitialDelay = "4";
	internal static string BannerAdsSec="0";


	/// <summary>
	/// Ad unit ids are split by platform. Each platform has a banner, interstitial and video entry,
	/// plus a p_-prefixed trio of test ids.
	/// </summary>
	internal static string AdsAndroidBannerId= "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	internal static string AdsAndroidInterstitialId =  "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	internal static string AdsAndroidVideoId = "ca-app-pub-3940256099942544/1033173712";
	internal static string p_AdsAndroidTestBannerId = "ca-app-pub-3940256099942544/6300978111";
	internal static string p_AdsAndroidTestInterstitialId ="ca-app-pub-3940256099942544/1033173712";
	internal static string p_AdsAndroidTestVideoId = "ca-app-pub-3940256099942544/1033173712";

	internal static string AdsiOSBannerId= "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	internal static string AdsiOSInterstitialId =  "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	internal static string AdsiOSVideoId = "ca-app-pub-3940256099942544/4411468910";
	internal static string p_AdsiOSTestBannerId = "ca-app-pub-3940256099942544/2934735716";
	internal static string p_AdsiOSTestInterstitialId ="ca-app-pub-3940256099942544/4411468910";
	internal static string p_AdsiOSTestVideoId = "ca-app-pub-3940256099942544/4411468910";


	internal static string PhoenixAdblockColor =  "#68A8E7FF";
	/// <summary>
	/// The default that IsPhoenixPopLoadSec writes on first use.
	/// </summary>
	internal static string InterSkipLoadSec = "604800";

	/// <summary>
	/// ShareMessage sends this text. It starts empty, so a share made before it is assigned carries
	/// no text.
	/// </summary>
	internal static string shareMsgAndroid = string.Empty;
	internal static string shareMsgiOS =string.Empty;
	internal static string FacebookPageLink ="https://www.facebook.com/examplestudio/";
	/// <summary>
	/// Facebook opens FbAppAndroidId only after the package scan finds the app. FbAppiOSId is
	/// opened only when CheckiOSFacebookInstalled returns true.
	/// </summary>
	internal static string FbAppAndroidId = "fb://page/000000000000000";
	internal static string FbAppiOSId = "fb://profile/000000000000000";
	internal static string PlayStoreHomepage = "https://play.google.com/store/apps/developer?id=Example+Studio&hl=en";
	internal static string AppStoreHomepage = "itms-apps://itunes.apple.com/artist/id0000000000";

	internal static string RemoveAdsPrice = string.Empty;


	internal static string RateCompulsoryTimeSec = "900";
	/// <summary>
	/// CommonScript.SetLeaderBoard assigns this field the same value whatever enum it is given.
	/// </summary>
	internal static string LeaderboardName = "Easy";

	internal static bool IsGPGSDebug =true;
	internal static int AndroidMaxLoginRequests = 5;

	internal static string HardiOS = "0";
	internal static string HardAndroid = "0";
	internal static string VersioniOS ="1.0";
	internal static string VersionAndroid = "1.0";
	internal static string HardiOSMsg ="We've made changes to the game that will improve your experience!";
	internal static string HardAnroidMsg = "We've made changes to the game that will improve your experience!";

	/// <summary>
	/// Shared popup state: the condition starts at None and the button layout at OneButton.
	/// </summary>
	internal static PopUpButtonSript.BtnCondition BtnCondition = PopUpButtonSript.BtnCondition.None;
	internal static PopUpButtonSript.BtnType BtnType = PopUpButtonSript.BtnType.OneButton;

	internal static string FailedImpMessage = string.Empty;


	internal static int RevivePlayerCounter = 1;
	internal static bool IsReviveRecording = false;

	internal static bool isHardUpdate=false;
	internal static int ScoreMultipler = 1;
}
