/// <summary>
/// Names of the values that DatabaseScript keeps.
/// </summary>
public class PhoenixDatabaseKey
{
	public enum DatabaseKey
	{
		KActiveMission,
		KActivePlayer,
		KAppInstalledTime,
		KComImpMsg,
		KInterSkipLoadSec,
		KIsAdsShow,
		KIsUnlockAllObject
	}
}
