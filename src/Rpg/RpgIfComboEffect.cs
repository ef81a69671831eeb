/*
 * Shows a combo count as sprite digits and runs a four-state display cycle (None, Show, Stay,
 * Hide) from both the number setter and Update. Setting a positive number while idle activates the
 * object and plays the intro clip. A later zero plays the outro clip, and the object is
 * deactivated once that outro has finished. Because Unity stops calling Update on an inactive
 * object, only the number setter can start a new cycle from None.
 */
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Rpg
{
	/// <summary>
	/// コンボ数に応じたエフェクト
	/// </summary>
	public class RpgIfComboEffect : MonoBehaviour {
		/// <summary>
		/// Display range: 73 is shown as 50, and any negative value becomes 0, which ends the
		/// display.
		/// </summary>
		private const int MinNumber = 0;
		private const int MaxNumber = 50;

		public enum State
		{
			None,
			Show,
			Stay,
			Hide
		}

		/// <summary>
		/// 処理状態
		/// </summary>
		public State state { get; private set; }

		/// <summary>
		/// 表示する値
		/// </summary>
		private int number_;
		public int number {
			get { return number_; }
			set {
				number_ = value;
				// Runs the state machine at once, so a change takes effect in the same frame it is
				// set, without waiting for Update.
				updateState_();
			}
		}

		/// <summary>
		/// 数字の画像
		/// </summary>
		[SerializeField]
		private UISprite[] _spriteNumber;

		/// <summary>
		/// 土台の画像
		/// </summary>
		[SerializeField]
		private UISprite[] _spriteBase;

		/// <summary>
		/// アニメーション
		/// </summary>
		[SerializeField]
		private Animation _animation;

		/// <summary>
		/// 演出ユニットのリスト
		/// </summary>
		[SerializeField]
		private Transform[] _trsUnits;

		/// <summary>
		/// 初期化
		/// </summary>
		void Start () {
			state = State.None;

			gameObject.SetActive(false);
		}


		/// <summary>
		/// 状態を変化させる
		/// </summary>
		private void updateState_() {
			int next = Mathf.Clamp(number_, MinNumber, MaxNumber);

			switch (state) {
				case State.None:
					// 何もしていない
					if (next > 0) {
						foreach (Transform trans in _trsUnits) {
							trans.Initialize();
						}

						// 表示開始
						gameObject.SetActive(true);
						setNumberSprite_(next);

						_animation.Play("2d_combo_damagep");

						state = State.Show;
					}
					break;
				case State.Show:
					// 表示中
					if (next == 0) {
						_animation.Play("2d_combo_damegep_out");
						state = State.Hide;
					} else {
						setNumberSprite_(next);

						// Once the intro clip has ended, the stay clip is played for as long as
						// the count stays positive.
						if (!_animation.IsPlaying("2d_combo_damagep")) {
							_animation.Play("2d_combo_damegep_stay");
						}
					}
					break;
				case State.Stay:
					// 表示中で演出なし
					if (next == 0) {
						_animation.Play("2d_combo_damegep_out");
						state = State.Hide;
					} else {
						setNumberSprite_(next);
					}
					break;
				case State.Hide:
					// 表示終了演出中
					if (!_animation.IsPlaying("2d_combo_damegep_out")) {
						gameObject.SetActive(false);
						state = State.None;
					}
					break;
			}
		}


		/// <summary>
		/// 更新
		/// </summary>
		void Update () {
			updateState_();
		}


		/// <summary>
		/// 数字の画像を変更する
		/// </summary>
		/// <param name="number">数字</param>
		private void setNumberSprite_(int number) {
			SysUIUtil.SetNumberSprite(_spriteNumber, number, "2d_btl_combo_nm_0{0}", false, false);
		}
	}
}
