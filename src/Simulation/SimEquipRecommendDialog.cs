/*
 * Runs a recommended-equipment dialog as a phase-driven sequence. If
 * `SimParamManager.jsonEquipDatas` is not cached, it first fetches equipment data and caches it.
 * It then loads the dialog prefab asynchronously, shows it preset with the element and status
 * saved last time, and waits for a result. A Done or Release result asks for yes/no confirmation;
 * No returns to the dialog and Yes closes it. After the closing animation the chosen element and
 * status are saved and the sequence completes with a `ResultData`. The constructor pushes a
 * raycast priority for the dialog panel and `OnDestroy` pops it, so the two always pair.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 装備のオススメ編集確認，変更・解除するか否か
	/// </summary>
	public class SimEquipRecommendDialog : DRAROTEC.SysSequenceBase
	{
        /// <summary>
        /// Read-only snapshot handed to `Done` at the end; it carries the dialog's final result
        /// plus the element and status that were chosen and saved.
        /// </summary>
        public class ResultData
        {
            private SimUIEquipRecommendDialog.ResultType _result = SimUIEquipRecommendDialog.ResultType.None;
            private SimUIEquipRecommendDialog.GroupElementType _selectElement = SimUIEquipRecommendDialog.GroupElementType.None;
            private SimUIEquipRecommendDialog.GroupStatusType _selectStatus = SimUIEquipRecommendDialog.GroupStatusType.None;

            public ResultData(SimUIEquipRecommendDialog.ResultType r, SimUIEquipRecommendDialog.GroupElementType e,
                SimUIEquipRecommendDialog.GroupStatusType s)
            {
                this._result = r;
                this._selectElement = e;
                this._selectStatus = s;
            }

            public SimUIEquipRecommendDialog.ResultType result { get { return this._result; } }
            public SimUIEquipRecommendDialog.GroupElementType selectElement { get { return this._selectElement; } }
            public SimUIEquipRecommendDialog.GroupStatusType selectStatus { get { return this._selectStatus; } }
        }
        
        /// <summary>
        /// The enum's ordinal is used as the column of `TEXT_KEYS`, so its member order must match
        /// the column order there.
        /// </summary>
        public enum EditTargetType
        {
            GroupMenbers,
            SingleMenber,
        }
        /// <summary>
        /// Rows are the action (0 for Done, 1 for Release) and columns are `EditTargetType`, giving
        /// the text key for the confirmation message.
        /// </summary>
        private string[,] TEXT_KEYS = new string[,]
        {
            {"equip_strong_edit_dialog","equip_strong_edit_single_dialog"},
            {"equip_release_dialog","equip_release_single_dialog"}
        };
		/// <summary>
		/// Save-data keys under which the last element and status are stored at close and read back
		/// by the constructor.
		/// </summary>
		private const string ELEMENT_KEY = "SimEquipRecommendDialog_Element";
		private const string STATUS_KEY = "SimEquipRecommendDialog_Status";


        private enum ResourceType
        {
            EquipGearRecommend,
            Num,
        }

        private string[] ResourceNames = new string[]
        {
            "Assets/Sim Assets/Interfaces/Prefabs/Equip/SimEquipRecommendDialog.prefab",
        };

        /// <summary>
        /// One request per `ResourceType` entry, sized by `ResourceType.Num`; it stays parallel to
        /// `ResourceNames`.
        /// </summary>
        private DRAROTEC.SysResourceRequest[] _requests = null;
        private GameObject _goDialog = null;
        private SimUIEquipRecommendDialog _dialog = null;
        private SimEquipRecommendDialog.EditTargetType _target_type = EditTargetType.GroupMenbers;
        private SimSeqHttpRequestGetEquipData equipData_;

        /// <summary>
        /// Working copies of the selection: they start from save data, are overwritten from the
        /// dialog in phase 201, and are saved in phase 401.
        /// </summary>
        private SimUIEquipRecommendDialog.GroupElementType _select_element = SimUIEquipRecommendDialog.GroupElementType.None;
        private SimUIEquipRecommendDialog.GroupStatusType _select_status = SimUIEquipRecommendDialog.GroupStatusType.None;
        
        private DRAROTEC.SysUIPanelId _panelId = DRAROTEC.SysUIPanelId.Dialog;
        private DRAROTEC.SysCommandRequest _cmdChangeDialog = null;


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="type">EditTargetType</param>
		public SimEquipRecommendDialog(SimEquipRecommendDialog.EditTargetType type)
			: base ()
		{
            this._target_type = type;

            // A missing key yields -1, which is cast straight into the enum and passed to `Setup`
            // unchanged.
            this._select_element = (SimUIEquipRecommendDialog.GroupElementType)DRAROTEC.SysUserSaveData.GetInt(SimEquipRecommendDialog.ELEMENT_KEY, -1);
            this._select_status = (SimUIEquipRecommendDialog.GroupStatusType)DRAROTEC.SysUserSaveData.GetInt(SimEquipRecommendDialog.STATUS_KEY, -1);
            // Raises the dialog layer's raycast priority for the whole life of the sequence;
            // `OnDestroy` pops the same layer id.
            DRAROTEC.SysUIPanelManager.PushRaycastPriority(DRAROTEC.SysLayerUtil.LayerIdFromPanelId(_panelId));
		}

        protected override	void	OnDestroy()
        {
            // `release_` is null-guarded, so calling it here after phase 401 already ran it does
            // nothing extra.
            release_();
            DRAROTEC.SysUIPanelManager.PopRaycastPriority(DRAROTEC.SysLayerUtil.LayerIdFromPanelId(_panelId));
        }

		protected override	void	cmdEntry()
        {
			switch	(phase)
			{
			case	0:
                phase = 0;
                // When equipment data is already cached, the fetch is skipped and loading starts
                // directly at phase 100.
                if (SimParamManager.jsonEquipDatas == null)
                {
                    this.equipData_ = new SimSeqHttpRequestGetEquipData();
                    phase++;
                }
                else
                    phase = 100;
				break;

			case	1:
                if (this.equipData_ != null)
                {
                    // Polls until the HTTP request finishes, then caches the result globally so
                    // later entries skip the fetch.
                    if (!equipData_.request.isDone)
                        break;
                    SimParamManager.jsonEquipDatas = this.equipData_.jsonResult;
                    this.equipData_ = null;
                    phase = 100;
                }
                break;

			case	100:
				phase = 100;
				// Starts every prefab load at once; phase 101 waits for all of them to finish.
				_requests	= new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				for	(int	i = 0;i < (int)ResourceType.Num;++ i)
				{
					_requests[i]	= DRAROTEC.SysResourceLoader.Load(ResourceNames[i],	DRAROTEC.SysResourceLoadType.Async);
				}
				phase++;
				break;
				
			case	101:
				for	(int	i = 0;i < (int)ResourceType.Num;++ i)
				{
					// Returning leaves the phase unchanged, so the check repeats on the next call
					// until every request is done.
					if	(!_requests[i].isDone)	return;
				}

				this._goDialog = DRAROTEC.SysUIPanelManager.Instantiate2d(_panelId, DRAROTEC.SysUIAnchorType.Center, this._requests[(int)ResourceType.EquipGearRecommend].prefab);
				this._dialog = this._goDialog.GetComponent<SimUIEquipRecommendDialog>();
				// Presets the dialog with the saved selection before the open animation plays.
				this._dialog.Setup(_select_element, _select_status);
				DRAROTEC.SysUIUtil.PlayForward(this._dialog.anim);
				phase++;
				break;

			case	102:
				// Input is enabled only after the open animation has finished.
				if	(_dialog.anim.isPlaying)	return;
				phase = 200;
				break;

			case	200:
                phase = 200;
                _dialog.BeginAcceptButtonPress();
                phase++;
                break;
			case	201:
				// Polls until the UI component reports a result other than None, then copies its
				// current selection.
				if	(_dialog.result == SimUIEquipRecommendDialog.ResultType.None)	return;
                _select_element = _dialog.selectElement;
                _select_status = _dialog.selectStatus;
				phase = 300;
				break;
			case	300:
				phase = 300;
                // Any result other than Done or Release skips the confirmation and goes
                // straight to closing.
                int target = -1;
                if (_dialog.result == SimUIEquipRecommendDialog.ResultType.Done)
                    target = 0;
                else if (_dialog.result == SimUIEquipRecommendDialog.ResultType.Release)
                    target = 1;
                if (target != -1)
				{
                    // For example, a Release result with `SingleMenber` reads `TEXT_KEYS[1,1]`,
                    // which is "equip_release_single_dialog".
                    string dialogKey = TEXT_KEYS[target,(int)_target_type];
                    string dialogText = DRAROTEC.SysTextData.GetText(dialogKey);
                    // The confirmation opens on the System panel, not on the dialog's own panel.
                    _cmdChangeDialog = SimSeqMessageDialog.CreateYesNo(dialogText, DRAROTEC.SysUIPanelId.System).request;
					phase++;
				}
				else
				{
					phase = 400;
				}
				break;
				
			case	301:
				// Input on the dialog is turned off while the confirmation is open.
				_dialog.EndAcceptButtonPress();
				WaitRequest(_cmdChangeDialog);
				phase++;
				break;
				
			case	302:
				// A result other than Yes or No leaves the phase at 302, so the check repeats on
				// later calls.
				switch	((int)_cmdChangeDialog.result)
				{
				case	SimDialogResult.No:
					// No sets the phase to 200 and then increments it, landing on 201 with input
					// re-enabled, as phase 200 would have done.
					phase = 200;
					_dialog.BeginAcceptButtonPress();
					phase++;
					break;

				case	SimDialogResult.Yes:
					// Yes repeats the work of phase 400 inline and ends on 401 to wait for the
					// closing animation.
					phase = 400;
					_dialog.EndAcceptButtonPress();
					DRAROTEC.SysUIUtil.PlayReverse(_dialog.anim);
					phase++;
					break;
				}
				break;
				
			case	400:
				phase = 400;
				// Reached directly from phase 300 when the result needs no confirmation.
				_dialog.EndAcceptButtonPress();
				DRAROTEC.SysUIUtil.PlayReverse(_dialog.anim);
				phase++;
				break;
				
			case	401:
				if	(_dialog.anim.isPlaying)	return;

                // The selection is saved for every result that reaches this phase, including ones
                // that skipped confirmation.
                DRAROTEC.SysUserSaveData.SetInt(SimEquipRecommendDialog.ELEMENT_KEY, (int)_select_element);
                DRAROTEC.SysUserSaveData.SetInt(SimEquipRecommendDialog.STATUS_KEY, (int)_select_status);
                DRAROTEC.SysUserSaveData.Save();

                // The result is read from `_dialog` here, before `release_` clears that reference.
                SimEquipRecommendDialog.ResultData resultData = new SimEquipRecommendDialog.ResultData(_dialog.result,_select_element,_select_status);

				release_();
				Done(resultData);
				break;
			}
		}
				
		/// <summary>
		/// Destroys the instantiated dialog and drops both references; the null check makes repeat
		/// calls harmless.
		/// </summary>
		private	void	release_()
		{
			if	(this._goDialog != null)
			{
				GameObject.Destroy(this._goDialog);
				this._goDialog = null;
			}
            this._dialog = null;
		}
				
		private	void	addCallback_()
		{
		}
				
		private	void	removeCallback_()
		{
		}
	}
}
