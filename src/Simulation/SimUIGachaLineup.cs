/*
 * Shows one gear in a gacha lineup cell. The cell shows maximum attack for weapons or maximum HP
 * otherwise, the gear burst, the ability from the last awake entry, the name, the rarity with its
 * sprites, and a rotating preview built from two models set up with 1 and 2. Setup and
 * SetupWithButton share SetupGear and differ only in cell height and in whether the medal exchange
 * button and its price text appear. Update spins _gearRoot and swaps the visible model every
 * _autoChangeModel seconds.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIGachaLineup : MonoBehaviour {
        [SerializeField] private Transform _gearRoot;
        [SerializeField] private Camera _gearCamera;
        [SerializeField] private UILabel _labelPowerTitle;
        [SerializeField] private UILabel _labelPower;
        [SerializeField] private UILabel _labelGearBurst;
        [SerializeField] private UILabel _labelGearBurstDetail;
        [SerializeField] private UILabel _labelAbility;
        [SerializeField] private UILabel _labelAbilityDetail;
        [SerializeField] private UILabel _labelName;
        [SerializeField] private UILabel _labelRarity;
        [SerializeField] private UISprite _sprFlame;
        [SerializeField] private UISprite _sprPlate;
        [SerializeField] private SimUICell _cell;
        [SerializeField] private SimUIButton _buttonMedalExchange;
        [SerializeField] private UILabel _labelMedalExchange;

        // 通常時のセル高さ
        [SerializeField] private float _cellHeight;
        // メダル交換ボタン有効時のセル高さ
        [SerializeField] private float _cellHeightWithButton;
        /// <summary>
        /// Seconds between swaps of the visible model.
        /// </summary>
        [SerializeField] private float _autoChangeModel = 10.0f;
        /// <summary>
        /// Rotation speed in degrees per second around local Y.
        /// </summary>
        [SerializeField] private float _autoRotateSpeed = 15.0f;

        /// <summary>
        /// Looked up by SetupGear; if it is null, the rest of the cell is left as it was.
        /// </summary>
        private SimJsonGearBaseData gearBaseData_;
        private float degree_;
        private float rotateDirection_;
        private float changeModel_;
        private bool activeModelFemale_;
        private SimUIHunterModel _gearModel;
        private SimUIHunterModel _gearModel2;

        public SimUIButton button { get { return _buttonMedalExchange; } }

        private void Start()
        {
            degree_ = 90f;
            rotateDirection_ = 1f;
            changeModel_ = 0f;
        }

        /// <param name="gearData">装備のwebdata</param>
        /// <param name="index">モデルのカリング番号</param>
        public void Setup(SimJsonGearData gearData, int index) {
            // The gear content is filled first; the cell height and hidden button give the plain
            // layout.
            SetupGear(gearData, index);
            _cell.height = _cellHeight;
            _buttonMedalExchange.isDisplay = false;
        }

        /// <summary>
        /// メダル交換ボタン付き
        /// </summary>
        public void SetupWithButton(SimJsonGearData gearData, int index, int price) {
            SetupGear(gearData, index);
            _cell.height = _cellHeightWithButton;
            _buttonMedalExchange.isDisplay = true;
            // The price is turned into item text for item 10000003 and placed in the
            // "gacha_trade_huntermedal" message.
            _labelMedalExchange.text = SysTextData.GetText("gacha_trade_huntermedal", SimItemUtil.GetItemNum(10000003, price));
        }

        private void SetupGear(SimJsonGearData gearData, int index)
        {
            gearBaseData_ = SimBaseDataUtil.GetBaseData(gearData);
            // If no base data exists for the gear, it returns before touching any label or
            // creating models.
            if (!SysDebug.VerifyNotNull(gearBaseData_))
            {
                return;
            }
            
            // 武器
            if (SimHunterUtil.IsWeapon(gearData.id))
            {
                // 攻撃力
                _labelPowerTitle.text = SysTextData.GetText("gacha_lineup_power_max");
                // Weapons show power with a " pt" suffix, so 1200 becomes "1200 pt".
                _labelPower.text = gearData.power + " pt";
            }
            else
            {
                // 体力
                _labelPowerTitle.text = SysTextData.GetText("gacha_lineup_hp_max");
                // Any gear that is not a weapon shows HP in the same format.
                _labelPower.text = gearData.hp + " pt";
            }
            
            // ギアバースト
            _labelGearBurst.text = gearBaseData_.gearBurstName;
            // The detail text comes from a second lookup keyed by the gear's base data.
            _labelGearBurstDetail.text = SimBaseDataUtil.GetGearBurstBaseData(gearBaseData_).detail;
            
            _labelName.text = gearBaseData_.name;
            
            // アビリティ名
            SimJsonAbilityBaseData abilityBaseData = SimBaseDataUtil.GetAbilityBaseData(gearBaseData_, gearBaseData_.awake.Length - 1);
            // The ability comes from the last awake entry, at index awake.Length - 1, so 4 entries
            // give index 3.
            _labelAbility.text = abilityBaseData.name;
            
            // アビリティ詳細
            _labelAbilityDetail.text = abilityBaseData.detail;

            // レアリティ
            _labelRarity.text = gearBaseData_.rarity.ToString();
            // The label shows the raw rarity, but sprites use the clamped value, so rarity 6 shows
            // "6" with the "05" sprites.
            int rarity = Mathf.Clamp(gearBaseData_.rarity, 1, 5);
            _sprFlame.spriteName = "spr_gacha_weapon_list_flame_0{0}".FormatString(rarity);
            _sprPlate.spriteName = "spr_gacha_arm_plate_0{0}".FormatString(rarity);
            
            _gearModel = _gearRoot.gameObject.AddComponent<SimUIHunterModel>();
            _gearModel2 = _gearRoot.gameObject.AddComponent<SimUIHunterModel>();
            
            // Both models use the same gear id and culling layer and differ only in the 1 or 2
            // passed.
            _gearModel.SetupGearDetail(gearData.id, 1110000000, 1, -1, SimHunterUtil.GetCullingLayerName(index));
            _gearModel2.SetupGearDetail(gearData.id, 1110000000, 2, -1, SimHunterUtil.GetCullingLayerName(index));
            
            _gearModel2.gameObject.SetActive(false);
            // The camera renders only the first model's layer mask, which both models share.
            _gearCamera.cullingMask = _gearModel.layerMask;
        }

        private void Update() {
            degree_ += _autoRotateSpeed * Time.deltaTime * rotateDirection_;
            _gearRoot.SetLocalEulerAngleY(degree_);
            // Re-activates _gearRoot every frame, so deactivating it elsewhere lasts at most one
            // frame.
            _gearRoot.gameObject.SetActive(true);

            // 10秒おきにトグル
            changeModel_ += Time.deltaTime;
            // Subtracting the interval keeps any overshoot; with a 10 s interval, a timer of 10.05
            // becomes 0.05.
            if (changeModel_ > _autoChangeModel) {
                changeModel_ -= _autoChangeModel;
                activeModelFemale_ = !activeModelFemale_;
                _gearModel.isDisplay = !activeModelFemale_;
                _gearModel2.isDisplay = activeModelFemale_;
            }
        }
	}
}
