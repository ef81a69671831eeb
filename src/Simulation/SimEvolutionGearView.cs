/*
 * Builds the evolution screen for one gear: a random button, a status panel, a material list and
 * an evolve button, each loaded asynchronously from a prefab. cmdCreate starts all loads in phase
 * 0, waits in phase 1 until every load is done, then instantiates them and sets them up from the
 * gear's first evolution entry. UpdateView decides whether the evolve start button is enabled, and
 * release_ destroys the status and material objects on release or destroy.
 */
using System;


using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	/**
	 *	装備進化用のビュー
	 */
	public class SimEvolutionGearView : SimPanelView
	{
		#region attributes
		#region enum_ResourceType
		/// <summary>
		/// Order must match ResourceNames; Num gives the size of requests_.
		/// </summary>
		private enum ResourceType
		{
			EquipRandomButton,
			EvolveStatus,
			EevolveMaterial,
			EvolveButton,
			Num,
		}
		#endregion
		private string[] ResourceNames = new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Strength/SimEquipRandomButton.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Evolution/SimEquipEvolve.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Evolution/SimEquipIndicateMaterialEevolve.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Equip/Evolution/SimEquipEvolveButton.prefab",
		};
		private DRAROTEC.SysResourceRequest[] requests_;

		private SimUIEvolutionStatus evolutionStatus_;
		private SimUIEvolutionMaterial evolutinMaterial_;
		private SimUIButton randomButton_;
		private SimJsonGearData originGearData_;
		private SimUIEquipStrengthBtn evolutionButton_;
		private bool isBaseChange_;

		#endregion
		#region properties
		public SimUIEvolutionStatus evolutionStatus			{ get { return evolutionStatus_; } }
		public SimUIEvolutionMaterial evolutinMaterial		{ get { return evolutinMaterial_; } }
		public SimUIEquipStrengthBtn evolutionButton			{ get { return evolutionButton_; } }
		public SimUIButton randomButton				{ get { return randomButton_; } }
		#endregion
		/// <summary>
		/// isBaseButton controls whether the evolve button's change button is displayed.
		/// </summary>
		public SimEvolutionGearView(SimJsonGearData gearData, bool isBaseButton = true)
		{
			originGearData_				=	gearData;
			isBaseChange_ = isBaseButton;
		}

		/*
		 *進化ボタンの有効状態を更新
		 */
		public void UpdateView(SimJsonGearData gearData)
		{
			// 素材合計
			bool tmpEnough = true;
			// index pairs each recipe entry with the same slot in
			// evolutionParameter.evolutionMaterial, so that array needs as many entries as the
			// recipe entries checked.
			int index = 0;
			SimEvolutionMaterial sel;
			foreach(var rep in SimBaseDataUtil.GetBaseData(gearData).evolution[0].recipe){
				sel = SimParamManager.evolutionParameter.evolutionMaterial[index];
				// Gear materials are compared with the player's selection count and soul materials
				// with the owned soul number; any other item type disables the button.
				if(SimItemUtil.GetItemType(rep.itemId) == SimItemType.Gear){
					if(rep.num > sel.selectCount){
						tmpEnough = false;
						break;
					}
				}
				else if(SimItemUtil.GetItemType(rep.itemId) == SimItemType.Soul){
					if(rep.num > SimItemUtil.GetEquipSoulNumber(rep.itemId)){
						tmpEnough = false;
						break;
					}
				}
				else{
					tmpEnough = false;
					break;
				}
				index++;
			}
			// お金チェック
			if(SimParamManager.jsonHome.userParam.gold < SimBaseDataUtil.GetBaseData(gearData).evolution[0].gold){
				// Gold and recipe come from gearData, while the level and awake checks below use
				// the gear passed to the constructor.
				tmpEnough = false;
			}
			// レベルチェック
			if(originGearData_.level < SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(originGearData_))){
				tmpEnough = false;
			}
			// 覚醒チェック
			if(SimBaseDataUtil.GetBaseData(originGearData_).evolution[0].isAwake && !originGearData_.awake){
				tmpEnough = false;
			}
			evolutionButton_.strStartButton.isEnable = tmpEnough;
		}

		/**
		 *	 
		 */
		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:
				// 装備画像の読み込み
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for(int i=0; i<(int)ResourceType.Num; ++i)
				{
					requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
				}
				
				++phase;
				break;
				
			case 1:
				for(int i=0; i<(int)ResourceType.Num; ++i)
				{
					// Returns until every request has finished, keeping phase at 1.
					if(requests_[i].isDone == false) return;
				}

				// ランダム
				randomButton_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopLeft, requests_[(int)ResourceType.EquipRandomButton].prefab).GetComponent<SimUIButton> ();

				// 強化率
				evolutionStatus_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.EvolveStatus].prefab).GetComponent<SimUIEvolutionStatus> ();
				// The status and material panels are set up only when the gear has an evolution
				// entry.
				if(SimBaseDataUtil.GetBaseData(originGearData_).evolution.Length != 0){
					evolutionStatus_.Setup(originGearData_ , SimBaseDataUtil.GetBaseData(originGearData_).evolution[0]);
					evolutionStatus_.SetupIcon(originGearData_, SimBaseDataUtil.GetBaseData(originGearData_).evolution[0]);
				}

				// マテリアルリスト
				evolutinMaterial_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.EevolveMaterial].prefab).GetComponent<SimUIEvolutionMaterial> ();
				if(SimBaseDataUtil.GetBaseData(originGearData_).evolution.Length != 0){
					evolutinMaterial_.Setup(SimBaseDataUtil.GetBaseData(originGearData_).evolution[0]);
					evolutinMaterial_.SetupIcon(SimBaseDataUtil.GetBaseData(originGearData_).evolution[0]);
				}

				// 強化なボタン
				evolutionButton_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.Top, requests_[(int)ResourceType.EvolveButton].prefab).GetComponent<SimUIEquipStrengthBtn> ();
				UpdateView(originGearData_);
				evolutionButton_.strChangeButton.isDisplay = isBaseChange_;


				Done();

				break;
			}
		}

		public override void cmdRelease()
		{
			release_();
			Done();
		}

		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}
		protected void release_()
		{
			// Null checks make a second call, such as OnDestroy after cmdRelease, do nothing for
			// these objects.
			if (evolutionStatus_ != null)
			{
				UnityEngine.Object.Destroy(evolutionStatus_.gameObject);
				evolutionStatus_ = null;
			}
			if (evolutinMaterial_ != null)
			{
				UnityEngine.Object.Destroy(evolutinMaterial_.gameObject);
				evolutinMaterial_ = null;
			}
			randomButton_ = null;
		}
	}
}
