using UnityEngine;

namespace Rpg {
	/// <summary>
	/// コンボ+ギアアップ
	/// </summary>
	public class RpgIfComboGearUp : MonoBehaviour {

		/// <summary>
		/// ルート
		/// </summary>
		[SerializeField]
		GameObject _goRoot;

		/// <summary>
		/// 才数表示ラベル
		/// </summary>
		[SerializeField]
		UILabel _dispComboBonus;

		/// <summary>
		/// バックボードスプライト
		/// </summary>
		[SerializeField]
		UISprite _backBoard;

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
		/// ギアレベルをセット
		/// </summary>
		public int gearNum {
			set {
				// The level goes straight into the sprite name, so every value used needs a
				// matching sprite in the atlas.
				_spriteGearNum.spriteName = "spr_gear_" + value.ToString();
			}
		}


		/// <summary>
		/// カラーをセット
		/// </summary>
		public Color color {
			set {
				_backBoard.color = value;
				_spriteGear.color = value;
				_spriteGearNum.color = value;
			}
		}

		/// <summary>
		/// 表示する統べの
		/// </summary>
		public int bonus {
			set {
				// The value is in tenths: 25 shows as "2.5", 30 shows as "3" with no trailing
				// ".0".
				int integer = value / 10;
				// For negative values integer division rounds toward zero, so the fraction is zero
				// or negative and the "> 0" test fails; -25 shows as "-2".
				int fraction = value - (integer * 10);
				_dispComboBonus.text = fraction > 0 ? string.Format("{0}.{1}",integer,fraction) : integer.ToString();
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
		/// 表示切り替え
		/// </summary>
		public bool visible {
			set {
				_goRoot.SetActive(value);
			}
		}
	}
}
