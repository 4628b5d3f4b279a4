// Stand-in for the Google Play billing plug-in (Prime31): every purchase is refused, unpaid. Only a
// test's own call to purchaseSucceeded delivers one.
using System;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public static class GoogleIAB
	{
		public static void purchaseProduct(string sku)
		{
			Console.WriteLine("billing: purchase of " + sku + " refused (unpaid)");
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;

		public static void purchaseSucceeded(string productId)
		{
			if(purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase { productId = productId });
		}
	}
}
