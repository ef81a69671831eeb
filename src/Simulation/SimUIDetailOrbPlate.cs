/*
 * Displays one orb slot of a gear in one of three states: an equipped orb, an empty slot labeled
 * with its rarity, or an invalid darkened slot. The orb icon comes from SimObjectPool: Setup
 * creates it on first use and reuses it after that. SetupEmptySlot, SetupInvalidSlot and OnDestroy
 * return it to the pool and clear the field, so a later Setup creates a fresh icon.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIDetailOrbPlate : MonoBehaviour
    {
        /// <summary>
        /// Taken from SimObjectPool and held by this plate until it is released back to the pool.
        /// </summary>
        private SimUIOrbIcon orbIcon_;

        [SerializeField]
        private UILabel _labelName;

        [SerializeField]
        private UILabel _labelMessage;

        [SerializeField]
        private UILabel _labelButton;

        [SerializeField]
        private Transform _rootOrbIcon;

        [SerializeField]
        private SimUIButton _buttonEquip;

        [SerializeField]
        private SimUIButton _buttonRemove;

        [SerializeField]
        private SimUIButton _buttonDetail;

        [SerializeField]
        private SimUIButton _buttonStrength;

        [SerializeField]
        private UISprite _spriteDark;

        [SerializeField]
        private UISprite _spriteOrbSlot;

        [SerializeField]
        private UILabel _labelOrbRank;

        public SimUIOrbIcon orbIcon
        {
            get{ return orbIcon_; }
        }

        public string textName
        {
            get{ return _labelName.text; }
            set{ _labelName.text = value; }
        }

        public string textMessage
        {
            get{ return _labelMessage.text; }
            set{ _labelMessage.text = value; }
        }

        public SimUIButton buttonEquip
        {
            get{ return _buttonEquip; }
        }

        public SimUIButton buttonRemove
        {
            get{ return _buttonRemove; }
        }

        public SimUIButton buttonDetail
        {
            get{ return _buttonDetail; }
        }

        public SimUIButton buttonStrength
        {
            get{ return _buttonStrength; }
        }

        public string textButton
        {
            get{ return _labelButton.text; }
            set{ _labelButton.text = value; }
        }

        public string textOrbRank
        {
            get{ return _labelOrbRank.text; }
            set{ _labelOrbRank.text = value; }
        }

        public void Setup(SimJsonOrbData orbData)
        {
            // Reused when it already exists, so repeated Setup calls do not take more icons from
            // the pool.
            if (orbIcon_ == null)
            {
                orbIcon_ = SimObjectPool.CreateOrbIcon(_rootOrbIcon);
            }
            // With null orbData, only the icon is created; the labels, sprites and buttons keep
            // their earlier state.
            if (orbData != null)
            {
                SimJsonOrbBaseData baseData = SimBaseDataUtil.GetBaseData(orbData);
                textName = baseData.name;
                // Clears any rarity message left by an earlier SetupEmptySlot.
                textMessage = string.Empty;

                _spriteDark.gameObject.SetActive(false);
                _spriteOrbSlot.gameObject.SetActive(true);

                _buttonDetail.gameObject.SetActive(true);
                _buttonStrength.gameObject.SetActive(false);

                orbIcon_.Setup(orbData);
                orbIcon_.showLevel = true;
                orbIcon_.showType = false;
                orbIcon_.showPossession = false;
            }
        }

        /// <summary>
        /// The rarity drives the message, the rank label and the slot sprite; for example, rarity 3
        /// selects "spr_orb_slot_l_3".
        /// </summary>
        public void SetupEmptySlot(int rarity)
        {
            if (orbIcon_ !=null)
            {
                SimObjectPool.ReleaseOrbIcon(orbIcon_);
                orbIcon_ = null;
            }
            textName = string.Empty;
            textMessage = DRAROTEC.SysTextData.GetText(
                "equip_orb_equip_star_rarity", rarity.ToString());
            textOrbRank = DRAROTEC.SysTextData.GetText(
                "common_rarity", rarity.ToString());
            _spriteDark.gameObject.SetActive(false);
            _spriteOrbSlot.gameObject.SetActive(true);
            _spriteOrbSlot.spriteName = "spr_orb_slot_l_" + rarity.ToString();
            _buttonRemove.gameObject.SetActive(false);
            _buttonDetail.gameObject.SetActive(false);
            _buttonStrength.gameObject.SetActive(false);
        }

        /// <summary>
        /// A slot beyond the gear's orb count: every text is cleared, the dark cover is shown, the
        /// slot sprite is hidden and all buttons are hidden.
        /// </summary>
        public void SetupInvalidSlot()
        {
            if (orbIcon_ !=null)
            {
                SimObjectPool.ReleaseOrbIcon(orbIcon_);
                orbIcon_ = null;
            }
            textName = string.Empty;
            textMessage = string.Empty;
            textOrbRank = string.Empty;
            _spriteDark.gameObject.SetActive(true);
            _spriteOrbSlot.gameObject.SetActive(false);
            _buttonRemove.gameObject.SetActive(false);
            _buttonDetail.gameObject.SetActive(false);
            _buttonStrength.gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            // Returns the icon to the pool when the plate is destroyed.
            if (orbIcon_ != null)
            {
                SimObjectPool.ReleaseOrbIcon(orbIcon_);
                orbIcon_ = null;
            }
        }
    }
}
