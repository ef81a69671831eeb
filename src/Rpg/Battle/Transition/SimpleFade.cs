/*
 * Fades a full-screen sprite of a single color. The wall's alpha rises to 1 over FadeOutTime,
 * stays while HoldPause is set, then falls to 0 over FadeInTime, with the phases driven by
 * SceneTransition.
 */
using UnityEngine;

namespace Rpg.Battle.Transition
{
	/// <summary>
	/// 単色フェード遷移
	/// </summary>
	public class SimpleFade : SceneTransition
	{
		//--------------------------------------------------
		// シリアライズパラメータ
		//--------------------------------------------------
		[SerializeField]
		private UISprite wall;

		[SerializeField]
		private float fadeOutTime = 1.0f;

		[SerializeField]
		private float fadeInTime = 1.0f;

		[SerializeField]
		private int paddingW;

		[SerializeField]
		private int paddingH;

		[SerializeField]
		private float holdTime;

		[SerializeField]
		private Color fadeColor = Color.black;

		//--------------------------------------------------
		// プロパティ
		//--------------------------------------------------
		/// <summary>
		/// 暗転時間プロパティ
		/// </summary>
		public float FadeOutTime
		{
			get { return fadeOutTime; }
			set { fadeOutTime = value; }
		}

		/// <summary>
		/// 開放時間プロパティ
		/// </summary>
		public float FadeInTime
		{
			get { return fadeInTime; }
			set { fadeInTime = value; }
		}

		/// <summary>
		/// 待機時間プロパティ
		/// </summary>
		public float HoldTime
		{
			get { return this.holdTime; }
			set { this.holdTime = value; }
		}

		/// <summary>
		/// フェード色プロパティ
		/// </summary>
		public Color FadeColor
		{
			get { return this.fadeColor; }
			set { this.fadeColor = value; }
		}

		/// <summary>
		/// 出現保持フラグ
		/// </summary>
		public bool HoldPause { get; set; }

		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------

		/// <summary>
		/// 開始
		/// </summary>
		protected override void Start()
		{
			var panel = UIPanel.Find(this.transform);
			// The wall is sized to the enclosing panel plus padding before the base Start begins
			// the transition coroutine.
			this.wall.width = (int) panel.width + this.paddingW;
			this.wall.height = (int) panel.height + this.paddingH;

			base.Start();
		}

		/// <summary>
		/// フェード生成
		/// </summary>
		static public SimpleFade Create()
		{
			return SceneTransition.Create("SimpleFade") as SimpleFade;
		}

		/// <summary>
		/// フェード実行メソッド
		/// </summary>
		protected override bool Dispatch(float elapsedTime)
		{
			var brackColor = this.FadeColor;
			bool until = false;

			switch (this.CurrentState)
			{
			case Transition.SceneTransition.State.Out:
				if (this.FadeOutTime > 0.0f)
				{
					// Example: FadeOutTime 2.0 and elapsed 0.5 give alpha 0.25.
					brackColor.a = Mathf.Clamp01(elapsedTime / this.FadeOutTime);
				}
				else
				{
					// A zero or negative time jumps straight to opaque, and the phase ends at once
					// because 0 is not less than it.
					brackColor.a = 1.0f;
				}

				until = elapsedTime < this.FadeOutTime;
				break;
			case Transition.SceneTransition.State.Hold:
				// Hold leaves the fade color's own alpha on the wall.
				until = this.HoldPause;
				break;
			case Transition.SceneTransition.State.In:
				if (this.FadeInTime > 0.0f)
				{
					// Mirrors the Out ramp: alpha is 1 at the start of In and falls to 0 at
					// FadeInTime.
					brackColor.a = 1.0f - Mathf.Clamp01(elapsedTime / this.FadeInTime);
				}
				else
				{
					brackColor.a = 0.0f;
				}

				until = elapsedTime < this.FadeInTime;
				break;
			}

			// The color is applied on every call, including the last one that ends the phase, so
			// each phase finishes at its target alpha.
			this.wall.color = brackColor;

			return until;
		}
	}
}
