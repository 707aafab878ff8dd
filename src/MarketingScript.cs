using UnityEngine;

/// <summary>
/// The marketing endpoint that HttpScript posts a click to. MarketAPI is a setting, empty until
/// set.
/// </summary>
public class MarketingScript
{
	internal static string MarketSkuName = string.Empty;
	internal static string MarketAPI = string.Empty;

	public static string GetDeviceID()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
}
