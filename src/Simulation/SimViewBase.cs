/*
 * Base for a window's view: each lifecycle command is a no-op that completes at once, so a
 * subclass overrides only the steps it needs.
 */
using DRAROTEC;

namespace Simulation
{
	// ビュー

	public class SimViewBase : SysCommandExecuter
	{
		// 表示／非表示の呼び出し種別 (args[0] の SimWindowChangeType)
		public enum CallType
		{
			/// <summary>
			/// CallType values are equal to the Open and Close change types.
			/// </summary>
			Show = SimWindowChangeType.Open,
			Hide = SimWindowChangeType.Close,
		}

		// 作成
		public virtual void cmdCreate()
		{
			Done();
		}
		// 非同期作成
		public virtual void cmdCreateAsync()
		{
			Done();
		}
		// 表示
		public virtual void cmdShow()
		{
			Done();
		}
		// 非表示
		public virtual void cmdHide()
		{
			Done();
		}
		// 解放
		public virtual void cmdRelease()
		{
			Done();
		}

		// 途中終了
		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
