/*
 * Holds the in-game HUD: the level and multiplier labels and the pause button. Showing the HUD
 * also activates the player, and the pause button hands off to the pause panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayingScirpt : MonoBehaviour
{
	public static PlayingScirpt Instance;

	public Text LevelIndex;
	public Text MultiplyText;

	public GameObject PauseBtn;
	public GameObject PlayingPanel;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start()
	{
	}

	public void ShowMultiplyer(string text)
	{
		MultiplyText.text = text;
	}

	public void ShowPlayingUI()
	{
		PlayingPanel.SetActive(true);
		GameManager.Instance.Player.SetActive(true);
	}

	public void PauseButton()
	{
		CommonScript.Instance.ButtonClickSound();
		PauseScript.Instance.ShowPauseUI();
	}
}
