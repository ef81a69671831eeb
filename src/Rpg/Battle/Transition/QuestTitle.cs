/*
 * Title card that slides in from the left during the Out phase, waits through Hold while HoldPause
 * is set, then plays its Animation during In until it finishes. It relies on the phase sequence
 * and the onBeforeTransition hook run by the SceneTransition base.
 */
using UnityEngine;

namespace Rpg.Battle.Transition
{
	/// <summary>
	/// クエストタイトル遷移
	/// </summary>
	[RequireComponent(typeof(Animation))]
	public class QuestTitle : SceneTransition
	{
		//--------------------------------------------------
		// シリアライズパラメータ
		//--------------------------------------------------
		[SerializeField]
		private UILabel dispTitle;

		[SerializeField]
		private UILabel dispDifficulty;

		[SerializeField]
		private float duration = 0.5f;

		//--------------------------------------------------
		// メンバ変数
		//--------------------------------------------------

		private Animation anim;
		private ActiveAnimation activeAnim;
		private Transform cachedTrans;
		private float screenWidth;

		//--------------------------------------------------
		// プロパティ
		//--------------------------------------------------

		/// <summary>
		/// タイトル
		/// </summary>
		public string Title
		{
			get
			{
				return this.dispTitle.text;
			}

			set
			{
				this.dispTitle.text = value;
			}
		}

		/// <summary>
		/// 難易度
		/// </summary>
		public string Difficulty
		{
			get
			{
				return this.dispDifficulty.text;
			}

			set
			{
				this.dispDifficulty.text = value;
			}
		}

		public float Duration
		{
			get
			{
				return this.duration;
			}

			set
			{
				this.duration = value;
			}
		}

		/// <summary>
		/// 出現保持フラグ
		/// </summary>
		public bool HoldPause { get; set; }

		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------

		/// <summary>
		/// 初期化
		/// </summary>
		private void Awake()
		{
			switch (UnityEngine.Screen.orientation)
			{
			case UnityEngine.ScreenOrientation.Portrait:
			case UnityEngine.ScreenOrientation.PortraitUpsideDown:
				// Portrait orientations use the screen height as the width for the off-screen
				// start position.
				this.screenWidth = UnityEngine.Screen.height;
				break;

			default:
				this.screenWidth = UnityEngine.Screen.width;
				break;
			}

			this.anim = this.GetComponent<Animation>();
			this.cachedTrans = this.transform;
			// Starts one screen width to the left, which is also where the Out slide begins.
			this.cachedTrans.localPosition = Vector3.left * this.screenWidth;
			this.onBeforeTransition += transition =>
				{
					// When the In phase begins, the animation is started forward and kept so that
					// Dispatch can poll it.
					if (transition.CurrentState == State.In)
					{
						this.activeAnim = ActiveAnimation.Play(this.anim, AnimationOrTween.Direction.Forward);
					}
				};
		}

		/// <summary>
		/// クエストタイトル遷移生成
		/// </summary>
		static public QuestTitle Create()
		{
			// Null when the prefab or component is missing, or when the component is not a
			// QuestTitle.
			return SceneTransition.Create("QuestTitle") as QuestTitle;
		}

		/// <summary>
		/// トランジション実行メソッド
		/// </summary>
		/// <param name="elapsedTime">経過時間</param>
		protected override bool Dispatch(float elapsedTime)
		{
			bool until = false;
			switch (this.CurrentState)
			{
			case Transition.SceneTransition.State.Out:
				// Example: with Duration 0.5, elapsed 0.25 places the title half a screen width
				// left of center; the clamp holds it at center afterwards.
				this.cachedTrans.localPosition = Vector3.Lerp(Vector3.left * this.screenWidth, Vector3.zero, Mathf.Clamp01(elapsedTime / this.Duration));
				until = elapsedTime < this.Duration;
				break;
			case Transition.SceneTransition.State.Hold:
				until = this.HoldPause;
				if (!until)
				{
					// Once HoldPause is cleared, the animation is started here as well as in the
					// In hook.
					this.activeAnim = ActiveAnimation.Play(this.anim, AnimationOrTween.Direction.Forward);
				}
				break;
			case Transition.SceneTransition.State.In:
				// If no animation was started, In ends on its first call.
				until = this.activeAnim != null && this.activeAnim.isPlaying;
				break;
			}

			return until;
		}
	}
}
