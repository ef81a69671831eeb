/*
 * Shows the event result of a competition battle using serialized fields wired in the Unity
 * inspector. Setup fills the rank sprite, rank and order points with their sum, remaining time,
 * total ranking and event points. It also shows how many places the ranking climbed. The
 * cross-over object is hidden when there was no climb. The properties expose the title, OK button,
 * animations and cross-over object to the code that plays the result.
 */
namespace Simulation
{
	/// <summary>
	/// 対人上陸作戦のイベントリザルト用UIクラス.
	/// </summary>
	public class SimUICompeEventResult : UnityEngine.MonoBehaviour
	{
		[UnityEngine.SerializeField]
		UILabel _titleLabel;
		[UnityEngine.SerializeField]
		UnityEngine.Animation _rankAnimation, _rankingAnimation;
		[UnityEngine.SerializeField]
		UISprite _rankSprite;
		[UnityEngine.SerializeField]
		UILabel _rankPointLabel;
		[UnityEngine.SerializeField]
		UILabel _orderLabel;
		[UnityEngine.SerializeField]
		UISprite _orderSprite;
		[UnityEngine.SerializeField]
		UILabel _orderPointLabel;
		[UnityEngine.SerializeField]
		UILabel _getPointLabel;
		[UnityEngine.SerializeField]
		UILabel _endTimeLabel;
		[UnityEngine.SerializeField]
		UILabel _rankingOrderLabel;
		[UnityEngine.SerializeField]
		UILabel _eventPointLabel;
		[UnityEngine.SerializeField]
		UILabel _crossOverRankLabel;
		[UnityEngine.SerializeField]
		UnityEngine.Animation _crossOverAnimation;
		[UnityEngine.SerializeField]
		UnityEngine.GameObject _crossOverObject;
		[UnityEngine.SerializeField]
		SimUIButton _okButton;

		/// <summary>
		/// タイトルラベルを取得/設定します.
		/// </summary>
		public UILabel titleLabel
		{
			get { return _titleLabel; }
			set { _titleLabel = value; }
		}

		/// <summary>
		/// OKボタンを取得/設定します.
		/// </summary>
		public SimUIButton okButton
		{
			get { return _okButton; }
			set { _okButton = value; }
		}

		public UnityEngine.Animation rankAnimation
		{
			get { return _rankAnimation; }
			set { _rankAnimation = value; }
		}

		public UnityEngine.Animation rankingAnimation
		{
			get { return _rankingAnimation; }
			set { _rankingAnimation = value; }
		}

		public UnityEngine.Animation crossOverAnimation
		{
			get { return _crossOverAnimation; }
			set { _crossOverAnimation = value; }
		}

		public UnityEngine.GameObject crossOverObject
		{
			get { return _crossOverObject; }
			set { _crossOverObject = value; }
		}

		public void Setup(SimJsonCompeEventResultData resultData)
		{
			// The sprite name is built from the lower-cased rank, e.g. rank "A" gives
			// "spr_compe_rank_a"; rank must be non-null.
			_rankSprite.spriteName = "spr_compe_rank_" + resultData.rank.ToLower();
			_rankPointLabel.text = resultData.rankPoint.ToString();
			_orderLabel.text = resultData.order.ToString();
			// Orders 1 to 3 get their own background, e.g. order 2 gives "spr_rank_back_2"; every
			// other value, including 0, uses the shared "other" sprite.
			switch(resultData.order)
			{
				case 1:
				case 2:
				case 3:
					_orderSprite.spriteName = "spr_rank_back_" + resultData.order.ToString();
					break;
				default:
					_orderSprite.spriteName = "spr_rank_back_other";
					break;
			}
			_orderPointLabel.text = resultData.orderPoint.ToString();
			
			// Points gained are the two parts added, e.g. 120 rank points and 30 order points show
			// 150.
			var getPoint = resultData.rankPoint + resultData.orderPoint;
			
			_getPointLabel.text = getPoint.ToString();
			_endTimeLabel.text = resultData.dailyRemainingTime;
			_rankingOrderLabel.text = resultData.totalRank.ToString();
			_eventPointLabel.text = resultData.totalEventPoint.ToString();
			// Positive when the ranking improved, e.g. 50th before and 42nd now gives 8.
			var overRank = resultData.totalRankBefore - resultData.totalRank;
			_crossOverRankLabel.text = overRank.ToString();

			// A zero or negative climb hides the cross-over object; Setup never reactivates it.
			if(overRank <= 0)
			{
				_crossOverObject.SetActive(false);
			}
		}
	}
}
