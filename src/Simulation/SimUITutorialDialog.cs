/*
 * Points a texture loader at a tutorial picture, built from either a scenario and file id or a
 * single picture id, and reports whether the load is still running.
 */
using UnityEngine;

namespace Simulation
{
//
// シミュレーション　共用　チュートリアルダイアログ
//
	public class SimUITutorialDialog : MonoBehaviour
	{
		[SerializeField] private UITexture			_texture;
		[SerializeField] private SimUITextureLoader	_texLoader;

		/// <summary>
		/// Scenario id is padded to two digits; for example, scenarioId 3 and fileId 5 give
		/// "tutorial_203005.png".
		/// </summary>
		public void Setup(int scenarioId, int fileId)
		{
			_texLoader.filename	= string.Format("Assets/DLC/2DTextures/Tutorial/tutorial_2{0:D2}00{1}.png", scenarioId, fileId);
		}

		/// <summary>
		/// The id is padded to six digits; for example, pictureId 42 gives "tutorial_000042.png".
		/// </summary>
		public void Setup(int pictureId)
		{
			_texLoader.filename	= string.Format("Assets/DLC/2DTextures/Tutorial/tutorial_{0:D6}.png", pictureId);
		}

		// ダイアログを読み込み中
		public bool isBusy				{ get { return _texLoader.isBusy; } }
	}
}
