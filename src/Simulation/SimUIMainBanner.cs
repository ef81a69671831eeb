/*
 * Sets up one banner button from banner data.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIMainBanner : MonoBehaviour
	{
		[SerializeField]
		private SimUIButton		_button;
		[SerializeField]
		private SimUIPictureLoader _loader;
		[SerializeField]
		private SimUITextureLoader _texLoader;

		public SimUIButton button
		{
			get
			{
				return _button;
			}
		}

		public SimUIPictureLoader loader
		{
			get
			{
				return _loader;
			}
		}

		public void Setup(SimJsonBannerData data)
		{
			// An empty filename hides the button. Otherwise each loader that is assigned gets the
			// file, and both run when both are set.
			if (data.filename.IsNullOrEmpty()) {
				button.isDisplay = false;
			} else {
				button.isDisplay = true;
				if (_loader != null) {
					loader.LoadPicture(data.filename, data.hash);
				}
				if (_texLoader != null) {
					_texLoader.filename = "Assets/DLC/2DTextures/Main_Banners/" + data.filename;
				}
			}
		}
	}
}
