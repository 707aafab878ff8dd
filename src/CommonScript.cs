/*
 * Handles the menu and in-game button actions. Most handlers play the click sound first. Each then
 * opens a link, asks MobileNativeRequest for a native popup, starts a purchase, or moves the game
 * between the home, playing and pause panels by calling other singletons. Instance is assigned in
 * Awake, so other scripts can only use it after this component has woken. On Android it also
 * queries the package manager and sends a share intent through Java interop.
 */
using UnityEngine;
using AlneZo;
using UnityEngine.UI;

public class CommonScript : MonoBehaviour {

	#region Public Vars
	public static CommonScript Instance;

	public enum SettingOpenBack
	{
		Home,
		Pause,
		GameOver,
		LevelComplete,
		None
	}
	#endregion

	void Awake () {
		Instance = this;
	}

	#region Public functions

	#region Social Media

	public void Facebook ()
	{
		ButtonClickSound ();
		// Android opens the app link only when the package scan finds the app. The editor always
		// opens the web page. Other platforms depend on CheckiOSFacebookInstalled, which returns
		// false here, so they also get the web page.
		if (Application.platform == RuntimePlatform.Android) {
			if (CheckAndroidFacebookInstalled ())
				Application.OpenURL (PlayerManagment.FbAppAndroidId);
			else
				Application.OpenURL (PlayerManagment.FacebookPageLink);
		} else {
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
				Application.OpenURL (PlayerManagment.FacebookPageLink);
			} else {
				if (CheckiOSFacebookInstalled ())
					Application.OpenURL (PlayerManagment.FbAppiOSId);
				else
					Application.OpenURL (PlayerManagment.FacebookPageLink);
			}
		}
	}

	/// <summary>
	/// Scans the installed packages through JNI calls on the current activity's PackageManager and
	/// compares each packageName with the target string. It returns true on the first exact match
	/// and false after checking every package. AndroidJavaClass needs the Android Java runtime, so
	/// this is only reached on Android.
	/// </summary>
	private bool CheckAndroidFacebookInstalled ()
	{
		var packOfPackageToLookFor = "com.facebook.katana";

		var jcPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");

		//fetching the current context
		var joActivity = jcPlayer.GetStatic<AndroidJavaObject> ("currentActivity");

		//retrieving the package manager
		var joPackageManager = joActivity.Call<AndroidJavaObject> ("getPackageManager");

		//cfm all packages
		var joInstalledPackages = joPackageManager.Call<AndroidJavaObject> ("getInstalledPackages", 0);
		var numPackages = joInstalledPackages.Call<int> ("size");

		for (int index = 0; index < numPackages; index++) {
			var joPackage = joInstalledPackages.Call<AndroidJavaObject> ("get", index);
			string packName = joPackage.Get<string> ("packageName");

			if (packName.CompareTo (packOfPackageToLookFor) == 0) {
				return true;
			}
		}
		return false;
	}

	public static bool CheckiOSFacebookInstalled ()
	{
		return false;
	}

	public void MoreGames ()
	{
		ButtonClickSound ();
		
		MobileNativeRequest.NativeRequest (PopUpButtonSript.BtnCondition.MoreGamesShow,false);
	}

	public void ActivateAdblock ()
	{
		ButtonClickSound ();
		string isadsshow = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KIsAdsShow);
		// A stored value of "FALSE", in any letter case, means ads are already off. In that case
		// the already-active popup is shown and the activation request is skipped.
		if (isadsshow.ToUpper () == "FALSE") {
			MobileNativeRequest.NativeRequest (PopUpButtonSript.BtnCondition.AdblockAlreadyActivate,false);
			return;
		}
		MobileNativeRequest.NativeRequest (PopUpButtonSript.BtnCondition.AdblockActivate,false);
	}

	public void RestorePurchase ()
	{
		ButtonClickSound ();
		PhoenixIAPManager.Instatnce.RestorePurchases ();
	}

	public void RateUs ()
	{
		ButtonClickSound ();
		
		MobileNativeRequest.NativeRequest (PopUpButtonSript.BtnCondition.RatingButton,false);
	}

	#endregion

	public void Tutorial ()
	{
	}

	public void LeaderBoard ()
	{
		ButtonClickSound ();
	}

	public void SetLeaderBoard (PlayerManagment.LeaderBoardNames LeaderName)
	{
		PlayerManagment.LeaderboardName = "Easy";
	}

	public void Achievement ()
	{
		ButtonClickSound ();
		AlneZoervice.ShowAchievementsUI ();
	}

	public void Setting (SettingOpenBack oBack)
	{
		ButtonClickSound ();
		// The caller passes the screen that opened settings, and it is stored before the settings
		// UI is shown so that screen can be reached again.
		SettingScript.isPauseOpen = oBack;
		SettingScript.Instance.ShowSettingUI ();
	}

	public void WatchVideoAndEarn ()
	{
		ButtonClickSound ();
	}

	public void WatchVideoAndRevivePlayer ()
	{
		ButtonClickSound ();
	}

	public void Home ()
	{
		ButtonClickSound ();
		// Hides the playing panel, the player and the pause panel, and returns the state to
		// Prepare before the home UI is shown.
		PlayingScirpt.Instance.PlayingPanel.SetActive (false);
		GameManager.Instance.Player.SetActive (false);
		PauseScript.Instance.PausePanel.SetActive (false);
		GameManager.Instance.Prepare ();
		HomeScript.Instance.ShowHomeUI ();
	}

	public void Restart ()
	{
		ButtonClickSound ();
		// The score is reset first, so the new run starts at zero with the stored best reloaded.
		// After that the state becomes Playing and the current level is rebuilt from the same path
		// and index.
		ScoreManager.Instance.Reset ();
		GameManager.Instance.Playing ();
		PlayingScirpt.Instance.ShowPlayingUI ();
		LevelManager.Instance.GetLevelInfo(LevelManager.Instance.m_Path,LevelManager.Instance.m_LevelIndex);
		PauseScript.Instance.PausePanel.SetActive (false);
	}

	public void Resume ()
	{
		// Unlike most handlers, this one plays no click sound. It brings the pause button back
		// before the state returns to Playing.
		PlayingScirpt.Instance.PauseBtn.SetActive (true);
		PauseScript.Instance.PausePanel.SetActive (false);
		GameManager.Instance.Playing ();
	}
	#endregion

	public void TapToShare()
	{
		ButtonClickSound ();
		ShareUIController.Instance.Share ();
	}

	public void UnlockAll ()
	{
		ButtonClickSound ();
		string isAllUnlock = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KIsUnlockAllObject);
		// Any non-empty stored value counts as already unlocked, so the purchase starts only when
		// the key holds nothing.
		if (isAllUnlock != string.Empty) {
			MobileNativeRequest.NativeRequest (PopUpButtonSript.BtnCondition.UnlockAlready,false);
			return;
		}
		PhoenixIAPSystem.Instance.PurchaseButton (PhoenixIAPSystem.TypePurchase.UnlockAll);
	}

	public void Unlock ()
	{
		ButtonClickSound ();
		MobileNativeRequest.NativeRequest (PopUpButtonSript.BtnCondition.CharacterUnlock,true);
	}

	public void Character ()
	{
		ButtonClickSound ();
	}


	public void ButtonClickSound ()
	{
		SoundManager.Instance.PlaySound (SoundManager.Instance.button, true);
	}

	public void ShareMessage ()
	{
		// Builds an ACTION_SEND intent of type text/plain, with shareMsgAndroid as the extra text,
		// and starts it from the current activity. The empty using blocks dispose of the Java
		// object that each builder call returns. On other platforms nothing happens.
		if (Application.platform == RuntimePlatform.Android) {
			using (AndroidJavaClass sendIntentClass = new AndroidJavaClass ("android.content.Intent")) {
				using (AndroidJavaObject intentObj = new AndroidJavaObject ("android.content.Intent")) {
					using (intentObj.Call<AndroidJavaObject>("setAction", sendIntentClass.GetStatic<string>("ACTION_SEND"))) {
					}
					using (intentObj.Call<AndroidJavaObject>("putExtra", sendIntentClass.GetStatic<string>("EXTRA_TEXT"), PlayerManagment.shareMsgAndroid)) {
					}
					using (intentObj.Call<AndroidJavaObject>("setType", "text/plain")) {
					}
					using (var jcPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
						using (var joActivity = jcPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
							joActivity.Call ("startActivity", intentObj);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns true once the seconds elapsed since the stored install time reach the stored
	/// threshold. The first call writes the current ticks and the default threshold. Because of
	/// that, it returns false until, with the default of 604800, seven days have passed.
	/// </summary>
	public bool IsPhoenixPopLoadSec()
	{
		string appInstallTime= DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime);

		if (appInstallTime == string.Empty) {
			appInstallTime = System.DateTime.Now.Ticks.ToString ();
			DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, appInstallTime);
		}

		// The install time is stored as DateTime ticks in text, so a non-numeric stored value
		// would make Convert.ToInt64 throw.
		System.DateTime installTime = new System.DateTime (System.Convert.ToInt64(appInstallTime));
		string skipInterTime = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec);
		if (skipInterTime == string.Empty) {
			skipInterTime = PlayerManagment.InterSkipLoadSec;
			DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec, skipInterTime);
		}

		if (System.DateTime.Now.Subtract (installTime).TotalSeconds >= System.Convert.ToDouble(skipInterTime)) {
			return true;
		}

		return false;
	}
}
