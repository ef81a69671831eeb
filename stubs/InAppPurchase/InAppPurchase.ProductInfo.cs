// Stand-in for the in-app billing plugin's product record: what the store answered for one product.
public static partial class InAppPurchase
{
	public struct ProductInfo
	{
		public bool valid;
		public string productID;
		public string name;
		public string price;
	}
}
