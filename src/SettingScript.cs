/*
 * Runs the settings panel, which can be opened over the pause, home or level-complete panel. The
 * static isPauseOpen records which one, so showing settings hides that panel and closing shows it
 * again, then resets the marker to None. The sound and music icons mirror the sound manager's
 * state, and the remaining buttons forward to the common script.
 */
using UnityEngine;
using UnityEngine.UI;
using AlneZo;

public class SettingScript : MonoBehaviour
{
	public static SettingScript Instance;

	/// <summary>
	/// This must be set before ShowSettingUI, since both show and close branch on it. With None, no
	/// panel is hidden or restored.
	/// </summary>
	internal static CommonScript.SettingOpenBack isPauseOpen = CommonScript.SettingOpenBack.None;

	public GameObject SettingPanel;

	public GameObject RestoreBtn;

	public Image MusicOn;
	public Image MusicOff;
	public Image SoundOn;
	public Image SoundOff;

	void Awake()
	{
		Instance = this;
	}


	/// <summary>
	/// With isChange false, this only syncs the icons to the current mute state. With true, it
	/// toggles first and then syncs.
	/// </summary>
	public void SFXButtons(bool isChange = false)
	{
		if (isChange)
		{
			SoundManager.Instance.ToggleMute();
		}

		if (SoundManager.Instance.IsMuted())
		{
			SoundOn.gameObject.SetActive(false);
			SoundOff.gameObject.SetActive(true);
		}
		else
		{
			SoundOn.gameObject.SetActive(true);
			SoundOff.gameObject.SetActive(false);
		}
	}

	public void MusicButtons(bool isChange = false)
	{
		if (isChange)
		{
			SoundManager.Instance.ToggleMusic();
		}

		if (SoundManager.Instance.IsMusicOff())
		{
			MusicOff.gameObject.SetActive(true);
			MusicOn.gameObject.SetActive(false);
		}
		else
		{
			MusicOff.gameObject.SetActive(false);
			MusicOn.gameObject.SetActive(true);
		}
	}

	public void AdblockButton()
	{
		CommonScript.Instance.ActivateAdblock();
	}

	public void RestorePurchaseButton()
	{
		CommonScript.Instance.RestorePurchase();
	}

	public void RateUsButton()
	{
		CommonScript.Instance.RateUs();
	}

	public void FacebookButton()
	{
		CommonScript.Instance.Facebook();
	}

	public void MoreGameButton()
	{
		CommonScript.Instance.MoreGames();
	}

	public void TutorialButton()
	{
	}

	public void ShowSettingUI()
	{
		// The restore-purchase button is hidden on Android and shown on every other platform.
		if (Application.platform == RuntimePlatform.Android)
		{
			RestoreBtn.SetActive(false);
		}
		else
		{
			RestoreBtn.SetActive(true);
		}

		if (isPauseOpen == CommonScript.SettingOpenBack.Pause)
		{
			PauseScript.Instance.PausePanel.SetActive(false);
		}
		else if (isPauseOpen == CommonScript.SettingOpenBack.Home)
		{
			HomeScript.Instance.HomePanel.SetActive(false);
		}
		else if (isPauseOpen == CommonScript.SettingOpenBack.GameOver)
		{
			LevelCompleteScript.Instance.LevelCompletePanel.SetActive(false);
		}

		// Called without arguments, so the icons refresh without toggling anything.
		SFXButtons();
		MusicButtons();
		SettingPanel.SetActive(true);
	}

	public void CloseSettingUI()
	{
		CommonScript.Instance.ButtonClickSound();

		if (isPauseOpen == CommonScript.SettingOpenBack.Pause)
		{
			PauseScript.Instance.PausePanel.SetActive(true);
		}
		else if (isPauseOpen == CommonScript.SettingOpenBack.Home)
		{
			HomeScript.Instance.HomePanel.SetActive(true);
			AlneZo.PhoenixAds.Instance.InterstitialForNormalUser();
		}
		else if (isPauseOpen == CommonScript.SettingOpenBack.GameOver)
		{
			LevelCompleteScript.Instance.LevelCompletePanel.SetActive(true);
			AlneZo.PhoenixAds.Instance.InterstitialForNormalUser();
		}
		SettingPanel.SetActive(false);
		// Resetting to None keeps a later open from restoring the wrong panel.
		isPauseOpen = CommonScript.SettingOpenBack.None;
	}
}
