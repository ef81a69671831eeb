/*
 * Cell for a wrapped mission list. Setup stores the whole mission response and which list the cell
 * belongs to. Each WrapSetup then uses the row index to pick the entry from that list's array and
 * fill the labels. It also shows the reward count only for item-type rewards and shows the reward
 * icon. The icon is taken from SimObjectPool once and kept until releaseData_ returns it.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUICellDailyMission : SimUICell
	{
		SimUICommonIcon		commonIcon_;
		SimJsonMission		jsonMission_;
		SimJsonNormalMissionItemData[] missionNormal_;
		SimJsonEventMissionItemData[] missionEvent_;
		SimJsonMissionData[] missionGenelic_;
		MissionType			missionType_;

		[SerializeField] UILabel _labelMissionTitle;
		[SerializeField] UILabel _labelMissionCaption;
		[SerializeField] UILabel _labelMissionProgress;
		[SerializeField] UILabel _labelMissionType;
		[SerializeField] SimUIButton _buttonMission;
		[SerializeField] SimUIButton _buttonReceive;
		[SerializeField] UISprite _sprIcon;
		[SerializeField] UISprite _sprClear;
		[SerializeField] UILabel _labelRewardName;
		[SerializeField] UISprite _sprRewardIcon;
		[SerializeField] UILabel _labelRewardNum;
		[SerializeField] Transform _transIconPos;
		[SerializeField] UILabel _labelLimit;
		
		// getter
		public UILabel labelMissionTitle { get { return _labelMissionTitle; }}
		public UILabel labelMissionCaption {  get { return _labelMissionCaption; } }
		public UILabel labelMissionProgress { get { return _labelMissionProgress; }}
		public UILabel labelMissionType {  get { return _labelMissionType; } }
		public SimUIButton buttonMission {get { return _buttonMission; }}
		public SimUIButton buttonReceive {get { return _buttonReceive; }}
		public UISprite sprIcon {get { return _sprIcon; }}
		public UISprite sprClear {get { return _sprClear; }}
		public UILabel labelRewardName {get { return _labelRewardName; }}
		public UISprite sprRewardIcon {get { return _sprRewardIcon; }}
		public UILabel labelRewardNum {get { return _labelRewardNum; }}
		public Transform transIconPos { get { return _transIconPos; }}
		public UILabel labelLimit {get {return _labelLimit; }}
	
		/// <summary>
		/// Must be called before WrapSetup, which reads both stored values to pick the array and
		/// the row.
		/// </summary>
		public void Setup(SimJsonMission jsonMission, MissionType missionType)
		{
			this.jsonMission_ = jsonMission;
			this.missionType_ = missionType;
		}
		
		public void SetupNormal(SimJsonNormalMissionItemData mission, int listIndex)
		{
			_labelMissionTitle.text		= mission.title;
			_labelMissionProgress.text	= DRAROTEC.SysTextData.GetText("mission_progress", mission.progress.ToString(), mission.progressBase.ToString());
			_sprIcon.spriteName			= missionIconName(mission.category);
			_labelMissionType.text		= DRAROTEC.SysTextData.GetText("mission_type_normal");
			_labelMissionCaption.text	= mission.content;
			setClearGet(mission.isClear, mission.isGet, listIndex);
		}
		
		public void SetupEvent(SimJsonEventMissionItemData mission, int listIndex)
		{
			_labelMissionTitle.text    = mission.title;
			_labelMissionProgress.text = DRAROTEC.SysTextData.GetText("mission_progress", mission.progress.ToString(), mission.progressBase.ToString());
			_sprIcon.spriteName = missionIconName(mission.category);
			_labelMissionType.text = DRAROTEC.SysTextData.GetText("mission_type_event");
			_labelMissionCaption.text = mission.content;
			setClearGet(mission.isClear, mission.isGet, listIndex);
			// The limit label is hidden when limitMsg is null or empty, and visible otherwise.
			_labelLimit.gameObject.SetActive(!DRAROTEC.SysStringExtension.IsNullOrEmpty(mission.limitMsg));
			_labelLimit.text = mission.limitMsg;
		}
		
		public void SetupGenelic(SimJsonMissionData mission, int listIndex, MissionType missionType)
		{
			_labelMissionTitle.text    = mission.title;
			_labelMissionProgress.text = DRAROTEC.SysTextData.GetText("mission_progress", mission.progress.ToString(), mission.progressBase.ToString());
			// The icon id is the mission type, except that type 7 uses 98. For example, type 3
			// gives "spr_icon_daily_mission_03".
			int missionIconId = mission.type;
			if(mission.type == 7)
			{
				missionIconId = 98;
			}
			_sprIcon.spriteName = "spr_icon_daily_mission_" + missionIconId.ToString("00");
			// Any type other than Daily is labelled weekly, including the Normal and Event values.
			_labelMissionType.text = (missionType == MissionType.Daily) ? DRAROTEC.SysTextData.GetText("mission_type_daily") : DRAROTEC.SysTextData.GetText("mission_type_weekly");
			_labelMissionCaption.text = mission.content;
			setClearGet(mission.isClear, mission.isGet, listIndex);
		}
		
		/// <summary>
		/// The icon is created on the first call, under _transIconPos at depth 20. Later calls
		/// reuse it and only call Setup again.
		/// </summary>
		public void SetupIcon(int itemId, int level = 1)
		{
			if(commonIcon_ == null)
			{
				commonIcon_ = SimObjectPool.CreateCommonIcon(_transIconPos);
				commonIcon_.depth = 20;
			}
			commonIcon_.Setup(itemId, level);
		}
		
		public override void WrapSetup(int cellNo, int listIndex)
		{
			base.WrapSetup(cellNo, listIndex);
			SimJsonRewardData reward = null;
			switch(missionType_)
			{
			case MissionType.Normal:
				SetupNormal(jsonMission_.normalMission.mission[listIndex], listIndex);
				reward = jsonMission_.normalMission.mission[listIndex].reward;
				break;
			case MissionType.Daily:
				SetupGenelic(jsonMission_.dailyMission.mission[listIndex], listIndex, missionType_);
				reward = jsonMission_.dailyMission.mission[listIndex].reward;
				break;
			case MissionType.Event:
				SetupEvent(jsonMission_.eventMission.mission[listIndex], listIndex);
				reward = jsonMission_.eventMission.mission[listIndex].reward;
				break;
			case MissionType.Weekly:
				SetupGenelic(jsonMission_.weeklyMission.mission[listIndex], listIndex, missionType_);
				reward = jsonMission_.weeklyMission.mission[listIndex].reward;
				break;
			}
			// The count label is shown only for rewards of type Item. The "#,0" format adds group
			// separators, so 12345 shows as "12,345" under a culture that uses commas.
			if(SimItemUtil.GetItemType(reward.itemId) == SimItemType.Item)
			{
				labelRewardNum.gameObject.SetActive(true);
				labelRewardNum.text = reward.num.ToString("#,0");
				}
			else
			{
				labelRewardNum.gameObject.SetActive(false);
			}
			SetupIcon(reward.itemId, reward.itemParameter);
		}
		
		/// <summary>
		/// Returns the pooled icon and clears the reference, so the next SetupIcon takes a fresh
		/// one from the pool.
		/// </summary>
		public void releaseData_()
		{
			if(commonIcon_ != null)
			{
				SimObjectPool.ReleaseCommonIcon(commonIcon_);
				commonIcon_ = null;
			}
		}
		
		/// <summary>
		/// Maps a category through a fixed table to a two-digit suffix. For example, category 4
		/// maps to 3 and gives "spr_icon_daily_mission_03". Unlisted categories, such as 10, keep 0
		/// and give "_00".
		/// </summary>
		private string missionIconName(int num)
		{
			string iconName = "spr_icon_daily_mission_";
			int missionIconId = 0;
			switch(num)
			{
			case 1: missionIconId = 8; break;
			case 2: missionIconId = 9; break;
			case 3: missionIconId = 2; break;
			case 4: missionIconId = 3; break;
			case 5: missionIconId = 1; break;
			case 6: missionIconId = 4; break;
			case 7: missionIconId = 5; break;
			case 8: missionIconId = 10; break;
			case 9: missionIconId = 7; break;
			case 11: missionIconId = 98; break;
			case 12: missionIconId = 99; break;
			}
			return iconName + missionIconId.ToString("00");
		}
		
		/// <summary>
		/// When not cleared, the mission button is enabled, the caption is shown and the receive
		/// button is hidden. When cleared but not received, the receive button and clear mark show
		/// and the caption hides. When cleared and received, the mission button is disabled and the
		/// caption shows again.
		/// </summary>
		private void setClearGet(bool isClear, bool isGet, int index)
		{
			_sprClear.gameObject.SetActive(isClear);
			_buttonMission.isEnable = (!isClear || !isGet);
			_buttonReceive.gameObject.SetActive(isClear && !isGet);
			// Tags the receive button with the row index so a press can be traced back to its
			// mission.
			_buttonReceive.buttonNo = index;
			_labelMissionCaption.gameObject.SetActive(!isClear || isGet);
		}
	}
}
