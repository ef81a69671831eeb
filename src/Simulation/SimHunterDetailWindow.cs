/*
 * Shows a player's hunter in the detail view and turns presses on it into a window transition.
 * OnInitialize creates the view, and cmdCreate waits for the view's creation before filling it and
 * hiding its editing buttons. cmdInput registers the button callbacks and then polls each frame
 * until a result arrives, either from a callback or from SimUIManager.inputResult; it then
 * unregisters the callbacks and finishes with that result. The ability button cycles the view
 * through three display states, and equip and zoom presses are ignored unless the view is in the
 * first state.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ハンター詳細画面
	/// </summary>
	public class SimHunterDetailWindow : SimWindowBase
	{
		private SimJsonPlayerData playerData_;
	    private SimHunterDetailView view_;
		private SimWindowInputResult inputResult_;
        /// <summary>
        /// Despite the name, this holds the display state index 0 to 2 passed to
        /// detailAnimationChange. It is compared with DetailType.Normal (0) to test for the first
        /// state.
        /// </summary>
        private int detailType_;

		public SimHunterDetailWindow(SimJsonPlayerData playerData)
		{
			playerData_ = playerData;
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		public override SimViewBase OnInitialize()
		{
			menuTitle = DRAROTEC.SysTextData.GetText("title_detail_hunter");
		    view_ = new SimHunterDetailView();
            SimUIManager.menuTitle.ButtonEnable();
            // 詳細表示の表示タイプを初期化する
            detailType_ = 0;
            return view_;
        }

		public override void cmdCreate()
		{
		    switch (phase)
			{
				case 0:
					// Setup in phase 1 depends on the components that the view's cmdCreate
					// instantiates.
					WaitCommand(view_, view_.cmdCreate);
					phase++;
					break;

				case 1:
					view_.Setup(playerData_);
                    goMenuTitle = view_.hunterTitle.gameObject;

                    // The screen is read-only here: the equip buttons on the plates, the sub
                    // switch and the recommend button are hidden.
                    foreach (SimUIDetailEquipPlate plate in view_.equipPlates.equipPlates)
                    {
                        plate.buttonEquip.isDisplay = false;
                    }

                    view_.hunterProfile.menuSubSwitch.switchButton.isDisplay = false;
                    view_.hunterProfile.recommendButton.isDisplay = false;
                    Done();
					break;
			}
		}

		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(TickerDef.HUNTER_PROFILE);
			SelfCommand(base.cmdShow, args[0]);
			Done();
		}

		public override void cmdInput()
		{
		    switch (phase)
			{
				case 0:
					phase = 0;
					inputResult_ = null;
					addCallback_();
					SimUIManager.BeginAcceptButtonPress();
                    // A positive nextTutorialId turns the menu title's dim off.
                    if (SimParamManager.jsonLoginData.nextTutorialId > 0)
                    {
                        SimUIManager.menuTitle.cmdDimOff();
                    }
                    phase++;
					break;

				case 1:
					// The callbacks write inputResult_ directly; otherwise the manager's result is
					// taken. If both are null, the method returns and polls again on the next
					// call.
					if (inputResult_ == null)
					{
						inputResult_ = SimUIManager.inputResult;
						if (inputResult_ == null)
						{
							return;
						}
					}
					// Callbacks are removed before Done, so presses after the result has been
					// chosen no longer change it.
					removeCallback_();
					SimUIManager.EndAcceptButtonPress();
					Done(inputResult_);
					break;
			}
		}

		/// <summary>
		/// コールバック登録
		/// </summary>
		private void addCallback_()
		{
		    // The plate button and its gear icon button get the same number, 0, 1, 2 and so on in
		    // array order. OnPressEquip matches that number against SimDetailEquipType, so the
		    // plate order must follow that enum.
		    int buttonId = 0;
            foreach (SimUIDetailEquipPlate plate in view_.equipPlates.equipPlates)
            {
                plate.button.onPressOn += OnPressEquip;
                plate.gearIcon.button.onPressOn += OnPressEquip;
                plate.button.buttonNo = plate.gearIcon.button.buttonNo = buttonId++;
            }
		    view_.hunterProfile.zoomButton.onPressOn += OnPressZoom;
		    view_.buttonAbility.onPressOn += OnPressAbility;
		}

		/// <summary>
		/// コールバック登録解除
		/// </summary>
		private void removeCallback_()
		{
		    foreach (SimUIDetailEquipPlate plate in view_.equipPlates.equipPlates)
		    {
		        plate.button.onPressOn -= OnPressEquip;
                plate.gearIcon.button.onPressOn -= OnPressEquip;
		    }
		    view_.hunterProfile.zoomButton.onPressOn -= OnPressZoom;
		    view_.buttonAbility.onPressOn -= OnPressAbility;
		}

	    private void OnPressEquip(int buttonNo)
        {
            // Ignored while the zoom or ability animation plays, outside display state 0, or while
            // the zoomIn object is inactive.
            if (view_.hunterProfile.zoomAnimation.isPlaying ||
                view_.hunterProfile.animationAbility.isPlaying ||
                detailType_ != (int) SimHunterDetailView.DetailType.Normal ||
                !view_.hunterProfile.zoomIn.gameObject.activeSelf)
            {
                return;
            }
            // A number that matches no case leaves inputResult_ unchanged, so no transition
            // happens. Every branch passes the weapon id and gender; the helmet branch also passes
            // the face.
            switch (buttonNo)
            {
                case (int)SimDetailEquipType.Weapon:
                    inputResult_ = new SimWindowInputResult
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimGearDetailWindow(playerData_.hunter.weapon,playerData_.hunter.weapon.id,playerData_.hunter.gender)
                    };
                    break;
                case (int)SimDetailEquipType.Helmet:
                    inputResult_ = new SimWindowInputResult
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimGearDetailWindow(playerData_.hunter.helmet, playerData_.hunter.weapon.id, playerData_.hunter.gender,0L,false,playerData_.hunter.face)
                    };
                    break;
                case (int)SimDetailEquipType.Armor:
                    inputResult_ = new SimWindowInputResult
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimGearDetailWindow(playerData_.hunter.armor, playerData_.hunter.weapon.id, playerData_.hunter.gender)
                    };
                    break;
                case (int)SimDetailEquipType.Gauntlet:
                    inputResult_ = new SimWindowInputResult
                    {
                        changeType = SimWindowChangeType.Next,
                        nextWindow = new SimGearDetailWindow(playerData_.hunter.gauntlet, playerData_.hunter.weapon.id, playerData_.hunter.gender)
                    };
                    break;
            }
	    }

        private void OnPressZoom(int buttonNo)
        {
	        // Zoom is ignored while the zoom animation plays or outside display state 0.
	        if (view_.hunterProfile.zoomAnimation.isPlaying ||
                detailType_ != (int)SimHunterDetailView.DetailType.Normal)
	        {
	            return;
	        }

            // Zooming in runs the profile, model and ability-button animations forward with the
            // model unflipped; any other number runs them in reverse and flips the model back.
            if (buttonNo == (int)SimDetailZoomType.ZoomIn)
            {
                view_.hunterProfile.Setup(false);
                view_.hunterProfile.zoomAnimation.PlayForward();
                view_.hunterModel.zoomAnimation.PlayForward();
                view_.hunterModel.ChangeFlip(false);
                view_.buttonAbilityAnim.PlayForward();
            }
            else
            {
                view_.hunterProfile.Setup(true);
                view_.hunterProfile.zoomAnimation.PlayReverse();
                view_.hunterModel.zoomAnimation.PlayReverse();
                view_.hunterModel.ChangeFlip(true);
                view_.buttonAbilityAnim.PlayReverse();
            }
        }

		private void OnPressAbility(int buttonNo)
		{
            // The ability press is ignored mid-zoom, while zoomIn is inactive, or while either
            // gear plate list is still moving.
            if (view_.hunterProfile.zoomAnimation.isPlaying ||
                !view_.hunterProfile.zoomIn.gameObject.activeSelf ||
                view_.gearAbilityPlates.isMoveAnimation() ||
                view_.gearBurstPlates.isMoveAnimation())
            {
                return;
            }
		    // Cycles 0, 1, 2, 0: from 2 the value becomes 3, which is above 2 and resets to Normal
		    // (0).
		    detailType_++;
		    if (detailType_ > 2)
		    {
		        detailType_ = (int) SimHunterDetailView.DetailType.Normal;
		    }
            view_.detailAnimationChange(detailType_);
		}
	}
}
