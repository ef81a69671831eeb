/*
 * Sends a mission reward request with an optional missionUniqueId field and turns the reply into a
 * SimJsonMissionRewardGet. Deserialize first copies any client_wait value into a static field on
 * SimSeqHttpRequestManager and then maps the response. In dummy-server mode the result comes
 * instead from SimSeqDummyServerMissionRewardGet, over two phases.
 */
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Simulation
{
	/// <summary>
	/// ミッション報酬受取
	/// </summary>
	public class SimSeqHttpRequestMissionRewardGet:SimSeqHttpRequestBase
	{
		private long __missionUniqueId;
		/// <summary>
		/// Only the missionUniqueId setter sets this flag, so setupField_ can tell a deliberately
		/// set 0 from an id that was never set: setting 0 sends missionUniqueId=0, while never
		/// setting it sends no field at all.
		/// </summary>
		private bool __missionUniqueId__set = false;

		private SimJsonMissionRewardGet __jsonResult = null;
		private SysCommandRequest request_ = null;

		public SimSeqHttpRequestMissionRewardGet()
		{
		}

		public long missionUniqueId
		{
			get
			{
				return __missionUniqueId;
			}
			set
			{
				__missionUniqueId = value;
				__missionUniqueId__set = true;
			}
		}

		public SimJsonMissionRewardGet jsonResult
		{
			get
			{
				return __jsonResult;
			}
		}

		// URL
		protected override string url
		{
			get
			{
				return "/socialsv/game/mission/MissionRewardGet.do";
			}
		}

		// フィールドのセットアップ
		protected override void setupField_(SysHttpRequest httpRequest)
		{
			if(__missionUniqueId__set == true)	
			{
				httpRequest.AddField("missionUniqueId", __missionUniqueId.ToString());
			}
		}

		protected override object Deserialize(string __jsonText)
		{
			SysJsonData jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SysJsonData clientWait = jsonData.Find("client_wait");
			if (clientWait != null) {
				SimSeqHttpRequestManager.client_wait = clientWait.intValue;
			}
			__jsonResult = SimJsonMissionRewardGetSerializer.DeserializeJsonData(jsonData);
			return __jsonResult;
		}

		protected override void cmdDummyServer()
		{
			switch(phase)
			{
			case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerMissionRewardGet(this)));
				++phase;
				break;
			case 1:
				// as yields null if the dummy result is some other type. GetResCode and
				// GetResStatus then return -1, and GetErrorMessage returns an empty string.
				__jsonResult = lastRequest.result as SimJsonMissionRewardGet;
				Done(__jsonResult);
				break;
			}
		}

		protected override int GetResCode() {
			if(__jsonResult == null) return -1;
			return __jsonResult.res;
		}
		
		protected override string GetErrorMessage() {
			if(__jsonResult == null) return string.Empty;
			return __jsonResult.msg;
		}

		protected override int GetResStatus() {
			if(__jsonResult == null) return -1;
			return __jsonResult.stat;
		}
	}
}
