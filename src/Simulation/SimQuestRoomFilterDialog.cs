/*
 * Drives the quest room filter dialog: a keyword field, three popup lists for play style, minimum
 * level and minimum total power, and two buttons whose labels hold the chosen quest genre and
 * quest. Start wires the UI callbacks, trims the level and power popups to what the player can
 * reach, and then localizes all three popups' items. Each popup change copies its value into its
 * label and into the shared RequestQuestRoomListInfo.mRequestInfo, and also re-evaluates whether
 * quick join may be used. The dialog's own button handlers only set IsDone, so whoever owns the
 * dialog must poll that flag and read the values.
 */
using UnityEngine;
using System;
using System.Linq;

namespace Simulation
{
	public class SimQuestRoomFilterDialog : MonoBehaviour
	{
		/// <summary>
		/// Groups a widget with its label so both can be assigned together in the Inspector; for
		/// the popup groups, the label mirrors the popup value whenever it changes.
		/// </summary>
		[System.Serializable]
		private class RoomKeyInfo
		{
			public UIInput	mInput;
			public UILabel	mLabel;
		}
		
		[System.Serializable]
		private class PlayStyleFilterInfo
		{
			public UIPopupList	mPopupList;
			public UILabel		mLabel;
		}
		
		[System.Serializable]
		private class MinLevelFilterInfo
		{
			public UIPopupList	mPopupList;
			public UILabel		mLabel;
		}
		
		[System.Serializable]
		private class MinTotalFilterInfo
		{
			public UIPopupList	mPopupList;
			public UILabel		mLabel;
		}
		
		/// <summary>
		/// For genre and quest, the label text is itself the selected value; it is written through
		/// the QuestGenreFilterValue and QuestFilterValue setters below.
		/// </summary>
		[System.Serializable]
		private class QuestGenreFilterInfo
		{
			public SimUIButton	mButton;
			public UILabel		mLabel;
		}
		
		[System.Serializable]
		private class QuestFilterInfo
		{
			public SimUIButton	mButton;
			public UILabel		mLabel;
		}

		[SerializeField]
		private RoomKeyInfo					mKeywordInfo		 = null;

		[SerializeField]
		private PlayStyleFilterInfo			mPlayStyleFilterInfo = null;

		[SerializeField]
		private MinLevelFilterInfo			mMinLevelFilterInfo  = null;

		[SerializeField]
		private MinTotalFilterInfo			mMinTotalFilterInfo	 = null;

		[SerializeField]
		private QuestGenreFilterInfo		mQuestGenreFilterInfo = null;

		[SerializeField]
		private QuestFilterInfo				mQuestFilterInfo 	 = null;

		[SerializeField]
		private SimUIButton					mOKButton			 = null;
		
		[SerializeField]
		private SimUIButton					mCancelButton		 = null;

		[SerializeField]
		private SimUIButton					mSearchRoomButton	 = null;

		[SerializeField]
		private SimUIButton					mQuickInRoomButton 	 = null;

		[SerializeField]
		private Animation					mAnime				 = null;

		/// <summary>
		/// Characters removed from the genre label text before that text is read as a value.
		/// </summary>
		private static readonly string[] FILTER_VALUE_REMOVE_STRING = new string[]
		{
			"\r",
			"\n"
		};

		public string	KeywordValue
		{
			get
			{
				return this.mKeywordInfo.mInput.value;
			}
			set
			{
				this.mKeywordInfo.mInput.value = value;
			}
		}

		/// <summary>
		/// Keyword parsed as an integer; text that doesn't parse, such as "" or "ab12", gives 0
		/// because TryParse sets result to 0 on failure.
		/// </summary>
		public int KeywordNum
		{
			get
			{
				int result = 0;
				int.TryParse(this.KeywordValue,out result);
				return result;
			}
		}
		
		public string PlayStyleFilterValue
		{
			get
			{
				return this.mPlayStyleFilterInfo.mPopupList.value;
			}
			set
			{
				this.mPlayStyleFilterInfo.mPopupList.value = value;
			}
		}

		/// <summary>
		/// Position of the selected play style; this index, not the localized text, is what is
		/// stored as the play style filter.
		/// </summary>
		public int PlayStyleFilterIndex
		{
			get
			{
				return this.mPlayStyleFilterInfo.mPopupList.Index;
			}
            set
			{
				this.mPlayStyleFilterInfo.mPopupList.Index = value;
			}
		}

		public string	MinLevelFilterValue
		{
			get
			{
				return this.mMinLevelFilterInfo.mPopupList.value;
			}
			set
			{
				this.mMinLevelFilterInfo.mPopupList.value = value;
			}
		}

		public string MinTotalFilterValue
		{
			get
			{
				return this.mMinTotalFilterInfo.mPopupList.value;
			}
			set
			{
				this.mMinTotalFilterInfo.mPopupList.value = value;
			}
		}

		public SimUIButton QuestGenreFilterButton
		{
			get
			{
				return this.mQuestGenreFilterInfo.mButton;
			}
		}

		public string QuestGenreFilterValue
		{
			get
			{
				string result = this.mQuestGenreFilterInfo.mLabel.text;
				// Removes each listed character in turn, so a label wrapped as "Main\r\nStory"
				// reads back as "MainStory" and line breaks never take part in comparisons.
				result = FILTER_VALUE_REMOVE_STRING
					.Aggregate(result, (string s, string c) => s.Replace(c.ToString(),string.Empty));
				return result;
			}
			set
			{
				// Raises mOnChangeQuestGenre after the text changes, which SetEvent wires to
				// refresh the quick join button.
				this.mQuestGenreFilterInfo.mLabel.text = value;
				if(this.mOnChangeQuestGenre != null)
				{
					this.mOnChangeQuestGenre();
				}
			}
		}
		
		public SimUIButton QuestFilterButton
		{
			get
			{
				return this.mQuestFilterInfo.mButton;
			}
		}

		public string QuestFilterValue
		{
			get
			{
				return this.mQuestFilterInfo.mLabel.text;
			}
			set
			{
				this.mQuestFilterInfo.mLabel.text = value;
				if(this.mOnChangeQuest != null)
				{
					this.mOnChangeQuest();
				}
			}
		}

		/// <summary>
		/// Set true by the dialog's OK, Cancel, search and quick join handlers and by Escape; Start
		/// resets it to false.
		/// </summary>
		public bool	IsDone { get; set; }

		public SimUIButton OKButton
		{
			get
			{
				return this.mOKButton;
			}
		}

		public SimUIButton CancelButton
		{
			get
			{
				return this.mCancelButton;
			}
		}

		public SimUIButton SearchRoomButton
		{
			get
			{
				return this.mSearchRoomButton;
			}
		}

		public SimUIButton QuickInRoomButton
		{
			get
			{
				return this.mQuickInRoomButton;
			}
		}

		public Animation Anime
		{
			get
			{
				return this.mAnime;
			}
		}

		/// <summary>
		/// Raised by the QuestGenreFilterValue and QuestFilterValue setters after their label text
		/// changes.
		/// </summary>
		public event Action	mOnChangeQuestGenre = () => {};

		public event Action	mOnChangeQuest = () => {};

		public void Start()
		{
			this.SetEvent();
			// Trimming parses the raw item strings as integers, so it runs before localization
			// replaces the items.
			this.SetPlayerDataPopupList();
			this.mPlayStyleFilterInfo.mPopupList.items
				= this.GetLocalizePopupList(this.mPlayStyleFilterInfo.mPopupList.items);
			this.mMinLevelFilterInfo.mPopupList.items
				= this.GetLocalizePopupList(this.mMinLevelFilterInfo.mPopupList.items);
			this.mMinTotalFilterInfo.mPopupList.items
				= this.GetLocalizePopupList(this.mMinTotalFilterInfo.mPopupList.items);
			this.IsDone = false;
		}

		public void Update()
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// Escape ends the dialog through the OK handler; the button number passed is not
				// used.
				this.OnPressOK(1);
			}
		}

		public void Destroy()
		{
			this.RemoveEvent();
		}

		/// <summary>
		/// Each popup gets two onChange callbacks: one mirrors its value into its label and the
		/// request info, and the other refreshes the quick join button. OK and Cancel must be
		/// assigned, while the search and quick join buttons are optional.
		/// </summary>
		public void SetEvent()
		{
			// Submitting the keyword revalidates OK and stores the keyword as the room password.
			EventDelegate.Add(this.mKeywordInfo.mInput.onSubmit,
			                  new EventDelegate.Callback(this.SetEnableOKButton));
			EventDelegate.Add(this.mPlayStyleFilterInfo.mPopupList.onChange,
			                  new EventDelegate.Callback(this.OnUpdatePlayStyleSetting));
			EventDelegate.Add(this.mMinLevelFilterInfo.mPopupList.onChange,
			                  new EventDelegate.Callback(this.OnUpdateMinLevelSetting));
			EventDelegate.Add(this.mMinTotalFilterInfo.mPopupList.onChange,
			                  new EventDelegate.Callback(this.OnUpdateMinTotalSetting));
			EventDelegate.Add(this.mPlayStyleFilterInfo.mPopupList.onChange,
			                  new EventDelegate.Callback(this.SetEnableQuickInRoomButton));
			EventDelegate.Add(this.mMinLevelFilterInfo.mPopupList.onChange,
			                  new EventDelegate.Callback(this.SetEnableQuickInRoomButton));
			EventDelegate.Add(this.mMinTotalFilterInfo.mPopupList.onChange,
			                  new EventDelegate.Callback(this.SetEnableQuickInRoomButton));
			this.mOnChangeQuestGenre += this.SetEnableQuickInRoomButton;
			this.mOnChangeQuest += this.SetEnableQuickInRoomButton;
			this.mOKButton.onPressOn += this.OnPressOK;
			this.mCancelButton.onPressOn += this.OnPressCancel;
			if(this.mSearchRoomButton != null)
			{
				this.mSearchRoomButton.onPressOn += this.OnPressSearchRoom;
			}
			if(this.mQuickInRoomButton != null)
			{
				this.mQuickInRoomButton.onPressOn += this.OnPressQuickInRoom;
			}
		}

		/// <summary>
		/// Undoes SetEvent's popup, event and button subscriptions, then drops the quick join
		/// button reference, after which SetEnableQuickInRoomButton returns at once.
		/// </summary>
		public void RemoveEvent()
		{
			EventDelegate.Remove(this.mPlayStyleFilterInfo.mPopupList.onChange,
			                     new EventDelegate.Callback(this.OnUpdatePlayStyleSetting));
			EventDelegate.Remove(this.mMinLevelFilterInfo.mPopupList.onChange,
			                     new EventDelegate.Callback(this.OnUpdateMinLevelSetting));
			EventDelegate.Remove(this.mMinTotalFilterInfo.mPopupList.onChange,
			                     new EventDelegate.Callback(this.OnUpdateMinTotalSetting));
			EventDelegate.Remove(this.mPlayStyleFilterInfo.mPopupList.onChange,
			                     new EventDelegate.Callback(this.SetEnableQuickInRoomButton));
			EventDelegate.Remove(this.mMinLevelFilterInfo.mPopupList.onChange,
			                     new EventDelegate.Callback(this.SetEnableQuickInRoomButton));
			EventDelegate.Remove(this.mMinTotalFilterInfo.mPopupList.onChange,
			                     new EventDelegate.Callback(this.SetEnableQuickInRoomButton));
			this.mOnChangeQuestGenre -= this.SetEnableQuickInRoomButton;
			this.mOnChangeQuest -= this.SetEnableQuickInRoomButton;
			this.mOKButton.onPressOn -= this.OnPressOK;
			this.mCancelButton.onPressOn -= this.OnPressCancel;
			if(this.mSearchRoomButton != null)
			{
				this.mSearchRoomButton.onPressOn -= this.OnPressSearchRoom;
			}
			if(this.mQuickInRoomButton)
			{
				this.mQuickInRoomButton.onPressOn -= this.OnPressQuickInRoom;
			}

			this.mQuickInRoomButton = null;
		}

		private void SetEnableOKButton()
		{
			// OK is usable only for an empty keyword or one of exactly four characters: "" and
			// "1234" enable it, while "12" dims it.
			var enable = this.KeywordValue.Length == 0 || this.KeywordValue.Length == 4;
			this.mOKButton.isEnable = enable;
			this.mOKButton.isDim = !enable;

            // Stored as the room password whatever its length.
            RequestQuestRoomListInfo.mRequestInfo.mRoomPassword = this.KeywordValue;
		}

		private void SetEnableQuickInRoomButton()
		{
			// The quick join button is optional, so a dialog without one skips this check.
			if(this.mQuickInRoomButton == null)
			{
				return;
			}

			// Quick join is allowed only when all five filters hold a concrete choice.
			var enable = !this.IsSetAnyUnspecified();
			this.mQuickInRoomButton.isEnable = enable;
			this.mQuickInRoomButton.isDim = !enable;
		}

		/// <summary>
		/// Maps each item key through SysTextData; when the lookup returns the marker "[未設定]", the
		/// key itself is kept as the shown text. A new list is returned, and the input list is not
		/// changed.
		/// </summary>
		private System.Collections.Generic.List<string> GetLocalizePopupList(System.Collections.Generic.List<string> list)
		{
			var localizeList = new System.Collections.Generic.List<string>();
			foreach(var popupStr in list)
			{
				var localizeStr = DRAROTEC.SysTextData.GetText(popupStr);
				if(localizeStr == "[未設定]")
				{
					localizeList.Add(popupStr);
				}
				else
				{
					localizeList.Add(localizeStr);
				}
			}
			return localizeList;
		}

		private void SetPlayerDataPopupList()
		{
			// Finds the player's own entry in the home friend list; if it is missing, both popups
			// keep all their items.
			var playerData = Array.Find(SimParamManager.jsonHome.friendList,
			                            c => c.userId == SimParamManager.jsonPlayerData.userId);
			if(playerData == null)
			{
				return;
			}

			var minLevels = new System.Collections.Generic.List<int>();
			foreach(var item in this.mMinLevelFilterInfo.mPopupList.items)
			{
				int level = 0;
				if(int.TryParse(item,out level))
				{
					minLevels.Add(level);
				}
			}
			var limitMinLevels = new System.Collections.Generic.List<string>();
			// The first item is kept unparsed and in front; after it come only the numeric items
			// at or below the player's level, so ["any","10","20","30"] at level 25 becomes
			// ["any","10","20"]. Any other non-numeric item is dropped.
			limitMinLevels.Add(this.mMinLevelFilterInfo.mPopupList.items[0]);
			limitMinLevels.AddRange(minLevels.Where(c => c <= playerData.level)
			                        			 .ToList().ConvertAll(c => c.ToString()));
			this.mMinLevelFilterInfo.mPopupList.items = limitMinLevels;

			var minTotals = new System.Collections.Generic.List<int>();
			foreach(var item in this.mMinTotalFilterInfo.mPopupList.items)
			{
				int total = 0;
				if(int.TryParse(item,out total))
				{
					minTotals.Add(total);
				}
			}
			var limitMinTotals = new System.Collections.Generic.List<string>();
			limitMinTotals.Add(this.mMinTotalFilterInfo.mPopupList.items[0]);
			// Same trimming, this time against the hunter's total power.
			limitMinTotals.AddRange(minTotals.Where(c => c <= playerData.hunter.totalPower)
			                        .ToList().ConvertAll(c => c.ToString()));
			this.mMinTotalFilterInfo.mPopupList.items = limitMinTotals;
		}

		private bool IsSetAnyUnspecified()
		{
			// Compares against the localized unspecified text, so a filter counts as unset only
			// when it shows that exact string; the genre check uses the value with line breaks
			// stripped.
			string unspecifiedText = DRAROTEC.SysTextData.GetText("quest_filter_unspecified");
			if ( this.mPlayStyleFilterInfo.mPopupList.value == unspecifiedText ||
			     this.mMinLevelFilterInfo.mPopupList.value == unspecifiedText ||
			     this.mMinTotalFilterInfo.mPopupList.value == unspecifiedText ||
			     this.QuestGenreFilterValue == unspecifiedText ||
			     this.QuestFilterValue == unspecifiedText)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// These handlers only flag completion; the window adds its own handlers to the same
		/// buttons.
		/// </summary>
		private void OnPressOK(int buttonNo)
		{
			this.IsDone = true;
		}

		private void OnPressCancel(int buttonNo)
		{
			this.IsDone = true;
		}

		private void OnPressSearchRoom(int buttonNo)
		{
			this.IsDone = true;
		}
		
		private void OnPressQuickInRoom(int buttonNo)
		{
			this.IsDone = true;
		}

		private void OnUpdatePlayStyleSetting()
		{
			this.mPlayStyleFilterInfo.mLabel.text = this.mPlayStyleFilterInfo.mPopupList.value;
			// Stores the index rather than the shown text, so localization doesn't change the
			// request.
			RequestQuestRoomListInfo.mRequestInfo.mPlayStyle = this.PlayStyleFilterIndex;
		}

		private void OnUpdateMinLevelSetting()
		{
			this.mMinLevelFilterInfo.mLabel.text = this.mMinLevelFilterInfo.mPopupList.value;
			int num = 0;
            // A value that isn't an integer, such as the unspecified entry's text, stores 0 as the
            // minimum level.
            RequestQuestRoomListInfo.mRequestInfo.mMinLevel
				= int.TryParse(this.mMinLevelFilterInfo.mPopupList.value,out num)
				? num : 0;
		}

		private void OnUpdateMinTotalSetting()
		{
			this.mMinTotalFilterInfo.mLabel.text = this.mMinTotalFilterInfo.mPopupList.value;
			int num = 0;
            // Same rule for minimum total power: non-numeric text becomes 0.
            RequestQuestRoomListInfo.mRequestInfo.mMinTotalPower
				= int.TryParse(this.mMinTotalFilterInfo.mPopupList.value,out num)
				? num : 0;
		}
	}
}
