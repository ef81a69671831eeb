/*
 * Fills one shop item cell from a SimJsonShopCatalog: icon by category, title, text and price. It
 * also sets a remaining-time label from the catalog's end value in seconds and hides the purchased
 * notice. The shop window reaches the cell's buttons through the properties and subscribes to
 * buttonPrice.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// バナーアイテム
    /// </summary>
    public class SimUIItemCell : MonoBehaviour
    {
		/// <summary>
		/// The epoch is shifted by nine hours, so FromUnixTime returns times with that offset
		/// before they are compared with SysTime.GetDateTime.
		/// </summary>
		public static readonly DateTime UnixEpoch = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Add( new TimeSpan(9, 0, 0) );

        [SerializeField] UISprite _spriteItem;           // アイテムスプライト
        [SerializeField] UILabel _labelItemName;          // アイテム名
		[SerializeField] UILabel _labelExplanation;          // 説明
		[SerializeField] UILabel _labelTime;        		// 期限
		[SerializeField] UILabel _labelCount;            	// 個数
		[SerializeField] UILabel _labelPlus;       			//　＋
		[SerializeField] UILabel _labelPrice;       		// お値段
		
		[SerializeField] SimUIButton _buttonPrice;       		// 購入ボタン お値段
		[SerializeField] SimUIButton _button;       		// ボタン

		[SerializeField] Transform _rootNotice;				// 購入したことを伝えるスプライト
		
		
		public SimUIButton button
		{
			get { return _button; }
		}
		
		public SimUIButton buttonPrice
		{
			get { return _buttonPrice; }
		}
		
		public Transform rootNotice
		{
			get { return _rootNotice; }
		}
		
		public static DateTime FromUnixTime(long unixTime)
 		{		
			return UnixEpoch.AddSeconds(unixTime);
		}
		
	    public void Setup( SimJsonShopCatalog catalog )
	    {
			SetItemSprite(catalog.category);
			this._labelItemName.text = catalog.title;
			this._labelExplanation.text = catalog.text;
			this._labelPrice.text = SysTextData.GetText("common_possession", catalog.price.ToString());
			
			SetLimitTime(catalog.end);
			
			_rootNotice.gameObject.SetActive(false);
		}
		
		private void SetItemSprite(int spriteId)
		{
			// A category outside 0 to 10 leaves the sprite name unchanged.
			switch(spriteId)
			{
			case 0:
				this._spriteItem.spriteName = "item_icon_present";
				break;
			//スタミナ節約
			case 1:
				this._spriteItem.spriteName = "item_icon_stamina_shop";
				break;
			//片付け箱
			case 2:
				this._spriteItem.spriteName = "item_icon_warehouse";
				break;
			//1回復ドリンク
			case 3:
				this._spriteItem.spriteName = "item_icon_stamina";
				break;
			//免許証
			case 4:
				this._spriteItem.spriteName = "item_icon_permit";
				break;
			//コロシアムチケット
			case 5:
				this._spriteItem.spriteName = "item_icon_ticket";
				break;
			case 6:
				this._spriteItem.spriteName = "item_icon_key_gold";
				break;
			case 7:
				this._spriteItem.spriteName = "item_icon_key_platinum";
				break;
			case 8:
				this._spriteItem.spriteName = "item_icon_present";
				break;
			case 9:
				this._spriteItem.spriteName = "item_icon_present_gold";
				break;
			case 10:
				this._spriteItem.spriteName = "item_icon_present_silver";
				break;
			}
		}
		
		/// <summary>
		/// Picks the coarsest unit left: more than 365 days shows nothing, then days, then hours
		/// with minutes, then minutes rounded up when seconds remain. Under a minute shows 1, and
		/// otherwise the end text. Example: 2 min 30 s shows 3 and 45 s shows 1.
		/// </summary>
		private void SetLimitTime(long end)
		{
			DateTime endTime = FromUnixTime(end);
			TimeSpan time = endTime.Subtract(SysTime.GetDateTime());
			
			//期間が1年以上なら表示しない
			if(time.Days > 365)
			{
				this._labelTime.text = string.Empty;
				return;
			}
			
			//1日以上残ってたら日数で表示
			if(time.Days > 0)
			{
				this._labelTime.text = SysTextData.GetText("shop_limit_day", time.Days.ToString());
				return;
			}
			//1時間以上残ってたら時間で表示
			if(time.Hours > 0)
			{
				this._labelTime.text = SysTextData.GetText("shop_limit_hour", time.Hours.ToString(), time.Minutes.ToString());
				return;
			}
			//1分以上残ってたら分で表示（秒は切り上げ）
			if(time.Minutes > 0 && time.Seconds > 0)
			{
				this._labelTime.text = SysTextData.GetText("shop_limit_minutes", (time.Minutes + 1).ToString());
				return;
			}
			if(time.Minutes > 0 && time.Seconds == 0)
			{
				this._labelTime.text = SysTextData.GetText("shop_limit_minutes", time.Minutes.ToString());
				return;
			}
	 		
			if(time.Seconds > 0)
            {
            	this._labelTime.text = SysTextData.GetText("shop_limit_minutes", "1");
				return;
			}
			
			this._labelTime.text = SysTextData.GetText("shop_limit_end");
		}
    }
}
