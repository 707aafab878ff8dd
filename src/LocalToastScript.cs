using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The toasts that a run's end earned: completed missions and unlocked characters.
/// </summary>
public class LocalToastScript : MonoBehaviour
{
	internal static List<LocalNoti> notiInfo = new List<LocalNoti>();
}
