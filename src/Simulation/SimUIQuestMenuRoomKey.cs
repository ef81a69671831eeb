/*
 * Shows the locked or unlocked state and key of a multiplayer room, and stores that state in user
 * save data so Load returns what the last Setup or Save wrote.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUIQuestMenuRoomKey : MonoBehaviour
    {
        public Animation anime
        {
            get
            {
                return _anime;
            }
        }
        public SimUIButton button
        {
            get
            {
                return _button;
            }
        }
        public SimUIButton buttonLock
        {
            get
            {
                return _buttonLock;
            }
        }

        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="isLocked"></param>
        /// <param name="key"></param>
        public void Setup(bool isLocked, int key = -1)
        {
            _goLock.SetActive(isLocked);
            _goUnlock.SetActive(!isLocked);
            // Keys are padded to four digits, so 42 shows as 0042; a negative key, such as the
            // default -1, shows as ----.
            _labelKey.text = (key >= 0 ? key.ToString("0000") : "----");
            _labelKey.color = (isLocked ? Color.white : Color.gray);
            // Every Setup writes and flushes the state, so the shown state and the saved state
            // stay the same.
            Save(isLocked, key);
        }

        /// <summary>
        /// ステータスの読み込み
        /// </summary>
        /// <param name="isLocked"></param>
        /// <param name="key"></param>
        public static void Load(out bool isLocked, out int key)
        {
            // With nothing saved, the room reads as unlocked with key -1.
            isLocked = SysUserSaveData.GetInt("Multi_isLocked", 0) != 0 ? true : false;
            key = SysUserSaveData.GetInt("Multi_key2", -1);
        }

        /// <summary>
        /// ステータスの保存
        /// </summary>
        /// <param name="isLocked"></param>
        /// <param name="key"></param>
        public static void Save(bool isLocked, int key)
        {
            SysUserSaveData.SetInt("Multi_isLocked", isLocked ? 1 : 0);
            SysUserSaveData.SetInt("Multi_key2", key);
            SysUserSaveData.Save();
        }
        [SerializeField]
        private SimUIButton _button;
        [SerializeField]
        private SimUIButton _buttonLock;
        [SerializeField]
        private UILabel _labelKey;
        [SerializeField]
        private GameObject _goLock;
        [SerializeField]
        private GameObject _goUnlock;
        [SerializeField]
        private Animation _anime;
    }
}
