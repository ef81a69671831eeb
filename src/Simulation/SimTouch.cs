/*
 * Each frame, Update samples Unity input and stores a snapshot of the touch state that other code
 * reads through static properties backed by the singleton instance. With no finger on screen,
 * mouse button 0 stands in for a single touch. With fingers down, the position is the average of
 * all touches, and movement is zeroed whenever the finger count changes. With exactly two fingers
 * it also tracks the vector and length between them, keeping the previous frame's values and those
 * from the start of the pinch.
 */
namespace Simulation
{
	using UnityEngine;
	using DRAROTEC;

	//========================================================================
	/// <summary>
	/// タッチ制御
	/// </summary>
	public class SimTouch : SysSingletonBase<SimTouch>
	{
		//------------------------------------------------------------
		// プロパティ
		//------------------------------------------------------------
		// タッチ数
		private int touchCount_;
		public static int touchCount
		{
			get{ return instance.touchCount_; }
		}
		
		// 前回タッチ数
		private int prevTouchCount_;
		public static int prevTouchCount
		{
			get{ return instance.prevTouchCount_; }
		}
		
		// タッチ開始
		private bool isTouchBegin_;
		public static bool isTouchBegin
		{
			get{ return instance.isTouchBegin_; }
		}
		
		// タッチ終了
		private bool isTouchEnd_;
		/// <summary>
		/// An instance property, unlike its neighbors, so callers reach it through the singleton
		/// instance.
		/// </summary>
		public bool				isTouchEnd
		{
			get{ return instance.isTouchEnd_; }
		}
		
		// タッチのスクリーン座標
		private Vector2 touchBeginPosition_;
		public static Vector2 touchBeginPosition
		{
			get{ return instance.touchBeginPosition_; }
		}
		
		// タッチのスクリーン座標
		private Vector2 touchPosition_;
		public static Vector2 touchPosition
		{
			get{ return instance.touchPosition_; }
		}

		// タッチの移動距離
		private Vector2 touchDistance_;
		public static Vector2 touchDistance
		{
			get{ return instance.touchDistance_; }
		}

		
		// ピンチをしている
		private bool isPinchDetect_;
		public static bool isPinchDetect
		{
			get{ return instance.isPinchDetect_; }
		}
		
		// ピンチ開始時
		private Vector2 pinchBeginDistance_;
		public static Vector2 pinchBeginDistance
		{
			get{ return instance.pinchBeginDistance_; }
		}

		// ピンチ開始時
		private float pinchBeginLength_;
		public static float pinchBeginLength
		{
			get{ return instance.pinchBeginLength_; }
		}

		// 一つ目の指から二つ目の指を二次元ベクトルで表した値
		private Vector2 pinchDistance_;
		public static Vector2 pinchDistance
		{
			get{ return instance.pinchDistance_; }
		}
		
		// 一つ目の指から二つ目の指を二次元ベクトルで表した長さ
		private float pinchLength_;
		public static float pinchLength
		{
			get{ return instance.pinchLength_; }
		}

		// 前回の一つ目の指から二つ目の指を二次元ベクトルで表した値
		private Vector2 prevPinchDistance_;
		public static Vector2 prevPinchDistance
		{
			get{ return instance.prevPinchDistance_; }
		}
		
		// 前回の一つ目の指から二つ目の指を二次元ベクトルで表した長さ
		private float prevPinchLength_;
		public static float prevPinchLength
		{
			get{ return instance.prevPinchLength_; }
		}

		
		
		//------------------------------------------------------------
		// メソッド
		//------------------------------------------------------------
		/// <summary>
		/// 更新
		/// </summary>
		private void Update()
		{
			// フレームの前回状態を保存
			this.prevTouchCount_ = this.touchCount_;
			
			
			// タッチ数
			this.touchCount_ = Input.touchCount;


			//----------------------------------------------------
			// タッチ操作がない場合はマウス入力（エディタ用）
			//----------------------------------------------------
			if( this.touchCount_ == 0 )
			{
				// Mouse button 0 acts as one finger: the press frame marks begin, the release
				// frame marks end, and holding it sets the count to one.
				this.isTouchBegin_ = Input.GetMouseButtonDown(0);
				this.isTouchEnd_ = Input.GetMouseButtonUp(0);
				if( Input.GetMouseButton(0) )
				{
					this.touchCount_ = 1;
				}

				// On the release frame the button is no longer held, yet this branch still runs,
				// so the end flag and final movement are recorded.
				if( this.isTouchBegin_ || this.isTouchEnd_ || Input.GetMouseButton(0) )
				{
					// マウスの位置
					Vector2 pos = Input.mousePosition;

					// タッチ開始
					if( this.isTouchBegin_ )
					{
						// On the press frame, begin and current position are both set to the
						// cursor, so the movement computed next is zero.
						this.touchBeginPosition_ =
						this.touchPosition_ = pos;
					}

					// タッチ移動距離
					this.touchDistance_ = pos - this.touchPosition_;

					// タッチ位置キャッシュ
					this.touchPosition_ = pos;

					// ピンチ処理初期化
					this.isPinchDetect_ = false;
					// Returning skips the branches below, which would otherwise overwrite the
					// begin and end flags. With no mouse activity, execution falls through to the
					// no-touch branch.
					return;
				}
			}
			
			//----------------------------------------------------
			// タッチ
			//----------------------------------------------------
			if( this.touchCount_ > 0 )
			{
				// Begin is reported only when the previous frame had no touches, so adding a
				// second finger is not a new begin.
				this.isTouchBegin_ = (this.prevTouchCount_==0);
				this.isTouchEnd_ = false;

				// 指が複数の場合、一定数の集合範囲に指が入っていないと移動距離がおかしなことになる
				Vector2 touchAverage = Vector2.zero;
				// Averaging gives one point for any finger count; fingers at (100,200) and
				// (300,400) give (200,300).
				for( int i=0; i<this.touchCount_; i++ )
				{
					touchAverage += Input.touches[i].position;
				}
				touchAverage /= (float)this.touchCount_;

				// タッチ移動距離
				if( this.prevTouchCount_ != this.touchCount_ )
				{
					// Adding or lifting a finger makes the average jump, so that frame's movement
					// is zeroed. Going from one finger at (100,100) to two averaging at (200,200)
					// would otherwise read as a move of (100,100).
					this.touchDistance_ = Vector2.zero;
				}
				else
				{
					this.touchDistance_ = touchAverage - this.touchPosition_;
				}

				// タッチ位置キャッシュ
				this.touchPosition_ = touchAverage;

				// タッチ開始
				if( this.isTouchBegin_ )
				{
					// Set after touchPosition_ is updated, so the begin point is this frame's
					// average.
					this.touchBeginPosition_ = this.touchPosition_;
				}

				// 指が2本の場合はピンチ処理を行う
				if( this.touchCount_ == 2 )
				{
					// 一つ目の指から二つ目の指を二次元ベクトルで表した値
					if( this.isPinchDetect_ )
					{
						// The previous values shift only while a pinch is running. On the first
						// pinch frame they are seeded below from the current values, so the first
						// change is zero.
						this.prevPinchDistance_ = this.pinchDistance_;
						this.prevPinchLength_ = this.pinchLength_;
					}
					// Points from touches[0] to touches[1]; for (100,100) and (400,500) the vector
					// is (300,400) and its length is 500.
					this.pinchDistance_ = Input.touches[1].position-Input.touches[0].position;
					this.pinchLength_ = this.pinchDistance_.magnitude;
					if( !this.isPinchDetect_ )
					{
						this.pinchBeginDistance_ = this.prevPinchDistance_ = this.pinchDistance_;
						this.pinchBeginLength_ = this.prevPinchLength_ = this.pinchLength_;
					}

					// フラグ
					this.isPinchDetect_ = true;
				}
				else
				{
					// Any count other than two ends the pinch, so a later return to two fingers
					// starts a new pinch with fresh begin values.
					this.isPinchDetect_ = false;
				}
			}


			//----------------------------------------------------
			// タッチしていない
			//----------------------------------------------------
			else
			{
				this.isTouchBegin_ = false;
				// End is reported on the first frame with no touches after a frame that had some.
				this.isTouchEnd_ = (this.prevTouchCount_>0);
				// Clearing the flag makes the next two-finger frame reseed the pinch begin values.
				// Only movement and the pinch vector are zeroed; positions and pinch lengths keep
				// their last values.
				this.isPinchDetect_ = false;

				// タッチ移動距離
				this.touchDistance_ =
				this.pinchDistance_ = Vector2.zero;
			}
		}
	}
}
