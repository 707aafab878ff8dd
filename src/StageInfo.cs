/*
 * Serializable per-stage UI data: the stage name, button, pivot image and unlock counter label.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct StageInfo
{
	public string StageName;
	public Button StageButton;
	public Image PivotImage;
	public Text UnlockCounterText;
}
