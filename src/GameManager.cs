/*
 * Owns the game state. Each change through the GameState setter raises GameStateChanged with the
 * new state and then the old one. Start sets the frame rate, enters Prepare and picks the active
 * character index. Playing, Prepare, Pause and Revive each set the state and switch the audio
 * mixer. GameOver clears level objects and shows the level-complete UI after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AlneZo;
using System;
using System.Linq;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public static event Action<GameState, GameState> GameStateChanged = delegate {};
	public Color[] RingColor;
	public bool m_isRate;
	public bool m_isShare;
	public GameObject Player;
	public int CurrentActivePlayerInd=0;
	public int FrameRate = 60;

	[SerializeField, Enum(typeof(GameState))]private GameState _gameState = GameState.Playing;

	public GameState GameState
	{
		get{ return _gameState; }
		private set
		{
			// Assigning the current state again raises no event, so repeated calls such as Playing
			// twice are silent.
			if (value != _gameState)
			{
				GameState oldGameState = _gameState;
				_gameState = value;
				GameStateChanged(_gameState, oldGameState);
			}

		}
	}

	private void Awake()
	{
		Instance = this;
	}
	private void Start()
	{
		Application.targetFrameRate = FrameRate;
		GameState = GameState.Prepare;
		ChangeTheme ();

	}

	public void GameOver()
	{
		
		GameState = GameState.GameOver;
		PlayerTap.Instance.IsOneTimeTap = false;
		SoundManager.Instance.PlaySound (SoundManager.Instance.PlayerGameover, true);
		// Balls that are not moving are destroyed at once. Moving balls are only flagged IsDestroy
		// and are left to BallController. Destroy takes effect at the end of the frame, so
		// childCount stays stable during the loop.
		for (int i = 0; i < LevelManager.Instance.BallBasement.transform.childCount; i++) {
			if (!LevelManager.Instance.BallBasement.transform.GetChild (i).gameObject.GetComponent<BallController> ().IsMove) {
				Destroy (LevelManager.Instance.BallBasement.transform.GetChild (i).gameObject);
			} else {
				LevelManager.Instance.BallBasement.transform.GetChild (i).gameObject.GetComponent<BallController>().IsDestroy = true;
			}

		}
		// Walks the elements under ElementBasement's second child. Each one whose first child's
		// Image colour differs from BallManager's ElementColor is destroyed 0.2 seconds later.
		for (int i = 0; i < LevelManager.Instance.ElementBasement.transform.GetChild (1).transform.childCount; i++) {
			if(LevelManager.Instance.ElementBasement.transform.GetChild(1).transform.GetChild(i).GetChild(0).gameObject.GetComponent<Image>().color != BallManager.Instance.ElementColor)
			{
				StartCoroutine (DestroyObject(LevelManager.Instance.ElementBasement.transform.GetChild(1).transform.GetChild(i).gameObject));
			}
		}
		StartCoroutine (DelayGameover ());
	}
	IEnumerator DestroyObject(GameObject gm)
	{
		yield return new WaitForSeconds (0.2f);
		Destroy (gm);
	}
	IEnumerator DelayGameover()
	{
		// The 0.65 second wait lets the delayed element removals, which take 0.2 seconds, finish
		// before the level-complete UI opens in its game-over mode.
		yield return new WaitForSeconds (0.65f);
		LevelCompleteScript.Instance.ShowLevelCompleteUI (true);
	}

	public void Revive()
	{
		PlayingScirpt.Instance.PlayingPanel.SetActive(false);
		PlayingScirpt.Instance.PauseBtn.SetActive (false);
		GameState = GameState.Revive;
		SoundManager.Instance.SetMixer (true);
	}


	public void Playing()
	{
		GameState = GameState.Playing;
		PlayerTap.Instance.IsOneTimeTap = true;
		SoundManager.Instance.SetMixer (false);
	}

	public void Prepare()
	{
		GameState = GameState.Prepare;
		SoundManager.Instance.SetMixer (false);
	}

	public void Pause()
	{
		GameState = GameState.Paused;
		SoundManager.Instance.SetMixer (true);
	}

	/// <summary>
	/// Falls back to the first charInfo entry when no active character is stored. If the stored
	/// name matches no entry, the index is 0.
	/// </summary>
	public void ChangeTheme()
	{
		MissonConfig.Instance.StartMisson ();
		string activeName = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KActivePlayer);
		if (activeName == string.Empty) {
			activeName = MissonConfig.charInfo [0].Character.ToString ();
		}
		List<CharacterInfo> characterObj = MissonConfig.charInfo.Where (a => a.Character.ToString () == activeName).ToList ();
		if (characterObj.Count () > 0) {
			CurrentActivePlayerInd = characterObj.First().Index;
		} else {
			CurrentActivePlayerInd = 0;
		}
	}
}
