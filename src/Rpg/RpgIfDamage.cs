/*
 * Plays a one-shot damage number. Play clamps the value, lays its digits out on sprites and starts
 * the effect, and Update destroys the whole object once that effect stops. Values of one or three
 * digits use the odd sprite row, and values of two or four digits use the even row.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg
{
	/// <summary>
	/// ダメージ演出
	/// </summary>
	public class RpgIfDamage : MonoBehaviour {
		private const int MinNumber = 0;
		private const int MaxNumber = 9999;

		/// <summary>
		/// 表示する値
		/// </summary>
		private int number_;

		/// <summary>
		/// 表示する値
		/// </summary>
		public int number {
			get { return number_; }
		}


		/// <summary>
		/// 数字の画像
		/// </summary>
		[SerializeField]
		private UISprite[] _sprNumberOdd;

		/// <summary>
		/// 数字の画像
		/// </summary>
		[SerializeField]
		private UISprite[] _sprNumberEven;

		/// <summary>
		/// アニメーション
		/// </summary>
		[SerializeField]
		Animation _animationEffect;

		/// <summary>
		/// 演出開始
		/// </summary>
		public void Play (int number, bool isMyOperation) {
			setNumber_(number, isMyOperation ? Color.white : Color.white);

			_animationEffect.Play();

			// 再生フラグ
			isPlaying_ = true;
		}

		/// <summary>
		/// 直接更新
		/// </summary>
		private void Update() {
			// Until Play sets this flag, the object is never destroyed here.
			if (isPlaying_) {
				if(!_animationEffect.isPlaying) {
					isPlaying_ = false;
					Destroy(gameObject);
				}
			}
		}

		/// <summary>
		/// 表示する値を設定
		/// </summary>
		/// <param name="number">値</param>
		/// <param name="color">カラー</param>
		private void setNumber_(int number, Color color) {
			// Clamping keeps the value to at most four digits, so at most four sprites are ever
			// written; 12345 is shown as 9999.
			number = Mathf.Clamp(number, MinNumber, MaxNumber);
			number_ = number;

			foreach (UISprite sprite in _sprNumberOdd) {
				sprite.enabled = false;
			}

			foreach (UISprite sprite in _sprNumberEven) {
				sprite.enabled = false;
			}

			// Digits are written from the highest used index downward, ones digit first. For
			// example, 1234 puts 4, 3, 2 and 1 in even[3], even[2], even[1] and even[0], and 507
			// puts 7, 0 and 5 in odd[2], odd[1] and odd[0].
			if (number <= 9) {
				number = setSpriteNumber_(_sprNumberOdd[1], number, color);
			}
			else if (number <= 99) {
				number = setSpriteNumber_(_sprNumberEven[2], number, color);
				number = setSpriteNumber_(_sprNumberEven[1], number, color);
			}
			else if (number <= 999) {
				number = setSpriteNumber_(_sprNumberOdd[2], number, color);
				number = setSpriteNumber_(_sprNumberOdd[1], number, color);
				number = setSpriteNumber_(_sprNumberOdd[0], number, color);
			}
			else {
				number = setSpriteNumber_(_sprNumberEven[3], number, color);
				number = setSpriteNumber_(_sprNumberEven[2], number, color);
				number = setSpriteNumber_(_sprNumberEven[1], number, color);
				number = setSpriteNumber_(_sprNumberEven[0], number, color);
			}
		}

		/// <summary>
		/// 表示する値を設定
		/// </summary>
		/// <param name="sprite">スプライト</param>
		/// <param name="number">値</param>
		/// <param name="color">カラー</param>
		private int setSpriteNumber_(UISprite sprite, int number, Color color) {
			sprite.enabled = true;
			sprite.spriteName = "2d_damage_num_" + (number%10).ToString();
			sprite.color = color;
			// Returns the value with its last digit removed, so chained calls walk from the ones
			// digit up to the higher digits.
			return number/10;
		}

		/// 再生フラグ
		bool isPlaying_ = false;
	}
}
