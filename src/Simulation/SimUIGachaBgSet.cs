/*
 * Holds the two texture loaders of the gacha background set; the draw sequence sets their file
 * names and waits while they are busy.
 */
namespace Simulation
{
	using UnityEngine;

	/// <summary>
	/// 背景セット
	/// </summary>
	public class SimUIGachaBgSet : MonoBehaviour
	{
        [SerializeField]
        private SimUITextureLoader _texGachaBg = null;              //!< 下の背景
        public SimUITextureLoader texGachaBg { get { return _texGachaBg; } }

        [SerializeField]
        private SimUITextureLoader _texGachaStand = null;           //!< 上の背景
        public SimUITextureLoader texGachaStand { get { return _texGachaStand; } }
	}
}
