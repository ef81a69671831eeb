/*
 * Relays tutorial trigger notifications from anywhere in the battle code to whoever subscribed to
 * a static event, with the handler list reset whenever the singleton is created or destroyed.
 * Because the event is static, callers can fire Trigger without holding the instance, and
 * subscribers must register after the singleton has awakened or their handlers are dropped.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle
{
	/// <summary>
	/// イベント通知系
	/// </summary>
	public class TutorialEventHandler : SysSingletonBase<TutorialEventHandler> {
		
		//--------------------------------------------------------------------------------------------------
		/// 発火イベント
		//--------------------------------------------------------------------------------------------------
		public static event System.Action< TutorialEventTrigger > onTrigger;
		

		//--------------------------------------------------------------------------------------------------
		/// イベント発火する
		//--------------------------------------------------------------------------------------------------
		public static void Trigger( TutorialEventTrigger trigger )
		{
			// Firing with no subscribers does nothing.
			if( onTrigger != null ){
				// Handlers run synchronously in subscription order; if one throws, the rest are
				// not called and the exception reaches the caller of Trigger.
				onTrigger( trigger );
			}
		}

		//--------------------------------------------------------------------------------------------------
		/// 初期化
		//--------------------------------------------------------------------------------------------------
		protected override void OnSingletonAwake()
		{
			// Cleared on creation and on destruction so handlers from an earlier battle are never
			// called.
			onTrigger = null;
		}
		
		//--------------------------------------------------------------------------------------------------
		/// 破棄時の処理
		//--------------------------------------------------------------------------------------------------
		protected override void OnSingletonDestroy()
		{
			onTrigger = null;
		}
	}
}
