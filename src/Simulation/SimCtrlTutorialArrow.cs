/*
 * Shows a tutorial arrow prefab in one of two ways. cmdCreate loads it over frames and places it
 * on the dialog panel at an anchor and position. cmdCreateAsChild loads it in one step and places
 * it under a given transform. Both paths accept an optional extra rotation and apply the stored
 * display flag only after the object exists. Release, cmdDestroy and OnDestroy share release_,
 * which destroys the arrow and unloads the request.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
		/// <summary>
		/// チュートリアルの矢印描画
		/// </summary>
	public class SimCtrlTutorialArrow : SysCommandExecuter
	{
		private SysResourceRequest		resRequest_ = null;									// リソース読み込みリクエスト
		private GameObject				goResources_ = null;								// リソース
		private bool					isDisplay_ = false;									// 表示フラグ

		/// <summary>
		/// チュートリアルの矢印描画の表示
		/// </summary>
		/// 
		/// <returns></returns>
		public bool isDisplay {
			get {
				// False until an arrow object exists.
				return goResources_ != null ? isDisplay_ : false;
			} set {
				isDisplay_ = value;
				if( goResources_ != null ) {
					goResources_.SetActive( isDisplay_ );
				}
			}
		}

		public void Release()
		{
			release_();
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
					// If an arrow is already showing, this finishes without creating a second one.
					Done();
					return;
				}

				if( args.Length > 2 ) {
					// Arg 2 is the display flag; without it the arrow is shown.
					isDisplay_ = (bool)args[ 2 ];
				}
				else {
					isDisplay_ = true;
				}

				resRequest_ = SysResourceLoader.Load( "Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimTutorialArrow.prefab" ); 
				phase++;
				break;

			case 1:
				// リソース待機
				if( !resRequest_.isDone ) {
					// Polled each frame until the load completes.
					return;
				}

				// Args 0 and 1 are required here: the anchor type and the position on the dialog
				// panel.
				SysUIAnchorType anchortype = (SysUIAnchorType)args[ 0 ];
				Vector2 pos = (Vector2)args[ 1 ];


				goResources_ = SysUIPanelManager.Instantiate2d(
					SysUIPanelId.Dialog,
					anchortype,
					resRequest_.prefab,
					pos );

				if( args.Length > 3 ){
					Quaternion angle = (Quaternion)args[ 3 ];
					Quaternion rot = goResources_.transform.localRotation;
					// Adds arg 3's x, y and z components to the current rotation's x, y and z and
					// sets the sums as Euler angles.
					goResources_.transform.SetEulerAngles( rot.x + angle.x, rot.y + angle.y, rot.z + angle.z ) ;
				}

				isDisplay = isDisplay_;

				Done();
				break;
			}
		}

		/// <summary>
		/// Let's initialize it as a child object.
		/// </summary>
		/// <returns></returns>
		public void cmdCreateAsChild() {
			switch( phase ) {
			case 0:
				if( goResources_ != null ) {
					Done();
					return;
				}

				// Args: 0 is the parent, 1 an optional display flag, 2 an optional offset, 3 an
				// optional rotation.
				Transform parent = (Transform)args[ 0 ];

				if( args.Length > 1 ) {
					isDisplay_ = (bool)args[ 1 ];
				}
				else {
					isDisplay_ = true;
				}

				// Loads and reads the prefab in the same step, without waiting on isDone and
				// without storing the request in resRequest_.
				GameObject prefab = SysResourceLoader.Load( "Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimTutorialArrow.prefab" ).prefab; 
				goResources_ = prefab.InstantiateAsChild( parent );

				if( args.Length > 2 ){
					Vector2 pos = (Vector2)args[ 2 ];
					Vector3 add = goResources_.transform.localPosition;
					// The offset is added to x and y of the prefab's local position; z is kept.
					goResources_.transform.SetLocalPosition( add.x + pos.x, add.y + pos.y, add.z ) ;
				}

				if( args.Length > 3 ){
					Quaternion angle = (Quaternion)args[ 3 ];
					Quaternion rot = goResources_.transform.localRotation;
					goResources_.transform.SetEulerAngles( rot.x + angle.x, rot.y + angle.y, rot.z + angle.z ) ;
				}
				phase++;
				break;

			case 1:
				// The display flag is applied one phase after creation.
				isDisplay = isDisplay_;

				Done();
				break;
			}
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
				GameObject.Destroy( goResources_ );
				goResources_ = null;
			}

			if( resRequest_ != null ) {
				resRequest_.UnloadAsset();
				resRequest_ = null;
			}
		}
	}
}
