/*
 * Fills an upgrade preview with a gear's current stats, its previewed stats and its orb slots.
 * Setup fills the current-stat panel, the limit break label, the name, a gear icon created once
 * and the orb slots, whose icons are cached per slot. SetupStrength fills only the after-stat
 * panel, tweening labels whose value is meant to change. ReSetup and ReIconSetup redraw the stats
 * or the icon through goIcon_, which only Setup creates, so Setup must run first with
 * _iconTransform set. Weapon or armour, decided from the base data id, picks which panel of each
 * pair is shown.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// Upgrade preview: the gear's current stats, the stats after levelling and limit break, and
    /// the orb slots.
    /// </summary>
    public class SimUIEquipGearStrength : MonoBehaviour
    {
        //アイコン.
        private GameObject goIcon_;
        
        /// <summary>
        /// When null, Setup makes no icon and goIcon_ stays null, so a later ReSetup or ReIconSetup
        /// call would fail on goIcon_.
        /// </summary>
        [SerializeField]
        private Transform _iconTransform;
        //オーブ.
        [SerializeField]
        private Transform[] _orbIconTransform;
        //オーブ.
        [SerializeField]
        private UISprite[] _orbSprites;
        
        //ギアの名前.
        [SerializeField]
        private UILabel _labelName;
        //チャージ値.
        [SerializeField]
        private UILabel _labelCost;
        //限界突破、現在値.
        [SerializeField]
        private UILabel _limitOverLabel;
        //限界突破、強化後値.
        [SerializeField]
        private UILabel _limitOverAfterLabel;
        //限界突破、限界値.
        [SerializeField]
        private UILabel _limitOverAfterMaxLabel;
        
        //素材ギアのパワー、クリティカル、ファイト、水、雷、木、エネルギー、獄、技のパラメータ.
        [SerializeField]
        private GearParam _attckParam;

        [SerializeField]
        private GearParam _defenceParam;
        
        /// <summary>
        /// The two after panels are written only by SetupStrength; the two plain panels are written
        /// by Setup and ReSetup.
        /// </summary>
        [SerializeField]
        private GearParam _attckAfterParam;

        [SerializeField]
        private GearParam _defenceAfterParam;
        
        /// <summary>
        /// This class only exposes this transform through root and does not use it itself.
        /// </summary>
        [SerializeField]
        private Transform _root;
        
        //オーブ.
        private SimUIOrbIcon[] orbIcon_ = new SimUIOrbIcon[4];
        
        public Transform root
        {
            get { return _root; }
        }
        
        //構築.
        public void Setup(SimJsonGearData gearData)
        {
            //Baseデータ取得.
            var baseData = SimBaseDataUtil.GetBaseData(gearData);
            // Unknown base data returns before any label, icon or orb is touched, so whatever an
            // earlier call showed stays on screen.
            if (baseData == null)
            {
                return;
            }

            // The gear's own exceedLimit is passed, so the level cap shown here is the cap for the
            // current limit break, not a preview.
            if (SimHunterUtil.IsWeapon(baseData.id))
            {
                _attckParam._gameObject.SetActive(true);
                _attckParam.Setup(gearData, gearData.exceedLimit);
                _defenceParam._gameObject.SetActive(false);
            }
            else //防具.
            {
                _attckParam._gameObject.SetActive(false);
                _defenceParam._gameObject.SetActive(true);
                _defenceParam.Setup(gearData, gearData.exceedLimit);
            }
            
            //限界突破、現在値.
            _limitOverLabel.text = DRAROTEC.SysTextData.GetText("equip_limit_num", new string[]{gearData.exceedLimit.ToString(), SimBaseDataUtil.GetBaseData(gearData).exceedLimitMax.ToString()});
            
            //名前.
            _labelName.text = baseData.name;
            //アイコン.
            if (_iconTransform != null)
            {
                // The icon is created once and then reused, unlike in the change panel.
                if (goIcon_ == null)
                {
                    // Instantiated under _iconTransform on the first call only; later calls find
                    // goIcon_ set and skip this.
                    goIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab").InstantiateAsChild(_iconTransform);
                }
                // Every call refreshes the reused icon from the full gear data before setting its
                // label to show the level.
                goIcon_.GetComponent<SimUIGearIcon>().Setup(gearData, false);
                goIcon_.GetComponent<SimUIGearIcon>().showLabel = SimUIGearIcon.IconLabel.Level;
            }


            // All slot sprites are hidden first so only this gear's slots reappear; with two orbs
            // and four sprites, sprites 0 and 1 are shown and 2 and 3 stay hidden.
            foreach (var sprite in _orbSprites)
            {
                sprite.gameObject.SetActive(false);
            }
            for (int orbIndex = 0; orbIndex < gearData.orb.Length; ++orbIndex)
            {
                _orbSprites[orbIndex].gameObject.SetActive(true);
                // baseData.orbSlotRarity must have an entry for every orb in gearData.orb; its
                // value is appended to the sprite name.
                _orbSprites[orbIndex].spriteName = "spr_orb_slot_s_" + baseData.orbSlotRarity[orbIndex];
                // An empty slot keeps its slot sprite and hides any icon cached there by an
                // earlier call.
                if (gearData.orb[orbIndex].id == 0)
                {
                    if (orbIcon_[orbIndex] != null)
                    {
                        orbIcon_[orbIndex].gameObject.SetActive(false);
                    }
                    continue;
                }
                // Orb icons are cached per slot and cannot go past four slots; a slot that later
                // becomes empty hides its icon.
                if(orbIcon_[orbIndex] == null)
                {
                    // Created lazily under the transform of the same slot, so each slot index owns
                    // at most one icon.
                    orbIcon_[orbIndex] = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab").InstantiateAsChild(_orbIconTransform[orbIndex]).GetComponent<SimUIOrbIcon>();
                }
                orbIcon_[orbIndex].gameObject.SetActive(true);
                // Reused and new icons alike are reloaded with this slot's orb and have their type
                // display switched off.
                orbIcon_[orbIndex].Setup(gearData.orb[orbIndex]);
                orbIcon_[orbIndex].showType = false;
            }
            
        }

        //再構築.
        public void ReSetup(SimJsonGearData gearData)
        {
            //Baseデータ取得.
            var baseData = SimBaseDataUtil.GetBaseData(gearData);
            // Same early return as Setup: unknown base data leaves the panel untouched.
            if (baseData == null)
            {
                return;
            }
            
            // Only the current-stat panel and the icon are redrawn; name, limit break label and
            // orb slots keep what Setup put there.
            if (SimHunterUtil.IsWeapon(baseData.id))
            {
                _attckParam._gameObject.SetActive(true);
                _attckParam.Setup(gearData, gearData.exceedLimit);
                _defenceParam._gameObject.SetActive(false);
            }
            else //防具.
            {
                _attckParam._gameObject.SetActive(false);
                _defenceParam._gameObject.SetActive(true);
                _defenceParam.Setup(gearData, gearData.exceedLimit);
            }

            //アイコン.
            goIcon_.GetComponent<SimUIGearIcon>().Setup(gearData.id, false, gearData.level, false, false);
            // The icon above is rebuilt from id and level rather than the full gear data, and the
            // level label is set again after it.
            goIcon_.GetComponent<SimUIGearIcon>().showLabel = SimUIGearIcon.IconLabel.Level;
        }

        //レベル更新.
        public void SetupStrength(SimJsonGearData gearData, bool isLevelUp = true, int exceedLimit = 0, int orijinGearLevel = 0)
        {
            //Baseデータ取得.
            var baseData = SimBaseDataUtil.GetBaseData(gearData);
            // Unknown base data leaves the after panels and limit labels as they were.
            if (baseData == null)
            {
                return;
            }

            // 0 means no original level was given, so the gear's own level is used.
            if (orijinGearLevel == 0)
            {
                orijinGearLevel = gearData.level;
            }

            if (SimHunterUtil.IsWeapon(baseData.id))
            {
                _attckAfterParam._gameObject.SetActive(true);
                // The preview exceedLimit picks the cap table column; for a rarity 3 gear with
                // exceedLimit 2 the cap text comes from limitLevelMax3[2].
                _attckAfterParam.Setup(gearData, exceedLimit);
                _defenceAfterParam._gameObject.SetActive(false);
                // Blanks the after-values only when the gear is at the cap for this limit break
                // and gained no level, so there is nothing to preview.
                if ((gearData.level >= SimGearLevelUtil.getLimitLevelMax(baseData, exceedLimit)) && (orijinGearLevel == gearData.level))
                {
                    // Runs after Setup, so the blanks overwrite the values just written; the
                    // colour calls below still run on the blank labels.
                    _attckAfterParam.SetupNone();
                }
                // isLevelUp decides whether the after-values tween or stay white.
                if (isLevelUp)
                {
                    _attckAfterParam.SetupOnColor();
                }
                else
                {
                    _attckAfterParam.SetupOffColor();
                }
            }
            else //防具.
            {
                // Mirrors the weapon branch on the armour panel, including the blanking and tween
                // rules.
                _attckAfterParam._gameObject.SetActive(false);
                _defenceAfterParam._gameObject.SetActive(true);
                _defenceAfterParam.Setup(gearData, exceedLimit);
                if ((gearData.level >= SimGearLevelUtil.getLimitLevelMax(baseData, exceedLimit)) && (orijinGearLevel == gearData.level))
                {
                    _defenceAfterParam.SetupNone();
                }
                if (isLevelUp)
                {
                    _defenceAfterParam.SetupOnColor();
                }
                else
                {
                    _defenceAfterParam.SetupOffColor();
                }
            }
            
            
            // Shown as a bare number, unlike the current value, which goes through the
            // equip_limit_num template.
            _limitOverAfterLabel.text = exceedLimit.ToString();
            // An unchanged limit break shows a plain white value; a changed one flashes and also
            // highlights the new level cap.
            if (gearData.exceedLimit == exceedLimit)
            {
                // Example: a gear at limit break 1 previewed with exceedLimit 1 takes this branch
                // and shows white; previewed with 2 it takes the tween branch.
                _limitOverAfterLabel.GetComponent<TweenColor>().enabled = false;
                _limitOverAfterLabel.color = Color.white;
            }
            else
            {
                _limitOverAfterLabel.GetComponent<TweenColor>().enabled = true;
                if (SimHunterUtil.IsWeapon(baseData.id))
                {
                    // Only the level cap tween is switched on here; the other after labels follow
                    // isLevelUp as set above.
                    _attckAfterParam.SetupOnColorLimit();
                }
                else
                {
                    _defenceAfterParam.SetupOnColorLimit();
                }
            }
            // The empty first argument shows only the max in the limit template.
            _limitOverAfterMaxLabel.text = DRAROTEC.SysTextData.GetText("equip_limit_num", new string[]{string.Empty, SimBaseDataUtil.GetBaseData(gearData).exceedLimitMax.ToString()});
        }

        //強化アイコン更新.
        public void ReIconSetup(SimJsonGearData gearData)
        {
            //アイコン.
            goIcon_.GetComponent<SimUIGearIcon>().Setup(gearData.id, false, gearData.level, false, false);
            // Same icon refresh as ReSetup without touching the stats; goIcon_ must already exist
            // from Setup.
            goIcon_.GetComponent<SimUIGearIcon>().showLabel = SimUIGearIcon.IconLabel.Level;
        }
        
        //素材ギアのパワー、クリティカル、ファイト、水、雷、木、エネルギー、獄、技のパラメータ.
        [System.Serializable]
        private class GearParam
        {
            /// <summary>
            /// Root of this panel; the outer class toggles it active to choose between the weapon
            /// and armour panel.
            /// </summary>
            public GameObject _gameObject;
            //レベル.
            public UILabel _labelLevel;
            //レベル.
            public UILabel _labelLevelLimit;
            //パワー.
            public UILabel _labelPower;
            //クリティカル.
            public UILabel _labelCritical;
            //属性.
            public UILabel[] _labelAttribute;

            /// <summary>
            /// limit is the limit break count and indexes the per-rarity cap tables; it must be
            /// within their length.
            /// </summary>
            public void Setup(SimJsonGearData gearData, int limit = 0)
            {
                //Baseデータ取得.
                var baseData = SimBaseDataUtil.GetBaseData(gearData);
                _labelLevel.text = gearData.level.ToString();

                // Stays empty unless a rarity case below matches, and the empty string is then
                // passed into the cap template.
                string levelMax = string.Empty;
                // Rarities outside 1 to 6 leave the cap text empty.
                switch (SimBaseDataUtil.GetBaseData(gearData).rarity)
                {
                    case 1:
                        // Example: a rarity 2 gear with limit 0 reads limitLevelMax2[0]; the limit
                        // index must exist in that table.
                        levelMax = SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax1[limit].ToString();
                        break;
                    case 2:
                        levelMax = SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax2[limit].ToString();
                        break;
                    case 3:
                        levelMax = SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax3[limit].ToString();
                        break;
                    case 4:
                        levelMax = SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax4[limit].ToString();
                        break;
                    case 5:
                        levelMax = SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax5[limit].ToString();
                        break;
                    case 6:
                        levelMax = SimParamManager.jsonGameBaseData.levelBaseData.limitLevelMax6[limit].ToString();
                        break;
                }
                // The cap is shown through the equip_max_level template with the cap value as its
                // only argument.
                _labelLevelLimit.text = DRAROTEC.SysTextData.GetText("equip_max_level", new string[] { levelMax });
                _labelAttribute[0].text = gearData.fire.ToString();
                _labelAttribute[1].text = gearData.water.ToString();
                _labelAttribute[2].text = gearData.wood.ToString();
                _labelAttribute[3].text = gearData.dark.ToString();
                _labelAttribute[4].text = gearData.light.ToString();
                

                //攻撃力が0の場合はヘッド系.ヘッド系は"HP"表示に切り替え.
                if (SimHunterUtil.IsWeapon(baseData.id))
                {
                    // Weapons fill power and critical; armour puts hp into the power label and
                    // leaves the critical label untouched.
                    _labelPower.text = gearData.power.ToString();
                    _labelCritical.text = gearData.critical.ToString();
                }
                else
                {
                    _labelPower.text = gearData.hp.ToString();
                }
            }

            /// <summary>
            /// Clears text only; colours and tweens are left for SetupOnColor or SetupOffColor to
            /// set afterwards.
            /// </summary>
            public void SetupNone()
            {
                _labelLevel.text = string.Empty;
                _labelLevelLimit.text = string.Empty;
                _labelAttribute[0].text = string.Empty;
                _labelAttribute[1].text = string.Empty;
                _labelAttribute[2].text = string.Empty;
                _labelAttribute[3].text = string.Empty;
                _labelAttribute[4].text = string.Empty;
                _labelPower.text= string.Empty;
                // The critical label may be missing on the armour panel, so it is checked for
                // null.
                if (_labelCritical != null)
                {
                    _labelCritical.text = string.Empty;
                }
            }

            /// <summary>
            /// Each tween is disabled and its colour reset, so a tween stopped part way leaves no
            /// in-between colour behind.
            /// </summary>
            public void SetupOffColor()
            {
                _labelLevel.GetComponent<TweenColor>().enabled = false;
                _labelLevel.color = Color.white;
                foreach (var attribute in _labelAttribute)
                {
                    attribute.GetComponent<TweenColor>().enabled = false;
                    attribute.color = Color.white;
                }
                _labelPower.GetComponent<TweenColor>().enabled = false;
                _labelPower.color = Color.white;
                _labelLevelLimit.GetComponent<TweenColor>().enabled = false;
                // The level cap stays yellow when not highlighted, while the other labels return
                // to white.
                _labelLevelLimit.color = new Color32(255, 254, 0, 255);
                if (_labelCritical != null)
                {
                    _labelCritical.GetComponent<TweenColor>().enabled = false;
                    _labelCritical.color = Color.white;
                }
            }

            /// <summary>
            /// Turns on only the level cap tween and does not switch off any other tween already
            /// running.
            /// </summary>
            public void SetupOnColorLimit()
            {
                _labelLevelLimit.GetComponent<TweenColor>().enabled = true;
            }
            
            /// <summary>
            /// Enables tweens on level, attributes, power and critical but leaves the level cap
            /// tween as it is; each label needs a TweenColor component, or GetComponent returns
            /// null and the access throws.
            /// </summary>
            public void SetupOnColor()
            {
                _labelLevel.GetComponent<TweenColor>().enabled = true;
                foreach (var attribute in _labelAttribute)
                {
                    attribute.GetComponent<TweenColor>().enabled = true;
                }
                _labelPower.GetComponent<TweenColor>().enabled = true;
                if (_labelCritical != null)
                {
                    _labelCritical.GetComponent<TweenColor>().enabled = true;
                 }
            }
        }
    }
}
