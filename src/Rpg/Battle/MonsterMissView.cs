/*
 * Shows a "miss" effect over a monster using the Animation on the same object. ShowMiss activates
 * the root, positions, scales and tints it, and restarts the clip. Update watches for the clip to
 * end, then hides the root and raises onFinished. Awake caches the transform and Animation and
 * hides the view so nothing shows until the first miss.
 */
using UnityEngine;
using System;

using DRAROTEC;
//-------------------------------------------------------------------
// ポータブル版ミス表示ビュー
//-------------------------------------------------------------------
namespace Rpg.Battle
{
    /// <summary>
    /// Ensures the Animation that Awake fetches exists.
    /// </summary>
    [RequireComponent(typeof(Animation))]
    public class MonsterMissView : MonoBehaviour
    {
        //---------------------------------------------------------------------------
        // 外部提供シグナル
        public Action onFinished;

        //-----------------------------------------------------------------------
        // インスペクタ設定

        /// <summary>
        /// ミス表示を包括する親オブジェクト
        /// </summary>
        [SerializeField]
        protected GameObject root;

        /// <summary>
        /// Sprite tinted with the color passed to ShowMiss.
        /// </summary>
        [SerializeField]
        protected UISprite effect;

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
            // root must be set in the inspector, because Hide uses it right away.
            Hide();
        }

        void Update()
        {
            // Only a view that was shown can finish, so onFinished is raised once per ShowMiss.
            if (isShow)
            {
                if (!anim.isPlaying)
                {
                    Hide();
                    if (onFinished != null)
                    {
                        // Raised after Hide, so a handler may start another miss display without
                        // it being hidden again.
                        onFinished();
                    }
                }
            }
        }

        //===============================================================================
        // メソッド

        /// <summary>
        /// ミス表示開始
        /// </summary>
        public void ShowMiss(float xofs, float yofs, float scale, Color color)
        {
            isShow = true;
            // Calling gameObject on a GameObject returns the same object, so this activates root
            // itself.
            root.gameObject.SetActive(true);
            CachedTrans.localPosition = new Vector3(xofs, yofs, 0.0f);
            CachedTrans.localScale = new Vector3(scale, scale, 1.0f);
            effect.color = color;
            // Rewind restarts the clip even if a previous miss is mid-play.
            anim.Rewind();
            anim.Play();
        }

        /// <summary>
        /// 非表示
        /// </summary>
        public void Hide()
        {
            // Only deactivates the root; a clip still running keeps playing unseen.
            isShow = false;
            root.gameObject.SetActive(false);
        }
    }
}
