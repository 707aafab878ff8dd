/*
 * Per-button data for level selection: the button's zero-based index, its label and its lock
 * overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionIndex : MonoBehaviour
{
	public int ButtonIndex;
	public Text LevelText;
	public GameObject LockedImage;
}
