/*
 * Holds the widgets of the newcomer login bonus panel: reward cell anchors, a bonus-cell anchor, a
 * bonus-date label, total-days and remaining-days labels, an open animation and two texture
 * loaders. The string setters copy one value into every label in their array, and numBonusDate
 * writes an integer as text. bannerNo, bgNo and Setup build file paths padded to four digits.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 新人用ログインボーナスUI.
	/// </summary>
	public class SimUILoginBonusRookie : MonoBehaviour
	{
		[SerializeField] SimUITextureLoader _textureBanner;
		[SerializeField] SimUITextureLoader _textureBG;
		[SerializeField] UILabel _labelBonusDate;
		[SerializeField] Transform[] _transCell = new Transform[15];
		[SerializeField] Transform _transBonusCell;
		[SerializeField] Animation _animeOpen;
		[SerializeField] UILabel[] _labelTotalLoginDate = new UILabel[2];
		[SerializeField] UILabel[] _labelRemainDate = new UILabel[2];
		#region プロパティ
		public Transform[] posCell { get { return _transCell; } }
		public string strLoginTotal { set { for (int i = 0; i < _labelTotalLoginDate.Length; i++) { _labelTotalLoginDate[i].text = value; } } }
		/// <summary>
		/// Writes the integer as plain text, so 5 is shown as "5".
		/// </summary>
		public int numBonusDate { set { _labelBonusDate.text = value.ToString(); } }
		public Transform posBonusCell { get { return _transBonusCell; } }
		public Animation animeOpen { get { return _animeOpen; } }
		public int bannerNo { set { _textureBanner.filename = "Assets/DLC/2DTextures/Login/banner_login_" + value.ToString("0000") + ".png"; } }
		/// <summary>
		/// For example, a value of 3 gives login_bg_0003.png.
		/// </summary>
		public int bgNo { set { _textureBG.filename = "Assets/DLC/2DTextures/Login_Bg/login_bg_" + value.ToString("0000") + ".png"; } }
		/// <summary>
		/// Copies one string into every remaining-days label.
		/// </summary>
		public string strRemainDate { set { for (int i = 0; i < _labelRemainDate.Length; i++) { _labelRemainDate[i].text = value; } } }
		#endregion

		#region 公開メソッド
		public void Setup(int bannerNo, int bgNo)
		{
			_textureBanner.filename = "Assets/DLC/2DTextures/Login/banner_login_" + bannerNo.ToString("0000") + ".png";
			_textureBG.filename = "Assets/DLC/2DTextures/Login_Bg/login_bg_" + bgNo.ToString("0000") + ".png";
		}
		#endregion
	}
}
