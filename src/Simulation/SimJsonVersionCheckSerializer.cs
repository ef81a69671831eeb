/*
 * Converts a version-check reply between JSON text, a SysJsonData tree and a SimJsonVersionCheck
 * object. Deserialize parses the text and passes the tree to DeserializeJsonData. That method
 * reads twelve keys one at a time, copies each value only when SysJsonUtil.Verify accepts it, then
 * calls VerifyEmptyObject on what is left. Serialize goes the other way: SerializeJsonData writes
 * all twelve fields into a new dictionary node, and ToString renders that node. The methods are
 * static and share no state, so each call stands alone.
 */
namespace Simulation
{
	public class SimJsonVersionCheckSerializer
	{
		public SimJsonVersionCheckSerializer()
		{
		}

		public static SimJsonVersionCheck Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jSys = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jSys);
		}

		public static string Serialize(SimJsonVersionCheck __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		public static SimJsonVersionCheck DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			// The result starts as a default-constructed object, so a key that Verify rejects
			// leaves that field at SimJsonVersionCheck's own initial value.
			SimJsonVersionCheck ret = new SimJsonVersionCheck();
			DRAROTEC.SysJsonData __data__res = __jsonData.Pickout("res");
			// Verify gets true here and for result and hash, but false for the other nine keys; in
			// every call the bounds span the whole double range.
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.res",ref __data__res, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				// The long is narrowed by a cast that is unchecked by default, so a value outside
				// int range keeps only its low 32 bits, e.g. 4294967297 becomes 1.
				ret.res = (int)__data__res.GetLong();
			}
			DRAROTEC.SysJsonData __data__msg = __jsonData.Pickout("msg");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.msg",ref __data__msg, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				ret.msg = __data__msg.GetString();
			}
			DRAROTEC.SysJsonData __data__stat = __jsonData.Pickout("stat");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.stat",ref __data__stat, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.stat = (int)__data__stat.GetLong();
			}
			DRAROTEC.SysJsonData __data__result = __jsonData.Pickout("result");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.result",ref __data__result, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.result = (int)__data__result.GetLong();
			}
			DRAROTEC.SysJsonData __data__assetVersion = __jsonData.Pickout("assetVersion");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.assetVersion",ref __data__assetVersion, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				ret.assetVersion = __data__assetVersion.GetString();
			}
			DRAROTEC.SysJsonData __data__dlServer = __jsonData.Pickout("dlServer");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.dlServer",ref __data__dlServer, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				ret.dlServer = __data__dlServer.GetString();
			}
			DRAROTEC.SysJsonData __data__simServer = __jsonData.Pickout("simServer");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.simServer",ref __data__simServer, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				ret.simServer = __data__simServer.GetString();
			}
			DRAROTEC.SysJsonData __data__shopURL = __jsonData.Pickout("shopURL");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.shopURL",ref __data__shopURL, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				ret.shopURL = __data__shopURL.GetString();
			}
			DRAROTEC.SysJsonData __data__message = __jsonData.Pickout("message");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.message",ref __data__message, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue, null)) {
				ret.message = __data__message.GetString();
			}
			DRAROTEC.SysJsonData __data__hideInvite = __jsonData.Pickout("hideInvite");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.hideInvite",ref __data__hideInvite, DRAROTEC.SysJsonType.Bool, false, double.MinValue, double.MaxValue, null)) {
				ret.hideInvite = __data__hideInvite.GetBool();
			}
			DRAROTEC.SysJsonData __data__hash = __jsonData.Pickout("hash");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.hash",ref __data__hash, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.hash = __data__hash.GetString();
			}
			DRAROTEC.SysJsonData __data__checkCode = __jsonData.Pickout("checkCode");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonVersionCheck.checkCode",ref __data__checkCode, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue, null)) {
				ret.checkCode = (int)__data__checkCode.GetLong();
			}
			// Runs after every expected key has gone through Pickout, so it checks the object as
			// those calls left it.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonVersionCheck", __jsonData);
			return ret;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonVersionCheck __data)
		{
			// Every field is written without a condition, including zeros, false and empty
			// strings, and keys go in the same order that DeserializeJsonData reads them.
			DRAROTEC.SysJsonData ret = DRAROTEC.SysJsonData.CreateDictionary();
			ret["res"] = (DRAROTEC.SysJsonData)__data.res;
			ret["msg"] = (DRAROTEC.SysJsonData)__data.msg;
			ret["stat"] = (DRAROTEC.SysJsonData)__data.stat;
			ret["result"] = (DRAROTEC.SysJsonData)__data.result;
			ret["assetVersion"] = (DRAROTEC.SysJsonData)__data.assetVersion;
			ret["dlServer"] = (DRAROTEC.SysJsonData)__data.dlServer;
			ret["simServer"] = (DRAROTEC.SysJsonData)__data.simServer;
			ret["shopURL"] = (DRAROTEC.SysJsonData)__data.shopURL;
			ret["message"] = (DRAROTEC.SysJsonData)__data.message;
			ret["hideInvite"] = (DRAROTEC.SysJsonData)__data.hideInvite;
			ret["hash"] = (DRAROTEC.SysJsonData)__data.hash;
			ret["checkCode"] = (DRAROTEC.SysJsonData)__data.checkCode;
			return ret;
		}
	}
}
