/*
 * Builds and runs the victory result screen. Create instantiates the root prefab. Its Awake then
 * loads four more prefabs into UI panels: the hunter placement slots, the title, the detail panel
 * and the dialog. Every one of them except the placement view starts hidden, and Awake also starts
 * the victory BGM. Callers place hunters by rank, reveal the title and detail together with
 * ShowDetail, and show or hide the dialog with the hunter list. OnDestroy destroys the four views,
 * because they are separate objects created in Awake.
 */
using System;
using UnityEngine;

using DRAROTEC;

using Rpg.Battle.Data;

namespace Rpg.Battle
{
    /// <summary>
    /// 戦闘成功画面
    /// </summary>
    public class ResultSuccessView : MonoBehaviour
    {
        #region フィールド

        #region View参照
        private ResultSuccessPositionView		positionView;		// ハンターの配置用
        private ResultSuccessTitleView			titleView;			// タイトル
        private ResultSuccessDetailView			detailView;			// 詳細
		private ResultSuccessDialogView			dialogView;			// ダイアログ
        #endregion

        #endregion

        #region プロパティ

        /// <summary>
        /// 詳細View
        /// </summary>
        public ResultSuccessDetailView DetailView { get { return detailView; } }

		/// <summary>
		/// ダイアログView
		/// </summary>
		public ResultSuccessDialogView DialogView { get { return dialogView; } }
		#endregion

        #region メソッド

        #region MonoBehaviour methods(override)
        private void Awake()
        {
            //---ハンター配置View
            string path  = BattleResources.CommonModelPath( "ResultSuccessPosition" );
            var request  = SysResourceLoader.Load(path, SysResourceLoadType.Async);
            // The placement view stays active from the start, so hunters can be placed before the
            // title and detail appear.
            GameObject obj  = SysUIPanelManager.Instantiate2d( SysUIPanelId.Main, SysUIAnchorType.Center, request.prefab);
			positionView	= obj.GetComponent<ResultSuccessPositionView>();

            //---タイトルView
            path    = BattleResources.CommonModelPath("ResultSuccessTitle");
            request = SysResourceLoader.Load(path, SysResourceLoadType.Async);
            obj     = SysUIPanelManager.Instantiate2d( SysUIPanelId.Main, SysUIAnchorType.Top, request.prefab);
            obj.SetActive( false );
			titleView       = obj.GetComponent<ResultSuccessTitleView>();

			//---詳細View
            path    = BattleResources.CommonModelPath( "ResultSuccessDetail" );
            request = SysResourceLoader.Load(path, SysResourceLoadType.Async);
            obj     = SysUIPanelManager.Instantiate2d( SysUIPanelId.Main, SysUIAnchorType.Bottom, request.prefab);
			obj.SetActive( false );
            detailView      = obj.GetComponent<ResultSuccessDetailView>();

			//---ダイアログ
            path    = BattleResources.CommonModelPath( "ResultSuccessDialog" );
            request = SysResourceLoader.Load(path, SysResourceLoadType.Async);
            // Unlike the other three views, the dialog goes to the Dialog panel instead of Main.
            obj     = SysUIPanelManager.Instantiate2d( SysUIPanelId.Dialog, SysUIAnchorType.Center, request.prefab);
			obj.SetActive( false );
            dialogView      = obj.GetComponent<ResultSuccessDialogView>();

			//---BGM
			SysAudioPlayer.PlayBGM( "se_battle_victory01" );

        }

        private void OnDestroy()
        {
			// Each reference is set to null after Destroy, so DetailView and DialogView stop
			// returning views that have been torn down.
			if( positionView != null )
			{
				Destroy( positionView.gameObject );
				positionView = null;
			}
			
            if (titleView != null)
            {
                Destroy(titleView.gameObject);
                titleView = null;
            }
            if (detailView != null)
            {
                Destroy(detailView.gameObject);
                detailView = null;
            }
			if( dialogView != null ){
				Destroy(dialogView.gameObject);
				dialogView = null;
			}
        }
        #endregion

		/// <summary>
		/// rankId is used both as the placement slot index and as the rank passed to the detail
		/// view; a slot index out of range is ignored by the position view but still reaches
		/// UpdateRankInfo.
		/// </summary>
		public void PlaceHunter( int rankId, Hunter hunter )
		{
            if (positionView != null)
            {
                positionView.PlaceHunter( rankId, hunter.View );
            }
            if (detailView != null)
            {
                detailView.UpdateRankInfo( rankId, hunter );
            }
		}
		
        /// <summary>
        /// 詳細表示
        /// </summary>
        public void ShowDetail()
        {
			if( titleView != null )
			{
				titleView.gameObject.SetActive( true );
			}
			if( detailView != null )
			{
				detailView.gameObject.SetActive( true );
			}
        }

		/// <summary>
		/// ダイアログ表示
		/// </summary>
		public void ShowDialog( Hunter[] hunter )
		{
			// The cells are re-enabled before they are filled, because HideDialog deactivates them
			// along with the root; with no dialogView this method does nothing.
			if( dialogView != null )
			{
				dialogView.gameObject.SetActive( true );
				dialogView.ShowDialogCell();
				dialogView.SetHunterList( hunter );
			}
		}

		public void HideDialog()
		{
			if( dialogView != null )
			{
				// Both the root and each cell are deactivated, so ShowDialog has to reactivate
				// both.
				dialogView.gameObject.SetActive( false );
				dialogView.HideDialogCell();
			}
		}
		#endregion

		/// <summary>
		/// Returns null when the ResultSuccess prefab fails to load; otherwise returns the
		/// ResultSuccessView component on the new instance.
		/// </summary>
		public static ResultSuccessView Create()
		{	
			//ロードから生成
			ResultSuccessView obj	= null;
			string path          	= BattleResources.CommonModelPath( "ResultSuccess" );
			var prefab            	= SysResourceLoader.Load( path, SysResourceLoadType.Async );
			if( prefab.prefab != null )
			{
				var battleView   	= UnityEngine.Object.Instantiate( prefab.prefab ) as GameObject;
				obj                	= battleView.GetComponent<ResultSuccessView>();
			}
			return obj;
		}
	}
}
