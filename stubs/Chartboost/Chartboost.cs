// Stand-in for the advertising plugin's entry point: it takes the purchase events and sends nothing.
namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static void trackInAppGooglePlayPurchaseEvent(string title, string description, string price, string currency, string productID, string purchaseData, string purchaseSignature)
		{
		}
	}
}
