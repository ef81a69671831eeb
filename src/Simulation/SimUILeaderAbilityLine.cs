/*
 * Draws the leader ability connection lines from the helmet. Level 1 lines always show, and levels
 * 2 and 3 show when either helmet weapon type matches the equipped weapon. After such a match, a
 * marker lights for armor, gauntlet and weapon wherever that piece shares a class or family with
 * the helmet. A separate weapon marker shows when the weapon piece itself shares neither.
 */
namespace Simulation
{
    using UnityEngine;

    public class SimUILeaderAbilityLine : MonoBehaviour
    {
        /// <summary>
        /// Indexes into _typeMarkar, which needs at least three entries ordered armor, gauntlet,
        /// weapon; Num bounds the reset loop.
        /// </summary>
        private enum WeaponsType : int
        {
            Armor = 0x00,
            Gauntlet = 0x01,
            Weapon = 0x02,
            Num = 0x03,
        }

        [SerializeField]
        private GameObject _level1Lines;
        [SerializeField]
        private GameObject _level2Lines;
        [SerializeField]
        private GameObject _level3Lines;
        [SerializeField]
        private GameObject[] _typeMarkar;
        [SerializeField]
        private GameObject _weaponMarkar;

        //-----------------------------------------------------------------------
        // Function
        //-----------------------------------------------------------------------
        public void InitObject()
        {
            _level1Lines.SetActive(true);
            _level2Lines.SetActive(false);
            _level3Lines.SetActive(false);

            // Only the first Num entries are cleared; any extra markers keep their state.
            for(int i = 0; i < (int)WeaponsType.Num; i++)
            {
                _typeMarkar[i].SetActive(false);
            }

            _weaponMarkar.SetActive(false);
        }

        /// <summary>
        ///防具リーダースキルで設定する
        /// </summary>
        public void Setup(SimJsonHunterData hunterData)
        {
            InitObject();

            // A helmet with id 1010000000 leaves only the level 1 lines showing.
            if(hunterData.helmet.id == 1010000000)
            {
                return;
            }

			int classis1 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).classis1;
			int familia1 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).familia1;
			int classis2 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).classis2;
			int familia2 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).familia2;
			int weapon1 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).weapon1;
			int weapon2 = SimBaseDataUtil.GetAbilityBaseData(hunterData.helmet).weapon2;

            // Either of the helmet's two weapon types may match the weapon's type; with no match
            // the higher lines stay off and no markers are set.
            if (weapon1 == SimBaseDataUtil.GetBaseData(hunterData.weapon).type ||
				weapon2 == SimBaseDataUtil.GetBaseData(hunterData.weapon).type)
            {
                _level2Lines.SetActive(true);
                _level3Lines.SetActive(true);
            }
            else
            {
                _level2Lines.SetActive(false);
                _level3Lines.SetActive(false);
                return;
            }

			// 胴
			if (classis1 == SimBaseDataUtil.GetBaseData(hunterData.armor).classis ||
				classis2 == SimBaseDataUtil.GetBaseData(hunterData.armor).classis ||
				familia1 == SimBaseDataUtil.GetBaseData(hunterData.armor).familia ||
				familia2 == SimBaseDataUtil.GetBaseData(hunterData.armor).familia)
            {
                // Match rule: the part's class equals classis1 or classis2, or its family equals
                // familia1 or familia2. Both branches set the marker, so it never keeps an earlier
                // state.
                _typeMarkar[(int)WeaponsType.Armor].SetActive(true);
            }
            else
            {
                _typeMarkar[(int)WeaponsType.Armor].SetActive(false);
            }

			// 腕
			if(classis1 == SimBaseDataUtil.GetBaseData(hunterData.gauntlet).classis ||
				classis2 == SimBaseDataUtil.GetBaseData(hunterData.gauntlet).classis ||
				familia1 == SimBaseDataUtil.GetBaseData(hunterData.gauntlet).familia ||
				familia2 == SimBaseDataUtil.GetBaseData(hunterData.gauntlet).familia)
            {
                _typeMarkar[(int)WeaponsType.Gauntlet].SetActive(true);
            }
            else
            {
                _typeMarkar[(int)WeaponsType.Gauntlet].SetActive(false);
            }

			// 武器
			if (classis1 == SimBaseDataUtil.GetBaseData(hunterData.weapon).classis ||
				classis2 == SimBaseDataUtil.GetBaseData(hunterData.weapon).classis ||
				familia1 == SimBaseDataUtil.GetBaseData(hunterData.weapon).familia ||
				familia2 == SimBaseDataUtil.GetBaseData(hunterData.weapon).familia)
            {
                // The weapon marker is the inverse of the weapon type marker. For example, a
                // weapon sharing neither class nor family lights _weaponMarkar and leaves its type
                // marker off.
                _typeMarkar[(int)WeaponsType.Weapon].SetActive(true);
                _weaponMarkar.SetActive(false);
            }
            else
            {
                _typeMarkar[(int)WeaponsType.Weapon].SetActive(false);
                _weaponMarkar.SetActive(true);
            }
        }
    }
}
