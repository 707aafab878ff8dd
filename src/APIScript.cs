/*
 * Defines the shape of an API JSON reply: one status flag.
 */
using System;

public class APIScript
{
	[Serializable]
	public class RootObjectAPIJsonResponse
	{
		public bool status;
	}
}
