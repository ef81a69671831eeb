/*
 * Each frame, reads SimTouch and draws touch feedback on the System UI panel. A tap effect is
 * spawned at the touch point on every begin. A single slide effect follows the touch while any
 * finger or mouse button is down. Screen positions are converted to GUI coordinates through
 * SysCameraClip before placement. The slide object is created on demand and destroyed as soon as
 * touches stop or the singleton is destroyed.
 */
namespace Simulation
{
	using UnityEngine;
    using DRAROTEC;

	//========================================================================
	/// <summary>
	/// タッチエフェクト管理
	/// </summary>
	public class SimTouchEffect : SysSingletonBase<SimTouchEffect>
	{
		//------------------------------------------------------------
		// インスペクタ編集対象
		//------------------------------------------------------------
		[SerializeField]
		private GameObject	_goEffectTap;
		[SerializeField]
		private GameObject	_goEffectSlide;


		//------------------------------------------------------------
		// フィールド
		//------------------------------------------------------------
		private GameObject	goSlide_;
		
		//------------------------------------------------------------
		// メソッド
		//------------------------------------------------------------
        /// <summary>
        /// 更新
        /// </summary>
		private void Update()
		{
			// タップ
			if( SimTouch.isTouchBegin )
			{
				// 生成
				var go = SysUIPanelManager.Instantiate2d( DRAROTEC.SysUIPanelId.System,
					SysUIAnchorType.Center, _goEffectTap );
				
                // オブジェクト初期化
				Vector2 pos = SysSingletonBase<SysCameraClip>.instance.ScreenToGUIPos2(
					SimTouch.touchPosition, SysCameraClip.Side.Center );
				// Each tap creates its own object, and only the timed destroy five seconds later
				// removes it, so rapid taps overlap.
				go.transform.SetLocalPosition( pos.x, pos.y, 0 );

                // 削除予約
                GameObject.Destroy( go, 5.0f );
			}

			
			// スライド
			if( SimTouch.touchCount > 0 )
			{
				// 初回
				if( goSlide_ == null )
				{
					// Created only when none exists, so one slide object is reused across all
					// frames of a drag.
					goSlide_ = SysUIPanelManager.Instantiate2d( DRAROTEC.SysUIPanelId.System,
						SysUIAnchorType.Center, _goEffectSlide );
				}

				// オブジェクト初期化
				Vector2 pos = SysSingletonBase<SysCameraClip>.instance.ScreenToGUIPos2(
					SimTouch.touchPosition, SysCameraClip.Side.Center );
				goSlide_.transform.SetLocalPosition( pos.x, pos.y, 0 );
				goSlide_.SetActive( true );
			}
			else if( goSlide_ != null )
			{
				// Destroyed rather than hidden, so the next touch creates a fresh instance.
				GameObject.Destroy( goSlide_ );
                goSlide_ = null;
			}
		}

        /// <summary>
        /// 終了
        /// </summary>
        protected override void OnSingletonDestroy()
        {
            // Releases the slide object with the singleton, so it does not outlive the manager.
            if( goSlide_ != null )
            {
                GameObject.Destroy( goSlide_ );
                goSlide_ = null;
            }
        }
	}
}
