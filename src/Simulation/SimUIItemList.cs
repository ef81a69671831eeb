/*
 * Holds the shop's fixed item buttons and their labels; SimShopWindow subscribes to the buttons
 * and calls these methods after purchases. Setup writes the box count as gear/gearMax plus fixed
 * quantity labels. The icon methods switch each icon between the held item and the rainbow gear,
 * depending on whether one is still held.
 */
using UnityEngine;

namespace Simulation
{
    /// <summary>
    /// アイテムリスト
    /// </summary>
    public class SimUIItemList : UnityEngine.MonoBehaviour
    {
        [SerializeField] SimUIButton _staminaButton;		// スタミナ節約
        [SerializeField] UILabel _staminaLabel;            	// 個数
		[SerializeField] SimUIButton _licenseButton;		// 免許証
        [SerializeField] UILabel _licenseLabel;            	// 個数
		[SerializeField] SimUIButton _boxButton;			// 片付け箱
        [SerializeField] UILabel _boxLabel;            	// 個数
		[SerializeField] UILabel _boxNumLabel;            	// 箱の数
		[SerializeField] UISprite _staminaSprite;
		[SerializeField] UISprite _licenseSprite;
		[SerializeField] SimUIButton _orbRemoveButton;		// オーブのおかたづけ券
        [SerializeField] UILabel _orbRemoveLabel;            	// 個数

        public SimUIButton staminaButton
        {
            get { return this._staminaButton; }
        }
        
		public SimUIButton licenseButton
        {
            get { return this._licenseButton; }
        }
		
		public SimUIButton boxButton
        {
            get { return this._boxButton; }
        }
		
		public SimUIButton orbRemoveButton
        {
            get { return this._orbRemoveButton; }
        }
		
		public void Setup(){
			this._boxNumLabel.text = SimParamManager.jsonHome.userParam.gear.ToString() +  "/" + SimParamManager.jsonHome.userParam.gearMax.ToString();
			this._staminaLabel.text = " ×" + 10;
            this._licenseLabel.text = " ×" + 10;
			this._boxLabel.text = " ×" + 10;

			this._orbRemoveLabel.text = "×80";
		}

		/// <summary>
		/// With a held item the label shows STAMINA_USE_ITEM, e.g. " ×1"; otherwise it goes back to
		/// " ×10".
		/// </summary>
		public void SetupStaminaIcon(bool isHave){
			if(isHave == true){
				this._staminaSprite.spriteName = "item_icon_stamina";
				this._staminaLabel.text = " ×" + SimShopWindow.STAMINA_USE_ITEM;
			}else{
				this._staminaSprite.spriteName = "item_icon_gear_rainbow";
				this._staminaLabel.text = " ×" + 10;
			}
		}
		
		/// <summary>
		/// Only the sprite changes; the license label keeps the text Setup wrote.
		/// </summary>
		public void SetupLicenseIcon(bool isHave){
			if(isHave == true){
				this._licenseSprite.spriteName = "item_icon_permit";
			}else{
				this._licenseSprite.spriteName = "item_icon_gear_rainbow";
			}
		}
	}
}
