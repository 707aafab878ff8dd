/*
 * Builds the level grid for one stage. It clears the old buttons, counts the stage's text assets
 * under Resources, and creates one button per asset. The saved progress for the stage decides
 * which buttons are unlocked and clickable. A click closes the panel and loads that level, and
 * closing returns to the stage-screen page matching the stage name.
 */
using UnityEngine;
using UnityEngine.UI;
using AlneZo;

public class LevelSelectionScript : MonoBehaviour
{
	public static LevelSelectionScript Instance;

	public GameObject LevelSelectionPanel;
	public GameObject LevelPrefab;
	public RectTransform LevelScrollBasement;

	/// <summary>
	/// Holds the stage name so the click and close handlers know which stage they belong to.
	/// </summary>
	private string SName = string.Empty;

	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}

	public void ShowLevelSelectionUI(string stageName)
	{
		SName = stageName;
		LevelSelectionPanel.SetActive(true);

		// Destroy takes effect at the end of the frame, so childCount stays stable while this loop
		// runs.
		for (int i = 0; i < LevelScrollBasement.transform.childCount; i++)
		{
			Destroy(LevelScrollBasement.transform.GetChild(i).transform.gameObject);
		}

		Object[] mapList = Resources.LoadAll("Admin/" + stageName, typeof(TextAsset));

		string lastCompletedLevel = DatabaseScript.GetDataWithoutKey(stageName + "_Level");
		int completedPosition = 0;
		// With no saved value, only level 0 is open.
		if (lastCompletedLevel != string.Empty)
		{
			completedPosition = System.Convert.ToInt32(lastCompletedLevel);
		}


		for (int i = 0; i < mapList.Length; i++)
		{
			GameObject goButton = Instantiate(LevelPrefab);
			goButton.transform.SetParent(LevelScrollBasement.transform, false);
			goButton.transform.localScale = new Vector3(1, 1, 1);
			LevelSelectionIndex levelSelectionIndex = goButton.GetComponent<LevelSelectionIndex>();
			Button button = goButton.GetComponent<Button>();

			levelSelectionIndex.ButtonIndex = i;

			// Levels up to and including the saved index are unlocked. With a saved value of 2,
			// buttons 0, 1 and 2 work, and buttons 3 onward show the lock.
			if (completedPosition >= i)
			{
				levelSelectionIndex.LevelText.text = (i + 1).ToString();
				levelSelectionIndex.LevelText.gameObject.SetActive(true);
				levelSelectionIndex.LockedImage.SetActive(false);

				button.onClick.AddListener(() => ButtonClicked(goButton));
			}
			else
			{
				levelSelectionIndex.LevelText.gameObject.SetActive(false);
				levelSelectionIndex.LockedImage.SetActive(true);
			}
		}

		PhoenixAds.Instance.InterstitialForNormalUser();
	}

	private void ButtonClicked(GameObject goButton)
	{
		CommonScript.Instance.ButtonClickSound();
		int index = goButton.GetComponent<LevelSelectionIndex>().ButtonIndex;

		LevelSelectionPanel.SetActive(false);
		LevelManager.Instance.GetLevelInfo(SName, index);
	}

	public void CloseLevelSelectionUI()
	{
		CommonScript.Instance.ButtonClickSound();
		LevelSelectionPanel.SetActive(false);

		if (SName == "Basic")
		{
			StageScript.Instance.ShowStageUI(0);
		}
		else if (SName == "Hard")
		{
			StageScript.Instance.ShowStageUI(1);
		}
	}
}
