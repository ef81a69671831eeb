using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Profile reply. It has no constructor, so its strings and arrays stay null until a reply
	/// fills them.
	/// </summary>
	public class SimJsonProfile
	{
		public int res;
		public string msg;
		public int stat;
		public string userName;
		public SimJsonDegreeData degree;
		public SimJsonDegreeData[] degrees;
		public string comment;
		public string battleComment;
		public int level;
		public int exp;
		public int expNext;
		public int hunterRankId;
		public int hunterPoint;
		public int hunterPointNext;
	}
	
	public class SimJsonProfileSerializer
	{
		/// <summary>
		/// Deserializes a string to Json.
		/// </summary>
		public static SimJsonProfile Deserialize(string __jsonText)
		{
			// Parses the text into a JSON tree and then maps it onto the typed fields.
			SysJsonData __data = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__data);
		}
		
		public static string Serialize(SimJsonProfile __data)
		{
			// Emits the tree produced by SerializeJsonData as text.
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		/// <summary>
		/// Each field is picked out and type-checked by key. A field whose Verify call fails keeps
		/// its default value: 0 for ints and null for strings and arrays.
		/// </summary>
		public static SimJsonProfile DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonProfile d = new SimJsonProfile();
			
			// res
			SysJsonData d111 = __jsonData.Pickout("res");
			if(SysJsonUtil.Verify("SimJsonProfile.res", ref d111, SysJsonType.Long, true))
			{
				// The JSON integer is read as a long and cast to int unchecked, so values beyond
				// the int range wrap. For example, 4294967297 becomes 1.
				d.res = (int)d111.GetLong();
			}
			// msg
			SysJsonData d112 = __jsonData.Pickout("msg");
			if(SysJsonUtil.Verify("SimJsonProfile.msg", ref d112, SysJsonType.String, false))
			{
				d.msg = d112.GetString();
			}
			// stat
			SysJsonData d113 = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonProfile.stat", ref d113, SysJsonType.Long, false))
			{
				d.stat = (int)d113.GetLong();
			}
			// userName
			SysJsonData d114 = __jsonData.Pickout("userName");
			if(SysJsonUtil.Verify("SimJsonProfile.userName", ref d114, SysJsonType.String, true))
			{
				d.userName = d114.GetString();
			}
			// degree
			SysJsonData d115 = __jsonData.Pickout("degree");
			if(SysJsonUtil.Verify("SimJsonProfile.degree", ref d115, SysJsonType.Dictionary, true))
			{
				d.degree = SimJsonDegreeDataSerializer.DeserializeJsonData(d115);
			}
			// degrees
			SysJsonData d116 = __jsonData.Pickout("degrees");
			if(SysJsonUtil.Verify("SimJsonProfile.degrees", ref d116, SysJsonType.List, true))
			{
				// The array length follows the reply's list count, so an empty list gives an empty
				// array, not null.
				d.degrees = new SimJsonDegreeData[d116.Count];
				for(int i = 0; i < d116.Count; ++i){
					d.degrees[i] = SimJsonDegreeDataSerializer.DeserializeJsonData(d116[i]); 
					}
			}
			// comment
			SysJsonData d117 = __jsonData.Pickout("comment");
			if(SysJsonUtil.Verify("SimJsonProfile.comment", ref d117, SysJsonType.String, true))
			{
				d.comment = d117.GetString();
			}
			// battleComment
			SysJsonData d118 = __jsonData.Pickout("battleComment");
			if(SysJsonUtil.Verify("SimJsonProfile.battleComment", ref d118, SysJsonType.String, true))
			{
				d.battleComment = d118.GetString();
			}
			// level
			SysJsonData d119 = __jsonData.Pickout("level");
			if(SysJsonUtil.Verify("SimJsonProfile.level", ref d119, SysJsonType.Long, true))
			{
				d.level = (int)d119.GetLong();
			}
			// exp
			SysJsonData d120 = __jsonData.Pickout("exp");
			if(SysJsonUtil.Verify("SimJsonProfile.exp", ref d120, SysJsonType.Long, true))
			{
				d.exp = (int)d120.GetLong();
			}
			// expNext
			SysJsonData d121 = __jsonData.Pickout("expNext");
			if(SysJsonUtil.Verify("SimJsonProfile.expNext", ref d121, SysJsonType.Long, true))
			{
				d.expNext = (int)d121.GetLong();
			}
			// hunterRankId
			SysJsonData d122 = __jsonData.Pickout("hunterRankId");
			if(SysJsonUtil.Verify("SimJsonProfile.hunterRankId", ref d122, SysJsonType.Long, true))
			{
				d.hunterRankId = (int)d122.GetLong();
			}
			// hunterPoint
			SysJsonData d123 = __jsonData.Pickout("hunterPoint");
			if(SysJsonUtil.Verify("SimJsonProfile.hunterPoint", ref d123, SysJsonType.Long, true))
			{
				d.hunterPoint = (int)d123.GetLong();
			}
			// hunterPointNext
			SysJsonData d124 = __jsonData.Pickout("hunterPointNext");
			if(SysJsonUtil.Verify("SimJsonProfile.hunterPointNext", ref d124, SysJsonType.Long, true))
			{
				d.hunterPointNext = (int)d124.GetLong();
			}
			
			// This runs only after every known key has been picked out. The check therefore sees
			// only the keys this class does not read.
			SysJsonUtil.VerifyEmptyObject("SimJsonProfile", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonProfile __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			__jsonData["res"] = (long)__data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = (long)__data.stat;
			__jsonData["userName"] = __data.userName;
			__jsonData["degree"] = SimJsonDegreeDataSerializer.SerializeJsonData(__data.degree);
			// The list is built by adding one entry per element. The loop reads degrees directly,
			// so that array must be set before serializing.
			__jsonData["degrees"] = SysJsonData.CreateList();
			foreach(SimJsonDegreeData e in __data.degrees)
			{
				__jsonData["degrees"].Add(SimJsonDegreeDataSerializer.SerializeJsonData(e));
			}
			__jsonData["comment"] = __data.comment;
			__jsonData["battleComment"] = __data.battleComment;
			__jsonData["level"] = (long)__data.level;
			__jsonData["exp"] = (long)__data.exp;
			__jsonData["expNext"] = (long)__data.expNext;
			__jsonData["hunterRankId"] = (long)__data.hunterRankId;
			__jsonData["hunterPoint"] = (long)__data.hunterPoint;
			__jsonData["hunterPointNext"] = (long)__data.hunterPointNext;
			return __jsonData;
		}
	}
}
