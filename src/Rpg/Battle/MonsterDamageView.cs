/*
 * Shows a damage number over a monster by playing the Animation on the same object. ShowDamage
 * activates the root, places and scales the object, and sets the tint, the number and an optional
 * message label. It then restarts the clip. Each frame UpdateSelf waits for the clip to stop,
 * hides the root and raises onFinished. Awake caches the transform and Animation and hides the
 * root, so the view starts invisible.
 */
using UnityEngine;
using System;

using DRAROTEC;
//-------------------------------------------------------------------
// ポータブル版モンスターダメージビュー
//-------------------------------------------------------------------
namespace Rpg.Battle
{
    /// <summary>
    /// Guarantees the Animation that Awake fetches and that ShowDamage and UpdateSelf use without
    /// null checks.
    /// </summary>
    [RequireComponent(typeof(Animation))]
    public class MonsterDamageView : MonoBehaviour
    {
        //---------------------------------------------------------------------------
        // 外部提供シグナル
        public Action onFinished;

        //-----------------------------------------------------------------------
        // インスペクタ設定

        /// <summary>
        /// ダメージ表示を包括する親オブジェクト
        /// </summary>
        [SerializeField]
        protected GameObject root;

        /// <summary>
        /// 被ダメージエフェクト
        /// </summary>
        [SerializeField]
        protected UISprite effect;

        /// <summary>
        /// ダメージ数
        /// </summary>
        [SerializeField]
        protected UINumber dispDamage;

        /// <summary>
        /// カウント
        /// </summary>
        [SerializeField]
        protected UILabel dispCount;

        //-----------------------------------------------------------------------
        // キャッシュ

        protected Animation anim;

        //-----------------------------------------------------------------------
        // 内部変数

        protected bool isShow;

        //===============================================================================
        // プロパティ

        /// <summary>
        /// トランスフォーム
        /// </summary>
        public Transform CachedTrans { get; private set; }

        //===============================================================================
        // Unityイベント

        private void Awake()
        {
            CachedTrans = transform;
            anim = GetComponent<Animation>();
            // Starts hidden. root must be assigned in the inspector, or this call throws.
            HideDamage();
        }

        void Update()
        {
            // Routed through the virtual UpdateSelf so a subclass can replace the per-frame end
            // check.
            UpdateSelf();
        }

        //===============================================================================
        // メソッド

        /// <summary>
        /// ダメージ表示開始
        /// </summary>
        public void ShowDamage(int damage, float xofs, float yofs, float scale, Color color, string message = "")
        {
            isShow = true;
            root.SetActive(true);

            // The offsets go into local position with z fixed at 0. Scale is uniform on x and y,
            // and z stays 1.
            CachedTrans.localPosition = new Vector3(xofs, yofs, 0.0f);
            CachedTrans.localScale = new Vector3(scale, scale, 1.0f);
            if (dispCount != null)
            {
                // A null or empty message writes an empty string, so text from an earlier show is
                // cleared.
                dispCount.text = (string.IsNullOrEmpty(message) ? string.Empty : message);
            }
            effect.color = color;
            dispDamage.number = damage;

            // Rewinding first restarts the clip from the beginning even if a previous damage
            // display is still playing.
            anim.Rewind();
            anim.Play();
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        public virtual void UpdateSelf()
        {
            // The isShow guard makes onFinished fire once per show, because HideDamage clears the
            // flag.
            if (isShow && !anim.isPlaying)
            {
                HideDamage();

                if (onFinished != null)
                {
                    // The callback runs after hiding, so a handler that calls ShowDamage again is
                    // not undone by this frame.
                    onFinished();
                }
            }
        }

        /// <summary>
        /// ダメージ表示終了
        /// </summary>
        public virtual void HideDamage()
        {
            // Does not stop the animation, only deactivates the root and marks the view idle.
            isShow = false;
            root.SetActive(false);
        }
    }
}
