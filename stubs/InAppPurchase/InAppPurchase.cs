// Stand-in for the in-app billing plugin, a billing service. It answers unpaid: payments cannot be
// made, the store offers no valid product and no purchase starts. Only a test may set
// paymentsAllowed; then requested products are offered and a purchase leaves a pending
// transaction whose receipt is the payload it was started with, for the game's own checks.
using System;
using System.Collections.Generic;

public static partial class InAppPurchase
{
	public static bool paymentsAllowed;

	static InitInfo initInfo_;
	static bool productsDownloaded_;
	static readonly List<string> productIDs_ = new List<string>();
	static readonly List<TransactionInfo> transactions_ = new List<TransactionInfo>();

	public static void Create(InitInfo info)
	{
		initInfo_ = info;
		productsDownloaded_ = false;
		productIDs_.Clear();
	}

	public static void Destroy()
	{
		initInfo_ = null;
		productsDownloaded_ = false;
		productIDs_.Clear();
	}

	public static void AddProductID(string productID)
	{
		if (!productIDs_.Contains(productID))
		{
			productIDs_.Add(productID);
		}
	}

	public static void RequestProductsData()
	{
		productsDownloaded_ = initInfo_ != null;
	}

	// The product list a device store sends back; this store answers in RequestProductsData.
	public static void UpdateProductList(string productList)
	{
	}

	public static bool IsProductsDownloaded()
	{
		return productsDownloaded_;
	}

	public static void GetProductInfo(string productID, out ProductInfo info)
	{
		info = new ProductInfo();
		info.productID = productID;
		info.name = productID;
		info.price = string.Empty;
		info.valid = paymentsAllowed && productIDs_.Contains(productID);
	}

	public static bool CanMakePayments()
	{
		return paymentsAllowed;
	}

	public static bool SelectProduct(string productID, string payload)
	{
		if (!paymentsAllowed || !productIDs_.Contains(productID))
		{
			return false;
		}
		TransactionInfo info = new TransactionInfo();
		info.transactionID = Guid.NewGuid().ToString("N");
		info.productID = productID;
		info.receipt = payload ?? string.Empty;
		transactions_.Add(info);
		return true;
	}

	public static uint GetTransactionNum()
	{
		return (uint)transactions_.Count;
	}

	public static string GetTransactionID(int index)
	{
		return (index >= 0 && index < transactions_.Count) ? transactions_[index].transactionID : null;
	}

	public static bool GetTransactionInfo(string transactionID, out TransactionInfo info)
	{
		int index = transactions_.FindIndex(t => t.transactionID == transactionID);
		info = index >= 0 ? transactions_[index] : new TransactionInfo();
		return index >= 0;
	}

	public static bool FinishTransaction(string transactionID)
	{
		return transactions_.RemoveAll(t => t.transactionID == transactionID) > 0;
	}
}
