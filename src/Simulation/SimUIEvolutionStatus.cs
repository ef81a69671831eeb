/*
 * Shows a gear entry beside the gear it becomes after evolution. Setup fills the level and
 * awakening warnings, the two parameter panels and the special-effect lines. SetupIcon separately
 * places an icon for each side under the panels' icon roots. Both methods use evolutionParam entry
 * 0 for the current gear and entry 1 for the evolved one.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUIEvolutionStatus : MonoBehaviour
    {
        SimJsonGearData gearData_;
        SimJsonGearData evolutionGearData_;
        SimJsonGearEvolutionBaseData evolutionBaseData_;
        SimUIGearIcon _gearIcon;
        SimUIGearIcon _gearEvolveIcon;

        [UnityEngine.SerializeField]
        SimUIEvolutionParam[] evolutionParam;
        //進化成功後の特別情報
        [UnityEngine.SerializeField]
        UILabel[] _specialTextLabel;
        [UnityEngine.SerializeField]
        UISprite[] _specialTextSprite;
        //最大強化レベルになっていないとき用
        [UnityEngine.SerializeField]
        UILabel _noneMaxLabel;
        //でを入していないとき用
        [UnityEngine.SerializeField]
        UILabel _noneAwakeLabel;


        public SimUIGearIcon gearIcon
        {
            get { return _gearIcon; }
        }
        public SimUIGearIcon gearEvolveIcon
        {
            get { return _gearEvolveIcon; }
        }

        public void Setup(SimJsonGearData gearData, SimJsonGearEvolutionBaseData evolutionData)
        {
            gearData_ = gearData;
            evolutionBaseData_ = evolutionData;

            //最大強化レベル用
            if (gearData_.level >= SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(gearData_), 0))
            {
                _noneMaxLabel.gameObject.SetActive(false);
            }
            else
            {
                _noneMaxLabel.text = SysTextData.GetText("equip_not_level_max", SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(gearData_), 0).ToString());
                _noneMaxLabel.gameObject.SetActive(true);
            }
            //でん入用
            _noneAwakeLabel.gameObject.SetActive(false);
            // The awake warning shows only when the evolution requires awakening and the gear is
            // not awakened.
            if (evolutionBaseData_.isAwake)
            {
                if (gearData_.awake == false)
                {
                    _noneAwakeLabel.gameObject.SetActive(true);
                }
            }
            evolutionParam[0].Setup(gearData_, false);
            // The evolved side is a new level-1 gear of the target ID. It keeps the exceed limit
            // and shares the current gear's orb array itself, so changing an orb in one changes it
            // in the other.
            evolutionGearData_ = SimGearLevelUtil.CreateGearData(evolutionBaseData_.gearId, 1);
            evolutionGearData_.exceedLimit = gearData_.exceedLimit;
            evolutionGearData_.orb = gearData_.orb;
            evolutionParam[1].Setup(evolutionGearData_, true);
            SetupEvolution(evolutionBaseData_);
        }

        public void SetupIcon(SimJsonGearData gearData, SimJsonGearEvolutionBaseData evolutionData)
        {
            _gearIcon = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab").InstantiateAsChild(evolutionParam[0].iconRoot).GetComponent<SimUIGearIcon>();
            _gearIcon.Setup(gearData.id, false, gearData.level, false, gearData.awake);
            _gearEvolveIcon = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab").InstantiateAsChild(evolutionParam[1].iconRoot).GetComponent<SimUIGearIcon>();
            // The evolved icon shows level 1 and not awakened, matching the data Setup builds.
            _gearEvolveIcon.Setup(evolutionData.gearId, false, 1, false, false);

        }

        void SetupEvolution(SimJsonGearEvolutionBaseData evolutionData)
        {
            // Every line is hidden first, then one is shown per comment. The label array must be
            // at least as long as the sprite array, and both at least as long as comment.
            for (var i = 0; i < _specialTextSprite.Length; i++)
            {
                _specialTextLabel[i].gameObject.SetActive(false);
                _specialTextSprite[i].gameObject.SetActive(false);

            }
            for (int i = 0; i < evolutionData.comment.Length; i++)
            {
                _specialTextLabel[i].gameObject.SetActive(true);
                _specialTextLabel[i].text = evolutionData.comment[i];
                // An icon ID with no mapped sprite returns empty, which leaves that line's sprite
                // hidden.
                if (GetIconSpriteName(evolutionData.iconId[i]) != string.Empty)
                {
                    _specialTextSprite[i].gameObject.SetActive(true);
                    _specialTextSprite[i].spriteName = GetIconSpriteName(evolutionData.iconId[i]);
                }
            }

        }
        string GetIconSpriteName(int iconId)
        {
            switch (iconId)
            {
                case (int)SimBaseDataUtil.preAwakeningIconId.Skill:
                    return "spr_icon_ability";
                case (int)SimBaseDataUtil.preAwakeningIconId.GearBurst:
                    return "spr_icon_gearburst";
                case (int)SimBaseDataUtil.preAwakeningIconId.Fire:
                    return "spr_attribute_fire";
                case (int)SimBaseDataUtil.preAwakeningIconId.Wood:
                    return "spr_attribute_wood";
                case (int)SimBaseDataUtil.preAwakeningIconId.Water:
                    return "spr_attribute_water";
                case (int)SimBaseDataUtil.preAwakeningIconId.Light:
                    return "spr_attribute_light";
                case (int)SimBaseDataUtil.preAwakeningIconId.Dark:
                    return "spr_attribute_dark";
                default:
                    return string.Empty;
            }

        }
    }
}
