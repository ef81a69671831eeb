// Stand-in for the in-app billing plugin's set-up record: the object and method names the native
// store would call back.
public static partial class InAppPurchase
{
	public class InitInfo
	{
		public string gameObjectName;
		public string cbUpdateProductList;
		public string cbPurchaseSuccess;
		public string cbPurchaseFailure;
		public string cbPurchaseRestore;
		public string cbPurchaseDeferred;
	}
}
