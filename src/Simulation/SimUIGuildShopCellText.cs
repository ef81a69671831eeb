/*
 * Is one scroll cell of the guild shop: it shows an item's icon, name and price and carries a buy
 * button. SetCell fills the cell and gives the button the row index as its number; the iconType
 * setter turns the icon sprite on each time it is set, and Start applies the stored type once.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIGuildShopCellText : SimUICell
	{
		SimGuildShopIconType mIconType;

		[SerializeField]
		private UILabel mName;
		
		[SerializeField]
		private UISprite mIcon;

		[SerializeField]
		private UILabel mPriceLabel;
		
		[SerializeField]
		private SimUIButton mBuyButton;
		
		public SimUIButton button        { get { return mBuyButton; } }
		public UILabel nameLabelText     { get { return mName; } }
		public UILabel priceLabelText    { get { return mPriceLabel; } }

		public SimGuildShopIconType iconType 
		{
			get
			{
				return mIconType;
			}
			// The value is stored and the sprite enabled; no sprite change based on the type is
			// made here.
			set
			{
				mIconType = value;
				mIcon.enabled = true;
			}
		}
		
		void Start()
		{
			iconType = mIconType;
		}

		public void SetCell( SimGuildShopIconType icon, string name, int price, int index )
		{
			iconType = icon;
			
			mName.text = name;
			mPriceLabel.text = price.ToString();
			// The row index is stored as the buy button's number, so it identifies the row the
			// button belongs to.
			mBuyButton.buttonNo = index;
		}
	}
}
