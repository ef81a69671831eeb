/*
 * Fills in a monster's profile card. This covers labels from the pedia data, the attribute and
 * land/air type looked up by id in the game base data, the gear-collection panel sized for four or
 * eight gears, and the gear-quest buttons. Setup is the single entry point. The attribute and type
 * text are written even when the pedia data is null, while every step after that needs the data.
 * GearQuestButton and GoGearQuestButton expose the quest button so the detail view and window can
 * hook it up and re-layer it.
 */
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
public class SimMonsterProfile : MonoBehaviour 
{
    /// <summary>
    /// property_ and fgType_ start at 0 and are only overwritten by a matching base-data entry, so
    /// without a match they keep their earlier values.
    /// </summary>
    private int property_ = 0;//モンスターの属性
    public int fgType_ = 0;//モンスターの飛瀧判定
    private float degree_;
    private SimMonsterGetGear gear_ = null;


    [SerializeField] UILabel attribute_;//属性
	[SerializeField] UISprite attributeSprite_;
    [SerializeField] UILabel floatOrGround_;//　飛瀧

    [SerializeField] UILabel killCount_;//狩猟数

    [SerializeField] UILabel height_;//身長

    [SerializeField] UILabel weight_;//体重

    [SerializeField] UILabel DescriptionTxt_;//解説テキスト

    [SerializeField] UnityEngine.GameObject getGear08_;//装備獲得数０８

    [SerializeField] UnityEngine.GameObject getGear04_;//装備獲得数０４

    [SerializeField] SimUIButton gearQuestButton_;

    [SerializeField] SimUIButton gearQuestShowButton_;

    [SerializeField] UnityEngine.GameObject goGearQuestButton_;

    public SimUIButton GearQuestButton
    {
        get{ return gearQuestButton_;}
    }

    public UnityEngine.GameObject GoGearQuestButton
    {
        get{ return goGearQuestButton_;}
    }
    public void Setup(SimJsonMonsterpediaData monpedia, int monsterId) 
    {
        // A null monpedia skips the labels and the gear and quest setup below.
        if (monpedia != null) 
        {
            killCount_.text = monpedia.killNum.ToString();
            height_.text = monpedia.lengthText;
            weight_.text = monpedia.weightText;
            DescriptionTxt_.text = monpedia.flavorText.ToString();
        }

        //jsonGameBaseDataが空でなければ（受け取り失敗してなければ）
        if (SimParamManager.jsonGameBaseData != null) 
        {
            //monsterからmonsterIdが一致する属性データを探してくる
            for (int i = 0; i < SimParamManager.jsonGameBaseData.monster.Length; i++) 
            {
                // The loop does not stop at a match, so if ids repeat, the last one wins.
                if (SimParamManager.jsonGameBaseData.monster[i].monsterId == monsterId) 
                {
                    property_ = SimParamManager.jsonGameBaseData.monster[i].property;
                    fgType_ = SimParamManager.jsonGameBaseData.monster[i].fgType;
                }
            }
        }
        // Written before the null check below, so a null pedia still gets attribute and type text.
        WritePropertyData();

        WriteFGTypeData();

        if (monpedia == null)
        {
            return;
        }

        //装備の数が４個より多い
        if (monpedia.gear.Length > 4) 
        {
            // More than four gears selects the eight-slot panel, otherwise the four-slot panel.
            // The chosen panel supplies the SimMonsterGetGear that fills the slots.
            getGear08_.SetActive(true);//装備獲得数０８を有効にする
            getGear04_.SetActive(false);//装備獲得数０４を無効にする
            gear_ = getGear08_.GetComponent<SimMonsterGetGear>();
        }
        else 
        {
            getGear08_.SetActive(false);//装備獲得数０８を無効にする
            getGear04_.SetActive(true);//装備獲得数０４を有効にする
            gear_ = getGear04_.GetComponent<SimMonsterGetGear>();
        }
        gear_.Setup(monpedia);


        // Matches on the pedia's own monsterId, not on the monsterId argument. The first match
        // shows both quest buttons and ends Setup.
        foreach(SimJsonGachaQuestData questData in SimParamManager.jsonGachaQuestList.questData)
        {
            if(questData.monsterId == monpedia.monsterId)
            {
                gearQuestButton_.isDisplay = true;
                gearQuestShowButton_.isDisplay = true;
                return;
            }
        }

        // Reached only when no quest matches.
        gearQuestButton_.isDisplay = false;
        gearQuestShowButton_.isDisplay = false;
    }

    void Update () 
    {

	}

    //属性テキスト書き換え
    void WritePropertyData()
    {
        // Each known attribute sets a text key and a small icon. None and unknown values set only
        // the text and leave the previous sprite in place.
        switch (property_)
        {
        case (int)SimMonsterPropertyType.Fire:
                attribute_.text = SysTextData.GetText("equip_fire");
                attributeSprite_.spriteName = "spr_attribute_fire_s";
                break;
        case (int)SimMonsterPropertyType.Water:
                attribute_.text = SysTextData.GetText("equip_water");
                attributeSprite_.spriteName = "spr_attribute_water_s";
                break;

        case (int)SimMonsterPropertyType.Wood:
                attribute_.text = SysTextData.GetText("equip_wood");
				attributeSprite_.spriteName = "spr_attribute_wood_s";
                break;

        case (int)SimMonsterPropertyType.Light:
                attribute_.text = SysTextData.GetText("equip_light");
				attributeSprite_.spriteName = "spr_attribute_light_s";
                break;

        case (int)SimMonsterPropertyType.Dark:
                attribute_.text = SysTextData.GetText("equip_dark");
				attributeSprite_.spriteName = "spr_attribute_dark_s";
                break;

        case (int)SimMonsterPropertyType.None:
                attribute_.text = SysTextData.GetText("equip_none");
                break;

        default:
                attribute_.text = SysTextData.GetText("equip_unknown");
                break;
        }
    }

    //陸、空テキスト書き換え
    void WriteFGTypeData()
    {
        // Values other than land and air fall back to the unknown text.
        switch (fgType_)
        {
        case (int)SimMonsterType.Land:
                floatOrGround_.text = SysTextData.GetText("equip_monster_land");
                break;

        case (int)SimMonsterType.Air:
                floatOrGround_.text = SysTextData.GetText("equip_monster_air");
                break;

        default:
                floatOrGround_.text = SysTextData.GetText("equip_unknown");
                break;
        }

    }
}
}
