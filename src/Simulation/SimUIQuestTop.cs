/*
 * Drives the quest top buttons. Each frame it shows either the normal event button or the invasion
 * event button, based on the badge data. During an invasion it also refreshes the remaining-time
 * label.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// クエスト選択前の中立地点。
    /// </summary>
    public class SimUIQuestTop : MonoBehaviour
    {
        /// <summary>
        /// ギア。
        /// </summary>
        public SimUIButton buttonGear
        {
            get
            {
                return _buttonGear;
            }
        }
        /// <summary>
        /// イベント中のボタン
        /// </summary>
        public SimUIButton buttonEvent
        {
            get
            {
                return _buttonEvent;
            }
        }
        /// <summary>
        /// 侵攻イベント中のボタン
        /// </summary>
        public SimUIButton buttonEventInvasion
        {
            get
            {
                return _buttonEventInvasion;
            }
        }
        /// <summary>
        /// イベント中マークのオン/オフ。
        /// </summary>
        public bool markEvent
        {
            // Both badges are set together, whichever button is currently shown.
            set
            {
                _badgeEvent.SetActive(value);
                _badgeEventInvasion.SetActive(value);
            }
        }
        private void Update()
        {
            var badge = SimParamManager.jsonBadgeData;
            // Until badge data exists, the buttons keep their current state.
            if (badge == null)
            {
                return;
            }
            
            _buttonEvent.gameObject.SetActive(!badge.isInvasion);
            _buttonEventInvasion.gameObject.SetActive(badge.isInvasion);
            if(badge.isInvasion)
            {
                setInvasionTime_(badge.invasionTime);
            }
        }
        /// <summary>
        /// イベント中マーク
        /// </summary>
        [SerializeField]
        private GameObject _badgeEvent;
        /// <summary>
        /// 侵攻イベント中マーク
        /// </summary>
        [SerializeField]
        private GameObject _badgeEventInvasion;
        /// <summary>
        /// 侵攻イベント終了までの時間表示
        /// </summary>
        [SerializeField]
        private UILabel _labelInvasionTime;
        
        /// <summary>
        /// 侵攻イベント終了までの時間を表示する
        /// </summary>
        /// <param name="time"></param>
        public void setInvasionTime_(int time)
        {
            // Without a label, nothing is shown.
            if (_labelInvasionTime == null)
            {
                return;
            }
            
            // time is in seconds, and the label shows hours and minutes. Adding 59 rounds any
            // partial minute up: 3601 seconds become 3660 and show 01:01, while 0 stays 00:00.
            time = time + 59;
            int hour = time/3600;
            int min = (time%3600)/60;
            // Anything from 100 hours up shows as 99:59 so it fits two digits.
            if (hour >= 100)
            {
                hour = 99;
                min = 59;
            }
            _labelInvasionTime.text = "{0:D2}:{1:D2}".FormatString(hour,min);
        }

        [SerializeField]
        private SimUIButton _buttonGear;
        [SerializeField]
        private SimUIButton _buttonEvent;
        [SerializeField]
        private SimUIButton _buttonEventInvasion;
    }
}
