using UnityEngine;

/// <summary>
/// The busy overlay shown while a request is out.
/// </summary>
public class HudScript : MonoBehaviour
{
	public static HudScript Instance;

	public GameObject HudPanel;

	void Awake()
	{
		Instance = this;
	}

	public void HudActivated()
	{
		HudPanel.SetActive(true);
	}

	public void HudDeactivated()
	{
		HudPanel.SetActive(false);
	}
}
