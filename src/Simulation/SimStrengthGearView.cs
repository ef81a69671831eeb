/*
 * Builds the strengthen panel for one gear. Phase 0 starts async loads of five prefabs, and phase
 * 1 waits until all are done. It then instantiates the random button, gear display, exp gauge,
 * material slots and strengthen button into the panel. The gear display's level comes from the
 * gear combined with SimParamManager.strengthParameter.getExp. MaterialGearIconSetup uses the
 * material slot roots, so it needs creation to have finished; it keeps icons in line with
 * strengthParameter.materialGear. release_ destroys the created parts and is shared by cmdRelease
 * and OnDestroy.
 */
using UnityEngine;

using d = Simulation.SimDefine;
using r = Simulation.SimDefine.Request;
using u = Simulation.SimDefine.UI;
using ul = Simulation.SimDefine.UI.Layer;
using us = Simulation.SimDefine.UI.Sprite;

namespace Simulation
{
	public class SimStrengthGearView : SimPanelView
	{	
		/// <summary>
		/// One request per ResourceType, indexed by the enum value.
		/// </summary>
		private DRAROTEC.SysResourceRequest[] requests_ = null;

		/// <summary>
		/// Paths are ordered to match ResourceType, and the length is ResourceType.Num, so a new
		/// prefab needs an enum entry before Num and a path at the same position.
		/// </summary>
		private string[] ResourceNames = new string[(int)ResourceType.Num]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEquipRandomButton.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEquipGearStrengthen.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEqupGearExpGauge.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEquipIndicateMaterialGear.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEquipStrengthenBtn.prefab",
		};

		//装備の中身

		//強化
		private SimUIEquipGearStrength equipGearStrength_;
		private SimUIEquipGearExpGauge equipGearExpGauge_;
		private SimUIEquipMaterialGear equipMaterialGear_;
		private SimUIEquipStrengthBtn equipStrengthButton_;

		private SimUIButton randomButton_; // ランダムボタン
		//表示させる装備
		private SimJsonGearData originGearData_;
		
		//ランダムチェンジボタンを表示させる
		private bool isBaseChange_;

		//中身のげむおぶじぇくと
		private GameObject[] goIcon_ = new GameObject[10];

		/// <summary>
		/// isBaseButton decides whether the strengthen button's change button is shown.
		/// </summary>
		public SimStrengthGearView(SimJsonGearData gearData, bool isBaseButton = true )
		{
			originGearData_ = gearData;
			isBaseChange_ = isBaseButton;
		}
		public SimJsonGearData originGearData {get{return originGearData_;}}

		public SimUIEquipGearStrength equipGearStrength {get{return equipGearStrength_;}}
		public SimUIEquipGearExpGauge equipGearExpGauge {get{ return equipGearExpGauge_; }}
		public SimUIEquipMaterialGear equipMaterialGear { get{ return equipMaterialGear_; } }
		public SimUIEquipStrengthBtn equipStrengthButton { get{ return equipStrengthButton_; } }
		public SimUIButton randomButton {get{return randomButton_;}}
		//装備ゲームオブジェクトの配列
		public GameObject[] goMaterialIcon { get{ return goIcon_; } }
		
		
		
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				// All loads start together; later calls land in phase 1 and poll them.
				requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) 
				{
					requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
				}
				phase ++;
				break;
			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++)
				{
					// Any unfinished request returns and retries on the next call, so nothing is
					// instantiated until all five are loaded.
					if (requests_[i].isDone == false)
					{
						return;
					}
				}
				randomButton_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.TopLeft, requests_[(int)ResourceType.EquipRandomButton].prefab).GetComponent<SimUIButton>();
				//装備外観
				equipGearStrength_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Top, requests_[(int)ResourceType.EquipGearStrength].prefab).GetComponent<SimUIEquipGearStrength>();
				//装備の上のタイトル
				equipGearStrength_.Setup(originGearData_);
				//レベル、経験値
				equipGearStrength_.SetupStrength(SimGearLevelUtil.CreateGearData(originGearData_.id, SimGearLevelUtil.getLevelExp_(originGearData_, SimParamManager.strengthParameter.getExp)), true);
				//ゲージの設定
				equipGearExpGauge_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Top, requests_[(int)ResourceType.EqupGearExpGauge].prefab).GetComponent<SimUIEquipGearExpGauge>();
				//素材のアイコン
				equipMaterialGear_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Top, requests_[(int)ResourceType.EquipIndicateMaterialGear].prefab).GetComponent<SimUIEquipMaterialGear>();
				//強化ボタン
				equipStrengthButton_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.Top, requests_[(int)ResourceType.EquipStrengthenBtn].prefab).GetComponent<SimUIEquipStrengthBtn>();
				// The change button's visibility follows the constructor flag.
				equipStrengthButton_.strChangeButton.isDisplay = isBaseChange_;

				Done();
				break;
			}
		}

		public override void cmdRelease()
		{
			release_();
			
			Done();
		}
		
		protected override void OnDestroy( )
		{
			release_();
			base.OnDestroy();
		}
		
		/// <summary>
		/// Each part is destroyed and nulled, so a second call from OnDestroy after cmdRelease
		/// skips the parts already gone.
		/// </summary>
		protected void release_()
		{
			if(equipGearStrength_ != null)
			{
				Destroy(equipGearStrength_.gameObject);
				equipGearStrength_ = null;	
			}
			if(equipGearExpGauge_ != null)
			{
				Destroy(equipGearExpGauge_.gameObject);
				equipGearExpGauge_ = null;	
			}
			if(equipMaterialGear_ != null)
			{
				Destroy(equipMaterialGear_.gameObject);
				equipMaterialGear_ = null;
			}
			if(equipStrengthButton_ != null)
			{
				Destroy(equipStrengthButton_.gameObject);
				equipStrengthButton_ = null;	
			}
			if(randomButton_ != null)
			{
				Destroy(randomButton_.gameObject);
				randomButton_ = null;
			}
		}

		//素材のアイコンのセットアップ
		public void MaterialGearIconSetup()
		{
			// Slot i uses gearIconRoot[i] and goIcon_[i]. An existing icon is set up again with
			// the material, a missing one is created under the slot root, and a null material
			// destroys that slot's icon and clears it. goIcon_ holds 10 entries.
			for (int i = 0; i < SimParamManager.strengthParameter.materialGear.Length; ++ i)
			{
				if (SimParamManager.strengthParameter.materialGear[i] != null)
				{
					Transform parent = equipMaterialGear_.gearIconRoot[i];
					if (goIcon_[i] != null)
					{
						goIcon_[i].GetComponent<SimUIGearIcon>().Setup(SimParamManager.strengthParameter.materialGear[i], false);
					}
					else
					{
						goIcon_[i] = DRAROTEC.SysGameObjectExtension.InstantiateAsChild(SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab"), parent);
						//素材を装備のアイコンで表示させる
						goIcon_[i].GetComponent<SimUIGearIcon>().Setup(SimParamManager.strengthParameter.materialGear[i], false);
					}
				}
				else
				{
					Destroy(goIcon_[i]);
					goIcon_[i] = null;
				}
			}
		}
		
		/// <summary>
		/// Values index ResourceNames and requests_; Num is the count used for both arrays.
		/// </summary>
		private enum ResourceType
		{
			EquipRandomButton,
			EquipGearStrength,
			EqupGearExpGauge,
			EquipIndicateMaterialGear,
			EquipStrengthenBtn,
			Num,
		}
	}
}
