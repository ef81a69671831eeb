/*
 * Switches one office tab between three looks by toggling its button and two overlay objects. In
 * Select and Dark the button is hidden and disabled and one overlay is shown. In Active the button
 * is shown and enabled, with no overlay.
 */
namespace Simulation
{
    using UnityEngine;

    public class SimGuildOfficeTabIcon : MonoBehaviour
    {
        /// <summary>
        /// ボタンへのアクセサ
        /// </summary>
        public SimUIButton Button
        {
            get { return(this.mButtonObject); }
        }

        /// <summary>
        /// Reads and writes the dark overlay's own active flag, so it agrees with Setup's last
        /// choice unless it is set directly.
        /// </summary>
        public bool IsDark
        {
            set { this.mDarkObject.SetActive(value); }
            get { return(this.mDarkObject.activeSelf); }
        }
        /// <summary>
        /// 有効無効。
        /// </summary>
        public bool IsSelect
        {
            // Reports the select overlay's own active flag, not whether its parents are active.
            get { return(this.mSelectObject.activeSelf); }
            set { this.mSelectObject.SetActive(value); }
        }


        /// <summary>
        /// 設定。
        /// </summary>
        public void Setup(SimOfficeTabType type)
        {
            //状態変更
            switch (type)
            {
                case SimOfficeTabType.Select:       //選択状態
                    this.mButtonObject.isDisplay    = false;
                    this.mButtonObject.isEnable     = false;
                    this.mSelectObject.SetActive(true);
                    this.mDarkObject.SetActive(false);
                    break;
                case SimOfficeTabType.Active:       //アクティブ状態
                    this.mButtonObject.isDisplay    = true;
                    this.mButtonObject.isEnable     = true;
                    this.mSelectObject.SetActive(false);
                    this.mDarkObject.SetActive(false);
                    break;
                case SimOfficeTabType.Dark:         //無効状態
                    this.mButtonObject.isDisplay    = false;
                    this.mButtonObject.isEnable     = false;
                    this.mSelectObject.SetActive(false);
                    this.mDarkObject.SetActive(true);
                    break;
            }
        }

        #region 内部メソッド
        #endregion
        #region インナークラス
        /// <summary> タブタイプ </summary>
        public enum SimOfficeTabType
        {
            /// <summary>
            /// Setup handles each of these values; any other value changes nothing.
            /// </summary>
            Select,
            Active,
            Dark,
        }

        #endregion
        #region フィールド

        [SerializeField]
        private SimUIButton mButtonObject;

        [SerializeField]
        private GameObject mDarkObject;

        [SerializeField]
        private GameObject mSelectObject;
        #endregion
    }
}
