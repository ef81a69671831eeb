/*
 * Shows a titled message dialog with regular buttons and optional data-choice buttons, and returns
 * the pressed button's SimFacebookDialogResult value through Done. Every instance joins a static
 * queue when constructed and leaves it on destroy. All queued instances load their prefabs at
 * once, but only the head of the queue builds and shows its dialog, so several dialogs appear one
 * at a time in construction order. The queue also handles raycast priority: it is pushed when the
 * first dialog joins an empty queue, and when the head leaves it is popped and pushed again for
 * the new head if any remain. onReadyDialog, if set, receives the component after Setup and before
 * the open animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// None (0) means nothing has been pressed yet and is the value phase 3 polls against; any
    /// other value closes the dialog.
    /// </summary>
    public class SimFacebookDialogResult
    {
        public const int None = 0;
        public const int No = 1;
        public const int Yes = 2;
        public const int OldData = 3;
        public const int NowData = 4;
    }

    /// @brief ダイアログ.
    public class SimSeqFacebookDialog : SysSequenceBase
    {
        /// @brief リソースタイプ
        private enum ResourceType
        {
            Dialog,
            Button,
            DataButton,

            Num,
        };

        /// <summary>
        /// Indexed by ResourceType, so the order here must match the enum.
        /// </summary>
        private string[] ResourceNames = new string[] {
            // Dialog.
            "Assets/Common Assets/Interfaces/Prefabs/Dialog/SimFacebookDialog.prefab",
            // Button.
            "Assets/Common Assets/Interfaces/Prefabs/Dialog/SimDialogButton.prefab",
            // DataButton.
            "Assets/Common Assets/Interfaces/Prefabs/Dialog/SimFacebookDialogButton.prefab",
        };

        /// @brief ダイアログリソースリスト
        private SysResourceRequest[] mRequests;

        /// @brief ダイアログプレハブ
        private GameObject mGoDialog;

        /// @brief ダイアログスクリプト
        public System.Action<SimUIFacebookDialog> onReadyDialog;
        private SimUIFacebookDialog mDialog;

        /// @brief ダイアログ結果
        private int mResult;

        /// @brief ダイアログタイトル
        private string mTitle;

        /// @brief ダイアログメッセージ
        private string mMessage;

        /// @brief ネットワークデータボタン情報.
        private SimFacebookDialogButtonInfo[] mFacebookDataButtons;

        /// @brief ダイアログボタン情報
        private SimDialogButtonInfo[] mButtons;

        /// @brief 展開アニメーションクラス
        private ActiveAnimation mActiveAnimation;

        /// @brief ダイアログが出ているパネルのID
        private SysUIPanelId mPanelId = SysUIPanelId.Dialog;

        /// <summary>
        /// Both button arrays are stored as given, null included, and handed to Setup in phase 1.
        /// </summary>
        public SimSeqFacebookDialog(string title, string message, SimDialogButtonInfo[] button = null, SimFacebookDialogButtonInfo[] facebookDataButton = null)
            : base()
        {
            initialize_(title, message, button, facebookDataButton);
        }

        /// @brief ダイアログリスト
        private static List<SimSeqFacebookDialog> mDialogs = new List<SimSeqFacebookDialog>();

        private void initialize_(string title, string message, SimDialogButtonInfo[] button, SimFacebookDialogButtonInfo[] facebookDataButton)
        {
            mTitle = title;
            mMessage = message;
            mButtons = button;
            mFacebookDataButtons = facebookDataButton;

            // Queue position is fixed here, at construction, not when the sequence starts running.
            addDialogList_(this);
        }

        protected override void OnDestroy()
        {
            release_();
            // The instance leaves the queue only here, so the next queued dialog can show only
            // after this one is destroyed.
            removeDialogList_(this);
        }

        protected override void cmdEntry()
        {
            switch (phase)
            {
                case 0:
                    {
                        // アセット読み込み開始
                        mRequests = new SysResourceRequest[(int)ResourceType.Num];
                        for (int i = 0; i < (int)ResourceType.Num; i++)
                        {
                            mRequests[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
                        }

                        ++phase;
                        break;
                    }
                case 1:
                    {
                        // アセット読み込み完了を待ちます
                        for (int i = 0; i < (int)ResourceType.Num; i++)
                        {
                            if (mRequests[i].isDone == false)
                            {
                                return;
                            }
                        }

                        // Instances that are not at the head keep returning here with their assets
                        // loaded. Example: A and B are constructed in that order; B waits here
                        // until A's OnDestroy removes A from the queue.
                        if (mDialogs[0] != this)
                        {
                            return;
                        }

                        SysUIPanel panel = SysUIPanelManager.GetPanel(mPanelId);

                        // ダイアログのプレハブとスクリプトを生成
                        mGoDialog = SysUIPanelManager.Instantiate2d(mPanelId, SysUIAnchorType.Center, mRequests[(int)ResourceType.Dialog].prefab);
                        mDialog = mGoDialog.GetComponent<SimUIFacebookDialog>();

                        // ダイアログにボタン型プレハブを登録
                        mDialog.Setup(mMessage, mButtons, mRequests[(int)ResourceType.Button].prefab, mFacebookDataButtons, mRequests[(int)ResourceType.DataButton].prefab, panel.panel.depth + 1);
                        mDialog.SetTitle(mTitle);

                        // Lets the caller adjust the built dialog before it opens.
                        if (onReadyDialog != null)
                        {
                            onReadyDialog(mDialog);
                        }

                        // ダイアログを展開する
                        mActiveAnimation = ActiveAnimation.Play(mDialog.animation, "common_window_01", AnimationOrTween.Direction.Forward);
                        ++phase;
                        break;
                    }
                case 2:
                    {
                        // アニメーション完了待ち.
                        if (mActiveAnimation.isPlaying == true)
                        {
                            break;
                        }
                        // ダイアログにイベントハンドラを登録
                        mDialog.BeginAcceptButtonPress();
                        ++phase;
                        break;
                    }
                case 3:
                    {
                        // ボタンが押されるまで待つ
                        if (mDialog.result == SimFacebookDialogResult.None)
                        {
                            break;
                        }
                        // ダイアログの処理結果を覚えておく
                        mResult = mDialog.result;

                        // ボタン押下の受付を終了する
                        mDialog.EndAcceptButtonPress();

                        // ダイアログを閉じる
                        mActiveAnimation = ActiveAnimation.Play(mDialog.animation, "common_window_01", AnimationOrTween.Direction.Reverse);
                        ++phase;
                        break;
                    }
                case 4:
                    {
                        // ダイアログを閉じるアニメーションの完了待ち
                        if (mActiveAnimation.isPlaying == true)
                        {
                            break;
                        }
                        // すべてのリソースを解放する
                        release_();

                        // ダイアログの戻り値を返す
                        Done(mResult);
                        break;
                    }
            }
        }

        /// @brief リソースを開放する.
        private void release_()
        {
            // ダイアログを破棄
            if (mGoDialog != null)
            {
                GameObject.Destroy(mGoDialog);
                mGoDialog = null;
            }
            mDialog = null;

            // リソースを開放
            if (mRequests != null)
            {
                foreach (SysResourceRequest request in mRequests)
                {
                    request.UnloadAsset();
                }
                mRequests = null;
            }
        }

        /// @brief ダイアログをリストに加える.
        private void addDialogList_(SimSeqFacebookDialog dialog)
        {
            // Only the first dialog in an empty queue pushes priority; later ones rely on the
            // head's push.
            if (mDialogs.Count == 0)
            {
                // リストが空なので優先順位をあげる
                SysUIPanelManager.PushRaycastPriority(SysLayerUtil.LayerIdFromPanelId(dialog.mPanelId));
            }
            mDialogs.Add(dialog);
        }

        /// @brief ダイアログをリストから外す.
        private void removeDialogList_(SimSeqFacebookDialog dialog)
        {
            // Empty queue: nothing to remove and no priority change.
            if (mDialogs.Count == 0)
            {
                return;
            }
            // Whether the dialog was the head is recorded before removal, because removal shifts
            // the next dialog into index 0.
            bool t = (mDialogs[0] == dialog);
            if (t == true)
            {
                // 先頭のダイアログが外されると優先順位をさげる
                SysUIPanelManager.PopRaycastPriority(SysLayerUtil.LayerIdFromPanelId(mPanelId));
            }
            // Removing a dialog that is not the head leaves the priority as it was.
            mDialogs.Remove(dialog);
            // Example: with A and B queued, destroying A pops A's priority, removes A and pushes
            // B's layer; destroying B then pops and removes it, and the empty queue gets no push.
            if ((t == true) && (mDialogs.Count > 0))
            {
                // 先頭のダイアログに限りダイアログのあるパネルのレイヤIDを優先付ける
                SysUIPanelManager.PushRaycastPriority(SysLayerUtil.LayerIdFromPanelId(mDialogs[0].mPanelId));
            }
        }
    }
}
