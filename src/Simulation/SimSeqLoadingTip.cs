/*
 * Runs a tips screen as a sequence. Phase 0 starts async loads for both tips prefabs, and phase 1
 * waits until every request is done. It then instantiates the prefab matching the loading type,
 * filters tip data by timing (1 for Tips, 3 for License), shuffles it and shows the first entry.
 * Phase 2 advances to the next tip on each touch until SetFinish is called, then ends. Destroying
 * the sequence removes the instantiated panel and unloads both requests.
 */
using UnityEngine;

using System;
using System.Linq;

using DRAROTEC;


namespace Simulation
{
	/// <summary>
	/// ローディングTips表示シーケンス.
	/// </summary>
	public class SimSeqLoadingTip : SysSequenceBase
	{
		/// <summary>
		/// These values double as indices into ResourceNames and requests_, so both must stay in
		/// the same order; Num is the count.
		/// </summary>
		private enum	ResourceType{
			Tips = 0,		//タイトル読み込み
			License,		//ライセンスのみ読み込み
			Num,
		}
		string[]				ResourceNames = {
			"Assets/Common Assets/Interfaces/Prefabs/Loading/Common_Loading_Tips.prefab",			// 共通loading.tips.
			"Assets/Common Assets/Interfaces/Prefabs/Loading/Pending_Loading_Tips.prefab",			// 共通loading.tips.
		};
		SysResourceRequest[]	requests_		= null;
		SimLoadingTipsType		loadingType_;				//	タイトル or ゲーム
		GameObject				goTips_			= null;		//!< 生成したlodingオブジェクト.
		SimUILoadingTips		tips_			= null;		//!< tipsプレハブ.
		SimJsonTipsBaseData[]	tipsBaseDatas_	= null;		//!< シャッフルデータ.
		int						tipsIndex_;					//!< 表示TipsNo.
		bool					isFinish_		= false;

		/// <summary>
		///　コンストラクタ.
		/// </summary>
		public SimSeqLoadingTip( SimLoadingTipsType loadingType) : base()
		{
			loadingType_ = loadingType;
		}

		/// <summary>
		/// 終了のセット.
		/// </summary>
		public void SetFinish()
		{
			isFinish_ = true;
		}

	//====================================================================================
	// Private methods.
	//====================================================================================

		/// <summary>
		/// オブジェクト破棄.
		/// </summary>
		protected override void	OnDestroy()
		{
			if ( goTips_ != null ) {
				UnityEngine.Object.Destroy( goTips_ );
				goTips_ = null;
			}
			if(requests_ != null){
				foreach( SysResourceRequest request in requests_ ){
					// Runs after the panel is destroyed; requests_ is still null if the sequence
					// never reached phase 0.
					request.UnloadAsset();
				}
				requests_ = null;
			}
			base.OnDestroy();
		}

		/// <summary>
		/// シーケンス更新.
		/// </summary>
		protected override void	cmdEntry()
		{
			switch ( phase ) {
			//----------------------------.
			// プレハブの読み込み.
			case 0:
				// Both prefabs are requested whichever loading type is used.
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for ( int ii=0; ii<(int)ResourceType.Num; ii++ ){
					requests_[ii] = SysResourceLoader.Load( ResourceNames[ii], SysResourceLoadType.Async );
				}
				phase ++;
				// Falls straight through, so a request that is already complete is used in the
				// same frame.
				goto case 1;

			//--------------.
			// 中身の生成.
			case 1:
				for ( int ii=0; ii<(int)ResourceType.Num; ii++ ){
					if ( ! requests_[ii].isDone ) {
						// Returns without advancing phase, so this check repeats each frame until
						// all loads finish.
						return;
					}
				}
				// --- materialは触らないので、clone不要 ---.
				if( loadingType_ == SimLoadingTipsType.Tips){
					goTips_ = SysUIPanelManager.Instantiate2d( SysUIPanelId.Dialog, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Tips].prefab );
					tips_ = goTips_.GetComponent<SimUILoadingTips>();
					// --- シャッフルデータをビルン ---.
					tipsBaseDatas_ = SimParamManager.jsonGameBaseData.tipsBaseData.Where(p => p.timing == 1).ToArray();
				}else if( loadingType_ == SimLoadingTipsType.License){
					goTips_ = SysUIPanelManager.Instantiate2d( SysUIPanelId.Dialog, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.License].prefab );
					tips_ = goTips_.GetComponent<SimUILoadingTips>();
					// --- シャッフルデータをビルン ---.
					tipsBaseDatas_ = SimParamManager.jsonGameBaseData.tipsBaseData.Where(p => p.timing == 3).ToArray();
				}
				// --- 内容更新 ---.
				shuffleTips_();
				// Index 0 after shuffling shows a random first tip. If the type matched neither
				// branch, the data stays null and this returns without touching tips_.
				updateTips_(0);
				phase ++;
				break;

			//----------------------------.
			// Tipsの表示
			case 2:
				// --- タッチされたらTips遷移 ---.
				if( SimTouch.isTouchBegin ){
					// Passing -1 moves to the next entry, wrapping at the end of the array.
					updateTips_(-1);
				}
				if( ! isFinish_ ){

					break;
				}
				Done();
				break;
			}
		}


		/// <summary>
		/// 表示シャッフル処理.
		/// </summary>
		private void	shuffleTips_()
		{
			if ( tipsBaseDatas_ == null ) {
				return;
			}
			int length = tipsBaseDatas_.Length;
			System.Random rng = new System.Random();

			for ( int ii=0; ii < length; ++ii )
			{
				var random = rng.NextDouble();
				// Picks an index from ii to length-1 because NextDouble is below 1. With length 4
				// and ii 1, a draw of 0.6 gives 0.6×3+1 = 2.8, so index 2. Entries before ii are
				// never touched again, making this a Fisher–Yates shuffle.
				int random_index = (int)( random * ( length - ii ) + ii );
				if ( ii != random_index )
				{
					var tmp = tipsBaseDatas_[ii];
					tipsBaseDatas_[ii] = tipsBaseDatas_[random_index];
					tipsBaseDatas_[random_index] = tmp;
				}
			}

		}

		/// <summary>
		/// 表示内容更新処理.
		/// </summary>
		/// <param name="index">index</param>
		private void	updateTips_( int index = -1 )
		{
			if( tipsBaseDatas_ == null || tipsBaseDatas_.Length == 0 ){
				return;
			}
			int	next_index;
			// --- ゲームデータから参照 ---.
			if( index >= 0 ) {
				next_index = index;
			}
			else {
				// With 3 tips and current index 2, (2+1)%3 = 0 wraps back to the first tip.
				next_index = (tipsIndex_+1)%tipsBaseDatas_.Length;
			}
			tipsIndex_ = next_index;
			tips_.labelTitle.text = tipsBaseDatas_[tipsIndex_].title;
			tips_.labelTips.text = tipsBaseDatas_[tipsIndex_].text;
			tips_.texLoader.name = getTextureName_( loadingType_, tipsBaseDatas_[tipsIndex_].pictureId );
		}

		/// <summary>
		/// テクスチャ名取得.
		/// </summary>
		/// <param name="loadingType">ローディング画面タイプ.</param>
		/// <param name="pictureId">画像ID.</param>
		private string			getTextureName_( SimLoadingTipsType loadingType, int pictureId )
		{
			// Id 0 means no picture and yields an empty texture name.
			if(pictureId == 0){
				return string.Empty;
			}
			if( loadingType == SimLoadingTipsType.Tips){
				// The Tips type reads from the Tips folder, and every other type, including
				// License, uses Tips_tutorial. The id fills the {0:d4} placeholder as four
				// zero-padded digits.
				return "Assets/DLC/2DTextures/Tips/tips_{0:d4}.png".FormatString( pictureId );
			}
			return "Assets/DLC/2DTextures/Tips_tutorial/tips_tutorial_{0:d4}.png".FormatString( pictureId );

		}

	}
}	// Simulation.
