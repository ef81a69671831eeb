/*
 * Loads the quest room filter dialog prefabs, instantiates the one chosen by the WindowType given
 * to the constructor, and fills it from the values stored by SimQuestRoomFilterMemorize. cmdShow
 * and cmdHide play the window animation forward or backward and finish only once it stops.
 * cmdRelease and OnDestroy share Release to destroy the dialog and unload the requests.
 * FilterDialog is null until cmdCreate has finished its wait phase.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// 検索フィルタViewクラス.
	public class SimQuestRoomFilterView : SimPanelView
	{
		private enum CommandCreatePhase
		{
			LOAD_RESOURCE = 0,
			LOAD_WAIT,
		};

		private enum CommandShowPhase
		{
			SHOW = 0,
			END,
		}

		private enum CommandHidePhase
		{
			HIDE = 0,
			END,
		}

		// ロードパス関係.
		private const string LOAD_PREFAB_PATH = "Assets/Sim Assets/Interfaces/Prefabs/Quest/Filter/";	//! ロード時パス.
		private const string LOAD_PREFAB_EXTENSION = ".prefab";			//! ロード時拡張子.

		// UIの種類.
		public enum WindowType
		{
			SimQuestRoomFilterWindow = 0,
			SimQuestRoomFilterWindowFull,
			/// <summary>
			/// The entry names double as prefab file names, so renaming one changes which asset is
			/// loaded; SIZE_OF gives the count of 2.
			/// </summary>
			SIZE_OF
		};

		private SysResourceRequest[]	mResRequests;
		private SimQuestRoomFilterDialog	mFilterDialog;				// 検索フィルターダイアログ.
		private WindowType mWindowType;

		// コンストラクタ.
		public SimQuestRoomFilterView( WindowType type )
		{
			mWindowType = type;
		}

		// 作成コマンド.
		public override void cmdCreate(  )
		{
			switch ((CommandCreatePhase)phase)
			{
			case CommandCreatePhase.LOAD_RESOURCE:

				// プレハブロード.
				mResRequests = new SysResourceRequest[(int)WindowType.SIZE_OF];
				for( int i = 0; i < (int)WindowType.SIZE_OF; i++ )
				{
					// Builds each path from the enum name: index 1 gives LOAD_PREFAB_PATH +
					// "SimQuestRoomFilterWindowFull" + ".prefab". Both prefabs are requested even
					// though only one is instantiated.
					mResRequests[i] = SysResourceLoader.Load(LOAD_PREFAB_PATH + ((WindowType)i) + LOAD_PREFAB_EXTENSION, SysResourceLoadType.Async);
				}
				phase = (int)CommandCreatePhase.LOAD_WAIT;
				break;
			case CommandCreatePhase.LOAD_WAIT:
				
				for( int i = 0; i < (int)WindowType.SIZE_OF; i++ )
				{
					// Returns while any request is still loading, keeping the phase so the next
					// call checks again.
					if (!mResRequests[i].isDone)
					{
						return;
					}
				}
						
				GameObject createObj = SysUIPanelManager.Instantiate2d( 
					panelId,
					SysUIAnchorType.Center,
					mResRequests[(int)mWindowType].prefab);
						
				// The dialog must be assigned before LoadFilterInfo runs, since that method writes
				// into it.
				mFilterDialog = createObj.GetComponent<SimQuestRoomFilterDialog>();
						
				// フィルタリング情報があれば表示する.
				LoadFilterInfo();						
				Done();
				break;
			}
		}

		// 開始コマンド.
		public override void cmdShow()
		{
			switch ((CommandShowPhase)phase)
			{
			case CommandShowPhase.SHOW:
				
				base.ShowPanel();
				
				{
					UIPanel panel = SysUIPanelManager.GetPanel(panelId).panel;
					// Sets depth 100 and moves the panel to local z -1200 before the dialog is
					// activated and its open animation starts.
					panel.depth = 100;
					panel.transform.SetLocalPositionZ(-1200.0f);
				}
				mFilterDialog.gameObject.SetActive(true);
				mFilterDialog.Anime.PlayForward("common_window_01");

				phase = (int)CommandShowPhase.END;
				break;
			case CommandShowPhase.END:

				// アニメーションが終了するのを待つ.
				if( mFilterDialog.Anime.IsAnimating(
					"common_window_01") == true )
				{
					return;
				}
				Done();
				break;
			}
		}

		// 終了.
		public override void cmdHide()
		{
			switch ((CommandHidePhase)phase)
			{
			case CommandHidePhase.HIDE:
				
				// Plays the same animation in reverse to close; the END phase waits until it stops
				// before finishing.
				mFilterDialog.Anime.PlayReverse("common_window_01");
					
				phase = (int)CommandHidePhase.END;
				break;
			case CommandHidePhase.END:

				// アニメーションが終了するのを待つ.
				if( mFilterDialog.Anime.IsAnimating(
					"common_window_01") == true )
				{
					return;
				}
				Done();
				break;
			}
		}

		// リリースコマンド.
		public override void cmdRelease(  )
		{
			Release();
			Done();
		}

		// リソース破棄.
		protected override void OnDestroy()
		{
			Release();
			base.OnDestroy();
		}

		// 内部リソースの破棄.
		protected void Release()
		{
			if (mFilterDialog != null)
			{
				// Destroys the dialog's whole GameObject, then nulls the field so a second Release
				// skips it.
				Destroy(mFilterDialog.gameObject);
				mFilterDialog = null;
			}
				
			if( mResRequests != null )
			{
				for( int i = 0; i < (int)WindowType.SIZE_OF; i++ )
				{
					mResRequests[i].UnloadAsset();
				}
				mResRequests = null;
			}
		}

		// フィルタリング情報の読み込み.
		private void LoadFilterInfo()
		{
			SimQuestRoomFilterInfo loadedInfo = SimQuestRoomFilterMemorize.Load();
			
			mFilterDialog.KeywordValue		 = loadedInfo.mKeyword;
			mFilterDialog.PlayStyleFilterValue = loadedInfo.mPlayStyleName;
			mFilterDialog.PlayStyleFilterIndex = loadedInfo.mPlayStyleIndex;
			mFilterDialog.MinLevelFilterValue  = loadedInfo.mMinLevel;
			mFilterDialog.MinTotalFilterValue  = loadedInfo.mMinTotal;
			
			// An empty saved genre or quest name shows the unspecified text instead of a blank
			// field.
			mFilterDialog.QuestGenreFilterValue = ( (loadedInfo.mQuestGenreName == string.Empty) ? 
				SysTextData.GetText("quest_filter_unspecified") : loadedInfo.mQuestGenreName );
			
			mFilterDialog.QuestFilterValue = ( (loadedInfo.mQuestName == string.Empty) ? 
				SysTextData.GetText("quest_filter_unspecified") : loadedInfo.mQuestName );
		}
		
		//フィルタリング情報の初期化
		public void ResetFilterInfo()
		{
			mFilterDialog.KeywordValue = string.Empty;
			mFilterDialog.PlayStyleFilterValue = SysTextData.GetText("quest_filter_unspecified");
			mFilterDialog.MinLevelFilterValue = SysTextData.GetText("quest_filter_unspecified");
			mFilterDialog.MinTotalFilterValue = SysTextData.GetText("quest_filter_unspecified");
			mFilterDialog.QuestGenreFilterValue = SysTextData.GetText("quest_filter_unspecified");
			mFilterDialog.QuestFilterValue = SysTextData.GetText("quest_filter_unspecified");
			// Also clears the saved data, which resets the request info and the session flag as
			// well.
			SimQuestRoomFilterMemorize.Clear();
		}

		// 検索フィルターダイアログのプロパティ.
		public SimQuestRoomFilterDialog FilterDialog
		{
			get { return mFilterDialog; }
		}

	}	// SimQuestRoomFilterViewクラス.

}	// Simulation名前空間.
