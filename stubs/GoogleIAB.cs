// Stand-in for the in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase): no store is
// asked, and it answers unpaid. A purchase never goes through, so it raises no event.
using System;

public static class GoogleIAB
{
	public static void init(string publicKey) { }

	public static void purchaseProduct(string sku)
	{
		Console.WriteLine("billing: the purchase of " + sku + " did not go through");
	}

	public static void consumeProduct(string sku)
	{
		Console.WriteLine("billing: " + sku + " was not bought here, nothing to consume");
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
}

public class GooglePurchase
{
	public string productId;
}
