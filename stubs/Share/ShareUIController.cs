// Stand-in for the share sheet: prints what it would share.
using System;

public class ShareUIController
{
	public static ShareUIController Instance = new ShareUIController();

	public void Share()
	{
		Console.WriteLine("Share: " + PlayerManagment.GameName);
	}
}
