/*
 * Shows one quest genre name in a reusable scroll cell and exposes its button. The cell keeps a
 * reference to the whole genre list, so when WrapSetup rebinds it to another listIndex it can
 * relabel itself and report the matching genre.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// クエストジャンル一覧セル部品クラス.
	public class SimQuestGenreListSelectCellBar : SimUICell
	{
		// ラベルのコンポーネント.
		[SerializeField]
		private UILabel mQuestGenreName;
		
		// [決定]ボタン.
		[SerializeField]
		private SimUIButton mButton;
		
		/// <summary>
		/// Holds the list passed to the list overload of Setup and is empty until then, so
		/// QuestGenre and WrapSetup need that overload to run first.
		/// </summary>
		private List<SimJsonQuestGenreList> mQuestGenreList = new List<SimJsonQuestGenreList>();

		// Button getter.
		public SimUIButton CellButton
		{
			get { return mButton; }
		}
		
		public SimJsonQuestGenreList QuestGenre
		{
			get { return mQuestGenreList[this.listIndex]; }
		}

		// 渡された情報で詳細情報をセットする.
		public void Setup( List<SimJsonQuestGenreList> questGenreDataList, int cellNo, int listIndex )
		{
			this.mQuestGenreList = questGenreDataList;
			this.listIndex = listIndex;
			this.Setup( questGenreDataList[listIndex].genreName, cellNo, listIndex );
		}
		
		public void Setup( string questGenreData, int cellNo, int listIndex )
		{
			this.listIndex = listIndex;

			// 部品に内容をセットする.
			mQuestGenreName.text = questGenreData;
		}
		
		// オーバーライドしているので元の処理も呼び出しておく.
		public override void WrapSetup(int cellNo, int listIndex)
		{
			base.WrapSetup(cellNo, listIndex);
			Setup(mQuestGenreList[listIndex].genreName, cellNo, listIndex);
		}
		
	}	// SimQuestGenreListSelectCellBarクラス.
	
}	// Simulation名前空間.
