/*
 * Displays one room member's hunter model, stats, name and status flags. Numeric setters update
 * their labels only when the value changes, and Setup puts the slot back to its empty state.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIQuestRoomMember : MonoBehaviour
    {
        public SimUIHunterModel hunterModel
        {
            get
            {
                return _hunterModel;
            }
        }
        public SimUIHunterDegree degree
        {
            get
            {
                return _degree;
            }
        }
        public int totalPower
        {
            get
            {
                return totalPower_;
            }
            set
            {
                if (totalPower_ != value)
                {
                    totalPower_ = value;
                    _labelTotalPower.text = totalPower_.ToString();
                }
            }
        }
        public int hp
        {
            get
            {
                return hp_;
            }
            set
            {
                if (hp_ != value)
                {
                    hp_ = value;
                    _labelHp.text = hp_.ToString();
                }
            }
        }
        public int power
        {
            get
            {
                return power_;
            }
            set
            {
                if (power_ != value)
                {
                    power_ = value;
                    _labelPower.text = power_.ToString();
                }
            }
        }
        /// <summary>
        /// Unlike the numeric setters, this always writes the sprite name, even when the value is
        /// unchanged.
        /// </summary>
        public string equipIcon
        {
            get
            {
                return equipIcon_;
            }
            set
            {
                equipIcon_ = value;
                _sprEquip.spriteName = equipIcon_;
            }
        }
        public int level
        {
            get
            {
                return level_;
            }
            set
            {
                if (level_ != value)
                {
                    level_ = value;
                    // Level 5 shows as Lv5, while 0 or less leaves the label empty, which Setup
                    // uses for an empty slot.
                    _labelLevel.text = (level_ > 0 ? "Lv" + level_.ToString() : string.Empty);
                }
            }
        }
        public string playerName
        {
            get
            {
                return _labelName.text;
            }
            set
            {
                _labelName.text = value;
            }
        }
        public bool showParameter
        {
            get
            {
                return _goParameter.activeSelf;
            }
            set
            {
                _goParameter.SetActive(value);
            }
        }
        /// <summary>
        /// Reads the waiting object's own active flag, not whether it is active in the hierarchy.
        /// </summary>
        public bool waiting
        {
            get
            {
                return _waiting.activeSelf;
            }
            set
            {
                _waiting.SetActive(value);
            }
        }
        /// <summary>
        /// Write-only; the value goes straight to the rank display.
        /// </summary>
        public int rank
        {
            set
            {
                _hunterRank.Setup(value);
            }
        }
        /// <summary>
        /// 近くにいるかどうかの表示制御
        /// </summary>
        public bool matchingNear
        {
            // Toggles only the label component's enabled flag and leaves its GameObject active.
            get
            {
                return _labelMatchingNear.enabled;
            }
            set
            {
                _labelMatchingNear.enabled = value;
            }
        }
        /// <summary>
        /// 初期状態
        /// </summary>
        /// <param name="index"></param>
        public void Setup(int index)
        {
            // The hunter model's culling layer name is derived from the slot index.
            _hunterModel.layerName = SimHunterUtil.GetCullingLayerName(index);
            totalPower = 0;
            hp = 0;
            power = 0;
            // Assigns the field directly, not through the setter, so the sprite keeps whatever
            // name it had.
            equipIcon_ = string.Empty;
            level = 0;
            rank = 0;
            // An empty slot shows the waiting object and the matching-near label, with parameters
            // hidden.
            waiting = true;
            matchingNear = true;
            showParameter = false;
            playerName = string.Empty;
            hunterModel.Clear();
        }

        [SerializeField]
        private SimUIHunterModel _hunterModel;
        [SerializeField]
        private SimUIHunterDegree _degree;
        [SerializeField]
        public UILabel _labelTotalPower;
        [SerializeField]
        public UILabel _labelHp;
        [SerializeField]
        public UILabel _labelPower;
        [SerializeField]
        public UISprite _sprEquip;
        [SerializeField]
        public GameObject _waiting;
        [SerializeField]
        public UILabel _labelName;
        [SerializeField]
        public UILabel _labelLevel;
        [SerializeField]
        public SimUIHunterRank _hunterRank;
        [SerializeField]
        public GameObject _goParameter;
        /// <summary>
        /// 近くにいるかどうかの表示
        /// </summary>
        [SerializeField]
        public UILabel _labelMatchingNear;


        /// <summary>
        /// Backing fields start at -1, so the first write of 0 in Setup counts as a change and
        /// refreshes each label.
        /// </summary>
        private int totalPower_ = -1;
        private int hp_ = -1;
        private int power_ = -1;
        private string equipIcon_ = string.Empty;
        private int level_ = -1;
    }
}
