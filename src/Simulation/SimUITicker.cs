/*
 * Scrolls a single ticker message across a label in a repeating loop. Setting text restarts the
 * cycle: Update slides the label in from the right, holds it for _waitShow seconds, scrolls it
 * left off screen, flags change, waits _waitDisapear seconds, and starts again with the same text.
 * Nothing moves while the text is empty.
 */
using UnityEngine;
using DRAROTEC;

// tickerメッセージ　チュートリアル専用
namespace Simulation {
	public class SimUITicker : MonoBehaviour {
		// ティッカーID (SimCtrlTicker.Setup), from TickerDef.
		public static class UITickerEnum {
			public const int TITLE_DEQUIP		= TickerDef.OPTION_NOTICE;
			public const int OPTION_DOWNLOAD	= TickerDef.OPTION_OPTION;
		}

		[SerializeField]			private UILabel _labelTicker = null;
		private int phase_ = 0;
		private string text_ = string.Empty;
		private float textWidth_ = 0;


		// ticker値(基本的にメッセージをスクロールさせたい値)
		[SerializeField]			private float _tickerWidth = 0;
		/// <summary>
		/// Assigning the same text again leaves the running cycle alone; new text disables any
		/// running tween and sends Update back to phase 0.
		/// </summary>
		public string text{ set{
				if (text_ != value){
					text_ = value;
					//テキストが変わるたびに配置をリセットする
					phase_ = 0;

					// Tween切る
					if (tween_ != null) tween_.enabled = false;
				}
			}
		}

		//===========================================
		// 移動値得る.
		public float tickerWidth{ get{ return _tickerWidth; } set{ _tickerWidth = value; } }

		//===========================================
		// ターゲットトランスフォームを設定
		[SerializeField]			private Transform _trsTarget = null;
		public Transform trsTarget { get {
				// Falls back to this object's own transform when no target is assigned.
				if (_trsTarget == null) _trsTarget = transform;
				return _trsTarget; 
			} }

		[SerializeField]			private float _scrollWidthBias = 30.0f;

		[SerializeField]			private float _speedShow = 2000;
		[SerializeField]			private float _speedScroll	= 100;
		private TweenPosition tween_;
		
		[SerializeField]			private float	_waitShow = 2;
		[SerializeField]			private float	_waitDisapear = 1;

		private float counter_ = 0; // 待ちの時にも使う
		// view的変更の有無
		private bool change_ = false;
		public bool change { get{ return change_; } set{ change_ = value; } }


		[SerializeField]			private UnityEngine.Animation _rootAnimation;
		public UnityEngine.Animation inAnimation { get { return _rootAnimation; } }

		//===========================================
		// Tweenする
		private void Update () {
			switch (phase_) {
				// 開始待ち
			case 0:
				phase_ = 0;
				// テキストがセットされてない
				if (string.IsNullOrEmpty (text_)) {
					return;
				}
				goto case 100; //文字列	ベース切替

				// フェードイン
			case 100:
				phase_ = 100;

				_labelTicker.text = text_;

				// The text width plus the bias is how far the label scrolls left in phase 300.
				textWidth_ = _labelTicker.localSize.x + _scrollWidthBias;

				trsTarget.SetLocalPositionX ( _tickerWidth + _scrollWidthBias );
				// Duration is distance over speed: with _tickerWidth 600, bias 30 and _speedShow
				// 2000, the slide-in takes 0.315 seconds.
				tween_ = TweenPosition.Begin( trsTarget.gameObject, (_tickerWidth+_scrollWidthBias)/_speedShow,
					new Vector3(0, trsTarget.localPosition.y, trsTarget.localPosition.z));
				tween_.method = UITweener.Method.EaseOut;

				++phase_;
				break;

				// 出現完了待ち
			case 101: 
				if(tween_.enabled == true)break;
				goto case 200; //表示

				// 表示
			case 200:
				phase_ = 200;
				counter_ = 0;
				++phase_;
				break;

				// 表示完了待ち
			case 201: 
				counter_ += Time.deltaTime;
				if(counter_ < _waitShow)break;
				goto case 300; //後退開始

				// 後退開始
			case 300:
				phase_ = 300;

				// The label starts from x 0 and travels textWidth_, so this step also takes
				// distance over _speedScroll seconds.
				tween_ = TweenPosition.Begin( trsTarget.gameObject, (textWidth_)/_speedScroll,
					new Vector3(-textWidth_, trsTarget.localPosition.y, trsTarget.localPosition.z));
				tween_.method = UITweener.Method.Linear;

				++phase_;
				break;

				// 後退完了待ち
			case 301: 
				if(tween_.enabled == true)break;
				goto case 400; //終了待ち

				// 終了待ち
			case 400:
				phase_ = 400;
				counter_ = 0;

				// Tickerが消えたのでview的変更の必要あり
				change_ = true;
				++phase_;
				break;

				// 終了完了待ち
			case 401: 
				counter_ += Time.deltaTime;
				if(counter_ < _waitDisapear)break;
				// Returning to case 0 repeats the whole cycle for as long as the text stays set.
				goto case 0;
			}
		}

	}
}
