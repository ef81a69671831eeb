/*
 * Maps the profile reply between SysJsonData and SimJsonProfile in both directions. Deserialize
 * parses text and passes the tree to DeserializeJsonData. That method reads each known key in
 * turn, narrows numbers from long to int, and hands the title and each list entry to
 * SimJsonDegreeDataSerializer. SerializeJsonData walks the same fields in the same order, widens
 * ints back to long and rebuilds the title list. Serialize renders that tree as text.
 */
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Profile reply. Its strings stay null until a reply fills them; the title and the title list
	/// start empty.
	/// </summary>
	public class SimJsonProfile
	{
		/// <summary>
		/// res, msg and stat form the status part of the reply; SimSeqHttpRequestProfile reads them
		/// through GetResCode, GetErrorMessage and GetResStatus.
		/// </summary>
		public int res;
		public string msg;
		public int stat;
		public string userName;
		/// <summary>
		/// Starts as a fresh title so SerializeJsonData always has an instance to pass on, and a
		/// reply whose degree key fails Verify leaves this instance in place.
		/// </summary>
		public SimJsonDegreeData degree = new SimJsonDegreeData();
		/// <summary>
		/// A zero-length array rather than null, so the foreach in SerializeJsonData runs zero
		/// times for a profile that never received a title list.
		/// </summary>
		public SimJsonDegreeData[] degrees = new SimJsonDegreeData[0];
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
			SysJsonData __data = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__data);
		}
		
		public static string Serialize(SimJsonProfile __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		/// <summary>
		/// Each field is picked out and type-checked by key. A field whose Verify call fails keeps
		/// its default value: 0 for ints, null for strings and an empty title and title list.
		/// </summary>
		public static SimJsonProfile DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonProfile d = new SimJsonProfile();
			
			// res
			SysJsonData __res = __jsonData.Pickout("res");
			// Numbers arrive as long and are narrowed with an int cast; under C#'s default
			// unchecked context a value past int range wraps, so 4294967297 would become 1.
			if(SysJsonUtil.Verify("SimJsonProfile.res", ref __res, SysJsonType.Long, true))
			{
				d.res = (int)__res.GetLong();
			}
			// msg
			SysJsonData __msg = __jsonData.Pickout("msg");
			// msg and stat pass false as Verify's last argument, where every other key in this
			// method passes true.
			if(SysJsonUtil.Verify("SimJsonProfile.msg", ref __msg, SysJsonType.String, false))
			{
				d.msg = __msg.GetString();
			}
			// stat
			SysJsonData __stat = __jsonData.Pickout("stat");
			if(SysJsonUtil.Verify("SimJsonProfile.stat", ref __stat, SysJsonType.Long, false))
			{
				d.stat = (int)__stat.GetLong();
			}
			// userName
			SysJsonData __userName = __jsonData.Pickout("userName");
			if(SysJsonUtil.Verify("SimJsonProfile.userName", ref __userName, SysJsonType.String, true))
			{
				d.userName = __userName.GetString();
			}
			// degree
			SysJsonData __degree = __jsonData.Pickout("degree");
			if(SysJsonUtil.Verify("SimJsonProfile.degree", ref __degree, SysJsonType.Dictionary, true))
			{
				d.degree = SimJsonDegreeDataSerializer.DeserializeJsonData(__degree);
			}
			// degrees
			SysJsonData __degrees = __jsonData.Pickout("degrees");
			if(SysJsonUtil.Verify("SimJsonProfile.degrees", ref __degrees, SysJsonType.List, true))
			{
				// The array is sized from the list's Count, so an empty list yields a zero-length
				// array; each entry goes through the title deserializer in index order.
				d.degrees = new SimJsonDegreeData[__degrees.Count];
				for(int i = 0; i < __degrees.Count; ++i){
					d.degrees[i] = SimJsonDegreeDataSerializer.DeserializeJsonData(__degrees[i]); 
					}
			}
			// comment
			SysJsonData __comment = __jsonData.Pickout("comment");
			if(SysJsonUtil.Verify("SimJsonProfile.comment", ref __comment, SysJsonType.String, true))
			{
				d.comment = __comment.GetString();
			}
			// battleComment
			SysJsonData __battleComment = __jsonData.Pickout("battleComment");
			if(SysJsonUtil.Verify("SimJsonProfile.battleComment", ref __battleComment, SysJsonType.String, true))
			{
				d.battleComment = __battleComment.GetString();
			}
			// level
			SysJsonData __level = __jsonData.Pickout("level");
			if(SysJsonUtil.Verify("SimJsonProfile.level", ref __level, SysJsonType.Long, true))
			{
				d.level = (int)__level.GetLong();
			}
			// exp
			SysJsonData __exp = __jsonData.Pickout("exp");
			if(SysJsonUtil.Verify("SimJsonProfile.exp", ref __exp, SysJsonType.Long, true))
			{
				d.exp = (int)__exp.GetLong();
			}
			// expNext
			SysJsonData __expNext = __jsonData.Pickout("expNext");
			if(SysJsonUtil.Verify("SimJsonProfile.expNext", ref __expNext, SysJsonType.Long, true))
			{
				d.expNext = (int)__expNext.GetLong();
			}
			// hunterRankId
			SysJsonData __hunterRankId = __jsonData.Pickout("hunterRankId");
			if(SysJsonUtil.Verify("SimJsonProfile.hunterRankId", ref __hunterRankId, SysJsonType.Long, true))
			{
				d.hunterRankId = (int)__hunterRankId.GetLong();
			}
			// hunterPoint
			SysJsonData __hunterPoint = __jsonData.Pickout("hunterPoint");
			if(SysJsonUtil.Verify("SimJsonProfile.hunterPoint", ref __hunterPoint, SysJsonType.Long, true))
			{
				d.hunterPoint = (int)__hunterPoint.GetLong();
			}
			// hunterPointNext
			SysJsonData __hunterPointNext = __jsonData.Pickout("hunterPointNext");
			if(SysJsonUtil.Verify("SimJsonProfile.hunterPointNext", ref __hunterPointNext, SysJsonType.Long, true))
			{
				d.hunterPointNext = (int)__hunterPointNext.GetLong();
			}
			
			// Runs only after every key above has been picked out, so it sees the object in the
			// state those Pickout calls left it in.
			SysJsonUtil.VerifyEmptyObject("SimJsonProfile", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonProfile __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			// Ints are widened to long, which loses nothing, and this mirrors the narrowing casts
			// in DeserializeJsonData.
			__jsonData["res"] = (long)__data.res;
			__jsonData["msg"] = __data.msg;
			__jsonData["stat"] = (long)__data.stat;
			__jsonData["userName"] = __data.userName;
			__jsonData["degree"] = SimJsonDegreeDataSerializer.SerializeJsonData(__data.degree);
			// The list is created before the loop fills it; degrees must not be null here, or the
			// foreach throws a NullReferenceException.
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
