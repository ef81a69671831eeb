/*
 * Carries one of four numeric purchase error codes with a message, so OnPurchaseFailure can choose
 * its dialog text by the code.
 */
using System;

namespace Simulation {
/// <summary>
/// IAPのPurchase処理において、ポテトに渡された情報以外を参照した際に発生した例外
/// </summary>
class InAppPurchaseException : Exception
{
	public const int ERRCODE_IAP_SELECTPRODUCT	= 1;
	public const int ERRCODE_IAP_STARTPURCHASE	= 2;
	public const int ERRCODE_IAP_FAILEDMESSAGE	= 3;
	public const int ERRCODE_IAP_DEFERREDMESSAGE= 4;
		
	public int	ErrorCode;

	public InAppPurchaseException(int errorCode, string msg) : base(msg) {
		this.ErrorCode = errorCode;
	}
}
}
