/*
 * Models one JSON reply made of a result code, a status, a message and an array of player records,
 * and converts it between JSON text, SysJsonData trees and objects. The request class parses the
 * server reply through the serializer and copies any client_wait value into a static field on
 * SimSeqHttpRequestManager. It then exposes the parsed object to its base class through the
 * GetResCode, GetResStatus and GetErrorMessage overrides. In dummy-server mode the request runs
 * SimSeqDummyServerCompeHelper instead, which answers with a default object, and on its next phase
 * it takes that object from lastRequest.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// A field that no reply sets keeps these defaults: 0 for the numbers, an empty message and an
	/// empty helper array rather than null.
	/// </summary>
	public class SimJsonCompeHelper {
		public int res;
		public int stat;
		public string msg = string.Empty;
		public SimJsonPlayerData[] helper = new SimJsonPlayerData[0];

	} // class SimJsonCompeHelper

	public class SimJsonCompeHelperSerializer {

		public static SimJsonCompeHelper Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return SimJsonCompeHelperSerializer.DeserializeJsonData(__jsonData);
		}

		public static string Serialize(SimJsonCompeHelper __data)
		{
			return SimJsonCompeHelperSerializer.SerializeJsonData(__data).ToString(true, true);
		}

		/// <summary>
		/// Fills a fresh object one key at a time, and whenever Verify returns false the field
		/// keeps its initializer value. The check for leftover keys runs last, after every expected
		/// key has been picked out.
		/// </summary>
		public static SimJsonCompeHelper DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonCompeHelper __data = new SimJsonCompeHelper();
			DRAROTEC.SysJsonData __node;

			__node = __jsonData.Pickout("res");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeHelper.res", ref __node, DRAROTEC.SysJsonType.Long, true)) {
				// In the default unchecked context the cast to int keeps only the low 32 bits, so
				// 4294967297 would become 1.
				__data.res = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("msg");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeHelper.msg", ref __node, DRAROTEC.SysJsonType.String, false)) {
				__data.msg = __node.GetString();
			}
			__node = __jsonData.Pickout("stat");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeHelper.stat", ref __node, DRAROTEC.SysJsonType.Long, false)) {
				__data.stat = (int)__node.GetLong();
			}
			__node = __jsonData.Pickout("helper");
			if (DRAROTEC.SysJsonUtil.Verify("SimJsonCompeHelper.helper", ref __node, DRAROTEC.SysJsonType.List, true)) {
				// The array is sized from the list count and each element goes to the player-data
				// serializer, so a list of 3 gives a 3-element array in the same order.
				__data.helper = new SimJsonPlayerData[__node.Count];
				for(int i = 0; i < __node.Count; i++) {
					__data.helper[i] = SimJsonPlayerDataSerializer.DeserializeJsonData(__node[i]);
				}
			}
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonCompeHelper", __jsonData);
			return __data;
		}

		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonCompeHelper __data)
		{
			DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			// Every field is written, defaults included, in the order res, msg, stat, helper.
			__jsonData["res"] = (DRAROTEC.SysJsonData)(long)__data.res;
			__jsonData["msg"] = (DRAROTEC.SysJsonData)__data.msg;
			__jsonData["stat"] = (DRAROTEC.SysJsonData)(long)__data.stat;
			__jsonData["helper"] = DRAROTEC.SysJsonData.CreateList();
			foreach(SimJsonPlayerData __value in __data.helper) {
				__jsonData["helper"].Add(SimJsonPlayerDataSerializer.SerializeJsonData(__value));
			}
			return __jsonData;
		}

	} // class SimJsonCompeHelperSerializer

	public class SimSeqDummyServerCompeHelper : SimSeqHttpDummyServerBase
	{
		SimSeqHttpRequestCompeHelper request_;

		public SimSeqDummyServerCompeHelper(SimSeqHttpRequestCompeHelper request) {
			request_ = request;
		}

		protected override void cmdEntry()
		{
			// A newly constructed result has res 0, stat 0, an empty message and no helpers.
			SimJsonCompeHelper result = new SimJsonCompeHelper();
			Done(result);
		}

	} // class SimSeqDummyServerCompeHelper

	public class SimSeqHttpRequestCompeHelper : SimSeqHttpRequestBase
	{
		private SimJsonCompeHelper __jsonResult;
		SysCommandRequest request_;

		public SimSeqHttpRequestCompeHelper()
		{
		}

		public SimJsonCompeHelper jsonResult
		{
			get { return __jsonResult; }
		}

		protected override string url
		{
			get { return "/socialsv/game/compe/CompeHelper.do"; }
		}

		protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
		{
		}

		/// <summary>
		/// client_wait is read with Find before the typed parse. Only a value that is present
		/// overwrites the manager's setting, and because that setting is static it applies beyond
		/// this one request.
		/// </summary>
		protected override System.Object Deserialize(string __jsonText)
		{
			SysJsonData __jsonData = SysJsonData.CreateFromJsonText(__jsonText);
			SysJsonData __clientWait = __jsonData.Find("client_wait");
			if (__clientWait != null) {
				SimSeqHttpRequestManager.client_wait = __clientWait.intValue;
			}
			__jsonResult = SimJsonCompeHelperSerializer.DeserializeJsonData(__jsonData);
			return __jsonResult;
		}

		protected override void cmdDummyServer()
		{
			// Runs as a two-step sequence: phase 0 starts the dummy server and waits on it, and
			// the following call, at phase 1, collects the result.
			switch(phase) {
			case 0:
				SimSeqDummyServerCompeHelper server = new SimSeqDummyServerCompeHelper(this);
				WaitSequence(setupDummyServer_(server));
				phase++;
				break;
			case 1:
				// The as cast gives null when the result is of another type, and the getters below
				// then report -1 and an empty message.
				__jsonResult = lastRequest.result as SimJsonCompeHelper;
				Done(__jsonResult);
				break;
			}
		}

		protected override int GetResCode()
		{
			// -1 means no parsed result is available yet.
			if (__jsonResult == null)
			{
				return -1;
			}
			return __jsonResult.res;
		}

		protected override string GetErrorMessage()
		{
			if (__jsonResult == null)
			{
				return string.Empty;
			}
			return __jsonResult.msg;
		}

		protected override int GetResStatus()
		{
			if (__jsonResult == null) {
				return -1;
			}
			return __jsonResult.stat;
		}

	} // class SimSeqHttpRequestCompeHelper

} // namespace Simulation
