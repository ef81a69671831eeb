/*
 * Puts tutorial hint overlays on battle UI elements and removes them again: pointing arrows,
 * highlight areas, long-press hints and tap hints, plus a separate retire button. Each overlay
 * kind keeps its own 15-slot array indexed by the TutorialArrowTarget value, so there is at most
 * one instance per kind and target. A Show method returns early (or, for taps, refreshes the
 * sprite) when its slot is filled. Otherwise it loads its prefab on first use and instantiates it
 * under the UI object that getTarget_ picks for that target. Hide methods destroy and null one
 * slot, Clear methods sweep a whole array, and OnDestroy sweeps every array plus the retire
 * button.
 */
using UnityEngine;
using Simulation;
using DRAROTEC;

namespace Rpg.Battle
{
	public class TutorialArrowCtrl : MonoBehaviour
	{
		GameObject	prefabArray_;
		GameObject	prefabArea_;
		GameObject	prefabLongTap_;
		GameObject	prefabTap_;

		/// <summary>
		/// Slots are indexed by (int)TutorialArrowTarget, so every target passed in must convert to
		/// 0..14. A non-null slot means that overlay is currently shown.
		/// </summary>
		GameObject[] goArrays_ = new GameObject[ 15 ];
		GameObject[] goAreas_ = new GameObject[ 15 ];
		GameObject[] goLongTaps_ = new GameObject[ 15 ];
		GameObject[] goTaps_ = new GameObject[ 15 ];

		/// <summary>
		/// Per-axis factors that ShowArea multiplies into the area sprites' width and height. The z
		/// component is not read there.
		/// </summary>
		readonly Vector3 _sizeAreaButton = new Vector3( 2.08f, 2.08f, 1 );
		readonly Vector3 _sizeAreaSkill = new Vector3( 1.2f, 1.2f, 1.2f );


		/// <summary>
		/// Set by ShowRetire and nulled together with buttonCancel_ by HideRetire. A non-null value
		/// is what makes a second ShowRetire return early.
		/// </summary>
		GameObject goCancel_;
		SimUIButton buttonCancel_;
		GameObject	prefabCancel_;
		public void ShowRetire()
		{
			if( goCancel_ != null ){ return; }

			if( prefabCancel_ == null ){
				prefabCancel_ = SysResourceLoader.LoadImmediate( "Assets/Battle Assets/Interfaces/Prefabs/Tutorial/BtlTutorialCancel.prefab" ).prefab;
			}

			// Created on the Dialog panel at its top-left anchor rather than under a battle
			// button, so it does not go through getTarget_.
			goCancel_ = SysUIPanelManager.Instantiate2d( SysUIPanelId.Dialog, SysUIAnchorType.TopLeft, prefabCancel_ );
			buttonCancel_ = goCancel_.GetComponentInChildren< SimUIButton >();
			// The handler ignores the pressed index and loads the SimRoot scene, leaving the
			// battle.
			buttonCancel_.onPressOn += ( int i )=>{
				Application.LoadLevel( "SimRoot" );
				return;
			};

		}

		public void HideRetire()
		{			
			if( goCancel_ == null ){ return; }

			// Destroying the GameObject also destroys the child button, so both references are
			// cleared and a later ShowRetire builds a new instance.
			Destroy( goCancel_ );
			goCancel_ = null;
			buttonCancel_ = null;
		}


		//--------------------------------------------------------------------------------------------------
		/// 矢印表示
		//--------------------------------------------------------------------------------------------------
		public void Show( TutorialArrowTarget arrow )
		{
			//- すでに見えてるか
			if( goArrays_[ (int)arrow ] != null ){ return; }


			//- 矢印作成
			if( prefabArray_ == null ){
				prefabArray_ = SysResourceLoader.LoadImmediate( "Assets/Battle Assets/Interfaces/Prefabs/Tutorial/BtlTutorialArrow.prefab" ).prefab;
			}

			GameObject go = getTarget_( arrow );
			// Placed at local offset (0, 40, 0) relative to the target object.
			goArrays_[ (int)arrow ] = SysGameObjectExtension.InstantiateAsChild( prefabArray_, go.transform, new Vector3( 0, 40, 0 ) );
		}

		//--------------------------------------------------------------------------------------------------
		/// 矢印を非表示
		//--------------------------------------------------------------------------------------------------
		public void Hide( TutorialArrowTarget arrow )
		{
			int num = (int)arrow;

			//- 矢印が見えてなければ飛ばす
			if( goArrays_[ num ] == null ){ return; }


			//- 矢印削除
			Destroy( goArrays_[ num ] );
			// Nulling the slot right away lets Show recreate the arrow in the same frame, since
			// Unity's Destroy only takes effect at the end of the frame.
			goArrays_[ num ] = null;
		}

		//--------------------------------------------------------------------------------------------------
		/// 矢印を全削除
		//--------------------------------------------------------------------------------------------------
		public void Clear()
		{
			//- 一度裂けむ
			for( int i=0; i<goArrays_.Length; i++ ){
				if( goArrays_[i] != null  ){
					Destroy( goArrays_[i] );
					goArrays_[i] = null;
				}
			}
		}




		//--------------------------------------------------------------------------------------------------
		/// エリアを表示[ 動くので注意して使用 ]
		//--------------------------------------------------------------------------------------------------
		public void ShowArea( TutorialArrowTarget arrow )
		{
			//- すでに見えてるか
			if( goAreas_[ (int)arrow ] != null ){ return; }


			//- 矢印作成
			if( prefabArea_ == null ){
				prefabArea_ = SysResourceLoader.LoadImmediate( "Assets/Battle Assets/Interfaces/Prefabs/Tutorial/BtlTutorialArea.prefab" ).prefab;
			}

			GameObject go = getTarget_( arrow );
			// Unlike arrows, the area's local position comes from getAreaPosition_. It is zero
			// except for the Combo, Stun, Poison and Heart targets.
			goAreas_[ (int)arrow ] = SysGameObjectExtension.InstantiateAsChild( prefabArea_, go.transform, getAreaPosition_( arrow ) );

			Vector3 size = getAreaSize_( arrow );
			UISprite[] sprites = goAreas_[ (int)arrow ].GetComponentsInChildren< UISprite >();
			// Scales every sprite in the new instance by the target's factors and truncates to
			// int. A 100 x 100 sprite becomes 208 x 208 for Guard and 210 x 140 for Combo. The
			// base is each fresh instance's own size, so scaling happens once per instance.
			foreach( var sprite in sprites ){
				sprite.width = (int)( sprite.width * size.x );
				sprite.height = (int)( sprite.height * size.y );
			}

		}

		//--------------------------------------------------------------------------------------------------
		/// エリアを非表示
		//--------------------------------------------------------------------------------------------------
		public void HideArea( TutorialArrowTarget arrow )
		{
			int num = (int)arrow;
			
			//- エリアが見えてなければ飛ばす
			if( goAreas_[ num ] == null ){ return; }
			
			
			//- エリア削除
			Destroy( goAreas_[ num ] );
			goAreas_[ num ] = null;
		}
		
		//--------------------------------------------------------------------------------------------------
		/// エリアを全削除
		//--------------------------------------------------------------------------------------------------
		public void ClearArea()
		{
			//- 一度裂けむ
			for( int i=0; i<goAreas_.Length; i++ ){
				if( goAreas_[i] != null  ){
					Destroy( goAreas_[i] );
					goAreas_[i] = null;
				}
			}
		}




		//--------------------------------------------------------------------------------------------------
		/// ロング押し
		//--------------------------------------------------------------------------------------------------
		public void ShowLongTap( TutorialArrowTarget arrow )
		{
			//- すでに見えてるか
			if( goLongTaps_[ (int)arrow ] != null ){ return; }


			//- 矢印作成
			if( prefabLongTap_ == null ){
				prefabLongTap_ = SysResourceLoader.LoadImmediate( "Assets/Battle Assets/Interfaces/Prefabs/Tutorial/BtlTutorialInfo.prefab" ).prefab;
			}
			
			GameObject go = getTarget_( arrow );
			// Uses the same prefab asset as the tap hint but keeps its own cache and slot array.
			// It leaves the prefab's sprite name unchanged.
			goLongTaps_[ (int)arrow ] = SysGameObjectExtension.InstantiateAsChild( prefabLongTap_, go.transform );
		}
		
		//--------------------------------------------------------------------------------------------------
		/// ロング押しを非表示
		//--------------------------------------------------------------------------------------------------
		public void HideLongTap( TutorialArrowTarget arrow )
		{
			int num = (int)arrow;
			
			//- 矢印が見えてなければ飛ばす
			if( goLongTaps_[ num ] == null ){ return; }
			
			
			//- 矢印削除
			Destroy( goLongTaps_[ num ] );
			goLongTaps_[ num ] = null;
		}
		
		//--------------------------------------------------------------------------------------------------
		/// ロング押しを全削除
		//--------------------------------------------------------------------------------------------------
		public void ClearLongTap()
		{
			//- 一度裂けむ
			for( int i=0; i<goLongTaps_.Length; i++ ){
				if( goLongTaps_[i] != null  ){
					Destroy( goLongTaps_[i] );
					goLongTaps_[i] = null;
				}
			}
		}




		//--------------------------------------------------------------------------------------------------
		/// タップ表示
		//--------------------------------------------------------------------------------------------------
		public void ShowTap( TutorialArrowTarget arrow )
		{
			//- 矢印作成
			if( goTaps_[ (int)arrow ] != null ){
				// When the slot is already filled, the hint is kept and only its sprite name is
				// set again. Calling ShowTap twice therefore refreshes rather than duplicates.
				goTaps_[ (int)arrow ].GetComponentInChildren< UISprite >().spriteName = GetTapSpriteName( arrow );
				return;
			}
			
			if( prefabTap_ == null ){
				prefabTap_ = SysResourceLoader.LoadImmediate( "Assets/Battle Assets/Interfaces/Prefabs/Tutorial/BtlTutorialInfo.prefab" ).prefab;
			}
			
			GameObject go = getTarget_( arrow );
			goTaps_[ (int)arrow ] = SysGameObjectExtension.InstantiateAsChild( prefabTap_, go.transform );
			// New instances get the same sprite choice as the refresh path above.
			goTaps_[ (int)arrow ].GetComponentInChildren< UISprite >().spriteName = GetTapSpriteName( arrow );
		}
		
		//--------------------------------------------------------------------------------------------------
		/// タップを非表示
		//--------------------------------------------------------------------------------------------------
		public void HideTap( TutorialArrowTarget arrow )
		{
			int num = (int)arrow;
			
			//- 矢印が見えてなければ飛ばす
			if( goTaps_[ num ] == null ){ return; }
			
			
			//- 矢印削除
			Destroy( goTaps_[ num ] );
			goTaps_[ num ] = null;
		}
		
		//--------------------------------------------------------------------------------------------------
		/// 全削除
		//--------------------------------------------------------------------------------------------------
		public void ClearTap()
		{
			//- 一度裂けむ
			for( int i=0; i<goTaps_.Length; i++ ){
				if( goTaps_[i] != null  ){
					Destroy( goTaps_[i] );
					goTaps_[i] = null;
				}
			}
		}


		/// <summary>
		/// The three combo targets get their own sprites; every other target falls to the default
		/// push sprite.
		/// </summary>
		private string GetTapSpriteName( TutorialArrowTarget arrow )
		{
			switch( arrow ){
			case TutorialArrowTarget.AttackCombo:
				return "spr_info_hit";
			case TutorialArrowTarget.AttackCombo3:
				return "spr_info_three";
			case TutorialArrowTarget.AttackCombo5:
				return "spr_info_five";
			default:
				return "spr_info_push";
			}
		}



		//--------------------------------------------------------------------------------------------------
		/// 破棄する時
		//--------------------------------------------------------------------------------------------------
		void OnDestroy()
		{
			// Clears cached prefab references, then destroys the retire button and every overlay
			// still held in the four slot arrays.
			prefabArray_ = null;
			prefabCancel_ = null;
			prefabArea_ = null;

			HideRetire();
			Clear();
			ClearArea();
			ClearLongTap();
			ClearTap();
		}




		//--------------------------------------------------------------------------------------------------
		/// 矢印を出す場所をに取得する
		//--------------------------------------------------------------------------------------------------
		private GameObject getTarget_( TutorialArrowTarget arrow )
		{
			GameObject go = null;

			switch( arrow ){
			// Guard shares its case with default, so any target without its own case points at
			// guard button 1.
			case TutorialArrowTarget.Guard:		default:
				go = RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.Guard, 1 ).gameObject;
				break;
			// All three attack-combo targets and Attack01 point at attack button 1. Attack02 and
			// AttackSpecial use attack button 2, and GearBurst01 to 04 map to gear burst buttons 1
			// to 4 by number.
			case TutorialArrowTarget.Attack01:	case TutorialArrowTarget.AttackCombo:
			case TutorialArrowTarget.AttackCombo3:case TutorialArrowTarget.AttackCombo5:
				go = RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.Attack, 1 ).gameObject;
				break;
			case TutorialArrowTarget.Attack02:	case TutorialArrowTarget.AttackSpecial:
				go = RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.Attack, 2 ).gameObject;
				break;
			case TutorialArrowTarget.GearBurst01:
				go = RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.GearBurst, 1 ).gameObject;
				break;
			case TutorialArrowTarget.GearBurst02:
				go = RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.GearBurst, 2 ).gameObject;
				break;
			case TutorialArrowTarget.GearBurst03:
				go = RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.GearBurst, 3 ).gameObject;
				break;
			case TutorialArrowTarget.GearBurst04:
				go = RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.GearBurst, 4 ).gameObject;
				break;
			case TutorialArrowTarget.Combo:
				go = RpgUIManager.comboCtrl.goComboSet;
				break;
			case TutorialArrowTarget.Stun:
				go = RpgUIManager.stageInfo.goStunGauge;
				break;
			case TutorialArrowTarget.Poison:
				// Poison and Heart attach to the Main panel's center anchor, and getAreaPosition_
				// then shifts their areas away from that center.
				go = SysUIPanelManager.GetPanel( SysUIPanelId.Main ).GetAnchor( SysUIAnchorType.Center ).gameObject;
				break;
			case TutorialArrowTarget.Heart:
				go = SysUIPanelManager.GetPanel( SysUIPanelId.Main ).GetAnchor( SysUIAnchorType.Center ).gameObject;
				break;
			}
			return go;
		}
		
		//--------------------------------------------------------------------------------------------------
		/// エリアのサイズを取得する
		//--------------------------------------------------------------------------------------------------
		private Vector3 getAreaSize_( TutorialArrowTarget arrow )
		{
			switch( arrow ){
			// default shares this branch, so targets with no case here, such as the attack combos
			// and AttackSpecial, use the button-sized factor.
			case TutorialArrowTarget.Guard:		default:
			case TutorialArrowTarget.Attack01:
			case TutorialArrowTarget.Attack02:
				return _sizeAreaButton;

			case TutorialArrowTarget.GearBurst01:
			case TutorialArrowTarget.GearBurst02:
			case TutorialArrowTarget.GearBurst03:
			case TutorialArrowTarget.GearBurst04:
				return _sizeAreaSkill;
				
			case TutorialArrowTarget.Combo:
				// These factors keep a zero z, which ShowArea never reads.
				return new Vector3( 2.10f, 1.4f, 0 );

			case TutorialArrowTarget.Stun:
				return new Vector3( 2.9f, 0.6f, 0 );

			case TutorialArrowTarget.Poison:
				return new Vector3( 3.5f, 3.0f, 0 );

			case TutorialArrowTarget.Heart:
				return new Vector3( 3.1f, 2.8f, 0 );
			}
		}
		
		//--------------------------------------------------------------------------------------------------
		/// エリアの位置を取得する
		//--------------------------------------------------------------------------------------------------
		private Vector3 getAreaPosition_( TutorialArrowTarget arrow )
		{
			switch( arrow ){
				
			// Offsets in the target's local space. Combo moves the area 110 left and 145 down from
			// the combo set's origin.
			case TutorialArrowTarget.Combo:
				return new Vector3( -110, -145, 0 );
				
			case TutorialArrowTarget.Stun:
				return new Vector3( 8, 0, 0 );
				
			case TutorialArrowTarget.Poison:
				return new Vector3( 95, 165, 0 );
				
			case TutorialArrowTarget.Heart:
				return new Vector3( 140, -40, 0 );
			}

			// Every other target centers its area on the target's origin.
			return Vector3.zero;
		}
	}
}
