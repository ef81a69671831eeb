using UnityEngine;
using System;

namespace DRAROTEC
{
	/// <summary>
	/// 時間. The date follows the server clock once a response has reported it, and is given in
	/// JST: UTC shifted by nine hours with Kind Utc, the same shift as the game's Unix time
	/// conversions.
	/// </summary>
	public static class SysTime
	{
		static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		static readonly TimeSpan JstOffset = new TimeSpan(9, 0, 0);

		// サーバー時刻と端末時刻の差
		static TimeSpan serverOffset_ = TimeSpan.Zero;

		public static float realtimeSinceStartup
		{
			get{ return Time.realtimeSinceStartup; }
		}

		public static int frameCountSinceStartup
		{
			get{ return Time.frameCount; }
		}

		/// <summary>
		/// サーバー時刻(Unix秒)を記録する. The reply is taken to have been sent halfway through the
		/// round trip of responseTime seconds.
		/// </summary>
		public static void AddResponseTime(long serverTime, float responseTime)
		{
			DateTime serverNow = UnixEpoch.AddSeconds(serverTime).AddSeconds(responseTime * 0.5f);
			serverOffset_ = serverNow - DateTime.UtcNow;
		}

		public static DateTime GetDateTime()
		{
			return DateTime.UtcNow.Add(serverOffset_).Add(JstOffset);
		}
	}
}
