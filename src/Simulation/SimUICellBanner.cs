/*
 * Banner list cell that stores its banner data and points its texture loader at a file path. Setup
 * and SetupMedal differ only in the folder that is joined with bannerData.filename.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUICellBanner : SimUICell
	{
		SimJsonBannerData bannerData_;

		[SerializeField] SimUIButton _button;
		[SerializeField] SimUITextureLoader _texLoader;
		
		// getter
		public SimUIButton button {get{ return _button; } }
		public SimUITextureLoader texLoader { get {return _texLoader; } }
		public SimJsonBannerData bannerData { get { return bannerData_; } }
		
		public void Setup(SimJsonBannerData bannerData)
		{
			bannerData_ = bannerData;
			// Only the filename is set here; the loader itself decides when to load it.
			_texLoader.filename = "Assets/DLC/2DTextures/Main_Banners/" + bannerData.filename;
		}
		
		public void SetupMedal(SimJsonBannerData bannerData)
		{
			bannerData_ = bannerData;
			_texLoader.filename = "Assets/DLC/2DTextures/Gacha_Banners_MedalTrade/" + bannerData.filename;
		}
	}
}
