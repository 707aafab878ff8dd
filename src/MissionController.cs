/*
 * Defines the character unlock and mission tables and checks them when a run ends. StartMisson
 * fills two static lists that every other method reads, so they stay empty until it has been
 * called. When GameManager reports a change to GameOver, the handler clears the toast queue,
 * checks the stored active mission, and then checks character unlocks against the final score.
 * Progress is kept through DatabaseScript: the active mission index under KActiveMission, and one
 * entry per unlocked character keyed by its enum name. Each newly reached goal adds a LocalNoti to
 * LocalToastScript.notiInfo.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using AlneZo;
using DatabaseKey = PhoenixDatabaseKey.DatabaseKey;

public class MissonConfig : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; with several instances, the last one to wake is the one stored.
    /// </summary>
    public static MissonConfig Instance;
	/// <summary>
	/// None sits at enum position 0, so IsMissionComplete finds a player at position player index +
	/// 1; the names also serve as DatabaseScript keys for unlock state.
	/// </summary>
	public enum Character { None,Dot, Fred, Cnaker, Vance, Auditore, Marston, Cole,Fenix, Scorpion, Eleanor}
    
	/// <summary>
	/// Static and replaced wholesale by StartMisson, so calling it again rebuilds both lists rather
	/// than appending to them.
	/// </summary>
	internal static List<CharacterInfo> charInfo = new List<CharacterInfo>();
    internal static List<MissionInfo> missionInfo = new List<MissionInfo>();

    // Use this for initialization
    void Awake()
	{
        Instance = this;
	}

    void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps a disabled or destroyed object from
        // receiving the static event and avoids a double subscription on re-enable.
        GameManager.GameStateChanged += GameManager_GameStateChanged;
    }

    void OnDisable()
    {
        GameManager.GameStateChanged -= GameManager_GameStateChanged;
    }

    void GameManager_GameStateChanged(GameState newState, GameState oldState)
    {
        if (newState == GameState.GameOver)
        {
            // A fresh list per game over, so both checks below append to an empty queue, with the
            // mission toast added before any unlock toasts.
            LocalToastScript.notiInfo = new List<LocalNoti>();
            CheckMissionComplete();
            CheckCharacterUnlock();
        }
    }

    /// <summary>
    /// Unlocks each character whose Score threshold is at or below the final score. Example: a
    /// score of 480 matches Dot, Fred (50), Cnaker (200) and Vance (450). Dot is skipped by its
    /// Index, and of the rest only those with no stored value are written and announced, so each
    /// character is toasted once across runs.
    /// </summary>
    public void CheckCharacterUnlock()
    {
        float scr = ScoreManager.Instance.Score;
        var lst = charInfo.Where(a => a.Score <= scr).ToList();
        if (lst.Count() > 0)
        {
            foreach (var item in lst)
            {
                // Index 0 is the starting character with a threshold of 0, which would otherwise
                // match on every run.
                if (item.Index != 0)
                {
                    var resdata = DatabaseScript.GetDataWithoutKey(item.Character.ToString());
                    if (resdata == string.Empty)
                    {
                        DatabaseScript.SetDataWithoutKey(item.Character.ToString(), "true", true);
                        LocalToastScript.notiInfo.Add(new LocalNoti { IsMission = false, Character = item.Character, Message = item.Character.ToString() + " Ball Unlock", CharacterIndex = item.Index});
                    }
                }

            }
        }
    }

    /// <summary>
    /// Checks only the current mission, and a completion advances the stored index by one, so at
    /// most one mission completes per game over.
    /// </summary>
    public void CheckMissionComplete()
    {
        int misIndex = 0;
        var resdata = DatabaseScript.GetData(DatabaseKey.KActiveMission);
        if (resdata == string.Empty)
        {
            misIndex = 0;
        }
        else
        {
            // Convert.ToInt32 throws FormatException if the stored value is not an integer.
            misIndex = Convert.ToInt32(resdata);
        }
        // Index is zero-based while the toast text is one-based, so index 0 shows as Mission 1.
        // Once the stored index passes the last entry (14), no mission matches and nothing
        // happens.
        var lst = missionInfo.Where(a => a.Index == misIndex).ToList();
        if (lst.Count() > 0)
        {
            if (IsMissionComplete(
                lst.First().Sec, 
                lst.First().BallDestroy, 
                lst.First().GameOver, 
                lst.First().Character, 
                lst.First().IsUnlockAll))
            {
                DatabaseScript.SetData(DatabaseKey.KActiveMission, (misIndex + 1).ToString(), true);
                LocalToastScript.notiInfo.Add(new LocalNoti
                {
                    IsMission = true,
                    Character = MissonConfig.Character.None,
                    Message = "Mission " + (misIndex + 1).ToString() + " Complete",CharacterIndex = 0
                });
            }
        }
    }

	/// <summary>
	/// Reads the active index the same way as CheckMissionComplete and returns that mission's
	/// MissionDetail. It returns string.Empty when no mission has that index, as happens after all
	/// fifteen are done.
	/// </summary>
	public string GetActiveMissionInfo()
	{
		int misIndex = 0;
		var resdata = DatabaseScript.GetData(DatabaseKey.KActiveMission);
		if (resdata == string.Empty)
		{
			misIndex = 0;
		}
		else
		{
			misIndex = Convert.ToInt32(resdata);
		}
        var lst = missionInfo.Where(a => a.Index == misIndex).ToList();
		if (lst.Count() > 0)
		{
            return lst.First().MissionDetail;
		}
        return string.Empty;
	}
    
	/// <summary>
	/// Returns false when a required character differs from the active player, or when unlock-all
	/// is requested and any character from Fred onward has no stored entry; otherwise it returns
	/// true.
	/// </summary>
	public bool IsMissionComplete(float _timer, int _balldestroy, int _gameover, Character _character, bool isunlockall)
    {
        if (_timer != 0)
        {
            
        }
        if (_balldestroy != 0)
        {

        }
        if (_gameover != 0)
        {

        }
        if (_character != Character.None)
        {
            // Maps the active player index to the enum by skipping None, so player index 1 gives
            // position 2, which is Fred. The names are compared upper-cased.
            List<Character> Charlist = Enum.GetValues (typeof (Character)).Cast<Character>().ToList();
			if (_character.ToString().ToUpper() != (Charlist[GameManager.Instance.CurrentActivePlayerInd + 1].ToString().ToUpper()))
            {
                return false;
            }
        }
        if (isunlockall)
        {
			List<Character> Charlist = Enum.GetValues (typeof (Character)).Cast<Character>().ToList();
			// Starting at 2 skips None and Dot; Dot is never stored because CheckCharacterUnlock
			// passes over Index 0.
			for (int i = 2; i < Charlist.Count; i++)
            {
                var resdata = DatabaseScript.GetDataWithoutKey(Charlist[i].ToString());
                if (resdata == string.Empty)
                {
                    return false;
                }
            }
        }
        return true;
	}

	/// <summary>
	/// Must run before the game-over handler or GetActiveMissionInfo, since both read these lists.
	/// The CharacterInfo Index matches the player index used in IsMissionComplete, and the mission
	/// Index values are the numbers stored under KActiveMission.
	/// </summary>
	public void StartMisson()
	{
        charInfo =new List<CharacterInfo>();
        charInfo.Add(new CharacterInfo { Index = 0, CharacterDetail = "Score 25 to Unlock", Character = Character.Dot, Islocked = false, Score = 0});
        charInfo.Add(new CharacterInfo { Index = 1, CharacterDetail = "Score 50 to Unlock", Character = Character.Fred, Islocked = true, Score = 50 });
		charInfo.Add(new CharacterInfo { Index = 2, CharacterDetail = "Score 200 to Unlock", Character = Character.Cnaker, Islocked = true, Score = 200 });
		charInfo.Add(new CharacterInfo { Index = 3, CharacterDetail = "Score 450 to Unlock", Character = Character.Vance, Islocked = true, Score = 450 });
		charInfo.Add(new CharacterInfo { Index = 4, CharacterDetail = "Score 700 to Unlock", Character = Character.Auditore, Islocked = true, Score = 700 });
		charInfo.Add(new CharacterInfo { Index = 5, CharacterDetail = "Score 1000 to Unlock", Character = Character.Marston, Islocked = true, Score = 1000 });
		charInfo.Add(new CharacterInfo { Index = 6, CharacterDetail = "Score 1250 to Unlock", Character = Character.Cole, Islocked = true, Score = 1250 });
		charInfo.Add(new CharacterInfo { Index = 7, CharacterDetail = "Score 1500 to Unlock", Character = Character.Fenix, Islocked = true, Score = 1500 });
		charInfo.Add(new CharacterInfo { Index = 8, CharacterDetail = "Score 1750 to Unlock", Character = Character.Scorpion, Islocked = true, Score = 1750 });
		charInfo.Add(new CharacterInfo { Index = 9, CharacterDetail = "Score 2000 to Unlock", Character = Character.Eleanor, Islocked = true, Score = 2000 });
         
		missionInfo = new List<MissionInfo>();
		missionInfo.Add(new MissionInfo { Index =0, MissionName = "Mission 1", MissionDetail = "Play game atleast 1 min to complete mission 1", IsTimer = true, Sec = 60, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =1, MissionName = "Mission 2", MissionDetail = "Destroy 10 balls to complete mission 2", IsTimer = false, Sec = 0, BallDestroy = 10, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =2, MissionName = "Mission 3", MissionDetail = "Gameover 5 times to complete mission 3", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 5, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =3, MissionName = "Mission 4", MissionDetail = "Destroy 15 balls in 1 min using fred to complete mission 4", IsTimer = true, Sec = 60, BallDestroy = 15, GameOver = 0, Character = Character.Fred, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =4, MissionName = "Mission 5", MissionDetail = "Destroy 15 balls using cnaker to compete mission 5", IsTimer = false, Sec = 0, BallDestroy = 15, GameOver = 0, Character = Character.Cnaker, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =5, MissionName = "Mission 6", MissionDetail = "Unlock Auitore and play ", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =6, MissionName = "Mission 7", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =7, MissionName = "Mission 8", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =8, MissionName = "Mission 9", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =9, MissionName = "Mission 10", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =10, MissionName = "Mission 11", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =11, MissionName = "Mission 12", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =12, MissionName = "Mission 13", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =13, MissionName = "Mission 14", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
		missionInfo.Add(new MissionInfo { Index =14, MissionName = "Mission 15", MissionDetail = "Unlock Auitore and play", IsTimer = false, Sec = 0, BallDestroy = 0, GameOver = 0, Character = Character.None, IsUnlockAll = false });
	}

}

/// <summary>
/// Score is the threshold compared with the final score in CheckCharacterUnlock; Index 0 marks the
/// one character that is never stored.
/// </summary>
public class CharacterInfo
{
	public int Index { get; set; }
    public bool Islocked { get; set; }
    public MissonConfig.Character Character { get; set; }
    public string CharacterDetail { get; set; }
    public float Score { get; set; }
}

/// <summary>
/// Sec, BallDestroy, GameOver, Character and IsUnlockAll are the fields passed to
/// IsMissionComplete, where Character.None means any character.
/// </summary>
public class MissionInfo
{
    public int Index { get; set; }
    public string MissionName { get; set; }
    public string MissionDetail { get; set; }
    public bool IsTimer { get; set; }
    public float Sec { get; set; }
    public int BallDestroy { get; set; }
    public int GameOver { get; set; }
    public MissonConfig.Character Character { get; set; }
    public bool IsUnlockAll { get; set; }
}
