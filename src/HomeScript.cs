using UnityEngine;

public class HomeScript : MonoBehaviour
{
	public static HomeScript Instance;

	public GameObject HomePanel;

	void Awake()
	{
		Instance = this;
	}

	public void ShowHomeUI()
	{
		HomePanel.SetActive(true);
	}

	/// <summary>
	/// Passing Home makes closing settings reopen the home panel.
	/// </summary>
	public void SettingButton()
	{
		CommonScript.Instance.Setting(CommonScript.SettingOpenBack.Home);
	}
}
