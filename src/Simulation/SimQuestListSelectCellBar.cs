/*
 * Shows one quest name in a reusable scroll cell and exposes its button. It stores the full
 * FilterQuestInfo list, so WrapSetup can relabel it for a new listIndex and QuestID can read the
 * quest ID at the current index.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// クエスト一覧セル部品クラス.
	public class SimQuestListSelectCellBar : SimUICell
	{
		// ラベルのコンポーネント.
		[SerializeField]
		private UILabel mQuestName;
		
		// [決定]ボタン.
		[SerializeField]
		private SimUIButton mButton;
		
		/// <summary>
		/// Empty until the list overload of Setup runs, so QuestID and WrapSetup need that call
		/// first.
		/// </summary>
		private List<FilterQuestInfo> mQuestDataList = new List<FilterQuestInfo>();

		// Button getter.
		public SimUIButton CellButton
		{
			get { return mButton; }
		}
		
		public int QuestID
		{
			get { return mQuestDataList[this.listIndex].mFilterQuestData.questId; }
		}
		// 渡された情報で詳細情報をセットする.
		public void Setup( List<FilterQuestInfo> questDataList, int cellNo, int listIndex )
		{
			this.mQuestDataList = questDataList;
			this.listIndex = listIndex;
			this.Setup( questDataList[this.listIndex], cellNo, listIndex );
		}
		
		public void Setup( FilterQuestInfo questData, int cellNo, int listIndex )
		{
			this.listIndex = listIndex;

			// 部品に内容をセットする.
			mQuestName.text = questData.mQuestName;
		}
		
		// オーバーライドしているので元の処理も呼び出しておく.
		public override void WrapSetup(int cellNo, int listIndex)
		{
			base.WrapSetup(cellNo, listIndex);
			Setup(mQuestDataList[listIndex], cellNo, listIndex);
		}
		
	}	// SimQuestListSelectCellBarクラス.
	
}	// Simulation名前空間.
