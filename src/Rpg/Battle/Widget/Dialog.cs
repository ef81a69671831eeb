/*
 * Base class for battle dialogs. Open loads a prefab by name from BattleResources and instantiates
 * it on a UI panel. If the prefab has a child Animation, Open plays it forward before setting
 * Opened and raising onOpened. Close plays the same animation in reverse and then sets Closed and
 * raises onClosed; without an animation, both steps happen at once. Dispose destroys the object
 * separately from closing.
 */
using UnityEngine;
using DRAROTEC;
using System;

namespace Rpg.Battle.Widget
{
    /*
     * ダイアログクラス
     */
    public class Dialog : MonoBehaviour
    {
        //----------------
		// プロパティ
		public event Action 	onOpened;
		public event Action 	onClosed;

        // 状態
        public Status	NowStatus { get; private set; }

        // アニメーション
        Animation		anim;

        void Awake() {
		}

        void OnDestroy() {
		}

		protected virtual void Start() {
			// Under a UI panel, adds a BoxCollider the size of the panel, offset by the parent's
			// local position and placed at z 1. The dialog must have a parent for this step.
			UIPanel panel = UIPanel.Find( transform );
			if ( panel != null )
			{
				Vector3 pos = transform.parent.localPosition;
				BoxCollider collider = gameObject.AddComponent<BoxCollider>();
				collider.center = new Vector3( -pos.x, -pos.y, 1.0f );
				collider.size = new Vector3( panel.width, panel.height, 0 );
			}
		}

		//----------------------
		// ダイアログを開く
		public static Dialog Open( string dialogName )
		{
			// Defaults to the Above panel with a centered anchor.
			return Open( dialogName, RpgUIManager.GetPanelId( RpgUIPanelId.Above ), SysUIAnchorType.Center);
		}

		//------------------------
		// ダイアログを開く
		//
		public static Dialog Open( string dialogName, SysUIPanelId panelId, SysUIAnchorType anchorType)
		{
            // prefab path の取得
            string path = Rpg.Battle.Data.BattleResources.CommonModelPath( dialogName );
			GameObject prefab = Rpg.Battle.Data.BattleResources.Instance.GetPrefab(path);
			if ( prefab != null)
			{
				// When the prefab has no Dialog component, the new instance is destroyed and null
				// is returned. A missing prefab also returns null.
				GameObject instance = SysUIPanelManager.Instantiate2d( panelId, anchorType, prefab );
				Dialog dialog = instance.GetComponent<Dialog>();
				if ( dialog != null )
				{
					dialog.anim = dialog.GetComponentInChildren<Animation>();
					if ( dialog.anim != null )
					{
						dialog.NowStatus = Status.Opening;
						ActiveAnimation activeAnim = ActiveAnimation.Play( dialog.anim, AnimationOrTween.Direction.Forward );
						// The callback clears itself before calling OnOpened, so it fires only
						// once.
						EventDelegate.Set( activeAnim.onFinished, () =>
						{
							activeAnim.onFinished.Clear();
							dialog.OnOpened();
						});
					}else
					{
						dialog.OnOpened();
					}
					return dialog;
				}else
				{
					UnityEngine.Object.Destroy( instance );
				}
			}
			return null;
		}

		//------------------------
		// アニメーションを再生
		//
		protected void PlayAnimation( GameObject go, AnimationOrTween.Direction direction = AnimationOrTween.Direction.Forward )
		{
			Animation anim = go.GetComponentInChildren<Animation>();
			if ( anim )
			{
				ActiveAnimation.Play( anim, direction );
			}
		}

		//---------------
		// 開ききった
		private void OnOpened()
		{
			NowStatus = Status.Opened;
			if ( onOpened != null ) onOpened();
		}

        //-----------------------
        // ダイアログを閉じる

        //オプションでdelegateを取り、
        // closedActionを受け付けることにする。
		
        public void Close(Action closedAction=null) {
			// Status values are ordered, so Close returns early while the dialog is Closing or
			// Closed, and a repeated Close does not add its closedAction. A dialog that is still
			// Opening can be closed.
			if ( NowStatus >= Status.Closing ) return;

			// 閉じきった時に呼ばれる機能
			if ( closedAction != null )
			{
				// closedAction is added to onClosed alongside any earlier subscribers.
				onClosed += closedAction;
			}

			if ( anim != null )
			{
				NowStatus = Status.Closing;
				ActiveAnimation activeAnim = ActiveAnimation.Play( anim, AnimationOrTween.Direction.Reverse );
				EventDelegate.Set( activeAnim.onFinished, () =>
				{
					activeAnim.onFinished.Clear();
					OnClosed();
				});
			}else
			{
				OnClosed();
			}
		}
		//--------------------
		// 閉じきった
		private void OnClosed()
		{
			NowStatus = Status.Closed;
			if ( onClosed != null ) onClosed();
		}

		
		//-------------------
		// ダイアログを解放する
		public void Dispose() {
			// Destroys the object at once whatever NowStatus is, and does not raise onClosed.
			UnityEngine.Object.Destroy( gameObject );
		}

        // ダイアログの状態
        public enum Status
        {
			Opening,
			Opened,
			Closing,
			Closed
		}

    }
}
