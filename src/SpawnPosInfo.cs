/*
 * A serializable pair of left and right transforms, so arrays of it appear in the Unity Inspector.
 */
using System;
using UnityEngine;

[System.Serializable]
public struct SpawnPosInfo
{
	public Transform LeftTransform;
	public Transform RightTransform;
}
