using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game popup. The condition it was opened for is kept in PlayerManagment.BtnCondition.
/// </summary>
public class PopUpButtonSript : MonoBehaviour
{
	public static PopUpButtonSript Instance;

	public enum BtnCondition
	{
		None,
		CompleteImp,
		MoreGamesShow,
		AdblockActivate,
		AdblockAlreadyActivate,
		RatingButton,
		UnlockAlready,
		CharacterUnlock
	}

	public enum BtnType
	{
		OneButton
	}

	public GameObject PopUpPanel;
	public Text MessageText;

	void Awake()
	{
		Instance = this;
	}

	public static void UpdateItem(BtnCondition condition, string message, bool isShow)
	{
		PlayerManagment.BtnCondition = condition;
		Instance.MessageText.text = message;
		if (isShow)
		{
			Instance.PopUpPanel.SetActive(true);
		}
	}
}
