/*
 * Builds the screen for awakening one gear piece. cmdCreate loads three prefabs asynchronously,
 * instantiates them on the panel and sets each up from the gear data. The start button is enabled
 * only when the soul recipe and gold checks both pass. UpdateView repeats that setup for new gear
 * data, and cmdRelease and OnDestroy both destroy the created objects.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimArousalGearView : SimPanelView
	{
		/// <summary>
		/// Values double as indices into ResourceNames and requests_; Num is the resource count.
		/// </summary>
		private enum ResourceType
		{
			ArousalAbility,
			ArousalSoul,
			ArousalButton,
			Num
		}
		
		private SimJsonGearData originGearData_;
		private SysResourceRequest[] requests_;
		private SimUIArousalAbility arousalAbility_;
		private SimUIArousalSoul arousalSoul_;
		private SimUIArousalBtn arousalButton_;
		private bool isBaseChange_;
		
		/// <summary>
		/// Entry order must match ResourceType, since the load loop indexes this array by enum
		/// value.
		/// </summary>
		private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/SimEquipGearArake.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/SimEquipIndicateMaterialSoul.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Arousal/SimEquipBtnArousal.prefab",
		};
		
		public SimArousalGearView(SimJsonGearData gearData,bool isBaseButton = true)
		{
			originGearData_ = gearData;
			isBaseChange_ = isBaseButton;
		}
		
		public SimUIArousalAbility arousalAbility {
			get {
				return arousalAbility_;
			}
		}
		
		public SimUIArousalSoul arousalSoul {
			get {
				return arousalSoul_;
			}
		}
		
		public SimUIArousalBtn arousalButton {
			get {
				return arousalButton_;
			}
		}
		
		public void UpdateView( SimJsonGearData gearData){
			originGearData_ = gearData;
			arousalAbility.Setup(originGearData_);
			arousalAbility.gearIcon.showLabel = SimUIGearIcon.IconLabel.Arousal;
			arousalSoul.Setup(originGearData_);
			arousalButton_.startButton.isEnable = arousalSoul_.CheckRecipe(originGearData_) && arousalSoul_.CheckNeedGold(originGearData_);
		}
		
		#region SimSeqCommand
		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				// Phase 0 starts all loads; phase 1 returns while any load is still pending.
				requests_ = new SysResourceRequest[(int)ResourceType.Num]; 
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				phase++;
				break;
				
			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if(requests_[i].isDone == false){
						return;
					}
				}
				arousalAbility_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.ArousalAbility].prefab).GetComponent<SimUIArousalAbility>();
				arousalAbility_.Setup(originGearData_);
				arousalSoul_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.ArousalSoul].prefab).GetComponent<SimUIArousalSoul>();
				arousalSoul_.Setup(originGearData_);
				arousalButton_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.ArousalButton].prefab).GetComponent<SimUIArousalBtn>();
				// Start is enabled only when CheckRecipe and CheckNeedGold both return true for
				// this gear.
				arousalButton_.startButton.isEnable = arousalSoul_.CheckRecipe(originGearData_) && arousalSoul_.CheckNeedGold(originGearData_);
				// The change button is shown only when the constructor flag is true.
				arousalButton_.changeButton.isDisplay = isBaseChange_;
				Done();
				break;
			}
		}

		public override void cmdRelease()
		{
			release_();
			Done();
		}

		#endregion

		#region Release
		protected override void OnDestroy()
		{
			// Both release paths call release_; the null checks and resets make a second call do
			// nothing.
			release_();
			base.OnDestroy();
		}

		protected void release_()
		{
			if (arousalAbility_ != null) {
				Destroy(arousalAbility_.gameObject);
				arousalAbility_ = null;
			}
			if (arousalSoul_ != null) {
				Destroy(arousalSoul_.gameObject);
				arousalSoul_ = null;
			}
			if (arousalButton_ != null) {
				Destroy(arousalButton_.gameObject);
				arousalButton_ = null;
			}
			
		}
		#endregion
	}
}
