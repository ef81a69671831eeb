using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// One genre entry with an id and a name. The name starts empty rather than null.
	/// </summary>
	public class SimJsonQuestGenreList
	{		
		public int genreId;
		public string genreName;
		
		public SimJsonQuestGenreList()
		{
			genreName = string.Empty;
		}
	}
	
	public class SimJsonQuestGenreListSerializer
	{
		/// <summary>
		/// Deserializes a string to Json.
		/// </summary>
		public static SimJsonQuestGenreList Deserialize(string __jsonText)
		{
			SysJsonData __data = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__data);
		}
		
		public static string Serialize(SimJsonQuestGenreList __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		/// <summary>
		/// Reads genreId as a long cast to int and genreName as a string. Each keeps its default if
		/// its check fails.
		/// </summary>
		public static SimJsonQuestGenreList DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestGenreList d = new SimJsonQuestGenreList();
			
			// genreId
			SysJsonData d13859 = __jsonData.Pickout("genreId");
			if(SysJsonUtil.Verify("SimJsonQuestGenreList.genreId", ref d13859, SysJsonType.Long, true))
			{
				d.genreId = (int)d13859.GetLong();
			}
			// genreName
			SysJsonData d13860 = __jsonData.Pickout("genreName");
			if(SysJsonUtil.Verify("SimJsonQuestGenreList.genreName", ref d13860, SysJsonType.String, true))
			{
				d.genreName = d13860.GetString();
			}
			
			// Runs after both keys have been picked out, so only the other keys are checked.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestGenreList", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonQuestGenreList __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			__jsonData["genreId"] = (long)__data.genreId;
			__jsonData["genreName"] = __data.genreName;
			return __jsonData;
		}
	}
}
