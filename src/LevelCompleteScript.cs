/*
 * Drives the end-of-level panel shown after a win or a loss, swapping the title and buttons by
 * outcome and hiding the playing HUD and the player. Its button handlers leave the panel for
 * settings, stage selection or home, retry the same level, or advance to the next one. They call
 * shared singletons for sound, ads and level loading.
 */
using UnityEngine;
using UnityEngine.UI;
using AlneZo;

public class LevelCompleteScript : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so other scripts can reach this panel only after this object has awakened.
	/// </summary>
	public static LevelCompleteScript Instance;

	public GameObject LevelCompletePanel;
	public Image TitleImage;
	public Sprite GameOverTitle;
	public Sprite LevelComTitle;

	public GameObject NextBtn;
	public GameObject AdBlockBtn;
	public GameObject LevelBtn;
	public GameObject ShareBtn;

	public Text LevelText;


	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// A win shows the Next and Share buttons; a loss shows the adblock and level buttons instead.
	/// The label shows the zero-based level index plus one, so index 0 reads "1".
	/// </summary>
	public void ShowLevelCompleteUI(bool isGameOver)
	{
		SoundManager.Instance.SetMixer(true);
		

		if (!isGameOver)
		{
			TitleImage.sprite = LevelComTitle;
			NextBtn.SetActive(true);
			ShareBtn.SetActive(true);
			AdBlockBtn.SetActive(false);
			LevelBtn.SetActive(false);
		}
		else
		{
			TitleImage.sprite = GameOverTitle;
			NextBtn.SetActive(false);
			ShareBtn.SetActive(false);
			AdBlockBtn.SetActive(true);
			LevelBtn.SetActive(true);
		}
		LevelText.text = (LevelManager.Instance.m_LevelIndex + 1).ToString();
		PlayingScirpt.Instance.PlayingPanel.SetActive(false);
		GameManager.Instance.Player.SetActive(false);
		LevelCompletePanel.SetActive(true);
		PhoenixAds.Instance.InterstitialForNormalUser();
	}

	public void SettingButton()
	{
		LevelCompletePanel.SetActive(false);
		CommonScript.Instance.Setting(CommonScript.SettingOpenBack.GameOver);
	}

	public void Adblock()
	{
		CommonScript.Instance.ActivateAdblock();
	}

	public void ShareButton()
	{
		CommonScript.Instance.ButtonClickSound();
		CommonScript.Instance.ShareMessage();
	}

	public void LevelButton()
	{
		CommonScript.Instance.ButtonClickSound();
		LevelCompletePanel.SetActive(false);
		StageScript.Instance.ShowStageUI(0);
	}

	public void RestartButton()
	{
		CommonScript.Instance.ButtonClickSound();
		
		
		// Reloads the current path and level index, which replays the same level.
		LevelManager.Instance.GetLevelInfo(LevelManager.Instance.m_Path, LevelManager.Instance.m_LevelIndex);
		LevelCompletePanel.SetActive(false);
	}

	public void HomeButton()
	{
		CommonScript.Instance.ButtonClickSound();
		LevelCompletePanel.SetActive(false);
		HomeScript.Instance.ShowHomeUI();
	}

	public void NextButton()
	{
		CommonScript.Instance.ButtonClickSound();
		LevelManager.Instance.LevelChange();
		LevelCompletePanel.SetActive(false);
	}

}
