/*
 * xUnit tests, built on GameTest, for game rules and edge cases: sign-in retry limits, stage and
 * level unlocking, level wrap-around, wrong-colour hits, character choice, achievements, score
 * reset and sound settings. Each test sets up state through PlayerPrefs, DatabaseScript or the
 * game's static singletons, calls the game code and asserts on the result.
 */
using System.Linq;
using AlneZo;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on and their tests don't take.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void SignInStopsTryingAfterTheMaximumAndAchievementsShowOnlyOnceSignedIn()
	{
		Social.Active = new Local();
		PlayGamesPlatform.Instance = new PlayGamesPlatform();
		// With the stored request count already at the maximum, ManagedInit does not sign in, and
		// the achievements UI writes nothing.
		PlayerPrefs.SetInt("PHOENIX_ANDROID_LOGIN_REQUEST_NUMBER", PlayerManagment.AndroidMaxLoginRequests);
		AlneZoervice.ManagedInit();
		Assert.False(AlneZoervice.IsInitialized());
		Assert.Equal(string.Empty, Output(AlneZoervice.ShowAchievementsUI));
		// One below the maximum lets sign-in go ahead, and a successful sign-in is expected to set
		// the stored count back to 0.
		PlayerPrefs.SetInt("PHOENIX_ANDROID_LOGIN_REQUEST_NUMBER", PlayerManagment.AndroidMaxLoginRequests - 1);
		AlneZoervice.ManagedInit();
		Assert.True(AlneZoervice.IsInitialized());
		Assert.Equal(0, PlayerPrefs.GetInt("PHOENIX_ANDROID_LOGIN_REQUEST_NUMBER"));
		Assert.Contains("Achievements:", Output(AlneZoervice.ShowAchievementsUI));
	}

	[Fact]
	public void StageCountersStartAtOneAndStopAtTheLevelCount()
	{
		// With no stored progress, each stage shows 1 over its level count: 1/3 for the first
		// stage and 1/2 for the second.
		StageScript.Instance.ShowStageUI(0);
		Assert.Equal("1/3", StageScript.Instance.SInfo[0].UnlockCounterText.text);
		Assert.Equal("1/2", StageScript.Instance.SInfo[1].UnlockCounterText.text);
		// Progress stored equal to the level count shows as the full fraction, 3/3 and 2/2.
		DatabaseScript.SetDataWithoutKey("Basic_Level", "3", true);
		DatabaseScript.SetDataWithoutKey("Hard_Level", "2", true);
		StageScript.Instance.ShowStageUI(0);
		Assert.Equal("3/3", StageScript.Instance.SInfo[0].UnlockCounterText.text);
		Assert.Equal("2/2", StageScript.Instance.SInfo[1].UnlockCounterText.text);
	}

	[Fact]
	public void LevelListWithoutProgressUnlocksOnlyTheFirst()
	{
		LevelSelectionScript.Instance.ShowLevelSelectionUI("Hard");
		// Only the first Hard level button gets a click listener; the second has none, so it
		// cannot be opened.
		Assert.Single(LevelButton(0).onClick.Listeners);
		Assert.Empty(LevelButton(1).onClick.Listeners);
	}

	[Fact]
	public void LastLevelWrapsToTheFirstMarksHardDoneAndProgressNeverFalls()
	{
		LevelManager levels = LevelManager.Instance;
		// Index 1 is the last of the two Hard levels, so LevelChange wraps the index to 0, stores
		// progress 2, marks Hard done and shows level number 1.
		levels.GetLevelInfo("Hard", 1);
		levels.LevelChange();
		Assert.Equal(0, levels.m_LevelIndex);
		Assert.Equal("2", DatabaseScript.GetDataWithoutKey("Hard_Level"));
		Assert.Equal("True", DatabaseScript.GetDataWithoutKey("Hard"));
		Assert.Equal("1", PlayingScirpt.Instance.LevelIndex.text);
		// A second change moves the index from 0 to 1, but stored progress stays at 2 and does not
		// fall to a lower value.
		levels.LevelChange();
		Assert.Equal("2", DatabaseScript.GetDataWithoutKey("Hard_Level"));
		Assert.Equal(1, levels.m_LevelIndex);
	}

	[Fact]
	public void WrongHitKeepsOnlyTheArcsOfTheHitColourAfterAFifthOfASecond()
	{
		Play(1, 0);
		GameObject ball = Shoot();
		Color ballColor = ball.GetComponent<SpriteRenderer>().color;
		// An arc whose colour differs from the ball is taken as the hit colour.
		Color hitColor = Arcs().First(a => a.color != ballColor).color;
		int arcs = Arcs().Length;
		Hit(ball, false);
		Assert.Equal(hitColor, BallManager.Instance.ElementColor);
		Assert.Equal(arcs, Arcs().Length);
		// Twelve frames of 0.02 s add up to 0.24 s, which is past a fifth of a second.
		Frames(12, 0.02f);
		Assert.All(Rings()[0].Cast<Transform>(), e => Assert.Equal(hitColor, e.GetChild(0).GetComponent<UnityEngine.UI.Image>().color));
		Assert.Equal(4, Rings()[1].childCount);
	}

	[Fact]
	public void TheStoredCharacterIsActiveAndAnUnknownOneFallsBackToTheFirst()
	{
		// The stored name "Cnaker" maps to index 2, while an unknown name falls back to 0.
		DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KActivePlayer, "Cnaker");
		GameManager.Instance.ChangeTheme();
		Assert.Equal(2, GameManager.Instance.CurrentActivePlayerInd);
		DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KActivePlayer, "Nobody");
		GameManager.Instance.ChangeTheme();
		Assert.Equal(0, GameManager.Instance.CurrentActivePlayerInd);
	}

	[Fact]
	public void RestartResetsTheScoreAndDisabledAchievementsUnlockNothing()
	{
		Play(0, 0);
		// While achievements are disabled, scoring 50 points leaves the loaded achievement list
		// empty.
		AlneZoervice.Instance.IsAchievementDisable = true;
		ScoreManager.Instance.AddScore(50);
		IAchievement[] achievements = null;
		Social.LoadAchievements(a => achievements = a);
		Assert.Empty(achievements);
		// Restart sets the current score to 0, while the high score keeps the 50.
		CommonScript.Instance.Restart();
		Assert.Equal(0, ScoreManager.Instance.Score);
		Assert.Equal(50, ScoreManager.Instance.HighScore);
	}

	[Fact]
	public void MusicSettingHoldsAcrossAStartAndMutedSoundsStaySilent()
	{
		// Music and mute are toggled before the scene is cleared and rebuilt. After one frame mute
		// is still on, which shows the setting carried over.
		SoundManager.Instance.ToggleMusic();
		SoundManager.Instance.ToggleMute();
		Engine.Clear();
		SceneBuilder.Build();
		Frames(1);
		Assert.True(SoundManager.Instance.AudioSource.mute);
		// While muted, PlaySound leaves the source silent. After unmuting, the same call plays.
		SoundManager.Instance.PlaySound(SoundManager.Instance.PlayerTap, false);
		Assert.False(SoundManager.Instance.AudioSource.isPlaying);
		SoundManager.Instance.ToggleMute();
		SoundManager.Instance.PlaySound(SoundManager.Instance.PlayerTap, false);
		Assert.True(SoundManager.Instance.AudioSource.isPlaying);
	}
}
