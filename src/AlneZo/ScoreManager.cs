/*
 * Keeps the current score and a best score that survives restarts through PlayerPrefs, and
 * announces changes through two static events. Start calls Reset to reload the stored best. Each
 * AddScore raises ScoreUpdated and hands a higher total to UpdateHighScore, which saves it and
 * raises HighscoreUpdated.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace AlneZo
{
	public class ScoreManager:MonoBehaviour
	{

		public static ScoreManager Instance { get; private set; }

		public static event Action<int> ScoreUpdated = delegate {};
		public static event Action<int> HighscoreUpdated = delegate {};

		private const string HIGHSCORE = "HIGHSCORE";

		public int Score{ get; private set; }

		public int HighScore{ get; private set; }

		public bool  HasNewHighScore { get; private set; }

		private void Awake()
		{
			Instance = this;
		}
		private void Start()
		{
			Reset();
		}

		public void Reset()
		{
			Score = 0;
			HighScore = PlayerPrefs.GetInt(HIGHSCORE,0);
			HasNewHighScore = false;
		}

		public void AddScore(int amount)
		{
			Score += amount;
			ScoreUpdated(Score);

			// The flag reflects only the latest add: with a best of 10, reaching 11 sets it, but a
			// later add of 0 leaves 11 equal to the new best and clears it.
			if (Score > HighScore)
			{
				UpdateHighScore (Score);
				HasNewHighScore = true;
			} else
			{
				HasNewHighScore = false;

			}

			ChangeLevel();
		}

		private void ChangeLevel()
		{

		}

		public void UpdateHighScore(int newHighScore)
		{
			if (newHighScore > HighScore)
			{
				HighScore = newHighScore;
				PlayerPrefs.SetInt(HIGHSCORE,HighScore);
				HighscoreUpdated(HighScore);
			}
		}
	}
}
