/*
 * Exposes the two serialized texture loaders for the lower and upper backgrounds of the sky object
 * as read-only properties.
 */
namespace Simulation
{
	using UnityEngine;

	/// <summary>
	/// 空
	/// </summary>
	public class SimUIGachaDarkSky : MonoBehaviour
	{
        [SerializeField]
        private SimUITextureLoader _texGachaBase = null;            //!< 下の背景
        public SimUITextureLoader texGachaBase { get { return _texGachaBase; } }

        [SerializeField]
        private SimUITextureLoader _texGachaHead = null;            //!< 上の背景
        public SimUITextureLoader texGachaHead { get { return _texGachaHead; } }
	}
}
