/*
 * Builds an on-screen battle debug readout. Create instantiates the prefab and hands it a
 * BattleMaster, and Update then rewrites the label from the negotiator's multiplayer state and
 * per-player ping metrics. The label is shown only while a BattleMaster is attached and the
 * performance-meter debug flag is set.
 */
using UnityEngine;

using System.Text;
using System.Diagnostics;
using DRAROTEC;


namespace Rpg.Battle.Debug
{
	/// <summary>
	/// バトル画面デバッグ情報画面クラス
	/// </summary>
	public class BattleDebugInfo : SysSingletonBase<BattleDebugInfo>
	{
		[SerializeField]
		private UILabel	label;

		/// <summary>
		/// Set only by Create; while it is null, Update keeps the label hidden.
		/// </summary>
		private BattleMaster	battleMaster;
		private StringBuilder	strBuf = new StringBuilder();

		//--------------------------------------------------------------------
		/// <summary>
		/// 不定期更新
		/// </summary>
		[Conditional("DRAROTEC_DEBUG")]
		void Update()
		{
			bool enable = false;
			if ( battleMaster != null
			  && DRAROTEC.SysDebugFlag.GetFlag(DRAROTEC.SysDebugFlagType.SysPerformanceMeter) ) {
				// Setting Length to zero reuses the same builder on every update instead of
				// allocating a new one.
				strBuf.Length = 0;

				// 通信系
				RpgNegotiator	nego = battleMaster.Negotiator;
				if ( nego.IsMultiPlay ) {
					// X8 prints the id as eight hex digits, so 255 shows as 000000FF.
					strBuf.AppendLine(
						string.Format( "通信状況 : {0:X8}",
									   nego.UserSPID ) );
					if ( nego.IsHostPlayer ) {
						strBuf.AppendLine( "この端末はホストです" );
					} else {
						strBuf.AppendLine( "この端末はゲストです" );
					}
					foreach ( RpgNegotiator.PingMetrics item in nego.MetricsList ) {
						strBuf.AppendLine(
							string.Format( "{0:X8} : Min {1:F3} : Max {2:F3} : Ave {3:F3}",
										   item.userSpid,
								    	   item.minTime,
								    	   item.maxTime,
										   item.aveTime ) );
					}
				}

				label.text = strBuf.ToString();
				enable = true;
			}
			// Enabled is written only when it changes, and the label is hidden again once the flag
			// is cleared.
			if ( label.enabled != enable ) {
				label.enabled = enable;
			}
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// 生成
		/// </summary>
		/// <param name='battleMaster'>バトル制御オブジェクト</param>
		[Conditional("DRAROTEC_DEBUG")]
		public static void Create( BattleMaster battleMaster )
		{
			// A null master creates nothing. Calls to this method are compiled out unless
			// DRAROTEC_DEBUG is defined.
			if ( battleMaster != null ) {
				GameObject	newObj = SysUIPanelManager.Instantiate2d(
											SysUIPanelId.Debug,
											SysUIAnchorType.TopLeft,
											SysResourceLoader.LoadImmediate(
												"Assets/Battle Assets/Interfaces/Prefabs/BattleDebugInfo.prefab" ).prefab );

				BattleDebugInfo debugInfo = newObj.GetComponent<BattleDebugInfo>();
				debugInfo.battleMaster	  = battleMaster;
				debugInfo.label.enabled	  = false;
			}
		}
	}
}
