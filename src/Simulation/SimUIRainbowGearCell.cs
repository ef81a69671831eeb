/*
 * Fills one shop row for a product: name, price, a paid-plus-free count, and bonus details taken
 * from bonus entries whose price matches the product's. Bonus times are Unix seconds turned into
 * DateTime by FromUnixTime and compared with SysTime.GetDateTime. endDateTime exposes the end time
 * picked while scanning those entries.
 */
using UnityEngine;
using static DRAROTEC.InAppPurchaseControl;

namespace Simulation
{
	public class SimUIRainbowGearCell : MonoBehaviour
	{
		private System.DateTime	endTime_;
		public System.DateTime	endDateTime { get { return endTime_; }}

		public SimUIButton			button			{ get { return _button; }}
		public SimUIButton			buttonPrice		{ get { return _buttonPrice; }}
		[SerializeField] private UILabel		_labelItemName;
		[SerializeField] private UILabel		_labelExplanation;
		[SerializeField] private UILabel		_labelTime;
		[SerializeField] private UILabel		_labelCount;
		[SerializeField] private UILabel		_labelPlus;
		[SerializeField] private UILabel		_labelPrice;
		[SerializeField] private SimUIButton	_buttonPrice;
		[SerializeField] private UISprite       _iconSprite;
		[SerializeField] private SimUIButton	_button;

		/// <summary>
		/// The epoch is shifted forward by nine hours, so FromUnixTime gives clock times at that
		/// offset.
		/// </summary>
		public static readonly System.DateTime UnixEpoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).Add(new System.TimeSpan(9, 0, 0));
		public static System.DateTime FromUnixTime(long unixTime)
		{
			return UnixEpoch.AddSeconds((double)unixTime);
		}

		public void Setup(ProductInfo product)
		{
			_labelItemName.text = product.name;
			_labelPrice.text = product.price;
			_labelTime.text = string.Empty;
			_labelExplanation.text = string.Empty;
			_labelPlus.gameObject.SetActive(false);

			// The count label appears only when there is a free bonus, and it is filled with the
			// paid count and then the free count.
			if(product.addCpFree == 0) {
				_labelCount.text = string.Empty;
			} else {
				_labelCount. text = DRAROTEC.SysTextData.GetText("shop_omake_count", new string[] { product.addCp.ToString(), product.addCpFree.ToString() });
			}

			AddCpSetup(product);
		}

		private void AddCpSetup(ProductInfo product)
		{
			System.DateTime	start, end;
			System.DateTime now		= DRAROTEC.SysTime.GetDateTime();
			long endDate			= long.MaxValue;
			string explanation		= string.Empty;
			string limitTime		= string.Empty;
			int category			= 0;
			int	addCp				= 0;
			int bonusNum			= 0;
			// Starts at MaxValue and takes the end of the last matching entry that has a non-zero
			// end, whether or not that entry is active.
			endTime_				= System.DateTime.MaxValue;
			
			foreach(SimJsonCpShopBonus bonus in SimParamManager.jsonShopList.cpBonusList) {
				if(product.priceNumber != bonus.price) continue;
				start	= FromUnixTime(bonus.start);
				end		= FromUnixTime(bonus.end);
				if(bonus.end	 !=  0) endTime_ = FromUnixTime(bonus.end);
				// An end of 0 makes the entry active regardless of the time. When several entries
				// are active, the last one sets the text, the limit text and the category, and
				// endDate keeps the smallest end.
				if((now >= start && now <= end) || bonus.end == 0) {
					addCp		+= bonus.addCp;
					++bonusNum;
					explanation	 = bonus.text;
					limitTime	 = bonus.textEx;
					category	 = bonus.category;
					if(bonus.end < endDate) endDate = bonus.end;
				}
			}
			// Without an active bonus, the labels keep the empty values that Setup gave them.
			if(bonusNum == 0) return;
			
			_labelExplanation.text = explanation;
			// With more than one active bonus, a shared combined-bonus text replaces the single
			// explanation.
			if(bonusNum > 1) _labelExplanation.text = DRAROTEC.SysTextData.GetText("shop_w_bonus");
			SetLimitTime(endDate);
			// The entry's own limit text, if any, overrides the countdown that SetLimitTime just
			// wrote.
			if(limitTime != string.Empty) _labelTime.text = limitTime;
			SetIconSprite(category);
		}
		/// <summary>
		/// Ids other than 0 to 3 leave the sprite unchanged.
		/// </summary>
		private void SetIconSprite(int spriteId)
		{
			switch(spriteId) {
			case 0:	_iconSprite.spriteName = "item_icon_gear_rainbow";				break;
			case 1:	_iconSprite.spriteName = "item_icon_gear_rainbow_beginner";		break;
			case 2:	_iconSprite.spriteName = "item_icon_gear_rainbow_increase";		break;
			case 3:	_iconSprite.spriteName = "item_icon_gear_rainbow_omake";		break;
			}
		}

		/// <summary>
		/// Picks the coarsest unit: more than 365 days hides the label, then days, then hours with
		/// minutes. Minutes are rounded up when seconds remain, so 4 min 10 s shows 5, and under a
		/// minute shows 1. Zero or negative time shows the end text.
		/// </summary>
		private void SetLimitTime(long end)
		{
			System.DateTime endtime		= FromUnixTime(end);
			System.TimeSpan remainTime	= endtime.Subtract(DRAROTEC.SysTime.GetDateTime());
			if(remainTime.Days > 365) {
				_labelTime.text = string.Empty;
				return;
			}
			if(remainTime.Days > 0) {
				_labelTime.text = DRAROTEC.SysTextData.GetText("shop_limit_day",	new string[] { remainTime.Days.ToString() });
				return;
			}
			if(remainTime.Hours > 0) {
				_labelTime.text = DRAROTEC.SysTextData.GetText("shop_limit_hour",new string[] { remainTime.Hours.ToString(), remainTime.Minutes.ToString() });
				return;
			}
			if(remainTime.Minutes > 0 && remainTime.Seconds > 0) {
				_labelTime.text = DRAROTEC.SysTextData.GetText("shop_limit_minutes",	new string[] { (remainTime.Minutes + 1).ToString() });
				return;
			}
			if(remainTime.Minutes > 0 && remainTime.Seconds == 0) {
				_labelTime.text = DRAROTEC.SysTextData.GetText("shop_limit_minutes",	new string[] { remainTime.Minutes.ToString() });
				return;
			}
			if(remainTime.Seconds > 0) {
				_labelTime.text = DRAROTEC.SysTextData.GetText("shop_limit_minutes", new string[] { "1" });
				return;
			}
			_labelTime.text = DRAROTEC.SysTextData.GetText("shop_limit_end");
		}
	}
}
