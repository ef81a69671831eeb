/*
 * Holds serialized references to the parts of the gacha main screen (animator, fire, eye, cube,
 * sky objects, sky and background texture loaders and a sprite) and exposes each through a
 * read-only property. It reads, writes or changes none of them, and the animator and the capsule
 * interval are the only fields without their own inline getter.
 */
namespace Simulation
{
	using UnityEngine;

	/// <summary>
	/// ガチャ
	/// </summary>
	public class SimUIGachaMain : MonoBehaviour
	{
		/// <summary>
		/// Seconds to wait before the next capsule opens in a consecutive draw, defaulting to 0.1
		/// and read through `capsuleDrawInterval`.
		/// </summary>
		[TooltipAttribute("連続ガチャのカプセル登場間隔を指定します[秒単位]")]
		[SerializeField]
		private float _capsuleDrawInterval = 0.1f;					//!< ガチャ演出中に次のカプセルを開封するまでの間隔

		[SerializeField]
		private Animator _anime = null;								//!< アニメ     

        [SerializeField]
        private UnityEngine.GameObject _goFire = null;
        public UnityEngine.GameObject goFire { get { return _goFire; } }

        [SerializeField]
        private UnityEngine.GameObject _goEye = null;
        public UnityEngine.GameObject goEye { get { return _goEye; } }

        [SerializeField]
        private UnityEngine.GameObject _goCube = null;
        public UnityEngine.GameObject goCube { get { return _goCube; } }
        
        [SerializeField]
        private UnityEngine.GameObject _goDarkSky = null;           //!< 空
        public UnityEngine.GameObject goDarkSky { get { return _goDarkSky; } }
        
        [SerializeField]
        private SimUITextureLoader _texSky = null;                  //!< 空の素材
        public SimUITextureLoader texSky { get { return _texSky; } }

        [SerializeField]
        private SimUITextureLoader _texGachaBase = null;            //!< 下の背景
        public SimUITextureLoader texGachaBase { get { return _texGachaBase; } }

        [SerializeField]
        private SimUITextureLoader _texGachaHead = null;            //!< 上の背景
        public SimUITextureLoader texGachaHead { get { return _texGachaHead; } }

        [SerializeField]
        private UISprite _spriteHaguruma = null;                    //!< 歯車
        public UISprite spriteHaguruma { get { return _spriteHaguruma; } }


        /// <summary>
        /// Read-only access to the serialized Animator, so callers can play and check its states.
        /// </summary>
        public Animator anime{
			get { return _anime; }
		}

		public float capsuleDrawInterval{
			get { return _capsuleDrawInterval; }
		}
	}
}
