/*
 * Builds the hunter detail screen from prefabs that load asynchronously, then fills its widgets
 * from player or hunter data. cmdCreate is a phased step function: phase 0 requests every prefab,
 * phase 1 polls until all have loaded and instantiates the shared panels, then the Normal type
 * adds the hunter model and background while the Equip type jumps to case 3 for the equip model
 * and ability panels. The Setup overloads and ParamSetup read the component references captured
 * during creation, so they must run after cmdCreate has finished. detailAnimationChange moves
 * between three display states by index, and release_ destroys the instantiated objects from both
 * cmdRelease and OnDestroy.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ハンター詳細画面表示ビュー
	/// </summary>
	public class SimHunterDetailView : SimPanelView
	{
		/// <summary>
		/// Each member name is also the prefab file name built in cmdCreate, so renaming a member
		/// changes which asset is loaded. The member order gives the index into requests_, and case
		/// 3 reads the slot after SimEquipDetailHunters, so reordering changes what that slot
		/// holds.
		/// </summary>
		private enum ResourceType
		{
			SimDetailHunterProfile,
			SimDetailPlayerInfo,
			SimDetailHunterTitle,
			SimDetailHunterModel,
			SimAbilityButton,
			SimEquipDetailHunters,
		    SimDetailHunterStatus,
            SimGearBurstList,
			SimGearAbiltyList,
		    SimBgDetail,

			/// <summary>
			/// Count of the members above, used as the size of requests_ and as the loop bound.
			/// </summary>
			Num
		}

        /// <summary>
        /// Chooses what cmdCreate builds: Normal creates the hunter model and background, and Equip
        /// creates the equip model and equip ability panels instead.
        /// </summary>
        public enum DetailType
        {
            Normal,
            Equip,
            Num,
        }

		/// <summary>
		/// One request per ResourceType, indexed by the enum value; it is kept so that later
		/// cmdCreate calls can keep polling.
		/// </summary>
		private SysResourceRequest[] requests_;
        /// <summary>
        /// Fixed at construction; it decides which branch cmdCreate takes and which model calls are
        /// safe.
        /// </summary>
        private DetailType detailType_;

		private GameObject goSimDetailHunterProfile_;
		private GameObject goSimDetailPlayerInfo_;
		private GameObject goSimDetailHunterTitle_;
		private GameObject goSimAbilityButton_;
        private GameObject goHunterModel_;
		private GameObject goSimEquipModel_;
        private GameObject goSimEquipAbility_;
        private GameObject goSimGearBurstList_;
	    private GameObject goSimGearAbiltyList_;
	    private GameObject goSimBG_;

        private SimUIDetailEquipPlates equipPlates_;
		private SimUIPlayerInfo playerInfo_;
		private SimUIDetailParameter parameter_;
		private SimUIDetailHunterTitle hunterTitle_;
		private SimUIMenuSubSwitch menuSubSwitch_;
		private SimUIButton buttonAbility_;
		private SimUIDetailHunterModel hunterModel_;
		private SimUIDetailHunterProfile hunterProfile_;
		private SimUIEquipDetailHunters equipModel_;
		private SimUIEquipAbility equipAbility_;
	    private SimUIGearAbilityPlates gearAbilityPlates_;
	    private SimUIGearBurstPlates gearBurstPlates_;
        private Animation buttonAbilityAnim_;

        /// <summary>
        /// Defaults to Normal when no type is given.
        /// </summary>
        public SimHunterDetailView(
            DetailType type = DetailType.Normal)
        {
            detailType_ = type;
        }

		/// <summary>
		/// These accessors return null until cmdCreate has instantiated the panels. hunterModel
		/// stays null for Equip and equipModel stays null for Normal.
		/// </summary>
		public SimUIDetailEquipPlates equipPlates
		{
			get{ return equipPlates_; }
		}

		public SimUIPlayerInfo playerInfo
		{
            get { return playerInfo_; }
		}

		public SimUIDetailParameter parameter
		{
			get{ return parameter_; }
		}

		public SimUIDetailHunterTitle hunterTitle
		{
			get{ return hunterTitle_; }
		}

		public SimUIDetailHunterModel hunterModel
		{
			get{ return hunterModel_; }
		}

		public SimUIEquipDetailHunters equipModel
		{
			get{ return equipModel_; }
		}
		
		public SimUIDetailHunterProfile hunterProfile
		{
			get{ return hunterProfile_; }
		}
		
		public SimUIEquipAbility equipAbility
		{
			get{ return equipAbility_; }
		}
		
		public SimUIButton buttonAbility
		{
			get{ return buttonAbility_; }
		}

	    public SimUIGearAbilityPlates gearAbilityPlates
	    {
            get { return gearAbilityPlates_; }
	    }

	    public SimUIGearBurstPlates gearBurstPlates
	    {
            get { return gearBurstPlates_; }
	    }

	    public Animation buttonAbilityAnim
	    {
            get { return buttonAbilityAnim_; }
	    }

	    /// <summary>
		/// データ設定
		/// </summary>
		public void Setup(SimJsonPlayerData playerData)
		{
			// This overload uses hunterModel_, which only the Normal type creates, and it also
			// fills the player info panel.
			playerInfo.Setup(playerData);
			equipPlates.Setup(playerData);
			parameter.Setup(playerData);
			hunterTitle.Setup(playerData);
			hunterProfile.headAbility.Setup(playerData.hunter);
            hunterProfile.completeBonus.Setup(playerData.hunter);
        	gearAbilityPlates.Setup(playerData.hunter);
            gearBurstPlates.Setup(playerData.hunter);
            SimUIHunterModel simUIHunter = hunterModel_.GetHunterModel(SimDetailHunterPosition.Hunter);
            // The model at the Hunter position is given the culling layer for index 0 before it is
            // built from the hunter data.
            simUIHunter.layerName = SimHunterUtil.GetCullingLayerName(0);
            simUIHunter.SetupHunterDetail(playerData.hunter, null);
            changeSubMenuSprite(playerData.hunter.gender);
		}

        /// <summary>
        /// This overload serves the Equip type: it builds equipModel_ from the deck and hunter
        /// numbers, hides the title, and skips player info and the hunter model.
        /// </summary>
        public void Setup(SimJsonHunterData hunterData, int deckId,int hunterNo)
        {
            equipPlates.Setup(hunterData);
            parameter.Setup(hunterData);
            hunterTitle.Setup(hunterData);
            hunterTitle.gameObject.SetActive(false);
            hunterProfile.headAbility.Setup(hunterData);
            hunterProfile.completeBonus.Setup(hunterData);
            gearAbilityPlates.Setup(hunterData);
            gearBurstPlates.Setup(hunterData);
            changeSubMenuSprite(hunterData.gender);
	        equipModel_.ModelSetup(deckId, hunterNo);
        }

        /// <summary>
        /// Refreshes only the panels and calls ColorInit after the parameter setup. It touches no
        /// model, so it works for either DetailType.
        /// </summary>
        public void ParamSetup(SimJsonHunterData hunterData)
        {
            equipPlates.Setup(hunterData);
            parameter.Setup(hunterData);
            parameter.ColorInit();
            hunterTitle.Setup(hunterData);
            hunterTitle.gameObject.SetActive(false);
            hunterProfile.headAbility.Setup(hunterData);
            hunterProfile.completeBonus.Setup(hunterData);
            gearAbilityPlates.Setup(hunterData);
            gearBurstPlates.Setup(hunterData);
            changeSubMenuSprite(hunterData.gender);
        }

        public void changeSubMenuSprite(int gender)
        {
            // Any gender value other than GENDER_MALE gets the female sprite.
            if (gender == GameDef.GENDER_MALE)
            {
                menuSubSwitch_.switchSprite.spriteName = "spr_male";
            }
            else
            {
                menuSubSwitch_.switchSprite.spriteName = "spr_female";
            }
        }

        public void detailAnimationChange(int animNum)
        {
            // State 0 moves the model (Normal only), plays the ability animation forward and
            // slides the gear ability plates back. State 1 reverses the model and ability
            // animation and brings in the burst plates. State 2 brings in the ability plates and
            // slides out the burst plates. Any other value does nothing.
            if (animNum == 0)
            {
                if (detailType_ == DetailType.Normal)
                {
                    hunterModel_.PlayMoveAnimation(true);
                }
                hunterProfile_.AbilityAnimation(true);
                gearAbilityPlates_.MoveAnimation(false);
            }
            else if(animNum == 1)
            {
                if (detailType_ == DetailType.Normal)
                {
                    hunterModel_.PlayMoveAnimation(false);
                }
                gearBurstPlates_.MoveAnimation(true);
                hunterProfile_.AbilityAnimation(false);
               
            }
            else if(animNum == 2)
            {
                gearAbilityPlates_.MoveAnimation(true);
                gearBurstPlates_.MoveAnimation(false);
            }
        }

		public override void cmdCreate()
		{
			// Each call resumes at the stored phase, so loading and instantiation can span several
			// frames.
			switch (phase)
			{
				case 0:

					// Every ResourceType prefab is requested, whatever the DetailType. Equip still
					// needs the hunter model prefab, which case 3 passes to equipModel_.
					requests_ = new SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						requests_[i] = SysResourceLoader.Load(
							"Assets/Sim Assets/Interfaces/Prefabs/Detail/" +
							((ResourceType)i).ToString() + ".prefab",
							SysResourceLoadType.Async);
					}
					// Falls through at once to check completion; case 1 stores phase 1 so that
					// later calls resume polling there.
					goto case 1;

				case 1:

					phase = 1;
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						if (!requests_[i].isDone)
						{
							// Leaves phase at 1, so the next call polls again; instantiation
							// starts only once every request reports done.
							return;
						}
					}

                    goSimDetailHunterProfile_ = SysUIPanelManager.Instantiate2d(
                        panelId, SysUIAnchorType.CenterScale,
                        requests_[(int)ResourceType.SimDetailHunterProfile].prefab);
					// ハンタープロフィール
					hunterProfile_ = goSimDetailHunterProfile_.
                        GetComponent<SimUIDetailHunterProfile>();
                    // The window calls Setup(false) when zooming in and Setup(true) when zooming
                    // out, so true here starts the profile in the zoomed-out state.
                    hunterProfile_.Setup(true);
					parameter_ = goSimDetailHunterProfile_.
						GetComponentInChildren<SimUIDetailParameter>();
					equipPlates_ = goSimDetailHunterProfile_.
						GetComponentInChildren<SimUIDetailEquipPlates>();
					// changeSubMenuSprite needs this switch, which comes from the profile prefab.
					menuSubSwitch_ = hunterProfile_.menuSubSwitch;

                    goSimDetailPlayerInfo_ = SysUIPanelManager.Instantiate2d(
                        panelId, SysUIAnchorType.TopLeft,
                        requests_[(int)ResourceType.SimDetailPlayerInfo].prefab);
					// プレイヤー情報
                    playerInfo_ = goSimDetailPlayerInfo_.
                        GetComponent<SimUIPlayerInfo>();

                    goSimDetailHunterTitle_ = SysUIPanelManager.Instantiate2d(
                        panelId, SysUIAnchorType.CenterScale,
                        requests_[(int)ResourceType.SimDetailHunterTitle].prefab);
					// ハンタータイトル
                    hunterTitle_ = goSimDetailHunterTitle_.
                        GetComponent<SimUIDetailHunterTitle>();

                    goSimAbilityButton_ = SysUIPanelManager.Instantiate2d(
                        panelId, SysUIAnchorType.TopRight,
                        requests_[(int)ResourceType.SimAbilityButton].prefab);
					// アビリティボタン
                    buttonAbility_ = goSimAbilityButton_.GetComponent<SimUIButton>();
					// The Animation sits on the button's own object; the window plays it forward
					// or in reverse together with the zoom.
					buttonAbilityAnim_ = buttonAbility_.GetComponent<Animation>();
                    goSimGearAbiltyList_ = SysUIPanelManager.Instantiate2d(
                        panelId, SysUIAnchorType.CenterScale,
                        requests_[(int)ResourceType.SimGearAbiltyList].prefab);
                    gearAbilityPlates_ = goSimGearAbiltyList_.
                        GetComponent<SimUIGearAbilityPlates>();
                    // Both gear plate lists start inactive.
                    gearAbilityPlates_.gameObject.SetActive(false);
                    goSimGearBurstList_ = SysUIPanelManager.Instantiate2d(
                        panelId, SysUIAnchorType.CenterScale,
                        requests_[(int)ResourceType.SimGearBurstList].prefab);
                    gearBurstPlates_ = goSimGearBurstList_.
                        GetComponent<SimUIGearBurstPlates>();
                    gearBurstPlates_.gameObject.SetActive(false);

                    if (detailType_ == DetailType.Equip)
                    {
                        // Equip finishes in case 3 during this same call. That case raises phase
                        // from 1 to 2, so the next call reaches Done.
                        goto case 3;
                    }
                    else
                    {
                        goHunterModel_ = SysUIPanelManager.Instantiate2d(
                            panelId, SysUIAnchorType.CenterScale,
                            requests_[(int)ResourceType.SimDetailHunterModel].prefab);
                        goHunterModel_.GetComponent<BoxCollider>().enabled = false;
                        hunterModel_ = goHunterModel_.GetComponent<SimUIDetailHunterModel>();
                        goSimBG_ = SysUIPanelManager.Instantiate2d(
                            panelId, SysUIAnchorType.Center,
                            requests_[(int)ResourceType.SimBgDetail].prefab);
                        // Normal moves to phase 2, so the next call reaches Done.
                        phase++;
                    }
                    break;
                // Both branches end here on the call after instantiation.
                case 2:
					Done();
					break;
				case 3:
					goSimEquipModel_ = SysUIPanelManager.Instantiate2d(
						panelId, SysUIAnchorType.CenterScale,
						requests_[(int)ResourceType.SimEquipDetailHunters].prefab);
					equipModel_ = goSimEquipModel_.GetComponent<SimUIEquipDetailHunters>();
                    // The equip model gets the loaded hunter model prefab itself rather than an
                    // instance.
                    equipModel_.Setup(requests_[(int)ResourceType.SimDetailHunterModel].prefab);
                    goSimEquipAbility_ = SysUIPanelManager.Instantiate2d(
						panelId, SysUIAnchorType.CenterScale,
						requests_[(int)ResourceType.SimEquipDetailHunters+1].prefab);
					equipAbility_ = goSimEquipAbility_.GetComponent<SimUIEquipAbility>();
					equipAbility_.SetupInit();
					phase++;
					break;
			}
		}

        public override void cmdShow()
		{
            // Only Normal has a hunter model; hunterModel_ is null for Equip.
            if (detailType_ == DetailType.Normal)
            {
                hunterModel_.InitRotation(false);
            }
            else if (detailType_ == DetailType.Equip)
            {

            }
            SelfCommand(base.cmdShow, args);
			Done();
		}

		public override void cmdRelease()
		{
			// Shared with OnDestroy. Each field is nulled after it is destroyed, so a second call
			// finds nothing left to destroy.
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
            if (goSimDetailHunterProfile_ != null)
            {
                GameObject.Destroy(goSimDetailHunterProfile_);
                goSimDetailHunterProfile_ = null;
                hunterProfile_ = null;
            }
            if (goSimDetailPlayerInfo_ != null)
            {
                GameObject.Destroy(goSimDetailPlayerInfo_);
                goSimDetailPlayerInfo_ = null;
            }
            if (goSimDetailHunterTitle_ != null)
            {
                GameObject.Destroy(goSimDetailHunterTitle_);
                goSimDetailHunterTitle_ = null;
            }
            if (goSimAbilityButton_ != null)
            {
                GameObject.Destroy(goSimAbilityButton_);
                goSimAbilityButton_ = null;
            }
            if (goHunterModel_ != null)
            {
                GameObject.Destroy(goHunterModel_);
                goHunterModel_ = null;
            }
            if (goSimEquipModel_ != null)
            {
                GameObject.Destroy(goSimEquipModel_);
                goSimEquipModel_ = null;
            }
            if (goSimEquipAbility_ != null)
            {
                GameObject.Destroy(goSimEquipAbility_);
                goSimEquipAbility_ = null;
            }
            if (goSimGearBurstList_ != null)
            {
                GameObject.Destroy(goSimGearBurstList_);
                goSimGearBurstList_ = null;
            }
            if (goSimGearAbiltyList_ != null)
            {
                GameObject.Destroy(goSimGearAbiltyList_);
                goSimGearAbiltyList_ = null;
            }
            if (goSimBG_ != null)
            {
                GameObject.Destroy(goSimBG_);
                goSimBG_ = null;
            }
            // The component references are dropped along with their objects.
            equipPlates_ = null;
            playerInfo_ = null;
            parameter_ = null;
            hunterTitle_ = null;
            menuSubSwitch_ = null;
            buttonAbility_ = null;
            hunterModel_ = null;
            equipModel_ = null;
            equipAbility_ = null;
		}
	}
}
