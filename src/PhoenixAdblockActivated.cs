using UnityEngine;

/// <summary>
/// The panel shown when the adblock activation was not accepted.
/// </summary>
public class PhoenixAdblockActivated : MonoBehaviour
{
	public static PhoenixAdblockActivated Instance;

	public GameObject PhoenixAdblockPanel;

	void Awake()
	{
		Instance = this;
	}
}
