/*
 * Handles the end of a run when the player fails. Showing the revive screen goes straight to game
 * over, after resetting the revive counter and the score multiplier to 1. A completed revive
 * restores the audio volume, runs a three-step countdown, clears the obstacles and returns to
 * play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using AlneZo;

public class ReviveScript : MonoBehaviour
{
	public static ReviveScript Instance;

	public GameObject RevivePanel;
	public GameObject CountDownPanel;
	public GameObject Obstacls;
	public Image CountDownImage;
	public Sprite[] CounterImg;

	private bool isHeartBeat;

	void Awake()
	{
		Instance = this;
	}

	public void ShowReviveUI()
	{
		DirectGameOver();
	}

	public void DirectGameOver()
	{
		isHeartBeat = false;
		PlayerManagment.RevivePlayerCounter = PlayerManagment.ScoreMultipler = 1;	
		GameManager.Instance.GameOver();
	}


	public void ReviveClose()
	{
		isHeartBeat = false;
		PlayerManagment.RevivePlayerCounter = PlayerManagment.ScoreMultipler = 1;	
		GameManager.Instance.GameOver();
		RevivePanel.SetActive(false);
	}

	public void CompleteRevive()
	{
		isHeartBeat = false;
		SoundManager.Instance.AudioSource.volume = 1f;
		SoundManager.Instance.ClockAudioSource.volume = 1f;
		StartCoroutine(CRRevivePlayer());
	}

	IEnumerator CRRevivePlayer()
	{
		CountDownPanel.SetActive(true);

		// Counts 2, 1, 0, showing CounterImg[2], then [1], then [0] one second apart, so
		// CounterImg needs at least three sprites.
		int count = 2;
		while (count >= 0)
		{
			CountDownImage.GetComponent<Image>().sprite = CounterImg[count];
			count--;

			yield return new WaitForSeconds(1);
		}

		SoundManager.Instance.StopClockSound();
		// Deactivates each direct child of the obstacle root before play resumes.
		foreach (Transform gObj in Obstacls.transform)
		{
			gObj.gameObject.SetActive(false);
		}

		CountDownPanel.SetActive(false);
		GameManager.Instance.Playing();
		PlayerManagment.IsReviveRecording = false;
	}

	IEnumerator ReviveHeartBeat()
	{
		while (isHeartBeat)
		{
			yield return new WaitForSeconds(1);
		}
	}

}
