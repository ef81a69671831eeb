/*
 * Adds miss and invalid displays to the inherited damage view. Each Show method turns on its root,
 * places and scales the view, and plays its clip; HideDamage turns both roots off again after the
 * base hide.
 */
using UnityEngine;
using Rpg.Battle;

namespace Rpg.Battle
{
    /// <summary>
    /// ゲージバースト後のダメージ表示関連クラス
    /// GearBurstDamageViewControllerに生成される
    /// </summary>
    public class GearBurstDamageView : MonsterDamageView
    {
		//どちらもPrefabにつけるとこ

		/// <summary>Missのエフェクトのルート</summary>
        [SerializeField]
        protected GameObject missRoot;
		/// <summary>Missのエフェクト部分</summary>
        [SerializeField]
        protected UISprite missEffect;

		/// <summary>invalidのエフェクトのルート</summary>
        [SerializeField]
        protected GameObject invalidRoot;
		/// <summary>invalidのエフェクト部分</summary>
        [SerializeField]
        protected UISprite invalidEffect;

        /// <summary>
        /// Scale is applied to x and y, with z kept at 1, and the position is local to the parent
        /// transform.
        /// </summary>
        public void ShowMiss(float xofs, float yofs, float scale, Color color)
        {
            this.isShow = true;
			this.missRoot.SetActive(true);
            this.CachedTrans.localPosition = new Vector3(xofs, yofs, 0.0f);
            this.CachedTrans.localScale = new Vector3(scale, scale, 1.0f);

            this.anim.Play("gear_burst_miss");
        }

        /// <summary>
        /// Follows the same steps as ShowMiss, using the invalid root and clip; neither method
        /// turns off the other root.
        /// </summary>
        public void ShowInvalid(float xofs, float yofs, float scale, Color color)
        {
            this.isShow = true;
            this.invalidRoot.SetActive(true);
            this.CachedTrans.localPosition = new Vector3(xofs, yofs, 0.0f);
            this.CachedTrans.localScale = new Vector3(scale, scale, 1.0f);

            this.anim.Play("gear_burst_ineffective");
        }

		/// <summary>ダメージ表示を消す.親クラスの拡張.</summary>
        public override void HideDamage()
        {
            base.HideDamage();

            // Both roots are turned off here, so the next Show call starts with only its own root
            // active.
            this.missRoot.SetActive(false);
            this.invalidRoot.SetActive(false);
        }
    }
}
