using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using AlneZo;
using GooglePlayGames;

public class AlneZoervice : MonoBehaviour
{

    public static AlneZoervice Instance;
    internal static List<Achievement> Achievements = null;
    internal static List<Leaderboard> Leaderboards = null;

	[Header("Check to disable automatic achievement unlocking")]
    public bool IsAchievementDisable = false;
    [Header("Check to disable automatic score reporting")]
    public bool IsLeaderBoardDisable = true;

    [Header("List of achievements to unlock")]
    public ScoreAchievement[] achievements;

    const string ANDROID_LOGIN_REQUEST_NUMBER_PPKEY = "PHOENIX_ANDROID_LOGIN_REQUEST_NUMBER";

    [Serializable]
    public struct ScoreAchievement
    {
        public string achievementName;
        public int scoreToUnlock;
    }

    #region Authentication

    /// <summary>
    /// Event triggered after a user successfully logs in
    /// </summary>
    public static event Action UserLoginSucceeded;

    /// <summary>
    /// Event triggered after a user fails to login
    /// </summary>
    public static event Action UserLoginFailed;

    [Obsolete("This event is obsolete since version 1.0.2; use the UserLoginSucceeded event instead.")]
    public static event Action UserAuthenticated;

    /// <summary>
    /// Returns the current authenticated user or null if not authenticated.
    /// </summary>
    public static ILocalUser LocalUser
    {
        get
        {
            if (IsInitialized()) {
                return Social.localUser;
            }
            return null;
        }
    }

    /// <summary>
    /// Initiates platform internals and tries to login the user without showing any UI
    ///
    /// </summary>
    void Start ()
    {
        StartCoroutine (CRAutoInit (0));
    }

    IEnumerator CRAutoInit(float delay)
    {
        yield return new WaitForSeconds (delay);
		if (!PlayerManagment.isHardUpdate) {
			ManagedInit ();
		}
    }

    /// <summary>
    /// Initiates platform internals and tries to login the user without showing any UI
    /// </summary>
    public static void ManagedInit ()
    {
        if (!IsInitialized()){
		    int try_number = PlayerPrefs.GetInt (ANDROID_LOGIN_REQUEST_NUMBER_PPKEY, 0);
		    if (try_number < PlayerManagment.AndroidMaxLoginRequests || PlayerManagment.AndroidMaxLoginRequests <= 0) {
			    try_number += 1;
			    PlayerPrefs.SetInt(ANDROID_LOGIN_REQUEST_NUMBER_PPKEY, try_number);
			    PlayerPrefs.Save ();
			    Init ();
		    }
        }
    }

    /// <summary>
    /// Initiates platform internals and tries to login the user without showing any UI
    /// </summary>
    public static void Init()
    {
        if (Social.Active != GooglePlayGames.PlayGamesPlatform.Instance)
        {
            GooglePlayGames.PlayGamesPlatform.Activate();
        }

        // recommended for debugging
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = PlayerManagment.IsGPGSDebug;

        // Authenticate and register a ProcessAuthentication callback
        // This call needs to be made before we can proceed to other calls in the
        // Social API
        Social.localUser.Authenticate(ProcessAuthentication); 
    }

    /// <summary>
    /// Returns if the service is already initialized or not
    /// </summary>
    public static bool IsInitialized()
    {
        return Social.localUser.authenticated;
    }

    #endregion Authentication

    #region UI

    /// <summary>
    /// Shows the leaderboard UI if the user is logged in.
    /// </summary>
    public static void ShowLeaderboardUI()
    {
        if (IsInitialized())
        {
            Social.ShowLeaderboardUI();
        }
    }

    /// <summary>
    /// Shows achievements UI if the user is logged in.
    /// </summary>
    public static void ShowAchievementsUI()
    {
        if (IsInitialized())
        {
            Social.ShowAchievementsUI();
        }
    }

    #endregion UI

    #region Scores and Achievements

    // ---------------------
    // SCORES
    // ---------------------

    /// <summary>
    /// Reports a score to a particular leaderboard.
    /// </summary>
    /// <param name="score">The score to add for the user.</param>
    /// <param name="leaderboardName">The name of leaderboard to report the score to.</param>
    public static void ReportScore(long score, string leaderboardName)
    {
        Leaderboard ldb = GetLeaderboardByName(leaderboardName);
        if (ldb != null)
        {
            DoReportScore(score, ldb.Id);
        }
    }

    // ---------------------
    // ACHIEVEMENTS
    // ---------------------

    /// <summary>
    /// Reveals (makes visible) and achievement in the user's Achievements view.
    /// </summary>
    /// <param name="achievementName">The achievement to unlock.</param>
    public static void RevealAchievement(string achievementName)
    {
        Achievement achievement = GetAchievementByName(achievementName);
        if (achievement != null)
        {
            DoReportAchievementProgress(achievement.Id, 0);
        }
    }

    /// <summary>
    /// Unlocks an achievement in the user's achievement view.
    /// </summary>
    /// <param name="achievementName">The achievement to unlock.</param>
    public static void UnlockAchievement(string achievementName)
    {
        Achievement achievement = GetAchievementByName(achievementName);
        if (achievement != null)
        {
            DoReportAchievementProgress(achievement.Id, 100.0);
        }
    }

    /// <summary>
    /// Increments the progression of an achievement.
    /// </summary>
    /// <param name="achievementName">The achievement to update.</param>
    /// <param name="progress">The progression to make towards the goal.</param>
    public static void ReportAchievementProgress(string achievementName, double progress)
    {
        Achievement achievement = GetAchievementByName(achievementName);
        if (achievement != null)
        {
            DoReportAchievementProgress(achievement.Id, progress);
        }
    }


    // ---------------------
    // SCORES
    // ---------------------

    /// <summary>
    /// Loads the local user friends info.
    /// </summary>
    /// <param name="callback">Callback invoked with the local user friends info loaded.</param>
    public static void LoadFriends(Action<IUserProfile[]> callback)
    {
        if (!IsInitialized()) { return; }

        if (Social.localUser.friends != null && Social.localUser.friends.Length > 0) { callback(Social.localUser.friends); }
        else
        {
            Social.localUser.LoadFriends((bool success) =>
            {
                if (success) { callback(Social.localUser.friends); }
                else { callback(new IUserProfile[0]); }
            });
        }
    }

    /// <summary>
    /// Loads the profiles of a set of users.
    /// </summary>
    /// <param name="userIds">The ids of the user to load.</param>
    /// <param name="callback">Callback invoked when all profiles have been loaded for the provided users.</param>
    public static void LoadUsers(string[] userIds, Action<IUserProfile[]> callback)
    {
        if (!IsInitialized()) { return; }

        Social.LoadUsers(userIds, callback);
    }

    /// <summary>
    /// Loads scores relative to the local user score for a given leaderboard.
    /// 
    /// This API internally uses the default values of time scope and user scope (as specified by
    /// Leaderboard.timeScope / Leaderboard.userScope). After it completes the loaded scores can be queried from Leaderboard.scores.
    /// The query will default to the top scores in case the local user has no score (i.e. not submitted a score yet).
    /// </summary>
    /// <param name="leaderboardName">The name of the leaderboard to be updated.</param>
    /// <param name="callback">The callback to be triggered after completion. The string is the leaderboard name, <code>IScore[]</code>, is an array of loaded scores. </param>
    public static void LoadScores(string leaderboardName, Action<string, IScore[]> callback)
    {
        if (!IsInitialized()) { return; }
        
        Leaderboard ldb = GetLeaderboardByName(leaderboardName);
        if (ldb == null) { return; }

        LoadScoreRequest request = new LoadScoreRequest();
        request.leaderboardName = ldb.Name;
        request.leaderboardId = ldb.Id;
        request.callback = callback;
        request.useLeaderboardDefault = true;
        request.loadLocalUserScore = false;

        loadScoreRequests.Add(request);
        DoNextLoadScoreRequest();
    }

    /// <summary>
    /// Loads a range of scores relative to the local user (player) score, using the given difficulty (timeScope)
    /// and social (friends / all players) filters.
    /// </summary>
    /// <param name="leaderboardName">The leaderboard name.</param>
    /// <param name="fromRank">The first score to show (1 is the top score).</param>
    /// <param name="scoreCount">The maximum number of scores to load.</param>
    /// <param name="timeScope">The time scope to use when retrieving the scores.</param>
    /// <param name="userScope">The user scope to use when retrieving the scores.</param>
    /// <param name="callback">Callback invoked with an array of loaded scores.</param>
    public static void LoadScores(string leaderboardName, int fromRank, int scoreCount, TimeScope timeScope, UserScope userScope, Action<string, IScore[]> callback)
    {
        if (!IsInitialized()) { return; }

        Leaderboard ldb = GetLeaderboardByName(leaderboardName);
        if (ldb == null) { return; }

        LoadScoreRequest request = new LoadScoreRequest();
        request.leaderboardName = ldb.Name;
        request.leaderboardId = ldb.Id;
        request.callback = callback;
        request.useLeaderboardDefault = false;
        request.loadLocalUserScore = false;
        request.fromRank = fromRank;
        request.scoreCount = scoreCount;
        request.timeScope = timeScope;
        request.userScope = userScope;

        loadScoreRequests.Add(request);
        DoNextLoadScoreRequest();
    }

    /// <summary>
    /// Convenience method to load the local user score given a leaderboard name.
    /// </summary>
    /// <param name="leaderboardName">The leaderboard name.</param>
    /// <param name="callback">The callback to invoque with the leaderboard name that is associated with the loaded score and the score itself.</param>
    public static void LoadLocalUserScore (string leaderboardName, Action<string, IScore> callback)
    {
        if (!IsInitialized()) { return; }
        Leaderboard ldb = GetLeaderboardByName(leaderboardName);
        if (ldb == null) { return; }
        
        LoadScoreRequest request = new LoadScoreRequest();
        request.leaderboardName = ldb.Name;
        request.leaderboardId = ldb.Id;
        request.callback = (string ldbName, IScore[] scores) => 
        {
            if (scores != null) { callback(ldbName, scores[0]); }
            else { callback(ldbName, null); }
        };
        request.useLeaderboardDefault = false;
        request.loadLocalUserScore = true;
        request.fromRank = -1; request.scoreCount = -1;
        request.timeScope = TimeScope.AllTime;
        request.userScope = UserScope.FriendsOnly;

        loadScoreRequests.Add(request);
        DoNextLoadScoreRequest();
    }

    /// <summary>
    /// Gets the registered leaderboard for the given name
    /// </summary>
    /// <returns>null or the leaderboard that matches the given name</returns>
    public static Leaderboard GetLeaderboardByName(string leaderboardName)
    {
        foreach (Leaderboard ldb in Leaderboards) { if (ldb.Name.Equals(leaderboardName)) { return ldb; } }
        return null;
    }

    // --------------
    // ACHIEVEMENTS 
    // -------------- 

    /// <summary>
    /// Gets the registered achievement for the given name
    /// </summary>
    /// <returns>null or the achievement that matches the given name</returns>
    /// <param name="achievementName">Achievement name.</param>
    public static Achievement GetAchievementByName (string achievementName)
    {
        foreach (Achievement achievement in Achievements) { if (achievement.Name.Equals(achievementName)) { return achievement; } }
        return null;
    }

    // report Score and progress

    static void DoReportScore(long score, string leaderboardId)
    {
        if (!IsInitialized()) { return; }

        if (Application.platform == RuntimePlatform.WindowsEditor) { return; } // not reported from the Windows editor

        Social.ReportScore(score, leaderboardId, (bool success) => { });
    }

    static void DoReportAchievementProgress(string achievementId, double progress)
    {
        if (!IsInitialized()) { return; }

        if (Application.platform == RuntimePlatform.WindowsEditor) { return; } // not reported from the Windows editor

        Social.ReportProgress(achievementId, progress, (bool success) => { });
    }

    // load scores

    static bool isLoadingScore = false;
    static List<LoadScoreRequest> loadScoreRequests = new List<LoadScoreRequest>();

    static void DoNextLoadScoreRequest ()
    {
        if (isLoadingScore) { return; }
        if (loadScoreRequests.Count == 0) { return; }

        isLoadingScore = true;
        LoadScoreRequest request = loadScoreRequests[0];
        loadScoreRequests.RemoveAt(0);
        
        ILeaderboard ldb = Social.CreateLeaderboard();
        ldb.id = request.leaderboardId;
        if (request.useLeaderboardDefault)
        {
            Social.LoadScores(ldb.id, (IScore[] scores) =>
            {
                request.callback(request.leaderboardName, scores);
                isLoadingScore = false;
                DoNextLoadScoreRequest();
            });
        }
        else
        {
            ldb.timeScope = request.timeScope;
            ldb.userScope = request.userScope;
            if (request.fromRank > 0 && request.scoreCount > 0) { ldb.range = new Range(request.fromRank, request.scoreCount); }
            
            ldb.LoadScores((bool success) =>
            {
                if (request.loadLocalUserScore) { IScore[] result = new IScore[1] { ldb.localUserScore };  request.callback(request.leaderboardName, result); }
                else { request.callback(request.leaderboardName, ldb.scores); }
                isLoadingScore = false;
                DoNextLoadScoreRequest();
            });
        }
    }

    struct LoadScoreRequest
    {
        public bool useLeaderboardDefault, loadLocalUserScore;
        public string leaderboardName, leaderboardId;
        public int fromRank, scoreCount;
        public TimeScope timeScope;
        public UserScope userScope;
        public Action<string, IScore[]> callback;
    }

    #endregion Scores and Achievements

    #region Callbacks

    static void ProcessAuthentication (bool success)
    {
        if (success)
        {
            // notify outside world about sucessfull login
            if (UserAuthenticated != null) { UserAuthenticated(); }
            if (UserLoginSucceeded != null) { UserLoginSucceeded(); }

            // reset the login request counter
            PlayerPrefs.SetInt(ANDROID_LOGIN_REQUEST_NUMBER_PPKEY, 0);
            PlayerPrefs.Save ();

            Social.LoadAchievements(ProcessLoadedAchievements);
        }
        else
        {
            // failed to login
            if (UserLoginFailed != null) { UserLoginFailed(); }
        }
    }

    static void ProcessLoadedAchievements (IAchievement[] achievements)
    {
    }

    #endregion Callbacks
    void Awake ()
    {
        Instance = this;
        AddAcheievments ();
        AddLeaderBoards ();
    }
	void OnEnable ()
	{
		ScoreManager.ScoreUpdated += OnScoreUpdated;
        UserLoginSucceeded += OnUserAuthenticated;
        GameManager.GameStateChanged += GameManager_GameStateChanged;
	}
    void GameManager_GameStateChanged(GameState newState, GameState oldState)
    {
        if (newState == GameState.GameOver) 
        {
            UpdateLeaderBoard();
        }
    }
	void OnDisable ()
	{
		ScoreManager.ScoreUpdated -= OnScoreUpdated;
        UserLoginSucceeded -= OnUserAuthenticated;
        GameManager.GameStateChanged -= GameManager_GameStateChanged;
	}
    void AddAcheievments ()
    {
		Achievements = new List<Achievement> ();
		Achievements.Add(new Achievement("Score 50", "", "YOUR_ACHIEVEMENT_ID_SCORE_50"));
		Achievements.Add(new Achievement("Score 100", "", "YOUR_ACHIEVEMENT_ID_SCORE_100"));
		Achievements.Add(new Achievement("Score 200", "", "YOUR_ACHIEVEMENT_ID_SCORE_200"));
		Achievements.Add(new Achievement("Score 250", "", "YOUR_ACHIEVEMENT_ID_SCORE_250"));
		Achievements.Add(new Achievement("Score 500", "", "YOUR_ACHIEVEMENT_ID_SCORE_500"));
		Achievements.Add(new Achievement("Score 800", "", "YOUR_ACHIEVEMENT_ID_SCORE_800"));
		Achievements.Add(new Achievement("Score 1000", "", "YOUR_ACHIEVEMENT_ID_SCORE_1000"));
		Achievements.Add(new Achievement("Score 1200", "", "YOUR_ACHIEVEMENT_ID_SCORE_1200"));
		Achievements.Add(new Achievement("Score 1500", "", "YOUR_ACHIEVEMENT_ID_SCORE_1500"));
		Achievements.Add(new Achievement("Score 1800", "", "YOUR_ACHIEVEMENT_ID_SCORE_1800"));
		Achievements.Add(new Achievement("Score 2000", "", "YOUR_ACHIEVEMENT_ID_SCORE_2000"));
		Achievements.Add(new Achievement("Score 2500", "", "YOUR_ACHIEVEMENT_ID_SCORE_2500"));
		Achievements.Add(new Achievement("Score 3000", "", "YOUR_ACHIEVEMENT_ID_SCORE_3000"));
		Achievements.Add(new Achievement("Score 5000", "", "YOUR_ACHIEVEMENT_ID_SCORE_5000"));
    }

    void AddLeaderBoards ()
    {
		Leaderboards = new List<Leaderboard> ();
		Leaderboards.Add(new Leaderboard("High Score", "", "YOUR_LEADERBOARD_ID_HIGH_SCORE"));
    }

	void OnScoreUpdated (int score)
	{
        if(IsAchievementDisable)
        {
            return;
        }

		string achievementToUnlock = null;
		foreach (ScoreAchievement a in achievements) {
			if (score == a.scoreToUnlock) {
				achievementToUnlock = a.achievementName;
				break;
			}
		}

		if (achievementToUnlock != null) {
			UnlockAchievement(achievementToUnlock);
		}
	}

    public void UpdateLeaderBoard ()
    {
        if(!IsLeaderBoardDisable)
        {
            ReportScore (ScoreManager.Instance.Score, PlayerManagment.LeaderboardName);
        }
    }

    void OnUserAuthenticated ()
    { 
        if(!IsLeaderBoardDisable)
        {
            LoadLocalUserScore (PlayerManagment.LeaderboardName, OnLeaderboardScoreLoaded);
        }
    }

    void OnLeaderboardScoreLoaded (string ldbName, IScore score)
    {
        if (score == null) { return; }
        
        int onlineScore = (int)score.value;
        int localScore = ScoreManager.Instance.HighScore;
        if (localScore > onlineScore) { ReportScore (localScore, PlayerManagment.LeaderboardName); }
        else if (localScore < onlineScore) { ScoreManager.Instance.UpdateHighScore (onlineScore); }
    }

    /// <summary>
    /// Reports a score to Google Play Games leaderboard
    /// <param name="score">int score</param>
    /// <param name="ldbName">leaderboard name</param>
    /// </summary>
    public void ReportScore (int score, string ldbName)
    {
        ReportScore ((long)score, ldbName);
    }
}
