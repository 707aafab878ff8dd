using UnityEngine;

/// <summary>
/// Saved game data as PlayerPrefs strings. A value never set reads as string.Empty; isSave
/// writes PlayerPrefs to disk at once.
/// </summary>
public class DatabaseScript
{
	public static string GetData(PhoenixDatabaseKey.DatabaseKey key)
	{
		return GetDataWithoutKey(key.ToString());
	}

	public static void SetData(PhoenixDatabaseKey.DatabaseKey key, string value, bool isSave = false)
	{
		SetDataWithoutKey(key.ToString(), value, isSave);
	}

	public static string GetDataWithoutKey(string key)
	{
		return PlayerPrefs.GetString(key, string.Empty);
	}

	public static void SetDataWithoutKey(string key, string value, bool isSave)
	{
		PlayerPrefs.SetString(key, value);
		if (isSave)
		{
			PlayerPrefs.Save();
		}
	}
}
