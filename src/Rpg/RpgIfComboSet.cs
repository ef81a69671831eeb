using UnityEngine;

namespace Rpg {
	/// <summary>
	/// コンボ+ギアアップ
	/// </summary>
	public class RpgIfComboSet : MonoBehaviour {

		/// <summary>
		/// ルート
		/// </summary>
		[SerializeField]
		GameObject _goRoot;

		/// <summary>
		/// コンボバックボードスプライト
		/// </summary>
		[SerializeField]
		UISprite _spriteCombo;
		
		/// <summary>
		/// コンボナンバー
		/// </summary>
		[SerializeField]
		UINumber _numberCombo;
		
		/// <summary>
		/// 才数前ルート
		/// </summary>
		[SerializeField]
		GameObject _gearRoot;
		
		/// <summary>
		/// ギアスプライト
		/// </summary>
		[SerializeField]
		UISprite _spriteGear;
		
		/// <summary>
		/// ギア番号スプライト
		/// </summary>
		[SerializeField]
		UISprite _spriteGearNum;
		
		/// <summary>
		/// アニメーション
		/// </summary>
		[SerializeField]
		Animation _anime;

		/// <summary>
		/// アニメーション
		/// </summary>
		[SerializeField]
		Animation _animeUp;

		/// <summary>
		/// 配置プレースホルダー
		/// </summary>
		[SerializeField]
		Transform _placeHolder;

		/// <summary>
		/// The combo count is passed to the number widget as is, with no clamping.
		/// </summary>
		public int comboNum {
			set {
				_numberCombo.number = value;
			}
		}


		/// <summary>
		/// ギアスプライト
		/// </summary>
		public int gearNum {
			set {
				// Zero or a negative level hides the whole gear group instead of looking up a
				// sprite.
				if(value > 0 ) {
					_gearRoot.SetActive(true);
					// Positive levels pick the small up-variant sprite, for example 3 gives
					// "spr_gear_up_3_s".
					_spriteGearNum.spriteName = "spr_gear_up_" + value.ToString() + "_s";
				}else{
					_gearRoot.SetActive(false);
				}
			}
		}

		/// <summary>
		/// 演出
		/// </summary>
		public Animation anime {
			get {
				return _anime;
			}
		}


		/// <summary>
		/// 演出
		/// </summary>
		public Animation animeUp {
			get {
				return _animeUp;
			}
		}

		/// <summary>
		/// 表示切り替え
		/// </summary>
		public bool visible {
			set {
				_goRoot.SetActive(value);
			}
		}

		/// <summary>
		/// カラーをセット
		/// </summary>
		public Color color {
			set {
				_spriteCombo.color = value;
				_numberCombo.color = value;
				_spriteGear.color = value;
				_spriteGearNum.color = value;
			}
		}

		/// <summary>
		/// Screen position of the placeholder, seen through the UI camera that draws this object's
		/// layer.
		/// </summary>
		public Vector3 ComboCountPos {
			get {
				// The camera is looked up on every read, so the object must already be on a layer
				// that a UI camera renders.
				UICamera uiCam = UICamera.FindCameraForLayer(this.gameObject.layer);

				return uiCam.cachedCamera.WorldToScreenPoint(_placeHolder.position);
			}
		}
	}
}
