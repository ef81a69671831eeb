// Stand-in for the in-app billing plugin's transaction record: one purchase and its receipt.
public static partial class InAppPurchase
{
	public struct TransactionInfo
	{
		public string transactionID;
		public string productID;
		public string receipt;
		public int isBase64Encoded;

		public void clear()
		{
			this = new TransactionInfo();
		}

		public bool isValid()
		{
			return !string.IsNullOrEmpty(transactionID);
		}
	}
}
