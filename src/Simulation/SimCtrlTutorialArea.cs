/*
 * Builds and positions tutorial highlight areas under saved parents. cmdCreate loads the area
 * prefab over several frames and keeps it in goResources_. setSave records up to five slots, each
 * with a parent, a size and an offset. SetupArea and AddArea instantiate the prefab under a slot's
 * parent, size its sprite and shift it, and AeraDisplay toggles one instance. The area methods
 * return early until cmdCreate has finished, so it must run first.
 */
using UnityEngine;
using System.Collections.Generic;

using DRAROTEC;

namespace Simulation
{
		// ====================================
		// 【branch】SimCtrlTutorialArea
		// ------------------------------------
		// チュートリアルのエリア描画
		// ====================================
	public class SimCtrlTutorialArea : SysCommandExecuter
	{
		private SysResourceRequest		resRequest_ = null;									// リソース読み込みリクエスト
		private GameObject				goResources_ = null;								// リソース
		private List<GameObject>		areaObject_ = new List<GameObject>();				// 生成オブジェクト格納先
		private bool					isDisplay_ = false;									// 表示フラグ

		/// <summary>
		/// These slot tables share one idx and hold five entries each, so idx must be 0 to 4.
		/// </summary>
		private Transform[] saveTransform_ = new Transform[ 5 ];
		private int[] 		saveWidth_ = new int[ 5 ];
		private int[] 		saveHeight_ = new int[ 5 ];
		private Vector2[] saveVec_ = new Vector2[ 5 ];

		/// <summary>
		/// チュートリアルのエリア描画
		/// </summary>
		/// 
		/// <returns></returns>
		public bool isDisplay {
			get {
				// Reports false until the prefab has loaded, whatever flag was stored.
				return goResources_ != null ? isDisplay_ : false;
			} set {
				// The flag is kept even before loading, so cmdCreate can apply it once
				// goResources_ is set.
				isDisplay_ = value;
				if( goResources_ != null ) {
					goResources_.SetActive( isDisplay_ );
				}
			}
		}

		/// <summary>
		/// inits this instance.
		/// </summary>
		/// <returns></returns>
		public void cmdCreate()
		{
			switch( phase ) {
			case 0:

				// すでに出した場合は何もしない
				if( goResources_ != null ) {
					// A second create command finishes at once and keeps the first load.
					Done();
					return;
				}

				if( args.Length > 2 ) {
					isDisplay_ = (bool)args[ 1 ];
				}
				else {
					isDisplay_ = true;
				}

				resRequest_ = SysResourceLoader.Load( "Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimTutorialArea.prefab" ); 
				phase++;
				break;

			case 1:
				// リソース待機
				if( !resRequest_.isDone ) {
					// Returns without advancing phase, so the command is polled again until the
					// load completes.
					return;
				}

				goResources_ = resRequest_.prefab;

                // Goes through the property so the stored flag is applied to the loaded object.
                isDisplay = isDisplay_;

				Done();
				break;
			}
		}

		public void setSave( int idx, Transform trans, int width, int height, Vector2 vec ){
			saveTransform_[ idx ] = trans;
			saveWidth_[ idx ] = width;
			saveHeight_[ idx ] = height;
			saveVec_[ idx ] = vec;
			// Recording a slot also turns display on.
			isDisplay = true;
		}

		public void SetupArea( int idx ){

            // リソースチェック
			if( goResources_ == null ) {
				return;
			}

			// Resets the list so the new area becomes element 0; earlier instances are destroyed
			// and dropped from the list.
			if( areaObject_ != null ){
				foreach( var obj in areaObject_ ) {
					GameObject.Destroy( obj );
				}
				areaObject_.Clear();
				areaObject_ = new List<GameObject>();
			}
			else if( areaObject_ == null ){
				areaObject_ = new List<GameObject>();
			}

            // The list was just reset, so the new instance always sits at index 0.
            areaObject_.Add( goResources_.InstantiateAsChild( saveTransform_[ idx ] ) );
			areaObject_[0].GetComponent<SimUITutorialArea>().areaSprite.SetDimensions( saveWidth_[ idx ], saveHeight_[ idx ] );

			// A zero offset keeps the prefab's local position; otherwise x and y are shifted, e.g.
			// (10, 20) plus (5, -3) gives (15, 17).
			if( saveVec_[ idx ] != Vector2.zero ){
				Vector3 pos = areaObject_[0].transform.localPosition;
				areaObject_[0].transform.SetLocalPosition( pos.x + saveVec_[ idx ].x, pos.y + saveVec_[ idx ].y );
			}
		}

		public void AddArea( int idx ){

            // リソースチェック
			if( goResources_ == null ) {
				return;
			}

			// Appends without clearing, then reads the new object back at index idx. It is found
			// there only when the list already held exactly idx objects, e.g. SetupArea(0), then
			// AddArea(1), then AddArea(2).
			areaObject_.Add( goResources_.InstantiateAsChild( saveTransform_[ idx ] ) );
			areaObject_[ idx ].GetComponent<SimUITutorialArea>().areaSprite.SetDimensions( saveWidth_[ idx ], saveHeight_[ idx ] );

			if( saveVec_[ idx ] != Vector2.zero ){
				Vector3 pos = areaObject_[ idx ].transform.localPosition;
				areaObject_[ idx ].transform.SetLocalPosition( pos.x + saveVec_[ idx ].x, pos.y + saveVec_[ idx ].y );
			}
		}

		public void AeraDisplay( int idx, bool value ){

            // リソースチェック
			if( goResources_ == null ) {
				return;
			}

			// idx is a list position; it matches the slot index only when areas were added in
			// order.
			areaObject_[ idx ].gameObject.SetActive( value );

		}
			
		/// <summary>
		/// Destroy this instance.
		/// </summary>
		public void cmdDestroy()
		{
			release_();

			Done();
		}

		/// <summary>
		/// Destructor. 
		/// </summary>
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		/// <summary>
		/// Release a resources.
		/// </summary>
		private void release_()
		{
			if( goResources_ != null ) {
				goResources_ = null;
			}

			if( areaObject_ != null ) {
				foreach( var obj in areaObject_ ) {
					GameObject.Destroy( obj.gameObject );
				}
				areaObject_.Clear();
				// The list is nulled; SetupArea creates a fresh one if called afterward.
				areaObject_ = null;
			}

			if( resRequest_ != null ) {
				resRequest_.UnloadAsset();
				resRequest_ = null;
			}
		}
	}
}
