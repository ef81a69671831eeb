/*
 * Handles the gacha quest list request in the simulation. The serializer converts the response
 * JSON to and from SimJsonGachaQuestList. The dummy server answers with a fixed list of three
 * quests. The request class either parses a real response or, in dummy mode, takes the dummy
 * server's result. Either way the parsed result goes into one field, which the result-code,
 * message and status getters read; before any result exists they report -1 or an empty string.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimJsonGachaQuestListSerializer {
		public SimJsonGachaQuestListSerializer() {
		}

		public static SimJsonGachaQuestList Deserialize(string __jsonText) {
			SysJsonData json_ = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(json_);
		}

		public static string Serialize(SimJsonGachaQuestList __data) {
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonGachaQuestList DeserializeJsonData(SysJsonData __jsonData) {
			SimJsonGachaQuestList data_ = new SimJsonGachaQuestList();
			{
				SysJsonData json_ = __jsonData.Pickout("res");
				// Each key is picked out and copied onto the result only when Verify accepts it
				// for the expected JSON type; otherwise the field keeps whatever
				// SimJsonGachaQuestList sets at construction. The fourth argument is true for res,
				// hash and questData and false for msg and stat.
				if (SysJsonUtil.Verify("SimJsonGachaQuestList.res", ref json_, SysJsonType.Long, true, Double.MinValue, Double.MaxValue, null)) {
					// The range given is Double.MinValue to Double.MaxValue, so Verify gets no
					// bound tighter than the type check. The long is then cast down to int.
					data_.res = (int)json_.GetLong();
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("msg");
				if (SysJsonUtil.Verify("SimJsonGachaQuestList.msg", ref json_, SysJsonType.String, false, Double.MinValue, Double.MaxValue, null)) {
					data_.msg = json_.GetString();
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("stat");
				if (SysJsonUtil.Verify("SimJsonGachaQuestList.stat", ref json_, SysJsonType.Long, false, Double.MinValue, Double.MaxValue, null)) {
					data_.stat = (int)json_.GetLong();
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("hash");
				if (SysJsonUtil.Verify("SimJsonGachaQuestList.hash", ref json_, SysJsonType.String, true, Double.MinValue, Double.MaxValue, null)) {
					data_.hash = json_.GetString();
				}
			}
			{
				SysJsonData json_ = __jsonData.Pickout("questData");
				if (SysJsonUtil.Verify("SimJsonGachaQuestList.questData", ref json_, SysJsonType.List, true, Double.MinValue, Double.MaxValue, null)) {
					// The array is sized from the list count and filled in order, so an empty JSON
					// list yields a zero-length array.
					data_.questData = new SimJsonGachaQuestData[json_.Count];
					for (int i = 0; i < json_.Count; ++i) {
						data_.questData[i] = SimJsonGachaQuestDataSerializer.DeserializeJsonData(json_[i]);
					}
				}
			}
			// This runs only after all five known keys have been picked out of the same object.
			SysJsonUtil.VerifyEmptyObject("SimJsonGachaQuestList", __jsonData);
			return data_;
		}

		public static SysJsonData SerializeJsonData(SimJsonGachaQuestList __data) {
			SysJsonData data_ = SysJsonData.CreateDictionary();
			data_["res"] = new SysJsonData(__data.res);
			data_["msg"] = new SysJsonData(__data.msg);
			data_["stat"] = new SysJsonData(__data.stat);
			data_["hash"] = new SysJsonData(__data.hash);
			data_["questData"] = SysJsonData.CreateList();
			// questData is enumerated directly, so a null array throws NullReferenceException.
			// Each element is serialized by the per-item serializer into a fresh list.
			foreach(SimJsonGachaQuestData value in __data.questData) {
				data_["questData"].Add(SimJsonGachaQuestDataSerializer.SerializeJsonData(value));
			}
			return data_;
		}
	}
}

namespace Simulation
{
	public class SimSeqDummyServerGachaQuestList : SimSeqHttpDummyServerBase {
		private SimSeqHttpRequestGachaQuestList request_ = null;
		public SimSeqDummyServerGachaQuestList(SimSeqHttpRequestGachaQuestList request) {
			this.request_ = request;
		}

		protected override void cmdEntry() {
			// Fixed reply with three quests. res, msg, stat and hash are not set here, so they
			// keep their defaults.
			SimJsonGachaQuestList result_ = new SimJsonGachaQuestList() {
				questData = new SimJsonGachaQuestData[] {
						new SimJsonGachaQuestData(){	
							monsterId = 1311170000,
							isNew = true,
							lineupId = new int[] {1,100,200}
						},
						new SimJsonGachaQuestData(){
							monsterId = 1321020300,
							lineupId = new int[] {2}
						},
						new SimJsonGachaQuestData(){
							monsterId = 1380040000,
							isNew = true,
							lineupId = new int[] {2,200}
						},
				}
			};
			
			Done(result_);
		}
	}
}

namespace Simulation
{
	using System;

	using DRAROTEC;

	public class SimSeqHttpRequestGachaQuestList : SimSeqHttpRequestBase {
		private SimJsonGachaQuestList __jsonResult;
		private SysCommandRequest request_ = null;
		public SimSeqHttpRequestGachaQuestList() {
		}

		public SimJsonGachaQuestList jsonResult {
			get { return this.__jsonResult; }
		}

		protected override string url {
			get { return "/socialsv/game/quest/GachaQuestList.do"; }
		}

		/// <summary>
		/// This request adds no form fields of its own.
		/// </summary>
		protected override void setupField_(SysHttpRequest httpRequest) {
		}

		protected override object Deserialize(string __jsonText) {
			SysJsonData json_ = SysJsonData.CreateFromJsonText(__jsonText);
			SysJsonData client_wait_ = json_.Find("client_wait");
			if(client_wait_ != null) {
				// client_wait is looked up on the top-level object before deserializing. When
				// present, it overwrites a static value shared through SimSeqHttpRequestManager.
				SimSeqHttpRequestManager.client_wait = client_wait_.intValue;
			}
			this.__jsonResult = SimJsonGachaQuestListSerializer.DeserializeJsonData(json_);
			return this.__jsonResult;
		}

		protected override void cmdDummyServer() {
			// Two-step state machine. Phase 0 starts the dummy server as a sub-sequence and
			// advances the phase. The next call, in phase 1, takes that sub-request's result as
			// the reply.
			switch (phase) {
				case 0:
				WaitSequence(setupDummyServer_(new SimSeqDummyServerGachaQuestList(this)));
				++phase;
				break;
				case 1:
				// If the result is some other type, as yields null, and GetResCode and
				// GetResStatus then return -1.
				this.__jsonResult = this.lastRequest.result as SimJsonGachaQuestList;
				Done(this.__jsonResult);
				break;
			}
		}

		protected override int GetResCode() {
			if(this.__jsonResult == null) return -1;
			return this.__jsonResult.res;
		}

		protected override string GetErrorMessage() {
			if(this.__jsonResult == null) return string.Empty;
			return this.__jsonResult.msg;
		}

		protected override int GetResStatus() {
			if(this.__jsonResult == null) return -1;
			return this.__jsonResult.stat;
		}
	}
}
