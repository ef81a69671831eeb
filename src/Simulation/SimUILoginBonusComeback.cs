/*
 * Holds the widgets of the comeback login bonus panel. Its write-only string setters copy one
 * value into every label of an array. Two texture loaders take file paths built from a banner
 * number and a background number. Setup assigns both paths at once and builds exactly the same
 * strings as the bannerNo and bgNo setters.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// おかえりログインボーナスUI.
	/// </summary>
	public class SimUILoginBonusComeback : MonoBehaviour
	{
		[SerializeField] SimUITextureLoader _textureBanner;
		[SerializeField] SimUITextureLoader _textureBG;
		[SerializeField] UILabel[] _labelTitle = new UILabel[2];
		[SerializeField] UILabel[] _labelDays = new UILabel[2];
		[SerializeField] UILabel _labelPeriod;
		/// <summary>
		/// Three slots for today's bonus entries, each one managing its own icon.
		/// </summary>
		[SerializeField] SimUILoginBonusComebackToday[] _todayBonus = new SimUILoginBonusComebackToday[3];
		[SerializeField] UILabel[] _labelTomorrow = new UILabel[3];
		[SerializeField] GameObject _tomorrowBonus;
		[SerializeField] Animation _animeOpen;

		#region プロパティ
		public string strTitle { set { for (int i = 0; i < _labelTitle.Length; i++) { _labelTitle[i].text = value; } } }
		public string strDays { set { for (int i = 0; i < _labelDays.Length; i++) { _labelDays[i].text = value; } } }
		public SimUILoginBonusComebackToday[] todayBonus { get { return _todayBonus; } }
		public UILabel[] labelTomorrow { get { return _labelTomorrow; } }
		public GameObject tomorrowBonus { get { return _tomorrowBonus; } }
		public Animation animeOpen { get { return _animeOpen; } }
		/// <summary>
		/// The "0000" format pads the number to four digits; for example, 7 becomes
		/// banner_login_0007.png, while values above 9999 keep all their digits.
		/// </summary>
		public int bannerNo { set { _textureBanner.filename = "Assets/DLC/2DTextures/Login/banner_login_" + value.ToString("0000") + ".png"; } }
		public int bgNo { set { _textureBG.filename = "Assets/DLC/2DTextures/Login_Bg/login_bg_" + value.ToString("0000") + ".png"; } }
		public UILabel labelPeriod { get { return _labelPeriod; } }
		#endregion

		#region 公開メソッド
		public void Setup(int bannerNo, int bgNo)
		{
			// Produces the same paths as the bannerNo and bgNo setters.
			_textureBanner.filename = "Assets/DLC/2DTextures/Login/banner_login_" + bannerNo.ToString("0000") + ".png";
			_textureBG.filename = "Assets/DLC/2DTextures/Login_Bg/login_bg_" + bgNo.ToString("0000") + ".png";
		}
		#endregion
	}
}
