/*
 * Drives a gacha detail panel in two modes. The equipment list mode shows the title, name, rarity
 * frame and plate and a rotating preview of a gear or gear set. The medal exchange mode shows only
 * a title, rarity and time limit. The gear setups add two hunter model components to _gearRoot,
 * set up with 1 and 2, and show one at a time. Update spins _gearRoot around Y and swaps the
 * visible model every _autoChangeModel seconds. The preview camera's culling mask is taken from
 * the first model's layer mask.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIGachaCommonParts : MonoBehaviour {
        [SerializeField] private Transform _gearRoot;
        [SerializeField] private Camera _gearCamera;
        [SerializeField] private UILabel _labelName;
        [SerializeField] private UILabel _labelTitle;
        [SerializeField] private GameObject[] _goRarity;
        [SerializeField] private UISprite _sprFlame;
        [SerializeField] private UISprite _sprPlate;
        [SerializeField] private SimUIButton _buttonLarge;
        [SerializeField] private UILabel _labelDateTime;
        [SerializeField] private UILabel _labelNameTitle;
        [SerializeField] private GameObject[] _goTitleRarity;
        [SerializeField] private GameObject _goEquipList;
        [SerializeField] private GameObject _goMedalExchange;
        /// <summary>
        /// Seconds between swaps of the visible model.
        /// </summary>
        [SerializeField] private float _autoChangeModel = 10.0f;
        /// <summary>
        /// Rotation speed in degrees per second around local Y.
        /// </summary>
        [SerializeField] private float _autoRotateSpeed = 15.0f;

        /// <summary>
        /// Current Y angle; Start sets it to 90 and Update only ever adds to it, since
        /// rotateDirection_ stays 1.
        /// </summary>
        private float degree_;
        private float rotateDirection_;
        private float changeModel_;
        /// <summary>
        /// True while the model set up with 2 is the visible one.
        /// </summary>
        private bool activeModelFemale_;
        /// <summary>
        /// Each call of SetupGearSet or SetupGear adds a fresh pair of components to _gearRoot and
        /// points these fields at the new pair.
        /// </summary>
        private SimUIHunterModel _gearModel;
        private SimUIHunterModel _gearModel2;

        public SimUIButton buttonLarge { get { return _buttonLarge; } }

        public void SetupGearSet(int weaponId, int helmetId, int armorId, int gauntletId, string title,
            int monsterId, int index) {
            var monsterBaseData = SimBaseDataUtil.GetMonsterBaseData(monsterId);
            _labelTitle.text = title;
            // The "gacha_lineup_set" text is formatted with the monster's name.
            _labelName.text = SysTextData.GetText("gacha_lineup_set", monsterBaseData.name);
            
            // レアリティ設定
            int rarity = Mathf.Clamp(monsterBaseData.rarity, 1, 5);
            for (int i = 0; i < _goRarity.Length; ++i) {
                _goRarity[i].SetActive(i + 1 == rarity);
            }
            _sprFlame.spriteName = "spr_gacha_weapon_list_flame_0{0}".FormatString(rarity);
            _sprPlate.spriteName = "spr_gacha_arm_plate_0{0}".FormatString(rarity);
            
            _gearModel = _gearRoot.gameObject.AddComponent<SimUIHunterModel>();
            _gearModel2 = _gearRoot.gameObject.AddComponent<SimUIHunterModel>();
            
            // The same four equipment ids go to both models, set up with 1 and 2, on the culling
            // layer for index.
            _gearModel.SetupHunterDetail(weaponId, helmetId, armorId, gauntletId,
                 1, -1, SimHunterUtil.GetCullingLayerName(index));
            _gearModel2.SetupHunterDetail(weaponId, helmetId, armorId, gauntletId,
                 2, -1, SimHunterUtil.GetCullingLayerName(index));
            
            // Visibility follows the current toggle state, so a setup made mid-cycle shows
            // whichever model Update would show now.
            _gearModel.isDisplay = !activeModelFemale_;
            _gearModel2.isDisplay = activeModelFemale_;
            // Both models use the same layer name, so the first model's mask also covers the
            // second.
            _gearCamera.cullingMask = _gearModel.layerMask;
            
            // Equipment list mode: the list is on and the medal exchange block is off.
            _goEquipList.SetActive(true);
            _goMedalExchange.SetActive(false);
        }

        public void SetupGear(SimJsonGearData gearData, string title, int index) {
            var gearBaseData = SimBaseDataUtil.GetBaseData(gearData);
            _labelTitle.text = title;
            _labelName.text = gearBaseData.name;
            
            // レアリティ設定
            int rarity = Mathf.Clamp(gearBaseData.rarity, 1, 5);
            for (int i = 0; i < _goRarity.Length; ++i) {
                _goRarity[i].SetActive(i + 1 == rarity);
            }
            _sprFlame.spriteName = "spr_gacha_weapon_list_flame_0{0}".FormatString(rarity);
            _sprPlate.spriteName = "spr_gacha_arm_plate_0{0}".FormatString(rarity);
            
            _gearModel = _gearRoot.gameObject.AddComponent<SimUIHunterModel>();
            _gearModel2 = _gearRoot.gameObject.AddComponent<SimUIHunterModel>();
            
            // Same as the gear set path, but the models are built from a single gear id with a
            // fixed second id.
            _gearModel.SetupGearDetail(gearData.id, 1110000000, 1, -1, SimHunterUtil.GetCullingLayerName(index));
            _gearModel2.SetupGearDetail(gearData.id, 1110000000, 2, -1, SimHunterUtil.GetCullingLayerName(index));
            
            _gearModel.isDisplay = !activeModelFemale_;
            _gearModel2.isDisplay = activeModelFemale_;
            _gearCamera.cullingMask = _gearModel.layerMask;
            
            _goEquipList.SetActive(true);
            _goMedalExchange.SetActive(false);
        }

        public void SetupMedalGearSet(int monsterId, string limitTime) {
            var monsterBaseData = SimBaseDataUtil.GetMonsterBaseData(monsterId);
            // Medal mode writes to the title labels and creates no models.
            _labelNameTitle.text = SysTextData.GetText("gacha_lineup_set", monsterBaseData.name);
            _labelDateTime.text = limitTime;
            
            // レアリティ設定
            int rarity = Mathf.Clamp(monsterBaseData.rarity, 1, 5);
            // Same clamp and index rule as the list mode, applied to the title rarity marks.
            for (int i = 0; i < _goTitleRarity.Length; ++i) {
                _goTitleRarity[i].SetActive(i + 1 == rarity);
            }
            
            // Medal exchange mode is the reverse of the list mode's visibility.
            _goEquipList.SetActive(false);
            _goMedalExchange.SetActive(true);
        }

        public void SetupMedalGear(SimJsonGearData gearData, string limitTime) {
            var gearBaseData = SimBaseDataUtil.GetBaseData(gearData);
            _labelNameTitle.text = gearBaseData.name;
            _labelDateTime.text = limitTime;

            // レアリティ設定
            int rarity = Mathf.Clamp(gearBaseData.rarity, 1, 5);
            for (int i = 0; i < _goTitleRarity.Length; ++i) {
                _goTitleRarity[i].SetActive(i + 1 == rarity);
            }
            
            _goEquipList.SetActive(false);
            _goMedalExchange.SetActive(true);
        }

        private void Start() {
            // Starts facing 90 degrees, rotating forward, with the swap timer at zero.
            degree_ = 90f;
            rotateDirection_ = 1f;
            changeModel_ = 0f;
        }

        private void Update() {
            // The angle grows by speed times frame time; at 15 degrees per second and 0.02 s per
            // frame, each frame adds 0.3 degrees.
            degree_ += _autoRotateSpeed * Time.deltaTime * rotateDirection_;
            _gearRoot.SetLocalEulerAngleY(degree_);
            // Re-activates _gearRoot every frame, so deactivating it elsewhere lasts at most one
            // frame.
            _gearRoot.gameObject.SetActive(true);

            // 10秒おきにトグル
            changeModel_ += Time.deltaTime;
            // Subtracting the interval keeps any overshoot: with a 10 s interval, a timer of 10.03
            // becomes 0.03 instead of 0.
            if (changeModel_ > _autoChangeModel) {
                changeModel_ -= _autoChangeModel;
                activeModelFemale_ = !activeModelFemale_;
                _gearModel.isDisplay = !activeModelFemale_;
                _gearModel2.isDisplay = activeModelFemale_;
            }
        }
    }
}
