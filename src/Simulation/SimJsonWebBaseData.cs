/*
 * Converts a link entry between JSON text and SimJsonWebBaseData. Deserialize parses the text and
 * hands the resulting tree to DeserializeJsonData, which fills each field only when its Verify
 * call passes. Serialize builds a dictionary with SerializeJsonData and then turns it into text.
 */
namespace Simulation
{
	/// <summary>
	/// Link entry. url starts as an empty string when the key is not read.
	/// </summary>
	public class SimJsonWebBaseData
	{
		/// <summary>
		/// This field is read through an int cast of GetLong, so in the default unchecked context
		/// 2147483648 would become -2147483648; openType is read the same way.
		/// </summary>
		public int id;
		public int openType;
		public string url = string.Empty;
	}
	
	
	public class SimJsonWebBaseDataSerializer
	{
		public SimJsonWebBaseDataSerializer()
		{
		}
		
		public static SimJsonWebBaseData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jSys = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jSys);
		}
		
		public static string Serialize(SimJsonWebBaseData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		/// <summary>
		/// Reads id, url and openType. Every Verify call here is passed true.
		/// </summary>
		public static SimJsonWebBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			// A field whose Verify call fails keeps the default set here: 0 for id and openType,
			// and the empty string for url.
			SimJsonWebBaseData ret = new SimJsonWebBaseData();
			DRAROTEC.SysJsonData __data__id = __jsonData.Pickout("id");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWebBaseData.id",ref __data__id, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.id = (int)__data__id.GetLong();
			}
			DRAROTEC.SysJsonData __data__url = __jsonData.Pickout("url");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWebBaseData.url",ref __data__url, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null)) {
				ret.url = __data__url.GetString();
			}
			DRAROTEC.SysJsonData __data__openType = __jsonData.Pickout("openType");
			if(DRAROTEC.SysJsonUtil.Verify("SimJsonWebBaseData.openType",ref __data__openType, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null)) {
				ret.openType = (int)__data__openType.GetLong();
			}
			// Any key besides id, url and openType reaches this check.
			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonWebBaseData", __jsonData);
			return ret;
		}
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonWebBaseData __data)
		{
			// All three fields are written every time, whatever was read, under the same keys that
			// DeserializeJsonData looks up.
			DRAROTEC.SysJsonData ret = DRAROTEC.SysJsonData.CreateDictionary();
			ret["id"] = (DRAROTEC.SysJsonData)__data.id;
			ret["url"] = (DRAROTEC.SysJsonData)__data.url;
			ret["openType"] = (DRAROTEC.SysJsonData)__data.openType;
			return ret;
		}
	}
}
