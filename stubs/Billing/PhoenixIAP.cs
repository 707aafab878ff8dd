// Stand-in for the billing SDK: nothing is ever paid. A purchase stores nothing and says so; a
// restore finds nothing to restore.
using System;

public class PhoenixIAPSystem
{
	public static PhoenixIAPSystem Instance = new PhoenixIAPSystem();

	public enum TypePurchase
	{
		UnlockAll
	}

	public void PurchaseButton(TypePurchase type)
	{
		Console.WriteLine("Purchase " + type + ": not paid");
	}
}

public class PhoenixIAPManager
{
	public static PhoenixIAPManager Instatnce = new PhoenixIAPManager();

	public void RestorePurchases()
	{
		Console.WriteLine("Restore purchases: nothing to restore");
	}
}
