/*
 * Drives startup from Update. On the first call it sets the frame rate from saved data, resets the
 * time scale, starts the analytics session and creates SimSeqTitleRoot. It then polls until that
 * sequence's request is done, destroys it and sends a login tracking event.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	/// <summary>
	/// タイトルルート
	/// </summary>
	/// <remarks>
	/// タイトルメインクラス
	/// アプリを起動したら、常にこの関数から処理が開始される
	/// この関数を書き換えることは厳禁
	/// MonoBehaviour経由で"SimulationBootStrap::Awake"関数から生成され、"SimulationBootStrap::Update"から常に呼ばれる
	/// </remarks>
	public class SimTitleRoot : MonoBehaviour {
		//************************************************************
		// 定義
		//------------------------------------------------------------

		//************************************************************
		// メンバ変数
		//------------------------------------------------------------

		private int phase_;	///< フェーズ
		/// <summary>
		/// Holds the running root sequence; OnDestroy destroys it if the component goes away before
		/// startup completes.
		/// </summary>
		private SysSequenceBase root_;	///< ルートシーケンス

		//************************************************************
		// 実装
		//------------------------------------------------------------

		/// <summary>
		/// このクラスが物理破棄される時の処理
		/// </summary>
		/// <remarks>
		/// "SimulationBootStrap::OnApplicationQuit"関数を経由して破棄される
		/// アプリケーションの終了時か、テスト実行中に再生ボタンをもう一度押下された時
		/// </remarks>
		void OnDestroy()
		{

			// シーケンスが残っている場合は強制削除
			if (root_ != null)
			{
				root_.Destroy();
				root_	= null;
			}
		}

		/// <summary>
		/// フレーム毎の更新処理
		/// </summary>
		/// <remarks>
		/// "SimulationBoot::Update"からこの関数が毎フレーム呼ばれる
		/// プログラマがアプリケーションのコードを記述する場所はまずこの関数を記述して、この関数内部でさらに必要に応じてプログラムを分割していくことが推奨
		/// </remarks>
		void Update() {
			switch(phase_)
			{
				// 初期設定
			case 0:
				phase_	= 0;
				// Falls back to 30 when no DefaultFrameRate has been saved.
				int defaultFrameRate = SysGlobalSaveData.GetInt("DefaultFrameRate", 30);
				Application.targetFrameRate = defaultFrameRate;
				Time.timeScale = 1.0f;
				
				// GAセッション開始
				GAUtil.StartSession();
				
				// 初期化シーケンス登録
				root_	= new SimSeqTitleRoot();
				// goto lets the first call check the new sequence at once instead of waiting for
				// the next Update.
				goto case 1;
				// 初期化完了
			case 1:
				phase_	= 1;
				// Returns on each call until the root sequence reports its request done.
				if (!root_.request.isDone)	{ return; }

				// シーケンス破棄
				root_.Destroy();
				root_	= null;

				goto case 2;
			case 2:
				// 広告トラッキング:ログインイベントをトラッキング
                phase_	= 2;
                AppsFlyer.trackEvent("af_login", "");
                break;
			}

		}

	}
}
