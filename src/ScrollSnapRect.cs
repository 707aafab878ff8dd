using UnityEngine;

/// <summary>
/// The stage pages, one StageScript.SInfo entry each, shown one at a time, with the page
/// indicator marking the shown one.
/// </summary>
public class ScrollSnapRect : MonoBehaviour
{
	public static ScrollSnapRect Instance;

	void Awake()
	{
		Instance = this;
	}

	public void StartScrollSnap(int page)
	{
		StageInfo[] pages = StageScript.Instance.SInfo;
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i].StageButton.gameObject.SetActive(i == page);
			pages[i].PivotImage.sprite = i == page ? StageScript.Instance.PivotEnable : StageScript.Instance.PivotDisable;
		}
	}
}
