/*
 * Runs the quest genre selection step. It hands the genre list to a SimQuestGenreListSelectView
 * and lets that view build its cells; then cmdInput wires every cell button to OnClick and waits
 * for a result. Clicking a cell filters the quest list by that genre and returns a result that
 * moves on to a SimQuestListSelectWindow, passing the filter dialog along.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// クエストジャンル一覧ウィンドウクラス.
	public class SimQuestGenreListSelectWindow : SimWindowBase
	{
		private enum CommandCreatePhase
		{
			INIT = 0,
			DONE,
		}
		
		private enum CommandShowPhase
		{
			INIT = 0,
			DONE,
		}
		
		private enum CommandInputPhase
		{
			INIT = 0,
			INPUT_WAIT,
		}

		private SimQuestGenreListSelectView mView;									//! ウィンドウ.
		private SimWindowInputResult mInputResult;									//! 入力結果.
		private SimQuestRoomFilterDialog mFilterDialog;								//! フィルタをかける元になるダイアログ.
		private List<SimJsonQuestGenreList> mQuestGenreList = new List<SimJsonQuestGenreList>();
		private List<FilterQuestInfo> mFilterQuestInfoList = new List<FilterQuestInfo> ();
		
		// コンストラクタ.
		public SimQuestGenreListSelectWindow( List<SimJsonQuestGenreList> questGenreList, List<FilterQuestInfo> questList, 
			SimQuestRoomFilterDialog filterDialog )
		{
			// The lists are kept by reference, not copied; the same genre list later reaches the
			// view and its cells.
			mQuestGenreList = questGenreList;
			mFilterQuestInfoList = questList;
			mFilterDialog = filterDialog;
		}
		
		// 初期化.
		public override SimViewBase OnInitialize()
		{
			menuTitle = SysTextData.GetText("quest_filter_quest_genre_title");
			
			mView = new SimQuestGenreListSelectView();
			
			return mView;
		}
		
		//作成用コマンド
		public override void cmdCreate()
		{
			switch ((CommandCreatePhase)phase)
			{
			case CommandCreatePhase.INIT:
				
				// Must be set before the view's create command runs, since its cell-building phase
				// reads QuestGenreList.
				mView.QuestGenreList = mQuestGenreList;

				WaitCommand(mView, mView.cmdCreate);
				phase = (int)CommandCreatePhase.DONE;
				break;
			case CommandCreatePhase.DONE:
				
				Done();
				break;
			}
		}
		
		public override void cmdShow()
		{
			switch ((CommandShowPhase)phase)
			{
			case CommandShowPhase.INIT:
				
				//ティッカー出力
				SimUIManager.ticker.Setup( 10026 );
				
				SelfCommand(base.cmdShow, args[0]);
				phase = (int)CommandShowPhase.DONE;
				break;
			case CommandShowPhase.DONE:
				
				Done();
				break;
			}
		}
		// 入力.
		public override void cmdInput()
		{
			switch ((CommandInputPhase)phase)
			{
			case CommandInputPhase.INIT:
				
				// 入力初期化処理.
				mInputResult = null;
				AddCallback();
				
				SimUIManager.BeginAcceptButtonPress();

				phase = (int)CommandInputPhase.INPUT_WAIT;
				break;
			case CommandInputPhase.INPUT_WAIT:
				
				// 入力結果が返ってきたら終了する.
				if( mInputResult == null )
				{
					// If no cell was clicked, a result posted through SimUIManager.inputResult
					// also ends the wait.
					mInputResult = SimUIManager.inputResult;
					if( mInputResult == null )
					{
						return;
					}
				}
				
				// Callbacks are removed before finishing, so the cells stop calling OnClick on
				// this window.
				RemoveCallback();
				
				SimUIManager.EndAcceptButtonPress();
				
				Done(mInputResult);
				break;
			}
		}

		// ボタンにコールバックを登録するメソッド.
		private void AddCallback()
		{
			//セルの数分を回してコールバックを登録する
			int i = 0;
			foreach( SimQuestGenreListSelectCellBar cell in mView.CellQuestGenreList )
			{
				// buttonNo is the cell's position in CellQuestGenreList (0 to at most 5), not the
				// genre index; OnClick maps it back through the cell.
				cell.CellButton.buttonNo = i;
				cell.CellButton.onClick += new System.Action<int>(OnClick);
				++i;
			}
		}
		
		//ボタンのコールバックを破棄するメソッド.
		private void RemoveCallback()
		{
			foreach( SimQuestGenreListSelectCellBar cell in mView.CellQuestGenreList )
			{
				cell.CellButton.onClick -= OnClick;
			}
		}
		
		// ボタンが押された時の処理.
		private void OnClick(int buttonNo)
		{
			// The genre comes from the clicked cell's current listIndex, so a recycled cell
			// reports the genre it currently shows. Its name is then turned into a genre ID, which
			// is used to filter mFilterQuestInfoList.
			string genreName = mView.CellQuestGenreList[buttonNo].QuestGenre.genreName;
			List<FilterQuestInfo> filterQuestList = SimQuestUtil.GetFilterQuestGenreList(mFilterQuestInfoList, 
				SimQuestUtil.GetFilterQuestGenreID(mQuestGenreList, genreName));

			mInputResult = new SimWindowInputResult();
			mInputResult.changeType = SimWindowChangeType.Next;
			mInputResult.nextWindow = new SimQuestListSelectWindow(genreName, filterQuestList, mFilterDialog);
		}
		
	}	// SimQuestGenreListSelectWindowクラス.
	
}	// Simulation名前空間.
