/*
 * Shows which of a monster's gears have been obtained. For entries with four or fewer gears, it
 * first picks the weapon icon pair from the first gear's kind. It then toggles each gear's
 * obtained, not-obtained and NEW objects from that gear's status. The serialized arrays are
 * indexed by gear position, so each needs at least as many entries as the pedia gear list.
 */
using UnityEngine;
using DRAROTEC;
namespace Simulation
{
public class SimMonsterGetGear : MonoBehaviour 
{
    [SerializeField] private GameObject[] objOn_;
    [SerializeField] private GameObject[] objOff_;
    [SerializeField] private GameObject[] newSpr_;
    [SerializeField] private GameObject onWeaponSpr_;
    [SerializeField] private GameObject offWeaponSpr_;

    public void Setup( SimJsonMonsterpediaData monpedia)
    {

        //武器
        //4個だと通常ギア）
        if (monpedia.gear.Length <= 4) 
        {
            // Only the first gear sets the weapon icons: the _02 sprite goes to the obtained image
            // and _01 to the not-obtained one. A kind that is not listed leaves both sprites as
            // they were.
            int iWeaponKind = SimHunterUtil.GetGearKind(monpedia.gear[0].gearId);
            UISprite spOnWeapon = onWeaponSpr_.GetComponent<UISprite>();
            UISprite spOffWeapon = offWeaponSpr_.GetComponent<UISprite>();

            switch (iWeaponKind) 
            {
                //No.003 太刀
                case (int)SimHunterGearKind.LongSwordCore:
                spOnWeapon.spriteName = "spr_weapon_02";
                spOffWeapon.spriteName = "spr_weapon_01";
                break;
                //No.001 ランス
                case (int)SimHunterGearKind.SpearCore:
                spOnWeapon.spriteName = "spr_lance_02";
                spOffWeapon.spriteName = "spr_lance_01";
                break;
                //No.005 ハンマー
                case (int)SimHunterGearKind.HammerCore:
                spOnWeapon.spriteName = "spr_hammer_02";
                spOffWeapon.spriteName = "spr_hammer_01";
                break;
                //No.002 双剣
                case (int)SimHunterGearKind.TwinSwordsCore:
                spOnWeapon.spriteName = "spr_twinsword_02";
                spOffWeapon.spriteName = "spr_twinsword_01";
                break;
                //No.004 ボウガン
                case (int)SimHunterGearKind.BowgunCore:
                spOnWeapon.spriteName = "spr_bow_02";
                spOffWeapon.spriteName = "spr_bow_01";
                break;
            }
        }

        for (int i = 0; i < monpedia.gear.Length; i++) 
        {
            //ギア未取得状態
            if (monpedia.gear[i].gearGetStatus == (int)SimGearDisType.NoGetting) 
            {
                // Not obtained: only the off object shows, and NEW is hidden.
                objOn_[i].SetActive(false);
                objOff_[i].SetActive(true);
                newSpr_[i].SetActive(false);
            }
            else 
            {
                // Any other status counts as obtained, and NEW shows only for NewGetting. Example:
                // gear[2] with NewGetting turns objOn_[2] and newSpr_[2] on and objOff_[2] off.
                objOn_[i].SetActive(true);
                objOff_[i].SetActive(false);
                //NEW表示
                if (monpedia.gear[i].gearGetStatus == (int)SimGearDisType.NewGetting) 
                {
                    newSpr_[i].SetActive(true);
                }
                else 
                {
                    newSpr_[i].SetActive(false);
                }
            }
        }
    }
}
}
