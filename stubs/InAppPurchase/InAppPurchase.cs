// Stand-in for the in-app billing plugin, a billing service. It answers unpaid: the store offers each
// product the game asks about (valid, at a price of its own), and a purchase starts but, a frame later,
// is reported to the game's object as failed (not paid), as the native store's message does. Only a
// test may set paymentsAllowed; then a purchase is reported as paid, its transaction's receipt the
// payload it was started with, for the game's own checks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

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
		info.valid = productIDs_.Contains(productID);
		info.price = info.valid ? "price" + (productIDs_.IndexOf(productID) + 1) : string.Empty;
	}

	public static bool CanMakePayments()
	{
		return paymentsAllowed;
	}

	public static bool SelectProduct(string productID, string payload)
	{
		var receiver = initInfo_ == null ? null : UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().FirstOrDefault(mb => mb.gameObject.name == initInfo_.gameObjectName);
		if (receiver == null || !productIDs_.Contains(productID))
		{
			return false;
		}
		TransactionInfo info = new TransactionInfo();
		info.transactionID = Guid.NewGuid().ToString("N");
		info.productID = productID;
		info.receipt = payload ?? string.Empty;
		transactions_.Add(info);
		receiver.StartCoroutine(Report_(receiver.gameObject, paymentsAllowed ? initInfo_.cbPurchaseSuccess : initInfo_.cbPurchaseFailure, info.transactionID));
		return true;
	}

	static IEnumerator Report_(GameObject receiver, string methodName, string transactionID)
	{
		yield return null;
		receiver.SendMessage(methodName, transactionID, SendMessageOptions.DontRequireReceiver);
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
