/*
 * Shows a monster's name and a short-lived aura status text. DispAuraStatus activates the aura
 * root, sets its text and restarts its animation. Update polls each frame and deactivates the root
 * once that animation has stopped, so each aura text disappears by itself after one play.
 */
using UnityEngine;
using System;

using DRAROTEC;

namespace Rpg.Battle
{
    /// <summary>
    /// モンスターのステータス表示ビュー
    /// </summary>
    public class MonsterInfoView : MonoBehaviour
    {
        //---------------------------------------------------------------------------
        // 内部クラス定義

        [Serializable]
        private class AuraStatus
        {
            public GameObject root;             // オーラステータスのルート
            public UILabel label;               // テキスト
            public Animation anim;              // アニメーション
        }

        //---------------------------------------------------------------------------
        // フィールド

        [SerializeField]
        private AuraStatus dispAuraStatus;

        /// <summary>
        /// Optional label; the Name setter skips it when unassigned.
        /// </summary>
        [SerializeField]
        private UILabel dispName;

        //===============================================================================
        // プロパティ

        /// <summary>
        /// 名前設定
        /// </summary>
        public string Name
        {
            set
            {
                if (dispName != null)
                {
                    dispName.text = value;
                }
            }
        }

        //===============================================================================
        // Unityイベント

        private void Update()
        {
            //AuraStatus
            if (dispAuraStatus.root.activeSelf)
            {
                // Polled every frame; the root is hidden the first frame the clip is no longer
                // playing.
                if (!dispAuraStatus.anim.isPlaying)
                {
                    dispAuraStatus.root.SetActive(false);
                }
            }
        }
        //===============================================================================
        // メソッド

        /// <summary>
        /// オーラ表示
        /// </summary>
        public void DispAuraStatus(string status)
        {
            // Calling again while an aura is showing replaces the text and restarts the clip from
            // the start.
            dispAuraStatus.root.SetActive(true);
            dispAuraStatus.label.text = status;
            dispAuraStatus.anim.Rewind();
            dispAuraStatus.anim.Play();
        }
    }
}
