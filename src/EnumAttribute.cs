using System;
using UnityEngine;

/// <summary>
/// Marks a field to be shown with the values of the given enum.
/// </summary>
public class EnumAttribute : PropertyAttribute
{
	public Type EnumType;

	public EnumAttribute(Type enumType)
	{
		EnumType = enumType;
	}
}
