/*
 * Manages the pause panel. Opening it hides the HUD and the player and pauses the game, and resume
 * restores them. Restart and home go through the shared common script, and the level button jumps
 * to page 0 of the stage screen.
 */
using UnityEngine;
using AlneZo;

public class PauseScript : MonoBehaviour
{
	public static PauseScript Instance;
	public GameObject PausePanel;

	void Awake()
	{
		Instance = this;
	}

	public void ShowPauseUI()
	{
		PlayingScirpt.Instance.PlayingPanel.SetActive(false);
		GameManager.Instance.Player.SetActive(false);
		GameManager.Instance.Pause();
		PausePanel.SetActive(true);
		PhoenixAds.Instance.InterstitialForNormalUser();
	}

	public void ResumeButton()
	{
		CommonScript.Instance.ButtonClickSound();
		PlayingScirpt.Instance.PlayingPanel.SetActive(true);
		GameManager.Instance.Player.SetActive(true);
		CommonScript.Instance.Resume();
	}

	public void SettingButton()
	{
		CommonScript.Instance.ButtonClickSound();
		CommonScript.Instance.Setting(CommonScript.SettingOpenBack.Pause);
	}

	public void RestartButton()
	{
		CommonScript.Instance.Restart();
	}

	public void HomeButton()
	{
		CommonScript.Instance.Home();
	}

	public void LevelButton()
	{
		CommonScript.Instance.ButtonClickSound();
		PausePanel.SetActive(false);
		StageScript.Instance.ShowStageUI(0);
	}

}
