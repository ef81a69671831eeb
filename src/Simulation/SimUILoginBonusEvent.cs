/*
 * Holds the widgets of the specific-date login bonus panel: cell anchors, an open animation, and
 * two texture loaders whose file paths are built from banner and background numbers padded to four
 * digits. Setup and the bannerNo and bgNo setters build identical paths.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 特定日ログインボーナスUI.
	/// </summary>
	public class SimUILoginBonusEvent : MonoBehaviour
	{
		[SerializeField] SimUITextureLoader _textureBanner;
		[SerializeField] SimUITextureLoader _textureBG;
		/// <summary>
		/// Fifteen anchor slots are allocated as the default, and the inspector assignment supplies
		/// the actual transforms.
		/// </summary>
		[SerializeField] Transform[] _transCell = new Transform[15];
		[SerializeField] Animation _animeOpen;

		#region プロパティ
		public Transform[] posCell { get { return _transCell; } }
		public Animation animeOpen { get { return _animeOpen; } }
		/// <summary>
		/// For example, a value of 12 gives banner_login_0012.png.
		/// </summary>
		public int bannerNo { set { _textureBanner.filename = "Assets/DLC/2DTextures/Login/banner_login_" + value.ToString("0000") + ".png"; } }
		public int bgNo { set { _textureBG.filename = "Assets/DLC/2DTextures/Login_Bg/login_bg_" + value.ToString("0000") + ".png"; } }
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
