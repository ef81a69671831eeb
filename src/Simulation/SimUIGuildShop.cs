/*
 * Exposes the guild shop's level, gold and medal labels and its two buttons so other code can fill
 * them in and hook them up.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIGuildShop : MonoBehaviour
	{
		[SerializeField]
		private UILabel mLv;
		
		[SerializeField]
		private UILabel mGold;
		
		[SerializeField]
		private UILabel mMedal;

		[SerializeField] 
		private SimUIButton mButton;

		[SerializeField]
		private SimUIButton mDonateButton;

		public UILabel guildLvLabelText 	{ get { return mLv; } }
		public UILabel goldLabelText 		{ get { return mGold; } }
		public UILabel medalLabelText 		{ get { return mMedal; } }
		public SimUIButton button			{ get { return mButton; } }
		public SimUIButton donateButton 	{ get { return mDonateButton; } }

	}
}
