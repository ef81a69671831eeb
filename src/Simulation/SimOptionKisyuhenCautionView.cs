/*
 * Panel view that creates the caution prefab under its panel id and exposes the first SimUIButton
 * among its children. cmdCreate moves from the start phase into item creation within the same call
 * and finishes on the next call. release_ destroys the instance and drops the button reference;
 * both cmdRelease and OnDestroy call it.
 */
using UnityEngine;

namespace Simulation
{
	public class SimOptionKisyuhenCautionView : SimPanelView
	{
		private enum ViewPhase { PHASE_START, PHASE_CREATE_ITEMS, PHASE_END }

		GameObject goKishuhenOptionCautionParts_;

		SimUIButton selectButton_;
		public SimUIButton selectButton
		{
			get { return selectButton_; }
		}

		/// <summary>
		/// ページの更新
		/// </summary>
		public void Setup()
		{

		}

		/// <summary>
		/// 生成
		/// </summary>
		public override void cmdCreate()
		{
			switch (phase)
			{
			case (int)ViewPhase.PHASE_START: goto case (int)ViewPhase.PHASE_CREATE_ITEMS;
			case (int)ViewPhase.PHASE_CREATE_ITEMS:
				phase = (int)ViewPhase.PHASE_CREATE_ITEMS;
				goKishuhenOptionCautionParts_ = DRAROTEC.SysUIPanelManager.Instantiate2d(
					panelId,
					DRAROTEC.SysUIAnchorType.CenterScale,
					DRAROTEC.SysResourceLoader.Load(
						"Assets/Sim Assets/Interfaces/Prefabs/Option/SimOptionKisyuhenCaution.prefab",
						DRAROTEC.SysResourceLoadType.Async
					).prefab
				);
				// GetComponentInChildren returns the first matching component found, so if the
				// prefab holds several buttons only that one is exposed.
				selectButton_ = goKishuhenOptionCautionParts_.GetComponentInChildren<SimUIButton>();
				
				// This moves to PHASE_END, so Done runs on the next call.
				phase++;
				break;
			case (int)ViewPhase.PHASE_END:
			{
				Done();
			}
				break;
			}
		}

		/// <summary>
		/// 表示
		/// </summary>
		public override void cmdShow()
		{
			SelfCommand(base.cmdShow, args);

			Done();
		}

		/// <summary>
		/// 解放
		/// </summary>
		public override void cmdRelease()
		{
			release_();

			// 標準解放
			Done();
		}

		/// <summary>
		/// decimation object
		/// </summary>
		protected override void OnDestroy()
		{
			release_();
			
			base.OnDestroy();
		}
		
		/// <summary>
		/// 保有リソースの解放
		/// </summary>
		protected void release_()
		{
			// Unity's bool conversion is also false for an object that has already been destroyed,
			// so the Destroy call is skipped in that case.
			if(goKishuhenOptionCautionParts_)
			{
				GameObject.Destroy(goKishuhenOptionCautionParts_);
				goKishuhenOptionCautionParts_ = null;
			}

			selectButton_ = null;
		}
	}
}
