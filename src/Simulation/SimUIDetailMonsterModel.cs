/*
 * Turns a monster model and two hunter roots together around Y on the monster detail screen, all
 * driven by a single shared angle. Update auto-rotates after _autoRotateTime idle seconds, or
 * follows the horizontal touch distance while a flip is held, using the same scaling as the hunter
 * detail model. Start must run to subscribe the listeners, and Update needs _monsterModel,
 * _rootHunter and _rootEvolve all assigned. The other members expose the models, roots, camera and
 * zoom animation.
 */
using DRAROTEC;
using UnityEngine;
using System;

namespace Simulation
{
	/// <summary>
	/// 詳細画面におけるモンスターモデル.
	/// </summary>
	public class SimUIDetailMonsterModel : MonoBehaviour
	{
		[SerializeField] private GameObject _rootMonster = null;		// モンスターのルート
		/// <summary>
		/// モンスターのルート
		/// </summary>
		public GameObject rootmonster { get { return _rootMonster; } }
		
		[SerializeField] private SimUIMonsterModel _monsterModel = null;	// モンスターモデル
		/// <summary>
		/// モンスターモデル
		/// </summary>
		public SimUIMonsterModel monsterModel { get { return _monsterModel; } }
		
		[SerializeField] private GameObject _rootHunter = null;			// ハンターのルート
		/// <summary>
		/// ハンターのルート
		/// </summary>
		public GameObject hunterRoot { get { return _rootHunter; } }
		
		[SerializeField] private SimUIHunterModel _hunterModelF = null;	// 表示する狩人の女のモデル
		/// <summary>
		/// 表示する狩人の女のモデル
		/// </summary>
		public SimUIHunterModel hunterModelF { get { return _hunterModelF; } }
		
		[SerializeField] private SimUIHunterModel _hunterModelM = null;	// 表示する狩人の男のモデル
		/// <summary>
		/// 表示する狩人の男のモデル
		/// </summary>
		public SimUIHunterModel hunterModelM { get { return _hunterModelM; } }
		
		[SerializeField] private GameObject _rootEvolve = null;			// 進化後の狩人のルート
		/// <summary>
		/// 進化後の狩人のルート
		/// </summary>
		public GameObject evolveRoot { get { return _rootEvolve; } }
		
		[SerializeField] private SimUIHunterModel _evolveModelF = null;	// 表示する狩人の女のモデル
		/// <summary>
		/// 表示する狩人の女のモデル
		/// </summary>
		public SimUIHunterModel evolveModelF { get { return _evolveModelF; } }
		
		[SerializeField] private SimUIHunterModel _evolveModelM = null;	// 表示する狩人の男のモデル
		/// <summary>
		/// 表示する狩人の男のモデル
		/// </summary>
		public SimUIHunterModel evolveModelM { get { return _evolveModelM; } }
		
		/// <summary>
		/// One angle drives the monster model and both roots, so all three always face the same
		/// way.
		/// </summary>
		private float degree_ = 0f;							// 最終的な回転角
		private float rotateDirection_ = 0f;				// 回転方向

		private float stopCounter_ = 0f;					// 停止カウンタ

		[SerializeField] private float _autoRotateSpeed = 15f;		// 自動回転速度
		[SerializeField] private float _autoRotateTime = 1f;		// 回転するまでの時間

		[SerializeField] private float _fingerRotateBias = 480f;	// 指でスワイプした時のずれ(仕様上480にしないといけない)

		private bool isFlip_ = false;								// フリップ中かどうかのフラグ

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
		
		private int monsterId_ = 0 ;						// モンスターのID
		/// <summary>
		/// モンスターのID
		/// </summary>
		public int monsterId
		{
			get { return monsterId_; }
			set { monsterId_ = value; }
		}

		// prefabからよぶ
		public void InitRotation()
		{
			// Only the angle, direction and idle counter are reset here. The transforms update on
			// the next Update.
			degree_         = -128f;		// 回転の初期値
			rotateDirection_       = UnityEngine.Random.value > 0.5f ? 1f : -1f;	// 回転の向きを変えるための値
			stopCounter_    = 0f;
		}
		
		public void Start()
		{
			InitRotation();

			// Both listeners feed the same handler, so a press on either starts a flip.
			_flip.onPress += OnPressFlip;
			_flipZoom.onPress += OnPressFlip;
		}

		public void Update()
		{
			// タッチをしていなかったら、フリップを終了する
			if ( SimTouch.touchCount == 0 ){ isFlip_ = false; }

			// フリップ中のフラグによって回転する向きや速度を変える
			if ( !isFlip_ )
			{
				// Idle time builds up until auto rotation begins. A drag resets it, so the wait
				// restarts after each release.
				stopCounter_ += Time.deltaTime;
				
				// 時間が過ぎたら、ゆっくり回転する
				if ( stopCounter_ >= _autoRotateTime )
				{ degree_ += _autoRotateSpeed * Time.deltaTime * rotateDirection_; }
			} else
			{
				stopCounter_ = 0f;
				// タッチされたら、回転を止め、タッチした分だけ回転する
				degree_ += -SimTouch.touchDistance.x / SysCameraClip.Width * _fingerRotateBias;
				rotateDirection_ = SimTouch.touchDistance.x > 0 ? -1f : 1f;
			}
			
			// These three transforms are written every frame with no null check and no freeze
			// flag, unlike the hunter detail model.
			_monsterModel.transform.SetLocalEulerAngleY( degree_ );	// モンスターモデルを回転
			_rootHunter.transform.SetLocalEulerAngleY( degree_ );	// ハンターモデルのルートを回転
			_rootEvolve.transform.SetLocalEulerAngleY( degree_ );	// 進化後のハンターモデルのルートを回転
		}

		// フリップを開始するイベント
		public void OnPressFlip( GameObject go, bool isPress )
		{
			// Only the press sets the flag. Update clears it when no touches remain.
			if ( isPress ){ isFlip_ = true; }
		}

		// フリップを開始するかどうか
		public void ChangeFlip( bool isNormal = true )
		{
			// Exactly one of the two listeners is active at a time.
			_flip.gameObject.SetActive( isNormal );
			_flipZoom.gameObject.SetActive( !isNormal );
		}
	}
}
