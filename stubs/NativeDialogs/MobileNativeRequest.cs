// Stand-in for the native dialogs: prints the dialog it would open.
using System;

public static class MobileNativeRequest
{
	public static void NativeRequest(PopUpButtonSript.BtnCondition condition, bool isTwoButton)
	{
		Console.WriteLine("Dialog: " + condition + (isTwoButton ? " (two buttons)" : string.Empty));
	}
}
