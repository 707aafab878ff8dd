/*
 * Each test starts from GameTest's fresh scene. It writes any saved progress it needs through
 * DatabaseScript or PlayerPrefs, then calls the same public methods that buttons, taps and physics
 * callbacks reach. It then reads panels, texts, sprites and stored keys back. Time moves only
 * through Frames, so the count and length of frames set when delayed work, such as the game-over
 * panel or the revive countdown, shows. Most tests begin with Play(stage, level) and chain Shoot
 * and Hit; all share static singletons and run one at a time.
 */
using System;
using System.Globalization;
using System.Linq;
using AlneZo;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// One test a job of the game, played through the scene as the host builds it.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void StartShowsHomeInPrepareWithMissionsCharactersAndSignIn()
	{
		// With no saved data, setup alone must leave the game at home in Prepare, with the first
		// character chosen and the game service signed in.
		Assert.Equal(GameState.Prepare, GameManager.Instance.GameState);
		Assert.True(HomeScript.Instance.HomePanel.activeSelf);
		Assert.False(StageScript.Instance.StagePanel.activeSelf);
		Assert.Equal(15, MissonConfig.missionInfo.Count);
		Assert.Equal(10, MissonConfig.charInfo.Count);
		Assert.Equal(0, GameManager.Instance.CurrentActivePlayerInd);
		Assert.True(AlneZoervice.IsInitialized());
	}

	[Fact]
	public void StagePageCountsProgressMarksItsPageAndGoesHome()
	{
		// A stored level of 1 counts as two levels open: the Basic page reads 2/3 and the Hard
		// page 2/2, where the second number is the stage's level count.
		DatabaseScript.SetDataWithoutKey("Basic_Level", "1", true);
		DatabaseScript.SetDataWithoutKey("Hard_Level", "1", true);
		StageScript.Instance.ShowStageUI(1);
		StageInfo[] pages = StageScript.Instance.SInfo;
		Assert.Equal("2/3", pages[0].UnlockCounterText.text);
		Assert.Equal("2/2", pages[1].UnlockCounterText.text);
		Assert.Same(StageScript.Instance.PivotEnable, pages[1].PivotImage.sprite);
		Assert.Same(StageScript.Instance.PivotDisable, pages[0].PivotImage.sprite);
		Assert.False(pages[0].StageButton.gameObject.activeSelf);
		Assert.False(HomeScript.Instance.HomePanel.activeSelf);
		StageScript.Instance.ShowStageUI(0);
		Assert.Same(StageScript.Instance.PivotEnable, pages[0].PivotImage.sprite);
		Assert.True(pages[0].StageButton.gameObject.activeSelf);
		StageScript.Instance.HomeButton();
		Assert.False(StageScript.Instance.StagePanel.activeSelf);
		Assert.True(HomeScript.Instance.HomePanel.activeSelf);
	}

	[Fact]
	public void LevelListUnlocksUpToTheProgressAndClosesToItsStage()
	{
		DatabaseScript.SetDataWithoutKey("Basic_Level", "1", true);
		// Selecting the same stage twice and still counting three buttons after a frame checks
		// that a repeated selection leaves one set of buttons.
		StageScript.Instance.StageSelect(0);
		StageScript.Instance.StageSelect(0);
		Frames(1);
		Assert.Equal(3, LevelSelectionScript.Instance.LevelScrollBasement.childCount);
		// With level 1 stored, buttons 0 and 1 show their number and get one click listener each,
		// while button 2 shows the lock and gets none. The label is the index plus one, so button
		// 1 reads 2.
		for (int i = 0; i < 3; i++)
		{
			LevelSelectionIndex index = LevelButton(i).GetComponent<LevelSelectionIndex>();
			Assert.Equal(i < 2, index.LevelText.gameObject.activeSelf);
			Assert.Equal(i == 2, index.LockedImage.activeSelf);
			Assert.Equal(i < 2 ? 1 : 0, LevelButton(i).onClick.Listeners.Count);
		}
		Assert.Equal("2", LevelButton(1).GetComponent<LevelSelectionIndex>().LevelText.text);
		// Closing after the Hard list was opened returns to the stage panel with page 1's button
		// shown, so closing goes back to the stage of the last list.
		LevelSelectionScript.Instance.ShowLevelSelectionUI("Hard");
		LevelSelectionScript.Instance.CloseLevelSelectionUI();
		Assert.False(LevelSelectionScript.Instance.LevelSelectionPanel.activeSelf);
		Assert.True(StageScript.Instance.StagePanel.activeSelf);
		Assert.True(StageScript.Instance.SInfo[1].StageButton.gameObject.activeSelf);
	}

	[Fact]
	public void LevelButtonBuildsRingsOfDistinctColoursAndQueuesTheirBalls()
	{
		// Level 2 must be stored as reached, because a locked button has no listener for Play to
		// invoke; level index 2 is shown as 3.
		DatabaseScript.SetDataWithoutKey("Basic_Level", "2", true);
		// A device whose regional setting writes decimals with a comma reads the level data all the same.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Play(0, 2);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Transform[] rings = Rings();
		Assert.Equal(2, rings.Length);
		Assert.Equal(0.6f, rings[0].GetComponent<RoundScript>().Speed);
		Assert.Equal(0.5f, Arcs()[0].fillAmount);
		foreach (Transform ring in rings)
		{
			// Distinct uses Color.Equals, which compares every channel exactly, so each arc in a
			// ring must differ in colour from the others.
			Assert.Equal(ring.childCount, ring.Cast<Transform>().Select(e => e.GetChild(0).GetComponent<UnityEngine.UI.Image>().color).Distinct().Count());
		}
		LevelManager levels = LevelManager.Instance;
		Assert.Equal(3, levels.BallObject.Count);
		// Three balls wait as objects and the remaining colours sit in colorList; together they
		// must give each arc exactly one ball of its colour.
		var balls = levels.BallObject.Select(b => b.GetComponent<SpriteRenderer>().color).Concat(levels.colorList.Select(c => c.clr));
		// Colours are compared as sorted RGBA strings, since Color has no ordering; the
		// three-decimal format makes this a match to that precision.
		Assert.Equal(Arcs().Select(a => a.color.ToString()).OrderBy(c => c), balls.Select(c => c.ToString()).OrderBy(c => c));
		// The points run from (2, 0) through (0, 2) to (-2, 0), a half circle of radius 2, which
		// agrees with the arc's fill of 0.5; they are checked to three decimals.
		Vector2[] edge = rings[0].GetChild(0).GetChild(0).GetComponent<EdgeCollider2D>().points;
		Assert.Equal(2f, edge[0].x, 3);
		Assert.Equal(2f, edge[edge.Length / 2].y, 3);
		Assert.Equal(-2f, edge[edge.Length - 1].x, 3);
		Assert.Equal("3", PlayingScirpt.Instance.LevelIndex.text);
		Assert.Equal(GameState.Playing, GameManager.Instance.GameState);
		Assert.True(GameManager.Instance.Player.activeSelf);
		float angle = rings[0].eulerAngles.z;
		Frames(3);
		Assert.NotEqual(angle, rings[0].eulerAngles.z);
		PlayingScirpt.Instance.PauseButton();
		angle = rings[0].eulerAngles.z;
		Frames(3);
		Assert.Equal(angle, rings[0].eulerAngles.z);
	}

	[Fact]
	public void TapShootsTheFirstBallTowardTheCentreAndRefillsTheQueueOnce()
	{
		Play(1, 0);
		GameObject ball = Shoot();
		LevelManager levels = LevelManager.Instance;
		Assert.True(ball.GetComponent<BallController>().IsMove);
		Assert.DoesNotContain(ball, levels.BallObject);
		// The launched ball has left the queue, yet the queue is back to three, so one ball was
		// added to take its place.
		Assert.Equal(3, levels.BallObject.Count);
		Assert.Equal(3, levels.colorList.Count);
		var queue = levels.BallObject.ToList();
		// A second tap while the first ball is in flight must neither launch the next ball nor
		// change the queue.
		PlayerTap.Instance.MoveObject();
		Assert.Equal(queue, levels.BallObject);
		Assert.False(queue[0].GetComponent<BallController>().IsMove);
		float y = ball.transform.position.y;
		Frames(5);
		Assert.True(ball.transform.position.y > y);
	}

	[Fact]
	public void MatchingHitRemovesTheArcBouncesTheBallAndTheLastOneCompletesTheLevel()
	{
		Play(0, 0);
		GameObject ball = Shoot();
		Hit(ball, true);
		// Level 0 of stage 0 starts with two arcs, so one matching hit leaves a single arc.
		Assert.Single(Arcs());
		Assert.True(ball.GetComponent<BallController>().IsActive);
		Assert.True(BallManager.Instance.Partical.activeSelf);
		Assert.False(LevelCompleteScript.Instance.LevelCompletePanel.activeSelf);
		float y = ball.transform.position.y;
		Frames(5);
		// After a matching hit, the ball is flagged active and moves down, away from the rings.
		Assert.True(ball.transform.position.y < y);
		// Hitting the last arc completes the level: the complete title and Next show, the level
		// button stays hidden, and the label reads level index 0 plus one.
		Hit(Shoot(), true);
		LevelCompleteScript complete = LevelCompleteScript.Instance;
		Assert.True(complete.LevelCompletePanel.activeSelf);
		Assert.Same(complete.LevelComTitle, complete.TitleImage.sprite);
		Assert.True(complete.NextBtn.activeSelf);
		Assert.False(complete.LevelBtn.activeSelf);
		Assert.Equal("1", complete.LevelText.text);
		Assert.False(PlayingScirpt.Instance.PlayingPanel.activeSelf);
	}

	[Fact]
	public void WrongHitEndsTheRunChecksMissionsAndShowsGameOverAfterTheDelay()
	{
		Play(0, 0);
		ScoreManager.Instance.AddScore(60);
		// The wrong hit ends the run and runs the mission and character checks at once. Mission 1
		// needs nothing, and the 60 points unlock Fred, as the toasts and the stored flag show.
		Hit(Shoot(), false);
		Assert.Equal(GameState.GameOver, GameManager.Instance.GameState);
		Assert.Equal(new[] { "Mission 1 Complete", "Fred Ball Unlock" }, LocalToastScript.notiInfo.Select(n => n.Message));
		Assert.Equal("true", DatabaseScript.GetDataWithoutKey("Fred"));
		// After six 0.1 s frames (0.6 s) the game-over panel is still hidden, and after the
		// seventh (0.7 s) it shows, so the delay ends within that step.
		Frames(6, 0.1f);
		Assert.False(LevelCompleteScript.Instance.LevelCompletePanel.activeSelf);
		Frames(1, 0.1f);
		Assert.True(LevelCompleteScript.Instance.LevelCompletePanel.activeSelf);
		Assert.Same(LevelCompleteScript.Instance.GameOverTitle, LevelCompleteScript.Instance.TitleImage.sprite);
		Assert.True(LevelCompleteScript.Instance.AdBlockBtn.activeSelf);
		Assert.Equal(0, LevelManager.Instance.BallBasement.transform.childCount);
	}

	[Fact]
	public void EndScreenButtons()
	{
		Play(0, 0);
		CompleteLevel();
		LevelCompleteScript complete = LevelCompleteScript.Instance;
		// Next saves Basic_Level as 1 and opens level index 1, shown as 2, with three arcs.
		complete.NextButton();
		Frames(1);
		Assert.Equal("1", DatabaseScript.GetDataWithoutKey("Basic_Level"));
		Assert.Equal("2", PlayingScirpt.Instance.LevelIndex.text);
		Assert.Equal(3, Arcs().Length);
		Assert.False(complete.LevelCompletePanel.activeSelf);

		complete.ShowLevelCompleteUI(true);
		GameObject ring = Rings()[0].gameObject;
		// Restart rebuilds the current level with new ring objects and keeps its index.
		complete.RestartButton();
		Frames(1);
		Assert.Equal(1, LevelManager.Instance.m_LevelIndex);
		Assert.NotSame(ring, Rings()[0].gameObject);
		Assert.Equal(GameState.Playing, GameManager.Instance.GameState);

		complete.ShowLevelCompleteUI(true);
		complete.SettingButton();
		Assert.False(complete.LevelCompletePanel.activeSelf);
		SettingScript.Instance.CloseSettingUI();
		Assert.True(complete.LevelCompletePanel.activeSelf);
		complete.HomeButton();
		Assert.True(HomeScript.Instance.HomePanel.activeSelf);
		// The panel shown with false, the game-over form, still returns to the stage panel through
		// its Level button.
		complete.ShowLevelCompleteUI(false);
		complete.LevelButton();
		Assert.False(complete.LevelCompletePanel.activeSelf);
		Assert.True(StageScript.Instance.StagePanel.activeSelf);
	}

	[Fact]
	public void PauseButtons()
	{
		Play(0, 0);
		// Pausing lowers the music below volume 1 and hides the player; resuming sets the volume
		// back to exactly 1.
		PlayingScirpt.Instance.PauseButton();
		PauseScript pause = PauseScript.Instance;
		Assert.Equal(GameState.Paused, GameManager.Instance.GameState);
		Assert.True(pause.PausePanel.activeSelf);
		Assert.False(GameManager.Instance.Player.activeSelf);
		Assert.True(SoundManager.Instance.AudioSource.volume < 1f);
		pause.ResumeButton();
		Assert.Equal(1f, SoundManager.Instance.AudioSource.volume);
		Assert.Equal(GameState.Playing, GameManager.Instance.GameState);
		Assert.False(pause.PausePanel.activeSelf);
		Assert.True(PlayingScirpt.Instance.PlayingPanel.activeSelf);
		Assert.True(GameManager.Instance.Player.activeSelf);

		PlayingScirpt.Instance.PauseButton();
		pause.SettingButton();
		Assert.False(pause.PausePanel.activeSelf);
		SettingScript.Instance.CloseSettingUI();
		Assert.True(pause.PausePanel.activeSelf);
		// Restart from pause rebuilds level 0 with its two arcs and returns to Playing.
		pause.RestartButton();
		Frames(1);
		Assert.Equal(GameState.Playing, GameManager.Instance.GameState);
		Assert.False(pause.PausePanel.activeSelf);
		Assert.Equal(2, Arcs().Length);

		PlayingScirpt.Instance.PauseButton();
		pause.HomeButton();
		Assert.Equal(GameState.Prepare, GameManager.Instance.GameState);
		Assert.True(HomeScript.Instance.HomePanel.activeSelf);
		Assert.False(pause.PausePanel.activeSelf);
		PlayingScirpt.Instance.PauseButton();
		pause.LevelButton();
		Assert.True(StageScript.Instance.StagePanel.activeSelf);
	}

	[Fact]
	public void SettingsTogglesStayAndItsButtonsOpenTheirDialogs()
	{
		SettingScript setting = SettingScript.Instance;
		HomeScript.Instance.SettingButton();
		// SFXButtons and MusicButtons flip their setting on each call, whatever the argument. This
		// first pair turns both off, and that survives closing and reopening the settings.
		setting.SFXButtons(true);
		setting.MusicButtons(true);
		setting.CloseSettingUI();
		Assert.True(HomeScript.Instance.HomePanel.activeSelf);
		HomeScript.Instance.SettingButton();
		Assert.True(setting.SoundOff.gameObject.activeSelf);
		Assert.False(setting.SoundOn.gameObject.activeSelf);
		Assert.True(setting.MusicOff.gameObject.activeSelf);
		Assert.True(SoundManager.Instance.AudioSource.mute);
		Assert.True(setting.RestoreBtn.activeSelf);
		// Links and dialogs only print their names to standard output, which Output captures.
		Assert.Contains("Open URL: " + PlayerManagment.FacebookPageLink, Output(setting.FacebookButton));
		Assert.Contains("Dialog: RatingButton", Output(setting.RateUsButton));
		Assert.Contains("Dialog: MoreGamesShow", Output(setting.MoreGameButton));
		Assert.Contains("Dialog: AdblockActivate", Output(setting.AdblockButton));
		// With ads stored as not shown, the adblock button opens the already-active dialog
		// instead.
		DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KIsAdsShow, "False");
		Assert.Contains("Dialog: AdblockAlreadyActivate", Output(setting.AdblockButton));
		setting.MusicButtons(true);
		Assert.True(setting.MusicOn.gameObject.activeSelf);
		Assert.False(SoundManager.Instance.AudioSource.mute);
	}

	[Fact]
	public void ReviveCountsDownThenClearsObstaclesAndResumes()
	{
		Play(0, 0);
		GameManager.Instance.Revive();
		Assert.Equal(GameState.Revive, GameManager.Instance.GameState);
		Assert.False(PlayingScirpt.Instance.PauseBtn.activeSelf);
		Assert.True(SoundManager.Instance.AudioSource.volume < 1f);
		ReviveScript revive = ReviveScript.Instance;
		// The countdown starts at sprite 3. After 29 frames of 0.1 s (2.9 s) it shows 1 with
		// obstacles still up; by 3.1 s they are hidden and play resumes.
		revive.CompleteRevive();
		Assert.Equal(1f, SoundManager.Instance.ClockAudioSource.volume);
		Assert.True(revive.CountDownPanel.activeSelf);
		Assert.Equal("3", revive.CountDownImage.sprite.name);
		Frames(29, 0.1f);
		Assert.Equal("1", revive.CountDownImage.sprite.name);
		Assert.True(revive.Obstacls.transform.GetChild(0).gameObject.activeSelf);
		Frames(2, 0.1f);
		Assert.False(revive.Obstacls.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(revive.CountDownPanel.activeSelf);
		Assert.Equal(GameState.Playing, GameManager.Instance.GameState);
		// Opening the revive screen while playing sets GameOver, and closing that screen also
		// leaves the run over.
		revive.ShowReviveUI();
		Assert.Equal(GameState.GameOver, GameManager.Instance.GameState);
		GameManager.Instance.Playing();
		revive.RevivePanel.SetActive(true);
		revive.ReviveClose();
		Assert.False(revive.RevivePanel.activeSelf);
		Assert.Equal(GameState.GameOver, GameManager.Instance.GameState);
	}

	[Fact]
	public void ScoreKeepsTheHighScoreAndFlagsANewOne()
	{
		ScoreManager score = ScoreManager.Instance;
		// From zero, 10 points beat the high score of 0, so it becomes 10, is saved under
		// HIGHSCORE and is flagged new. Adding 0 then beats nothing and clears the flag.
		score.AddScore(10);
		Assert.Equal(10, score.HighScore);
		Assert.True(score.HasNewHighScore);
		Assert.Equal(10, PlayerPrefs.GetInt("HIGHSCORE"));
		score.AddScore(0);
		Assert.False(score.HasNewHighScore);
		PlayerPrefs.SetInt("HIGHSCORE", 30);
		// Reset zeroes the score and reloads the high score from PlayerPrefs, so the 30 written
		// directly replaces the 10 held.
		score.Reset();
		Assert.Equal(0, score.Score);
		Assert.Equal(30, score.HighScore);
	}

	[Fact]
	public void MissionsAdvanceAndCharactersUnlockByScoreOnce()
	{
		MissonConfig missions = MissonConfig.Instance;
		// With nothing done, mission index 0 is met at once and the active mission moves to 1,
		// whose text names mission 2.
		missions.CheckMissionComplete();
		Assert.Equal("1", DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission));
		Assert.Equal("Destroy 10 balls to complete mission 2", missions.GetActiveMissionInfo());
		// Mission index 3 stays put until Fred is the active character and ChangeTheme has applied
		// it.
		DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission, "3");
		missions.CheckMissionComplete();
		Assert.Equal("3", DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission));
		DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KActivePlayer, "Fred");
		GameManager.Instance.ChangeTheme();
		missions.CheckMissionComplete();
		Assert.Equal("4", DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission));
		ScoreManager.Instance.AddScore(60);
		// Two unlock checks at 60 points give only one Fred toast, as the list at the end shows.
		missions.CheckCharacterUnlock();
		missions.CheckCharacterUnlock();
		// With its last argument true, the check holds only once every Character value, None
		// included, is stored as true.
		Assert.False(missions.IsMissionComplete(0, 0, 0, MissonConfig.Character.None, true));
		foreach (MissonConfig.Character character in Enum.GetValues(typeof(MissonConfig.Character)))
		{
			DatabaseScript.SetDataWithoutKey(character.ToString(), "true", true);
		}
		Assert.True(missions.IsMissionComplete(0, 0, 0, MissonConfig.Character.None, true));
		DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KActiveMission, "15");
		Assert.Equal(string.Empty, missions.GetActiveMissionInfo());
		// Toasts name the mission index plus one, so indexes 0 and 3 give Mission 1 and Mission 4.
		Assert.Equal(new[] { "Mission 1 Complete", "Mission 4 Complete", "Fred Ball Unlock" }, LocalToastScript.notiInfo.Select(n => n.Message));
	}

	[Fact]
	public void GameServiceSignsInReportsAndLoads()
	{
		// The 50 points earn the score-50 achievement at 100 percent; the extra point adds no
		// second achievement.
		ScoreManager.Instance.AddScore(50);
		ScoreManager.Instance.AddScore(1);
		IAchievement[] achievements = null;
		Social.LoadAchievements(a => achievements = a);
		Assert.Equal("YOUR_ACHIEVEMENT_ID_SCORE_50", Assert.Single(achievements).id);
		Assert.Equal(100, achievements[0].percentCompleted);
		AlneZoervice.ReportScore(120, "High Score");
		IScore[] scores = null;
		IScore local = null;
		AlneZoervice.LoadScores("High Score", (name, s) => scores = s);
		AlneZoervice.LoadLocalUserScore("High Score", (name, s) => local = s);
		Assert.Equal(120, Assert.Single(scores).value);
		Assert.Equal(120, local.value);
		// The static and instance ReportScore reach the same board, and LoadScores gives the
		// scores in the order reported, 120 then 130.
		AlneZoervice.Instance.ReportScore(130, "High Score");
		AlneZoervice.LoadScores("High Score", (name, s) => scores = s);
		Assert.Equal(new long[] { 120, 130 }, scores.Select(s => s.value));
		IUserProfile[] users = null, friends = null;
		AlneZoervice.LoadUsers(new[] { "7" }, u => users = u);
		AlneZoervice.LoadFriends(f => friends = f);
		Assert.Equal("7", Assert.Single(users).id);
		Assert.Empty(friends);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_SCORE_50 100%", Output(AlneZoervice.ShowAchievementsUI));
	}

	[Fact]
	public void HomeSettingsUnlockAllUnlockAndShare()
	{
		HomeScript.Instance.SettingButton();
		Assert.True(SettingScript.Instance.SettingPanel.activeSelf);
		Assert.False(HomeScript.Instance.HomePanel.activeSelf);
		SettingScript.Instance.CloseSettingUI();
		Assert.True(HomeScript.Instance.HomePanel.activeSelf);
		Assert.False(SettingScript.Instance.SettingPanel.activeSelf);
		// Without payment, UnlockAll only prints that it is not paid and stores nothing; once the
		// flag reads True, it shows the already-unlocked dialog.
		Assert.Contains("UnlockAll: not paid", Output(CommonScript.Instance.UnlockAll));
		Assert.Equal(string.Empty, DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KIsUnlockAllObject));
		DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KIsUnlockAllObject, "True");
		Assert.Contains("Dialog: UnlockAlready", Output(CommonScript.Instance.UnlockAll));
		Assert.Contains("Dialog: CharacterUnlock", Output(CommonScript.Instance.Unlock));
		Assert.Contains("Share:", Output(CommonScript.Instance.TapToShare));
	}

	[Fact]
	public void PhoenixPopLoadsOnlyOnceTheStoredSecondsHavePassed()
	{
		// The check stays false until the stored span, 604800 s or seven days, has passed since
		// the stored install time; ticks set 604801 s back are one second past it.
		Assert.False(CommonScript.Instance.IsPhoenixPopLoadSec());
		Assert.Equal("604800", DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec));
		Assert.False(CommonScript.Instance.IsPhoenixPopLoadSec());
		DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, DateTime.Now.AddSeconds(-604801).Ticks.ToString());
		Assert.True(CommonScript.Instance.IsPhoenixPopLoadSec());
	}

	[Fact]
	public void HttpGetsPagesAndPostsTheMarketingClick()
	{
		HudScript hud = HudScript.Instance;
		PopUpButtonSript popUp = PopUpButtonSript.Instance;
		GameObject adblock = PhoenixAdblockActivated.Instance.PhoenixAdblockPanel;
		using (Serve("{\"status\":true}", out string url))
		{
			Assert.Equal("{\"status\":true}", HttpScript.Instance.Get(url));
			MarketingScript.MarketAPI = url;
			// The click posts a JSON body holding the device id. A status of true shows the popup
			// with the default text and sets CompleteImp, and a stored KComImpMsg then replaces
			// that text.
			HttpScript.Instance.PostMarketingClick();
			Assert.Contains("\"deviceId\":\"" + SystemInfo.deviceUniqueIdentifier + "\"", Received);
			Assert.Equal("Task Successfully Complete.", popUp.MessageText.text);
			Assert.True(popUp.PopUpPanel.activeSelf);
			Assert.Equal(PopUpButtonSript.BtnCondition.CompleteImp, PlayerManagment.BtnCondition);
			DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KComImpMsg, "Thanks");
			HttpScript.Instance.PostMarketingClick();
			Assert.Equal("Thanks", popUp.MessageText.text);
			Assert.False(hud.HudPanel.activeSelf);
		}
		popUp.PopUpPanel.SetActive(false);
		using (Serve("{\"status\":false}", out string url))
		{
			MarketingScript.MarketAPI = url;
			// A status of false opens the adblock panel and shows no popup.
			HttpScript.Instance.PostMarketingClick();
			Assert.True(adblock.activeSelf);
			Assert.False(popUp.PopUpPanel.activeSelf);
		}
		using (Serve("not json", out string url))
		{
			MarketingScript.MarketAPI = url;
			// A body that is not JSON ends with neither panel showing.
			HttpScript.Instance.PostMarketingClick();
			Assert.False(adblock.activeSelf);
			Assert.False(popUp.PopUpPanel.activeSelf);
			Assert.False(hud.HudPanel.activeSelf);
		}
		// With no server left the request fails, so Get gives null, and a later post hides the HUD
		// and shows no popup.
		Assert.Null(HttpScript.Instance.Get(MarketingScript.MarketAPI));
		hud.HudActivated();
		HttpScript.Instance.PostMarketingClick();
		Assert.False(hud.HudPanel.activeSelf);
		Assert.False(popUp.PopUpPanel.activeSelf);
	}
}
