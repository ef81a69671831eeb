using UnityEngine;

namespace Rpg
{
	/// <summary>
	/// ゲージ
	/// </summary>
	public class RpgIfGauge : MonoBehaviour {

		/// <summary>
		/// ゲージの画像
		/// </summary>
		[SerializeField]
		private UISprite _sprGauge;

		/// <summary>
		/// 値
		/// </summary>
		public float amount{
			get {
				// NGUI fill amount, 0 for empty and 1 for full.
				return _sprGauge.fillAmount;
			}
			set {
				_sprGauge.fillAmount = value;
			}
		}
	}
}
