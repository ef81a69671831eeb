using UnityEngine;

namespace DRAROTEC
{
	/// <summary>
	/// 位置情報サービス.
	/// Measures through the native plugin while polling is on: Initializing until the first
	/// position arrives, then Running; Failed when the platform has no location service.
	/// </summary>
	public static class SysLocationManager
	{
		public enum Status
		{
			Stopped,
			Initializing,
			Running,
			UserDeny,
			TimeOut,
			Failed,
		}

		static Status status_ = Status.Stopped;
		static bool started_;
		static float latitude_;
		static float longitude_;
		static float lastLocationTime_ = -1.0f;

		/// <summary>
		/// 測位するか. Takes effect on RefreshPolling.
		/// </summary>
		public static bool polling { get; set; }

		public static Status status
		{
			get{ return status_; }
		}

		public static float latitude
		{
			get{ return latitude_; }
		}

		public static float longitude
		{
			get{ return longitude_; }
		}

		/// <summary>
		/// 最後に位置を受け取ってからの秒数. Before any position it is float.MaxValue.
		/// </summary>
		public static float timeSinceLastLocation
		{
			get{ return lastLocationTime_ < 0.0f ? float.MaxValue : Time.realtimeSinceStartup - lastLocationTime_; }
		}

		/// <summary>
		/// polling に合わせて測位を開始・停止する. A failed start may be tried again.
		/// </summary>
		public static void RefreshPolling()
		{
			if (polling && !started_)
			{
				SysNativePlugin.locationChanged += onLocationChanged_;
				started_ = SysNativePlugin.LocationStart();
				if (!started_)
				{
					SysNativePlugin.locationChanged -= onLocationChanged_;
				}
				status_ = started_ ? Status.Initializing : Status.Failed;
			}
			else if (!polling && started_)
			{
				SysNativePlugin.LocationStop();
				SysNativePlugin.locationChanged -= onLocationChanged_;
				started_ = false;
				status_ = Status.Stopped;
			}
		}

		public static SysDebugMenuWindow CreateDebugMenu()
		{
			var window = new SysDebugMenuWindow();
			window.AddToggle("測位", (info) => { polling = info.boolValue; RefreshPolling(); }, polling);
			window.AddButton("状態", (info) => { SysDebug.Log("[Location]{0} lat={1} lon={2}", status_, latitude_, longitude_); });
			return window;
		}

		// The native side reports longitude first.
		static void onLocationChanged_(double longitude, double latitude)
		{
			longitude_ = (float)longitude;
			latitude_ = (float)latitude;
			lastLocationTime_ = Time.realtimeSinceStartup;
			status_ = Status.Running;
		}
	}
}
