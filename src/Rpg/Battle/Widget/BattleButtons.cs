/*
 * Drives the battle button panel through its required RpgIfCtrlButtons component. It sets the
 * equipment icon sprites, configures gear burst buttons, plays special combo effects and forwards
 * auto-mode calls. ShowComboEffect turns a combo effect object on, and Update turns it off again
 * once its animation has stopped, so no timer is needed to clean effects up.
 */
using UnityEngine;
using System;

namespace Rpg.Battle.Widget
{
    /*
     * バトルボタンクラス
     */
    [RequireComponent(typeof(RpgIfCtrlButtons))]
    public class BattleButtons : MonoBehaviour
    {
        /// <summary>
        /// Pairs an effect object with the Animation whose play state decides when Update hides
        /// that object.
        /// </summary>
        [Serializable]
        public class SpComboEffect
        {
            public GameObject root;
            public Animation anim;
        }

		//----------------
		// プロパティ
        [SerializeField]
        GameObject iconsRoot;

        [SerializeField]
        UISprite[] equipIcons;

        [SerializeField]
        SpComboEffect[] spComboEffects;

        RpgIfCtrlButtons buttons;

        private void Awake() {
            buttons = GetComponent<RpgIfCtrlButtons>();

            // Attack button index 2 is also the button ShowComboEffect checks before playing an
            // effect.
            RpgIfButton atkButton = buttons.GetButton(RpgIfButtonType.Attack, 2);
            atkButton.progress = 1.0f;
        }

        private void Update() {
            // Runs every frame. An effect is hidden only when it is active and its animation is no
            // longer playing.
            foreach( SpComboEffect effect in spComboEffects ) {
                if ( effect.root.activeSelf && !effect.anim.isPlaying ) {
                    effect.root.SetActive(false);
                }
            }
        }

        public void SetupWeaponIcon(BattleWeapon weapon)
        {

            // Each array index is cast to GearType, so equipIcons must follow the GearType order.
            // An index with no matching case, or a weapon with no listed sprite, keeps the sprite
            // it already had.
            for ( int i = 0; i < equipIcons.Length; ++i )
            {
                UISprite button = equipIcons[i];
                switch ( ( GearType )i )
                {
                    case GearType.Helmet:
                        button.spriteName = "spr_icon_head";
                        break;
                    case GearType.Armor:
                        button.spriteName = "spr_icon_body";
                        break;
                    case GearType.Gauntlet:
                        button.spriteName = "spr_icon_arm";
                        break;
                    case GearType.Weapon:
                        switch ( weapon )
                        {
                            case BattleWeapon.Sword:
                                button.spriteName = "spr_icon_sword";
                                break;
                            case BattleWeapon.Hammer:
                                button.spriteName = "spr_icon_hammer";
                                break;
                            case BattleWeapon.Lance:
                                button.spriteName = "spr_icon_lance";
                                break;
                            case BattleWeapon.Dagger:
                                button.spriteName = "spr_icon_twinsword";
                                break;
                            case BattleWeapon.Bow:
                                button.spriteName = "spr_icon_bow";
                                break;
                        }
                        break;
                }
            }
        }

        public void SetupGBIcon(GearType gearType, int gearId, int rarity)
        {
            // Gear burst buttons are looked up by the gear type's numeric value plus one. A
            // missing button, or one without a GearBurstButton, is skipped silently.
            RpgIfButton button = buttons.GetButton(RpgIfButtonType.GearBurst, (int)gearType+1);
            if(button!=null)
            {
                GearBurstButton gearButton = button.GetComponent<GearBurstButton>();
                if(gearButton!=null)
                {
                    gearButton.Setup(gearId,rarity);
                }
            }
        }

        public void ShowEquipIcons()
        {
            iconsRoot.SetActive(true);
        }

        public void ShowComboEffect(int comboCount)
        {
            // Counts above the number of effects use the last effect; for example, with three
            // effects a combo of 5 gives index min(5,3)-1 = 2. A zero or negative count, or a
            // force-disabled attack button, plays nothing. Rewind followed by Play restarts an
            // effect that is already running.
            if( comboCount > 0 ) {
                RpgIfButton button = buttons.GetButton(RpgIfButtonType.Attack, 2);
                if(!button.forceDisable) {
                    comboCount = Mathf.Min( comboCount, spComboEffects.Length );
                    SpComboEffect effect = spComboEffects[comboCount-1];
                    effect.root.SetActive(true);
                    effect.anim.Rewind();
                    effect.anim.Play();
                }
            }
        }

        public void VisibleAutoButton( bool bVisible )
        {
            buttons.VisibleAutoButton(bVisible);
        }
        public void EnableAutoIcon(bool enable)
        {
            if (enable)
            {
                buttons.EnableAutoMode();
            }else
            {
                buttons.DisableAutoMode();
            }
        }
    }
}
