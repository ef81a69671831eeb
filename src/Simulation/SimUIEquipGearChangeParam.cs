/*
 * Fills one gear panel: its name, awakened ability, gear burst, icon, orb slots, and either the
 * weapon or the armor parameter block. Setup reads the gear's base data and chooses the block from
 * it. SetupColor, called after Setup, tints the active block's values green where the changed gear
 * is higher than the target gear and red where it is lower. GearParam is a serialized nested
 * holder for one block's labels and fills them from the gear data.
 */
using UnityEngine;
using DRAROTEC;
using System.Collections.Generic;

namespace Simulation
{
    public class SimUIEquipGearChangeParam : MonoBehaviour
    {
        //アイコン.
        private GameObject goIcon_;

        [SerializeField]
        private Transform _iconTransform;

        [SerializeField]
        private Transform[] _orbIconTransform;

        [SerializeField]
        private UISprite[] _orbSprites;

        [SerializeField]
        private UILabel _labelAbility;

        [SerializeField]
        private UILabel _labelGearBurst;

        [SerializeField]
        private UILabel _labelName;

        [SerializeField]
        private GearParam _attckParam;

        [SerializeField]
        private GearParam _defenceParam;

        //オーブ.
        private List<SimUIOrbIcon> orbIcon_ = new List<SimUIOrbIcon>();

        //構築.
        public void Setup(SimJsonGearData gearData)
        {
            //Baseデータ取得.
            var baseData = SimBaseDataUtil.GetBaseData(gearData);
            // Without base data the panel is left unchanged, so it keeps whatever the previous
            // Setup showed.
            if (baseData == null)
            {
                return;
            }
            //選択ギアのパワー、クリティカル、ファイト、水、雷、木、エネルギー、獄、技のパラメータを取得し表示.
            //武器かどうか.
            if (SimHunterUtil.IsWeapon(baseData.id))
            {
                // A weapon shows only the attack block; armor shows only the defence block.
                _attckParam._gameObject.SetActive(true);
                _attckParam.Setup(gearData);
                _defenceParam._gameObject.SetActive(false);
            }
            else //防具.
            {
                _attckParam._gameObject.SetActive(false);
                _defenceParam._gameObject.SetActive(true);
                _defenceParam.Setup(gearData);
            }

            if (baseData.awake.Length > 0)
            {
                // The ability name is chosen by the gear's awake count used as an index into the
                // awake list; with no awake entries the label is cleared.
                _labelAbility.text = baseData.awake[gearData.awakeCount].abilityName;
            }
            else
            {
                _labelAbility.text = string.Empty;
            }
            
            _labelGearBurst.text = baseData.gearBurstName;
            _labelName.text = baseData.name;

            //アイコン.
            if (_iconTransform != null)
            {
                // An icon is created only when an icon root is assigned, and it is set to show the
                // level label.
                goIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab").InstantiateAsChild(_iconTransform);
                goIcon_.GetComponent<SimUIGearIcon>().Setup(gearData, false);
                goIcon_.GetComponent<SimUIGearIcon>().showLabel = SimUIGearIcon.IconLabel.Level;
            }

            //オーブ.
            int orbCount = 0;
            // Orb icons from the previous Setup are destroyed and every slot sprite is hidden, so
            // each call rebuilds the orb display from scratch.
            foreach (var icon in orbIcon_)
            {
                Destroy(icon.gameObject);
            }
            orbIcon_.Clear();
            foreach (var sprite in _orbSprites)
            {
                sprite.gameObject.SetActive(false);
            }
            for (int orbIndex = 0; orbIndex < gearData.orb.Length; ++orbIndex)
            {
                _orbSprites[orbIndex].gameObject.SetActive(true);
                // The slot frame sprite name ends in the base data's slot rarity at the same
                // index.
                _orbSprites[orbIndex].spriteName = "spr_orb_slot_s_" + baseData.orbSlotRarity[orbIndex];
                // Slots with orb id 0 keep their frame visible but get no orb icon.
                if (gearData.orb[orbIndex].id == 0)
                {
                    continue;
                }
                var orb = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab").InstantiateAsChild(_orbIconTransform[orbIndex]).GetComponent<SimUIOrbIcon>();
                orbIcon_.Add(orb);
                // orbCount indexes orbIcon_ separately from orbIndex because empty slots are
                // skipped. For example, orbs with ids [5, 0, 7] give orbIcon_[0] for slot 0 and
                // orbIcon_[1] for slot 2.
                orbIcon_[orbCount].Setup(gearData.orb[orbIndex]);
                orbIcon_[orbCount].showType = false;
                orbCount++;
            }
        }

        /// <summary>
        /// Picks the block to tint from changeGear's id, while Setup picks the visible block from
        /// the base data id.
        /// </summary>
        public void SetupColor(SimJsonGearData targetGear, SimJsonGearData changeGear)
        {
            //武器かどうか.
            if (SimHunterUtil.IsWeapon(changeGear.id))
            {
                _attckParam.SetupColor(targetGear, changeGear);
            }
            else //防具.
            {
                _defenceParam.SetupColor(targetGear, changeGear);
            }
        }

        //素材ギアのパワー、クリティカル、ファイト、水、雷、木、エネルギー、獄、技のパラメータ.
        [System.Serializable]
        private class GearParam
        {
            /// <summary>
            /// Root of this block; the outer Setup toggles it to show either weapon or armor
            /// values.
            /// </summary>
            public GameObject _gameObject;
            //レベル.
            public UILabel _labelLevel;
            //レベル限界突破.
            public UILabel _labelExceedLimit;
            //パワー.
            public UILabel _labelPower;
            //クリティカル.
            public UILabel _labelCritical;
            //属性.
            public UILabel[] _labelAttribute;

            /// <summary>
            /// Holds the five attribute values in label order: fire, water, wood, dark, light.
            /// </summary>
            private int[] gearAttribute_ = new int[5];

            public GearParam()
            {
            }

            public void Setup(SimJsonGearData gearData)
            {
                //Baseデータ取得.
                var baseData = SimBaseDataUtil.GetBaseData(gearData);
                _labelLevel.text = gearData.level.ToString();
                // Shows the current limit break over the base data's maximum, for example "3/5".
                _labelExceedLimit.text = gearData.exceedLimit.ToString() + "/" + baseData.exceedLimitMax.ToString();
                _labelAttribute[0].text = gearData.fire.ToString();
                _labelAttribute[1].text = gearData.water.ToString();
                _labelAttribute[2].text = gearData.wood.ToString();
                _labelAttribute[3].text = gearData.dark.ToString();
                _labelAttribute[4].text = gearData.light.ToString();

                gearAttribute_[0] = gearData.fire;
                gearAttribute_[1] = gearData.water;
                gearAttribute_[2] = gearData.wood;
                gearAttribute_[3] = gearData.dark;
                gearAttribute_[4] = gearData.light;
                
                //攻撃力が0の場合はヘッド系.ヘッド系は"HP"表示に切り替え.
                if (SimHunterUtil.IsWeapon(baseData.id))
                {
                    _labelPower.text = gearData.power.ToString();
                    _labelCritical.text = gearData.critical.ToString();
                }
                else
                {
                    // Armor shows HP in the power label, and the critical label is not written.
                    _labelPower.text = gearData.hp.ToString();
                }
            }

            public void SetupColor(SimJsonGearData targetGear, SimJsonGearData changeGear)
            {
                //属性.
                {
                    // A label is recolored only when the values differ, so equal values keep the
                    // label's current color, which may be a tint from an earlier call. For
                    // example, target fire 10 and change fire 12 turns the fire label green.
                    if (targetGear.fire < changeGear.fire)
                    {
                        _labelAttribute[0].color = new Color32(20, 255, 20, 255);
                    }
                    else if (targetGear.fire > changeGear.fire)
                    {
                        _labelAttribute[0].color = new Color32(255, 20 , 20, 255);
                    }
                    
                    if (targetGear.water < changeGear.water)
                    {
                        _labelAttribute[1].color = new Color32(20, 255, 20, 255);
                    }
                    else if (targetGear.water > changeGear.water)
                    {
                        _labelAttribute[1].color = new Color32(255, 20 , 20, 255);
                    }
                    
                    if (targetGear.wood < changeGear.wood)
                    {
                        _labelAttribute[2].color = new Color32(20, 255, 20, 255);
                    }
                    else if (targetGear.wood > changeGear.wood)
                    {
                        _labelAttribute[2].color = new Color32(255, 20 , 20, 255);
                    }
                    
                    if (targetGear.dark < changeGear.dark)
                    {
                        _labelAttribute[3].color = new Color32(20, 255, 20, 255);
                    }
                    else if (targetGear.dark > changeGear.dark)
                    {
                        _labelAttribute[3].color = new Color32(255, 20 , 20, 255);
                    }
                    
                    if (targetGear.light < changeGear.light)
                    {
                        _labelAttribute[4].color = new Color32(20, 255, 20, 255);
                    }
                    else if (targetGear.light > changeGear.light)
                    {
                        _labelAttribute[4].color = new Color32(255, 20 , 20, 255);
                    }
                }
            
                //武器かどうか.
                if (SimHunterUtil.IsWeapon(changeGear.id))
                {
                    //攻撃力.
                    if (targetGear.power < changeGear.power)
                    {
                        // For weapons, power and critical are compared separately, so one label
                        // can turn green while the other turns red.
                        _labelPower.color = new Color32(20, 255, 20, 255);
                    }
                    else if (targetGear.power > changeGear.power)
                    {
                        _labelPower.color = new Color32(255, 20 , 20, 255);
                    }
                    //クリティカル.
                    if (targetGear.critical < changeGear.critical)
                    {
                        _labelCritical.color = new Color32(20, 255, 20, 255);
                    }
                    else if (targetGear.critical > changeGear.critical)
                    {
                        _labelCritical.color = new Color32(255, 20 , 20, 255);
                    }
                }
                else//ヘッド系.
                {
                    //Hp.
                    if (targetGear.hp < changeGear.hp)
                    {
                        // For armor, HP is compared and the result tints the power label, which
                        // shows HP.
                        _labelPower.color = new Color32(20, 255, 20, 255);
                    }
                    else if (targetGear.hp > changeGear.hp)
                    {
                        _labelPower.color = new Color32(255, 20 , 20, 255);
                    }
                }
                
            
            }
        }
    }
}
