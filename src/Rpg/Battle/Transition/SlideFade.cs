/*
 * Slides a wall sprite sideways across the screen as a scene transition. Start stretches the wall
 * to the enclosing UI panel's size plus padding, then hands over to the base transition. Dispatch
 * takes an elapsed time and, by CurrentState, sets the cached transform's local position: during
 * Out the wall comes in from the left, during In it moves on to the right. Hold leaves the wall
 * where it is and returns the HoldPause flag. Out and In return true while the elapsed time is
 * below that phase's duration.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.Transition
{
	public class SlideFade : SceneTransition
	{
		[SerializeField] private UISprite wall;
		[SerializeField] private int paddingW, paddingH;
		[SerializeField] private float fadeOutTime = 1f;
		[SerializeField] private float fadeInTime = 1f;
		[SerializeField] private float holdTime;
		
		/// <summary>
		/// Cached in Start and read on every Dispatch call, so Dispatch depends on Start having run
		/// first.
		/// </summary>
		private Transform cachedTrans;
		
		//--------------------------------------------------------------------------------------------------
		/// FadeOut時間を取得・設定する
		//--------------------------------------------------------------------------------------------------
		public float FadeOutTime
		{
			get { return this.fadeOutTime; }
			set { this.fadeOutTime = value; }
		}

		//--------------------------------------------------------------------------------------------------
		/// FadeIn時間を取得・設定する
		//--------------------------------------------------------------------------------------------------
		public float FadeInTime
		{
			get { return this.fadeInTime; }
			set { this.fadeInTime = value; }
		}

		//--------------------------------------------------------------------------------------------------
		/// HOLD時間を取得・設定する
		//--------------------------------------------------------------------------------------------------
		public float HoldTime
		{
			get { return this.holdTime; }
			set { this.holdTime = value; }
		}

		//--------------------------------------------------------------------------------------------------
		/// ホールド中かどうかを取得・設定する
		//--------------------------------------------------------------------------------------------------
		public bool HoldPause
		{
			get;
			set;
		}

		//--------------------------------------------------------------------------------------------------
		/// 開始時処理
		//--------------------------------------------------------------------------------------------------
		protected override void Start()
		{
			// キャッシュ
			this.cachedTrans = this.transform;

			// サイズ調整
			UIPanel p = UIPanel.Find(this.cachedTrans);
			// The panel size is truncated before padding is added: a 960.5 wide panel with
			// paddingW 40 gives a 1000 wide wall. That width is also the slide distance Dispatch
			// uses.
			this.wall.width = (int)p.width + this.paddingW;
			this.wall.height = (int)p.height + this.paddingH;

			// 処理を実行
			base.Start();
		}
		
		//--------------------------------------------------------------------------------------------------
		/// 作成
		//--------------------------------------------------------------------------------------------------
		public new static SlideFade Create()
		{
			// Hides the base Create. The as cast yields null if the object created under this name
			// is not a SlideFade.
			return SceneTransition.Create("SlideFade") as SlideFade;
		}

		//--------------------------------------------------------------------------------------------------
		/// サブクラスのディスパッチ処理
		//--------------------------------------------------------------------------------------------------
		protected override bool Dispatch(float elapsedTime)
		{
			bool ret = false;
			switch (this.CurrentState) {
			case State.Out:
			{
				// Slides from -width to 0. With width 1000, FadeOutTime 1 and elapsed 0.25, the
				// factor is 0.75 and the position is (-750, 0, 0). Past the duration, Clamp01
				// keeps it at 0.
				Vector3 offset = Vector3.left * this.wall.width;
				if (this.FadeOutTime > 0f) {
					this.cachedTrans.localPosition = offset * (1f - Mathf.Clamp01(elapsedTime / this.FadeOutTime));
				}
				else {
					// 黒くして出しておかないとのっぽさんではみ出てしまう
					this.cachedTrans.localPosition = Vector3.zero;
				}
				// With a zero or negative duration this is false for any non-negative elapsed
				// time, so the phase ends on its first call.
				ret = elapsedTime < this.FadeOutTime;
			} break;
			case State.Hold:
				// Hold does not move the wall; its result is just the HoldPause flag.
				ret = this.HoldPause;
				break;
			case State.In:
			{
				Vector3 offset = Vector3.right * this.wall.width;
				if (this.FadeInTime > 0f) {
					// Mirror of Out, moving from 0 to +width. Elapsed 0.5 of a 1 second FadeInTime
					// puts a 1000 wide wall at (500, 0, 0).
					this.cachedTrans.localPosition = offset * Mathf.Clamp01(elapsedTime / this.FadeInTime);
				}
				else {
					this.cachedTrans.localPosition = offset;
				}
				ret = elapsedTime < this.FadeInTime;
			} break;
			} // switch
			return ret;
		}
	}

}
