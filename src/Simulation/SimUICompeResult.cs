/*
 * Shows the hunting result of a competition battle using serialized fields wired in the Unity
 * inspector. Setup fills the rank sprite, rank and order points, and the order background. It then
 * builds the hunter-rank block from the values before the battle. RankSetup looks up the rank in
 * the base-data hunter-rank table to set the icon, names and rank-up message. PointSetup formats
 * the next and total point labels.
 */
namespace Simulation
{
	/// <summary>
	/// 対人上陸作戦の狩猟リザルト用UIクラス.
	/// </summary>
	public class SimUICompeResult : UnityEngine.MonoBehaviour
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
		UILabel _rankUpLabel;
		[UnityEngine.SerializeField]
		UnityEngine.Animation _rankUpAnimation;
		[UnityEngine.SerializeField]
		SimUIButton _okButton;

		// 前回ハンターランクから追加した疑似用物
		[UnityEngine.SerializeField]
		UILabel _nextPointLabel;
		[UnityEngine.SerializeField]
		UILabel _totalPointLabel;
		[UnityEngine.SerializeField]
		UISprite _hunterRankSprite;
		[UnityEngine.SerializeField]
		UILabel _hunterRankIconLabel;
		[UnityEngine.SerializeField]
		UILabel _hunterRankLabel;
		[UnityEngine.SerializeField]
		UnityEngine.Transform _rulerRoot;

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

		public UnityEngine.Animation rankUpAnimation
		{
			get { return _rankUpAnimation; }
			set { _rankUpAnimation = value; }
		}

		public UnityEngine.Transform rulerRoot
		{
			get { return _rulerRoot; }
			set { _rulerRoot = value; }
		}

		public void Setup(SimJsonCompeResultData resultData)
		{
			_rankSprite.spriteName = "spr_compe_rank_" + resultData.rank.ToLower();
			_rankPointLabel.text = resultData.rankPoint.ToString();
			_orderLabel.text = resultData.order.ToString();
			// Orders 1 to 3 get their own background, e.g. order 3 gives "spr_rank_back_3"; all
			// others use the shared "other" sprite.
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
			// The before-battle rank and points are shown.
			RankSetup(resultData.beforeHunterRank);
			PointSetup(resultData.beforeHunterPointNext, resultData.beforeHunterPoint);
		}

		// 前回ハンターランク計算結果より擬似的にセットアップ
		public void RankSetup(int rank)
		{
			// Rank is 1-based: rank 1 reads index 0, so rank must be between 1 and the table
			// length.
			var rankData = SimParamManager.jsonGameBaseData.hunterRank[rank - 1];
			// The icon name is built from the rank's layer, e.g. layer 3 gives "spr_icon_hr_03".
			_hunterRankSprite.spriteName = "spr_icon_hr_0" + rankData.layer.ToString();
			_hunterRankIconLabel.text = rankData.shortName;
			_hunterRankLabel.text = rankData.name;
			var message = string.Empty;
			// Rank 1 has no lower rank, so its message stays empty; rank 3 formats the short names
			// at indices 1 and 2 and the name of the first reward item, which must exist.
			if(rank - 1 > 0)
			{
				message = DRAROTEC.SysTextData.GetText("compe_rank_up_text", SimParamManager.jsonGameBaseData.hunterRank[rank - 2].shortName, SimParamManager.jsonGameBaseData.hunterRank[rank - 1].shortName, SimItemUtil.GetItemName(rankData.reward[0].itemId));
			}
			// Assigned even when empty, which clears any earlier message.
			_rankUpLabel.text = message;
		}

		public void PointSetup(int pointNext, int point)
		{
			// The same text key formats both the next-rank points and the total points.
			var text = DRAROTEC.SysTextData.GetText("compe_exp", pointNext.ToString());
			_nextPointLabel.text = text;
			text = DRAROTEC.SysTextData.GetText("compe_exp", point.ToString());
			_totalPointLabel.text = text;
		}	
	}
}
