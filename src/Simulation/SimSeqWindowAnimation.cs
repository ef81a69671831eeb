/*
 * Plays the slide-and-fade transition of one UI panel as it is shown or hidden, in one of three
 * styles chosen by SimUIManager.compositionType. The constructor resolves the panel from its id
 * and keeps the front and back background panels. cmdEntry then runs the matching style as a
 * sub-command. Each style works in two phases: phase 0 sets the start values and starts tweens or
 * fade sequences, and phase 1 waits for them and sets the final visibility before Done.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	// 画面アニメーション
	public class SimSeqWindowAnimation : SysSequenceBase
	{
		// 移動時間
		public const float MoveTime = 0.12f;
		// X軸移動量
		public const float MovePosition = 80.0f;

		// パネルID
		private SysUIPanelId panelId_;
		// パネル
		private UIPanel panel_;
		// 表示／非表示
		private SimWindowAnimationType type_;
		// 移動方向
		private SimWindowAnimationDirection direction_;

		// 背景用パネル
		private UIPanel panelBGFront_;
		/// <summary>
		/// panelBGBack_ only receives an alpha at the end of a transition: 1 in the background
		/// style and 0 in the alpha-only style.
		/// </summary>
		private UIPanel panelBGBack_;

		// 透明度調整用コンポーネント
		private TweenAlpha tweenAlpha_;
		// 座標調整用コンポーネント
		private TweenPosition tweenPosition_;

		// フレーム計測
		private float counter_;
		/// <summary>
		/// The default of 1/60 is replaced in the constructor. With no saved DefaultFrameRate the
		/// fallback of 30 gives a step of 1/30, about 0.0333, which is set as the override step of
		/// both tweens.
		/// </summary>
		private float deltaTime_ = 1.0f/60.0f;

		// コンストラクタ
		public SimSeqWindowAnimation(
			SysUIPanelId panelId,
			SimWindowAnimationType type,
			SimWindowAnimationDirection direction) : base()
		{
			panelId_ = panelId;
			panel_ = SysUIPanelManager.GetPanel(panelId_).panel;
			type_ = type;
			direction_ = direction;

			// The background panels are read once here, so the transition uses whichever panels
			// SimUIManager.bg held at construction.
			panelBGFront_ = SimUIManager.bg.panelFront;
			panelBGBack_ = SimUIManager.bg.panelBack;

			// 経過時間計測用データ作成
			deltaTime_ = 1.0f / SysGlobalSaveData.GetInt("DefaultFrameRate", 30);
		}

		// 途中終了
		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		// コマンド開始
		protected override void cmdEntry()
		{
			// 設定に応じて入っている情報自体は少し違うが、処理はこれで万能。
			switch (SimUIManager.compositionType)
			{
			// Each style runs as a sub-command with the same args. A composition type that matches
			// none of the three cases starts no animation, and the entry still completes.
			case SimWindowCompositionType.FadeBG:
				SelfCommand(cmdFadeBG, args);
				break;
			case SimWindowCompositionType.FadeAlpha:
				SelfCommand(cmdFadeAlpha, args);
				break;
			case SimWindowCompositionType.FadeBlack:
				SelfCommand(cmdFadeBlack, args);
				break;
			}

			Done();
		}

		// 背景を遷移
		void cmdFadeBG()
		{
			switch (phase)
			{
			// In this style the front background's alpha is tweened, not the panel's, while the
			// panel itself slides.
			case 0:	// 開始
				// 移動先など変わる値を取得
				var alpha = 0f;
				// targetPosition stays at zero when showing, so a shown panel always ends at its
				// local origin.
				var targetPosition = Vector3.zero;
				var tweenMethod = UITweener.Method.Linear;
				panel_.enabled = true;
				// Show: the front background starts opaque and fades to 0 while the panel eases
				// out from x = 80 (Next) or x = -80 (Back) to 0 over 0.12.
				if (type_ == SimWindowAnimationType.Show)
				{
					panelBGFront_.alpha = 1f;
					panel_.alpha = 1f;
					alpha = 0.0f;
					tweenMethod = UITweener.Method.EaseOut;

					// 奥から来る
					if (direction_ == SimWindowAnimationDirection.Next)
					{
						// 客のパネルは常に手前に書き移動する。
						// しかし遷移直後は行きのパネルと表示順が被る。正直狭間から行きパネルの表示順を変えたくない。
						// なので代わりに、座標を遷移後のものに切り替える。
						panel_.transform.SetLocalPosition(MovePosition, 0, 0);
					}
					else if (direction_ == SimWindowAnimationDirection.Back)
					{
						panel_.transform.SetLocalPosition(-MovePosition, 0, 0);
					}
				}
				else
				{
					panelBGFront_.alpha = 0f;
					panel_.alpha = 1f;
					alpha = 1f;

					// Hide: the front background fades from 0 to 1 and the panel slides linearly
					// from its current position to x = -80 (Next) or 80 (Back). With Next the
					// panel therefore moves left both when showing and when hiding.
					if (direction_ == SimWindowAnimationDirection.Next)
					{
						targetPosition = new Vector3(-MovePosition, 0, 0);
					}
					else if (direction_ == SimWindowAnimationDirection.Back)
					{
						targetPosition = new Vector3(MovePosition, 0, 0);
					}
				}

				// TweenAlpha.Begin and TweenPosition.Begin start from the object's current values,
				// which is why alpha and position are set above before these calls.
				tweenAlpha_ = TweenAlpha.Begin(panelBGFront_.gameObject, MoveTime, alpha);
				tweenPosition_ = TweenPosition.Begin(panel_.gameObject, MoveTime, targetPosition);
				tweenAlpha_.method = tweenMethod;
				tweenPosition_.method = tweenMethod;

				// 毎回フレーム数が変わる。
				tweenAlpha_.overrideDeltaTime = tweenPosition_.overrideDeltaTime = deltaTime_;

				++phase;
				break;

			case 1:	// 終了
				// 終わるまで待機
				if(tweenAlpha_.gameObject.activeInHierarchy && tweenAlpha_.enabled){
					return;
				}
				if(tweenPosition_.gameObject.activeInHierarchy && tweenPosition_.enabled){
					return;
				}

				// 描画順を後ろの背面と入れ替える。 これで今の背面に新画面を出せるし、次の演出の前面も作り直さなくていい。
				panelBGBack_.alpha = 1f;
				
				// 非表示時は、画面位置は気にしなくていいので。
				if(type_ == SimWindowAnimationType.Hide){
					// Hiding disables the panel. Showing instead waits on a fade-clear sequence
					// with argument 0.2 before the command ends.
					panel_.enabled = false;
				}else{
					WaitSequence(new SysSeqFadeClear(0.2f));
				}

				Done();
				break;
			}
		}

		// 背景を遷移しない、アルファだけ。
		void cmdFadeAlpha()
		{
			switch (phase)
			{
				// Alpha-only style: the front background is kept transparent and the panel's own
				// alpha is tweened, 0 to 1 when showing and 1 to 0 when hiding. It uses the same
				// ±80 slide as the background style.
				case 0:	// 開始
					// 背景は透明化
					panelBGFront_.alpha = 0f;

					// 移動先など変わる値を取得
					var alpha = 0f;
					var targetPosition = Vector3.zero;
					var tweenMethod = UITweener.Method.Linear;
					panel_.enabled = true;

					if(type_ == SimWindowAnimationType.Show)
					{
						panel_.alpha = 0f;
						alpha = 1f;
						tweenMethod = UITweener.Method.EaseOut;

						// 奥から来る
						if (direction_ == SimWindowAnimationDirection.Next)
						{
							// 客のパネルは常に手前に書き移動する。
							// しかし遷移直後は行きのパネルと表示順が被る。正直狭間から行きパネルの表示順を変えたくない。
							// なので代わりに、座標を遷移後のものに切り替える。
							panel_.transform.SetLocalPosition(MovePosition, 0, 0);
						}
						else if (direction_ == SimWindowAnimationDirection.Back)
						{
							panel_.transform.SetLocalPosition(-MovePosition, 0, 0);
						}
					}else{
						panel_.alpha = 1f;
						alpha = 0f;
						if (direction_ == SimWindowAnimationDirection.Next)
						{
							targetPosition = new Vector3(-MovePosition, 0, 0);
						}else if (direction_ == SimWindowAnimationDirection.Back){
							targetPosition = new Vector3(MovePosition, 0, 0);
						}

					}

					// Both tweens target the panel object itself here.
					tweenAlpha_ = TweenAlpha.Begin(panel_.gameObject, MoveTime, alpha);
					tweenPosition_ = TweenPosition.Begin(panel_.gameObject, MoveTime, targetPosition);
					tweenAlpha_.method = tweenMethod;
					tweenPosition_.method = tweenMethod;
					
					// 毎回フレーム数が変わる。
					tweenAlpha_.overrideDeltaTime = tweenPosition_.overrideDeltaTime = deltaTime_;

					++phase;
					break;
				
				case 1:	// 終了
					// 終わるまで待機
					if(tweenAlpha_.gameObject.activeInHierarchy && tweenAlpha_.enabled){
						return;
					}
					if(tweenPosition_.gameObject.activeInHierarchy && tweenPosition_.enabled){
						return;
					}

					// Unlike the background style, the back background ends transparent here.
					panelBGBack_.alpha = 0f;
						
					// 非表示時は、画面位置は気にしなくていいので。
					if(type_ == SimWindowAnimationType.Hide){
						panel_.enabled = false;
					}else{
						WaitSequence(new SysSeqFadeClear(0.2f));
					}

					Done();
					break;
			}
		}

		// 完全に入れ替え（メニュー切替など）
		void cmdFadeBlack()
		{
			
			switch (phase)
			{
				// The black-fade style starts no tweens. Showing resets the panel to its origin
				// and fades clear; hiding fades to black. The panel's enabled flag only changes in
				// phase 1.
				case 0:	// 開始
					
					// 解除のみの場合は位置情報も更新しておく。
					if(type_ == SimWindowAnimationType.Show)
					{
						// 位置情報を調整する。元の位置に。
						panel_.transform.SetLocalPosition(0, 0, 0);
						WaitSequence(new SysSeqFadeClear(0.2f));
					}else{
						WaitSequence(new SysSeqFadeBlack(0.2f));
					}

					
					++phase;
					break;
				
				case 1:	// 終了
					// 非表示時は、画面位置は気にしなくていいので。
					if(type_ == SimWindowAnimationType.Hide){
						panel_.enabled = false;
					}else{
						panel_.enabled = true;
					}

					Done();
					break;
			}
		}
	}
}
