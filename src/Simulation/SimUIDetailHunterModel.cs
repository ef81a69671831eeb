/*
 * Turns the hunter models, and an optional monster model, around their Y axis on the detail
 * screen. After the screen is left untouched for _autoRotateTime seconds, Update turns them at
 * _autoRotateSpeed degrees per second in a randomly chosen direction. While a press from either
 * flip listener is held, Update instead turns them by the horizontal touch distance and records
 * that drag's direction for the next auto rotation. Start must run to subscribe the listeners
 * before presses register. The remaining methods toggle the listeners, collider, animations and
 * visibility.
 */
using DRAROTEC;
using UnityEngine;
using System;

namespace Simulation
{
	/// <summary>
	/// 詳細画面における狩人モデル.
	/// </summary>
	public class SimUIDetailHunterModel : MonoBehaviour
	{
		[SerializeField] private SimUIHunterModel _hunterModel = null;		// 狩人モデル
		/// <summary>
		/// 狩人モデル
		/// </summary>
		public SimUIHunterModel hunterModel { get { return _hunterModel; } }
		
		[SerializeField] private SimUIHunterModel[] _hunterModels = null;			// 狩人モデル
		/// <summary>
		/// 狩人のポジションに合わせた狩人モデルを取得
		/// </summary>
		public SimUIHunterModel GetHunterModel( SimDetailHunterPosition position )
		{
			// The position enum is cast to an int index, so its value must fall within
			// _hunterModels.
			return _hunterModels[(int)position];
		}

		/// <summary>
		/// Hunter and monster keep separate angles because they start from different angles (90 and
		/// -135) but are advanced by the same deltas every frame.
		/// </summary>
		private float degree_ = 0f;					// 最終的な回転角
		private float degreeM_ = 0f;				// 最終的な回転角(ハンターのモンスター)
		private float rotateDirection_ = 0f;		// 回転方向

		private float stopCounter_ = 0f;			// 停止カウンタ

		[SerializeField] private float _autoRotateSpeed = 15f;		// 自動回転速度
		[SerializeField] private float _autoRotateTime = 1f;		// 回転するまでの時間

		/// <summary>
		/// Turn per drag: a horizontal touch distance equal to SysCameraClip.Width turns the models
		/// by this many degrees.
		/// </summary>
		[SerializeField] private float _fingerRotateBias = 480f;	// 指でスワイプした時のずれ(仕様上480にしないといけない)

		private bool isFlip_ = false;								// フリップ中かどうかのフラグ
		/// <summary>
		/// フリップ中かどうか
		/// </summary>
		public bool isFlip { get { return isFlip_; } }

		[SerializeField] private UIEventListener _flip = null;		// フリップを行うイベントリスナー
		[SerializeField] private Animation _zoomAnimation = null;	// ズームのモーション
		/// <summary>
		/// ズームのモーション
		/// </summary>
		public Animation zoomAnimation { get { return _zoomAnimation; } }
		
		[SerializeField] private UIEventListener _flipZoom = null;	// フリップを行うイベントリスナー(ズーム前)
		
		[SerializeField] private Camera _modelCamera = null;		// アセットカメラ
		/// <summary>
		/// アセットカメラ
		/// </summary>
		public Camera modelCamera { get { return _modelCamera; } }
		
		[SerializeField] private Animation _moveAnimation = null;	// 左にスライドインするモーション
		/// <summary>
		/// 左にスライドインするモーション
		/// </summary>
		public Animation moveAnimation { get { return _moveAnimation; } }
		
		private int hunterId_ = 0 ;									// ハンターのID
		/// <summary>
		/// ハンターのID
		/// </summary>
		public int hunterId
		{
			get { return hunterId_; }
			set { hunterId_ = value; }
		}

		/// <summary>
		/// When set, Update returns immediately, so neither auto rotation nor dragging moves the
		/// models.
		/// </summary>
		private bool isNoneFlip_ = false;							// 回るかどうかのフラグ
		[SerializeField] private SimUIMonsterModel _monsterModel = null;	// ハンターのモンスター
		/// <summary>
		/// ハンターのモンスター
		/// </summary>
		public SimUIMonsterModel monsterModel { get { return _monsterModel; } }
		
		[SerializeField] private BoxCollider _collider = null;		// ボックスコライダー

		// prefabからよぶ
		public void InitRotation( bool noneFlip = false )
		{
			degree_			= 90f;					// 回転の初期値
			degreeM_		= -135f;				// 回転の初期値
			// Picks the auto-rotation sign by coin flip: +1 or -1 degrees per step direction.
			rotateDirection_       = UnityEngine.Random.value > 0.5f ? 1f : -1f;	// 回転の向きを変えるための値
			stopCounter_    = 0f;
			isNoneFlip_     = noneFlip;

			// ハンターモデルを回転
			foreach ( var model in _hunterModels )
			{
				// Every hunter model gets the same angle, so they stay aligned whichever one is
				// active.
				model.transform.SetLocalEulerAngleY( degree_ );
			}
			
			// モンスターモデルを回転
			if ( _monsterModel != null )
			{
				_monsterModel.transform.SetLocalEulerAngleY( degreeM_ );
			}
		}

		//----------------------------------------------------------------------
		// モデルのモーション切替
		//----------------------------------------------------------------------
		public void PlayMoveAnimation( bool isIn )
		{
			if ( isIn )
			{ _moveAnimation.PlayForward( "detail_zoom_model_in" ); }
			else
			{ _moveAnimation.PlayForward( "detail_zoom_model_out" ); }
		}
		
		public void Start()
		{
			// Resetting here gives every new instance the initial angles and a fresh random
			// direction. Subscribing both listeners to the same handler lets either one start a
			// flip.
			InitRotation();

			_flip.onPress += OnPressFlip;
			_flipZoom.onPress += OnPressFlip;
		}

		public void Update()
		{
			if ( isNoneFlip_ ) return;		// 回転させない場合は処理しない
			
			// タッチをしていなかったら、フリップを終了する
			if ( SimTouch.touchCount == 0 ){ isFlip_ = false; }
			
			// フリップ中のフラグによって回転する向きや速度を変える
			if ( !isFlip_ )
			{
				// The idle time builds up only while not flipping. For example, at 15 degrees per
				// second and a 0.016 second frame, each frame past the wait adds 0.24 degrees.
				stopCounter_ += Time.deltaTime;
				
				// 時間が過ぎたら、ゆっくり回転する
				if ( stopCounter_ >= _autoRotateTime )
				{
					degree_ += _autoRotateSpeed * Time.deltaTime * rotateDirection_;
					degreeM_ += _autoRotateSpeed * Time.deltaTime * rotateDirection_;
				}
			} else
			{
				// Resetting during a drag makes auto rotation wait the full _autoRotateTime again
				// after release.
				stopCounter_ = 0f;
				// タッチされたら、回転を止め、タッチした分だけ回転する
				degree_ += -SimTouch.touchDistance.x / SysCameraClip.Width * _fingerRotateBias;
				degreeM_ += -SimTouch.touchDistance.x / SysCameraClip.Width * _fingerRotateBias;
				
				// A rightward drag sets -1, matching the drag's turn, so auto rotation keeps going
				// the way the user dragged. A zero distance sets +1.
				rotateDirection_ = SimTouch.touchDistance.x > 0 ? -1f : 1f;
			}
			// ハンターモデルを回転
			foreach ( var model in _hunterModels )
			{
				model.transform.SetLocalEulerAngleY( degree_ );
			}
			
			// モンスターモデルを回転
			if ( _monsterModel != null )
			{
				_monsterModel.transform.SetLocalEulerAngleY( degreeM_ );
			}
		}

		// ------------------------------------------------------------
		// フリップを開始するイベント
		// ------------------------------------------------------------
		public void OnPressFlip( GameObject go, bool isPress )
		{
			// Only the press sets the flag. Update clears it once touchCount reaches zero.
			if ( isPress ){ isFlip_ = true; }
		}

		// ------------------------------------------------------------
		// フリップを開始するかどうか
		// ------------------------------------------------------------
		public void ChangeFlip( bool isNormal = true )
		{
			// Exactly one of the two listeners is active at a time.
			_flip.gameObject.SetActive( isNormal );
			_flipZoom.gameObject.SetActive( !isNormal );
		}
		
		// ------------------------------------------------------------
		// 回転待ち状態にする
		// ------------------------------------------------------------
		public void InitRotationBack( bool value )
		{
			// Stops auto rotation from restarting immediately and sets or clears the freeze flag.
			stopCounter_    = 0f;
			isNoneFlip_     = value;

			// ハンターを初期回転角まで戻す
			TweenRotation.Begin( _hunterModels[0].gameObject, 0.2f, Quaternion.Euler( 0, 90, 0 ) );
			// モンスターを初期回転角まで戻す
			TweenRotation.Begin( _monsterModel.gameObject, 0.2f, Quaternion.Euler( 0, -135f, 0f ) );
			// 再開時の初期値を再設定
			degree_ = 90f;
			// Matching the tween targets means that when Update resumes, it continues from the
			// angles the models were tweened to.
			degreeM_ = -135f;
		}

		// ------------------------------------------------------------
		// フリップが動作するかどうか
		// ------------------------------------------------------------
		public void FlipActive( bool isFlip )
		{
			// Only the collider is switched. The listeners and the isNoneFlip_ freeze flag are
			// unchanged.
			_collider.enabled = isFlip;
		}

		// ------------------------------------------------------------
		// ハンターとモンスターの切り替え
		// ------------------------------------------------------------
		public void ChangeHunterMonster( bool isHunter )
		{
			// Uses the single _hunterModel, not the _hunterModels array, and shows exactly one of
			// hunter or monster.
			hunterModel.gameObject.SetActive( isHunter );
			monsterModel.gameObject.SetActive( !isHunter );
		}
		
		// ------------------------------------------------------------
		// ハンターモデルの表示/非表示を切り替える
		// ------------------------------------------------------------
		public void SetDisplayHunterModel( bool isDisplay )
		{
			// Affects every entry in _hunterModels, but not the separate _hunterModel or the
			// monster.
			foreach ( var model in _hunterModels )
			{
				model.gameObject.SetActive( isDisplay );
			}
		}
	}
}
