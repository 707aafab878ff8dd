/*
 * Shows the stage screen with an unlocked-of-total counter for the Basic and Hard stages. Each
 * counter is read from saved progress and the count of text assets under Resources. The screen
 * hides the home panel and scrolls to the requested stage page. Selecting a stage opens level
 * selection for that stage's name, and closing returns home.
 */
using UnityEngine;
using UnityEngine.UI;
using AlneZo;

public class StageScript : MonoBehaviour
{
	public static StageScript Instance;

	public GameObject StagePanel;

	public StageInfo[] SInfo;
	public Sprite PivotEnable;
	public Sprite PivotDisable;

	private string dbPath;

	void Awake()
	{
		Instance = this;
	}

	public void ShowStageUI(int stageIndex)
	{
		PhoenixAds.Instance.InterstitialForNormalUser();

		StagePanel.SetActive(true);

		#region Basic
		Object[] basicList = Resources.LoadAll("Admin/Basic", typeof(TextAsset));

		string basicCount = basicList.Length.ToString();

		string data = DatabaseScript.GetDataWithoutKey("Basic_Level");
		// No saved progress counts as index 0.
		if (data == string.Empty)
		{
			data = "0";
		}

		// The saved value is a zero-based index, so the counter shows it plus one. With 10 levels
		// and a saved value of 4, it reads 5/10; from 9 upward it caps at 10/10.
		if (System.Convert.ToInt32(data) < (basicList.Length - 1))
		{
			SInfo[0].UnlockCounterText.text = (System.Convert.ToInt32(data) + 1).ToString() + "/" + basicCount;
		}
		else
		{
			SInfo[0].UnlockCounterText.text = basicCount + "/" + basicCount;
		}

		SInfo[0].StageButton.enabled = true;
		#endregion

		#region Hard
		string hardData = DatabaseScript.GetDataWithoutKey("Hard_Level");
		if (hardData == string.Empty)
		{
			hardData = "0";
		}

		Object[] hardList = Resources.LoadAll("Admin/Hard", typeof(TextAsset));

		string hardCount = hardList.Length.ToString();

		if (System.Convert.ToInt32(hardData) < (hardList.Length - 1))
		{
			SInfo[1].UnlockCounterText.text = (System.Convert.ToInt32(hardData) + 1).ToString() + "/" + hardCount;
		}
		else
		{
			SInfo[1].UnlockCounterText.text = hardCount + "/" + hardCount;
		}
		#endregion Hard

		HomeScript.Instance.HomePanel.SetActive(false);
		ScrollSnapRect.Instance.StartScrollSnap(stageIndex);
	}

	public void CloseStageUI()
	{
		StagePanel.SetActive(false);
		HomeScript.Instance.ShowHomeUI();
	}

	public void StageSelect(int index)
	{
		CommonScript.Instance.ButtonClickSound();
		// The index must be within SInfo. The stage name chosen here selects the level folder that
		// level selection loads.
		string _sName = SInfo[index].StageName;
		StagePanel.SetActive(false);
		LevelSelectionScript.Instance.ShowLevelSelectionUI(_sName);
	}

	public void HomeButton()
	{
		CommonScript.Instance.ButtonClickSound();
		StagePanel.SetActive(false);
		HomeScript.Instance.ShowHomeUI();
	}

}
