/*
 * Sets up a strip of tab buttons (three by default). Setup first styles every tab Active when
 * isActive is true and Dark otherwise, then restyles the tab at index type as Select. type must be
 * between 0 and Length - 1, or the array access throws.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// 3分割タブのシミュ用クラス
    /// </summary>
    public class SimUISoulSimTab3 : MonoBehaviour
    {
        /// <summary>
        /// ボタン
        /// </summary>
        [SerializeField]
        private SimUIEquipTabIcon[] _tabButton = new SimUIEquipTabIcon[3];
        /// <summary>
        /// ボタン取得
        /// </summary>
        public SimUIEquipTabIcon[] tabButton { get { return _tabButton; } set { _tabButton = value; } }

        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="type">タブのタイプ</param>
        public void Setup(int type, bool isActive = false)
        {
            for (int i = 0; i < _tabButton.Length; i++)
            {
                if (isActive)
                {
                    _tabButton[i].Setup(SimEquipTabType.Active);
                }
                else
                {
                    _tabButton[i].Setup(SimEquipTabType.Dark);
                }
            }

            _tabButton[type].Setup(SimEquipTabType.Select);
        }
    }
}
