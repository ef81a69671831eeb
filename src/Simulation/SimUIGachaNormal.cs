/*
 * Fills the normal gacha panel from a lineup and a gacha entry. Setup writes fixed price and count
 * labels, then updateCore_ picks one of four layouts: free single, free multi, single only, or
 * single plus multi. The choice rests on the free flag and on how many draws the player's fp pays
 * for. While the gacha is not free, Update refreshes the countdown label every frame from the
 * shared badge data. Banner textures are picked by zero-padded banner id.
 */
using UnityEngine;
using System;

namespace Simulation
{
	public class SimUIGachaNormal : MonoBehaviour
	{
		private SimJsonGachaLineup gachaLineup_;
		private SimJsonGachaData gachaData_;
		private bool isMulti_;
		private bool isFree_;

		[SerializeField]
		private SimUIButton _buttonSingleGacha;
		[SerializeField]
		private SimUIButton _buttonMultiGacha;
		[SerializeField]
		private SimUIButton _buttonSingleGachaOnly;
		[SerializeField]
		private SimUIButton _buttonFreeGacha;
		[SerializeField]
		private SimUIButton _buttonFreeGachaMulti;

		[SerializeField]
		private UILabel[] _labelGachaSingle;
		[SerializeField]
		private UILabel[] _labelGachaSinglePrice;
		[SerializeField]
		private UILabel[] _labelGachaSingleOnlyPrice;
		[SerializeField]
		private UILabel[] _labelFreeGachaPrice;
		[SerializeField]
		private UILabel[] _labelFreeGachaMultiPrice;

		[SerializeField]
		private SimUIButton _buttonLineup;

		[SerializeField]
		private UILabel[] _labelMultiGacha;
		[SerializeField]
		private UILabel[] _labelMultiGachaSingle;
		[SerializeField]
		private UILabel _labelMultiGachaPrice;

		[SerializeField]
		private UILabel[] _labelFreeGacha;

		[SerializeField]
		private GameObject _goFreeBanner;

		[SerializeField]
		private DRAROTEC.SysUILabelSetter _labelNeed;
		[SerializeField]
		private UILabel _labelFp;
		[SerializeField]
		private UILabel _labelFreeTime;

		[SerializeField]
		private SimUITextureLoader _texBanner;
		[SerializeField]
		private SimUITextureLoader _texBannerFree;

		/// <summary>
		/// The single-draw button depends on the layout chosen in updateCore_, so read it only
		/// after Setup.
		/// </summary>
		public SimUIButton buttonSingleGacha{ get{ return isMulti_ ? _buttonSingleGacha : _buttonSingleGachaOnly;} }
		public SimUIButton buttonMultiGacha { get { return _buttonMultiGacha; } }
		public SimUIButton buttonLineup{ get{ return _buttonLineup; }}

		public int multiGachaNum
		{
			set
			{
				foreach(var label in _labelMultiGacha)
				{
					label.text = value.ToString();
				}
			}
		}

		public int freeGachaNum
		{
			set
			{
				foreach(var label in _labelFreeGacha)
				{
					label.text = value.ToString();
				}
			}
		}

		public int fp
		{
			set
			{
				_labelFp.text = value.ToString();
			}
		}

		public SimUIButton buttonFreeGacha {get{ return _buttonFreeGacha;}}
		public SimUIButton buttonFreeGachaMulti {get{ return _buttonFreeGachaMulti;}}

		public bool isFree{get { return isFree_; }}

		public SimJsonGachaData gachaData
		{
			get
			{
				return gachaData_;
			}
		}

		public void Setup(SimJsonGachaLineup gachaLineup, SimJsonGachaData gachaData)
		{
			gachaLineup_ = gachaLineup;
			gachaData_ = gachaData;

			foreach(var label in _labelFreeGachaPrice)
			{
				label.text = "ｘ0";
			}
			foreach(var label in _labelFreeGachaMultiPrice)
			{
				label.text = "ｘ0";
			}
			foreach(var label in _labelGachaSinglePrice)
			{
				label.text = "ｘ200";
			}
			foreach(var label in _labelGachaSingleOnlyPrice)
			{
				label.text = "ｘ200";
			}
			foreach(var label in _labelGachaSingle)
			{
				label.text = "1";
			}
			foreach(var label in _labelMultiGachaSingle)
			{
				label.text = "1";
			}

			updateCore_();
		}

		private void updateCore_()
		{
			var badgeData = SimParamManager.jsonBadgeData;
			fp = gachaLineup_.fp;
			isFree_ = gachaData_.isFree;

			_goFreeBanner.SetActive(isFree_);

			int max = gachaData_.multiNum;

			if(gachaData_.singleItemNum > 0)
			{
				// The multi count is capped by affordable draws: with multiNum 10, fp 700 and
				// singleItemNum 200 the cap is 700/200 = 3. A cost of 0 skips the division and
				// keeps multiNum.
				max = Math.Min(max, gachaLineup_.fp / gachaData_.singleItemNum);
			}

			// The multi layout needs at least two affordable draws; with fp 300 and cost 200, max
			// is 1, so only the single-only button shows.
			isMulti_ = max >= 2 && gachaData_.isMulti && !isFree_;

			_buttonMultiGacha.isDisplay = !isFree_ && isMulti_;
			_buttonSingleGacha.isDisplay = !isFree_ && isMulti_;
			_buttonSingleGachaOnly.isDisplay = !isFree_ && !isMulti_;
			// freeNum 1 shows the single free button, above 1 the multi free button, and 0 shows
			// neither.
			_buttonFreeGacha.isDisplay = isFree_ && gachaData_.freeNum == 1;
			_buttonFreeGachaMulti.isDisplay = isFree_ && gachaData_.freeNum > 1;
			if(isFree_)
			{
				freeGachaNum = gachaData_.freeNum;
			}
			else if(isMulti_)
			{
				multiGachaNum = max;
			}

			buttonLineup.isDisplay = false;

			// _labelNeed may be left unassigned; the need text is then skipped.
			if(_labelNeed != null)
			{
				_labelNeed.SetArgs(new string[]{
					gachaData_.singleItemNum.ToString(),
				});
			}

			_labelMultiGachaPrice.text = "ｘ" + gachaData_.multiItemNum;

			if(isFree_ == false)
			{
				setFreeTime_ (badgeData.freeTime);
			}

			// {0:d4} pads the banner id to four digits, e.g. 7 becomes 0007; the free banner uses
			// the same name with a _free suffix.
			_texBanner.filename = DRAROTEC.SysStringExtension.FormatString("Assets/DLC/2DTextures/Gacha_Banners_Normal/spr_gacha_banner_normal_{0:d4}.png", new object[]{gachaData_.bannerId});
			_texBannerFree.filename = DRAROTEC.SysStringExtension.FormatString("Assets/DLC/2DTextures/Gacha_Banners_Normal/spr_gacha_banner_normal_{0:d4}_free.png", new object[]{gachaData_.bannerId});
		}

		/// <summary>
		/// Keeps the countdown live; a free gacha shows no countdown, so none is refreshed.
		/// </summary>
		void Update()
		{
			if(isFree_ == false)
			{
				var badgeData = SimParamManager.jsonBadgeData;
				setFreeTime_ (badgeData.freeTime);
			}
		}

		public void setFreeTime_(int time)
		{
			// Panels without a time label skip the countdown.
			if(_labelFreeTime == null)
			{
				return;
			}

			// Splits seconds into hours, minutes and seconds: 3725 gives 1, 2, 5 and shows
			// 01:02:05. Over 99 hours the label is held at 99:59:59 so it stays two digits each.
			int t = SimParamManager.jsonBadgeData.freeTime;
			int s = t % 60;
			t /= 60;
			int m = t % 60;
			t /= 60;
			int h = t;

			if(h > 99)
			{
				h = 99;
				m = 59;
				s = 59;
			}
			_labelFreeTime.text = DRAROTEC.SysStringExtension.FormatString("{0:d2}:{1:d2}:{2:d2}", new object[]{h, m, s});
		}
	}
}
