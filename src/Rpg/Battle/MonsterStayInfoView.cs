/*
 * Shows a monster's remaining wait time as MM:SS and flashes a separate alert label at fixed
 * intervals. Awake records the original local transform, and the Parent setter reapplies it after
 * reparenting. UpdateView rewrites the text only when the second value changes or an update is
 * forced. It plays the alert animation when an unforced, positive value is a multiple of
 * alertIntervalEscapeMonster.
 */
using UnityEngine;

namespace Rpg.Battle
{
    /// <summary>
    /// 待機時間表示
    /// </summary>
    public class MonsterStayInfoView : MonoBehaviour
    {
        //---------------------------------------------------------------------------
        // インスペクタ参照

        [SerializeField]
        private GameObject root;

        /// <summary>
        /// Animation played for each alert.
        /// </summary>
        [SerializeField]
        private Animation anim;

        /// <summary>
        /// Always shows the current wait time.
        /// </summary>
        [SerializeField]
        private UILabel dispStayTime;

        /// <summary>
        /// Hidden in Start and enabled when an alert fires.
        /// </summary>
        [SerializeField]
        private UILabel dispAlertTime;

        //---------------------------------------------------------------------------
        // フィールド

        private Transform cachedTrans;
        /// <summary>
        /// Captured in Awake and reapplied whenever Parent is set.
        /// </summary>
        private Vector3 orgPos;
        private Quaternion orgRot;
        private Vector3 orgScl;

        /// <summary>
        /// The last value shown. It starts at 0, so an unforced UpdateView(0) before any other call
        /// changes nothing.
        /// </summary>
        private int seconds;

        //===============================================================================
        // プロパティ

        /// <summary>
        /// 親トランスフォーム
        /// </summary>
        public Transform Parent
        {
            get { return cachedTrans.parent; }
            // Restoring the local values after reparenting keeps the same offset, rotation and
            // scale relative to each new parent.
            set
            {
                cachedTrans.parent = value;
                cachedTrans.localPosition = orgPos;
                cachedTrans.localRotation = orgRot;
                cachedTrans.localScale = orgScl;
            }
        }

        /// <summary>
        /// 表示するか？
        /// </summary>
        public bool IsShow
        {
            // Reports root's own active flag, not whether it is visible in the hierarchy.
            get { return root.activeSelf; }
            set { root.SetActive(value); }
        }

        //===============================================================================
        // Unityイベント

        private void Awake()
        {
            cachedTrans = transform;

            orgPos = cachedTrans.localPosition;
            orgRot = cachedTrans.localRotation;
            orgScl = cachedTrans.localScale;
        }

        void Start()
        {
            // The alert label stays off until UpdateView enables it.
            dispAlertTime.enabled = false;
        }

        //===============================================================================
        // メソッド

        /// <summary>
        /// 表示を更新
        /// </summary>
        public void UpdateView(int seconds, bool forceUpdate = false)
        {
            if (forceUpdate || this.seconds != seconds)
            {
                // For example, 125 gives min 2 and sec 5, shown as "02:05". D2 is a minimum width,
                // so 100 minutes or more print three digits.
                int min = seconds / 60;
                int sec = seconds - (60 * min);
                string timeText = string.Format("{0:D2}:{1:D2}", min, sec);
                dispStayTime.text = timeText;

                // Forced refreshes and 0 never flash. With an interval of 30, values 90, 60 and 30
                // trigger the alert.
                if (!forceUpdate && seconds > 0)
                {
                    var rules = Rpg.Battle.Data.BattleRules.Instance;
                    if (seconds % rules.alertIntervalEscapeMonster == 0)
                    {
                        dispAlertTime.enabled = true;
                        dispAlertTime.text = timeText;
                        anim.Rewind();
                        anim.Play();
                    }
                }

                // Stored even on a forced update, so the next unforced call with the same value is
                // skipped.
                this.seconds = seconds;
            }
        }
    }
}
