/*
 * Drives purchase startup as a per-frame state machine: Update runs whichever step m_Proc.Func
 * holds, and each step swaps in the next. Init waits until home data exists. It then either
 * restarts an already prepared control, or sets the license key, sets up billing and begins
 * initialization, after which WaitInit polls until the control is prepared.
 * CheckUnprocessedTransaction sets IsPurchaseReady once no transactions remain, then clears the
 * step so Update does nothing further.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	/// IAP初期化メインクラス.
	public class InAppPurchaseInitMain : SysSingletonBase<InAppPurchaseInitMain>
	{
		#region Member Variables

		private SysProcedure m_Proc = new SysProcedure();

		#endregion

		#region Properties

		public bool IsPurchaseReady
		{
			get;
			set;
		}

		// license
		private static readonly string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";

		#endregion

		#region MonobehaviourMethods

		/// Use this for initialization.
		private void Start()
		{
			m_Proc.Func = Init;
		}

		/// Update is called once per frame.
		private void Update()
		{
			m_Proc.Execute();
		}

		/// <summary>
		/// Awake
		/// </summary>
		protected override void OnSingletonAwake()
		{
			IsPurchaseReady = false;
		}
			
		/// <summary>
		/// OnDestroy
		/// </summary>
		protected override void OnSingletonDestroy()
		{
		}

		#endregion

		#region LocalCallbacks

		/// <summary>
		/// Init
		/// </summary>
		private void Init()
		{
			// Returning leaves m_Proc.Func on Init, so this check repeats every frame until home
			// data arrives.
			if (SimParamManager.jsonHome == null)
			{
				return;
			}

			var inst = InAppPurchaseControl.instance;
			if (inst.IsPrepared())
			{
				inst.Restart();
				m_Proc.Func = CheckUnprocessedTransaction;
			}
			else
			{
				AppPreference.IAPDefinition_setBase64encodedpublickey(base64EncodedPublicKey);
				AndroidUnityActivity.IabSetup();
				inst.StartInitialize();
				m_Proc.Func = WaitInit;
			}
		}

		/// <summary>
		/// WaitInit
		/// </summary>
		private void WaitInit()
		{
			var inst = InAppPurchaseControl.instance;
			if (inst.IsPrepared())
			{
				m_Proc.Func = CheckUnprocessedTransaction;
			}
		}

		/// <summary>
		/// 未承認・未確定の課金を確認し、あれば確定.
		/// </summary>
		private void CheckUnprocessedTransaction()
		{
			var inst = InAppPurchaseControl.instance;
			if (inst.GetTransactionNum() <= 0)
			{
				IsPurchaseReady = true;
				m_Proc.Func = null;
			}
		}
			
		#endregion
	}
}
