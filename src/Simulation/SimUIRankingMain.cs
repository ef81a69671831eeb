/*
 * Fills the ranking event header with the title, the event period, the player's rank or an
 * aggregation state, and points toward the next reward. Setup first captures each label's initial
 * text as a format template, then fills the labels from the event info. The button and animation
 * properties hand their objects to other code.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIRankingMain : MonoBehaviour
	{
		static readonly DateTime UnixEpoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

		string _format_title;
		string _format_period;
		string _format_rank;
		string _format_point;

		[SerializeField] private UILabel _labelMainTitle;
		[SerializeField] private UILabel _labelSubTitle;
		[SerializeField] private UILabel _labelPeriod;
		[SerializeField] private UILabel _labelRank;
		[SerializeField] private UILabel _labelState;
		[SerializeField] private UILabel _labelPoint;
		[SerializeField] private SimUIButton _buttonRule;
		[SerializeField] private SimUIButton _buttonRanking;
		[SerializeField] private SimUIButton _buttonReward;
		[SerializeField] private Animation _anime;

		public SimUIButton buttonRule { get { return _buttonRule; } }
		public SimUIButton buttonRanking { get { return _buttonRanking; } }
		public SimUIButton buttonReward { get { return _buttonReward; } }
		public Animation anime { get { return _anime; } }

		public void Setup( SimJsonRankingEventInfo rankingEventInfo )
		{
			if ( _format_title.IsNullOrEmpty() )
			{
				_format_title = _labelMainTitle.text;
			}

			if ( _format_period.IsNullOrEmpty() )
			{
				_format_period = _labelPeriod.text;
			}

			if ( _format_rank.IsNullOrEmpty() )
			{
				_format_rank = _labelRank.text;
			}

			if ( _format_point.IsNullOrEmpty() )
			{
				_format_point = _labelPoint.text;
			}

			// With null event info, only the templates are captured and the labels keep their
			// texts.
			if ( rankingEventInfo != null )
			{
				_labelMainTitle.text = rankingEventInfo.title;

				string time1 = UnixTime2Day( rankingEventInfo.startTime );
				string time2 = UnixTime2Day( rankingEventInfo.endTime );
				string time3 = UnixTime2Time( rankingEventInfo.endTime );
				// The period template receives the start day, the end day and the end time as
				// arguments 0, 1 and 2.
				_labelPeriod.text = string.Format( _format_period, time1, time2, time3 );

				// A rank of zero or below is shown as a dash.
				string rank = ( rankingEventInfo.eventRank > 0 ) ? rankingEventInfo.eventRank.ToString() : "-";
				_labelRank.text = string.Format( _format_rank, rank );

				// While inAggregate is true, the state label takes the rank label's place.
				_labelRank.gameObject.SetActive( !rankingEventInfo.inAggregate );
				_labelState.gameObject.SetActive( rankingEventInfo.inAggregate );
				// The point template gets the current points as argument 0 and the next reward's
				// points as argument 1.
				_labelPoint.text = string.Format( _format_point, rankingEventInfo.eventPoint.ToString(), rankingEventInfo.eventPointNextReward.ToString() );
			}
		}

		private string UnixTime2Day( long time )
		{
			string date = string.Empty;
			// The timestamp is in milliseconds, and integer division drops the remainder, so 90500
			// becomes 90 seconds after the epoch. The result stays in UTC and is formatted with a
			// pattern looked up by key.
			DateTime jyogaiDate = UnixEpoch.AddSeconds( time / 1000 );
			string fmt = SysTextData.GetText( "common_time_format_date" );
			date = jyogaiDate.ToString( fmt );

			return date;
		}

		private string UnixTime2Time( long time )
		{
			string date = string.Empty;
			DateTime jyogaiDate = UnixEpoch.AddSeconds( time / 1000 );
			string fmt = SysTextData.GetText( "common_time_format_hours" );
			date = jyogaiDate.ToString( fmt );

			return date;
		}

	}
}
