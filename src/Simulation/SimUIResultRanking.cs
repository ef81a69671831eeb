/*
 * Fills the ranking panel's point and reward labels and exposes its groups and number animation.
 * Each setter uses its label's initial prefab text as a String.Format template. It copies that
 * text into a private field on the first call, so later calls format from the template rather than
 * from text that is already formatted. Point setters fill {0} with the number, and reward setters
 * fill {0} with the item name and {1} with the count.
 */
using System;
using System.Linq;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimUIResultRanking : MonoBehaviour
	{
		/// <summary>
		/// Cached templates, null until the matching setter first runs. If a label starts with
		/// empty text, its template stays empty and is read again on every call.
		/// </summary>
		private	string							_format_hunt_point;
		private	string							_format_time_point;
		private	string							_format_guard_point;
		private	string							_format_get_point;
		private	string							_format_total_point;
		private	string							_format_get_reward;
		private	string							_format_next_reward;
		private	string							_format_next_point;
		
		[SerializeField]										UILabel					_labelHuntPoint;
		[SerializeField]										UILabel					_labelTimePoint;
		[SerializeField]										UILabel					_labelGuardPoint;
		[SerializeField]										UILabel					_labelGetPoint;
		[SerializeField]										UILabel					_labelTotalPoint;
		[SerializeField]										UILabel					_labelGetReward;
		[SerializeField]										UILabel					_labelNextReward;
		[SerializeField]										UILabel					_labelNextPoint;
		
		[SerializeField]										GameObject				_goGrpScore;
		[SerializeField]										GameObject				_goGrpGetReward;
		[SerializeField]										GameObject				_goGrpNextReward;
		[SerializeField]										GameObject				_goGrpNextPoint;
		
		[SerializeField]										Animation				_animNum;
		
		public GameObject GrpScore {
			get { return _goGrpScore; }
		}
		public GameObject GrpGetReward {
			get { return _goGrpGetReward; }
		}
		public GameObject GrpNextReward {
			get { return _goGrpNextReward; }
		}
		public GameObject GrpNextPoint {
			get { return _goGrpNextPoint; }
		}

		public Animation animNum {
			get { return _animNum; }
		}
		
		// ハント報酬
		public void SetHuntPoint( int value )
		{
			// Example: a label that starts as "{0}pt" shows "150pt" for value 150, and the next
			// call still formats from "{0}pt".
			if( _format_hunt_point.IsNullOrEmpty() ) {
				_format_hunt_point = _labelHuntPoint.text;
			}
			_labelHuntPoint.text = String.Format( _format_hunt_point, value.ToString() );
		}

		// クリアタイム報酬
		public void SetTimePoint( int value )
		{
			if( _format_time_point.IsNullOrEmpty() ) {
				_format_time_point = _labelTimePoint.text;
			}
			_labelTimePoint.text = String.Format( _format_time_point, value.ToString() );
		}

		// ガード報酬
		public void SetGuardPoint( int value )
		{
			if( _format_guard_point.IsNullOrEmpty() ) {
				_format_guard_point = _labelGuardPoint.text;
			}
			_labelGuardPoint.text = String.Format( _format_guard_point, value.ToString() );
		}

		// 今回の結果報酬
		public void SetGetPoint( int value )
		{
			if( _format_get_point.IsNullOrEmpty() ) {
				_format_get_point = _labelGetPoint.text;
			}
			_labelGetPoint.text = String.Format( _format_get_point, value.ToString() );
		}

		// 合計報酬
		public void SetTotalPoint( int value )
		{
			if( _format_total_point.IsNullOrEmpty() ) {
				_format_total_point = _labelTotalPoint.text;
			}
			_labelTotalPoint.text = String.Format( _format_total_point, value.ToString() );
		}

		// 今回の報酬
		public void SetGetReward( SimJsonRewardData[] items )
		{
			if( _format_get_reward.IsNullOrEmpty() ) {
				_format_get_reward = _labelGetReward.text;
			}
			if( items != null ) {
				// One formatted line per reward, joined with newlines, so two rewards give two
				// lines. A null array leaves the label text as it was, though the template is
				// still captured.
				string[] strs = items.Select(n => String.Format( _format_get_reward, SimItemUtil.GetItemName( n.itemId ), n.num.ToString() ) ).ToArray();
				_labelGetReward.text = String.Join( "\n", strs );
			}
		}

		// 次の報酬
		public void SetNextReward( SimJsonRewardData rewardData )
		{
			if( _format_next_reward.IsNullOrEmpty() ) {
				_format_next_reward = _labelNextReward.text;
			}
			// A null reward leaves the previous text in place.
			if( rewardData != null ) {
				string itemName = SimItemUtil.GetItemName( rewardData.itemId );
				_labelNextReward.text = String.Format( _format_next_reward, itemName, rewardData.num.ToString() );
			}
		}

		// 次の報酬の獲得ポイント
		public void SetNextPoint( int value )
		{
			if( _format_next_point.IsNullOrEmpty() ) {
				_format_next_point = _labelNextPoint.text;
			}
			_labelNextPoint.text = String.Format( _format_next_point, value.ToString() );
		}
	}
}
