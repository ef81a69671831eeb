/*
 * Holds the member slots of a quest room. Setup resets each slot with its position index and
 * clears the quest limitation display, which SetupQuestLimitation later fills from json data.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIQuestRoom : MonoBehaviour
    {
        public SimUIQuestRoomMember[] members
        {
            get
            {
                return _members;
            }
        }
        public bool showRec
        {
            set
            {
                _goRec.SetActive(value);
            }
        }
        /// <summary>
        /// クエスト制限のセットアップ
        /// </summary>
        /// <param name="jsonData"></param>
        public void SetupQuestLimitation(SimJsonQuestQualifyData jsonData)
        {
            _questLimitation.Setup(jsonData);
        }
        public void Setup()
        {
            int index = 0;
            foreach (var member in _members)
            {
                // The index picks each slot's culling layer in SimUIQuestRoomMember.Setup, so the
                // order of _members matters.
                member.Setup(index);
                ++index;
            }
            _questLimitation.Clear();
        }
        [SerializeField]
        private SimUIQuestRoomMember[] _members;
        [SerializeField]
        private GameObject _goRec;
        [SerializeField]
        private SimUIQuestLimitation _questLimitation;
    }
}
