/*
 * Maps one quest genre, an id and a name, between SysJsonData and SimJsonQuestGenreList.
 * DeserializeJsonData reads both keys and then checks what remains, and SerializeJsonData writes
 * them back with the id widened to long.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimJsonQuestGenreList
	{		
		public int genreId;
		public string genreName;
		
		/// <summary>
		/// genreName starts empty, so a genre whose name fails Verify reads as string.Empty.
		/// </summary>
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
		
		public static SimJsonQuestGenreList DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestGenreList d = new SimJsonQuestGenreList();
			
			// genreId
			SysJsonData __genreId = __jsonData.Pickout("genreId");
			// Both keys pass true to Verify.
			if(SysJsonUtil.Verify("SimJsonQuestGenreList.genreId", ref __genreId, SysJsonType.Long, true))
			{
				d.genreId = (int)__genreId.GetLong();
			}
			// genreName
			SysJsonData __genreName = __jsonData.Pickout("genreName");
			if(SysJsonUtil.Verify("SimJsonQuestGenreList.genreName", ref __genreName, SysJsonType.String, true))
			{
				d.genreName = __genreName.GetString();
			}
			
			// Runs after genreId and genreName have been picked out.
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
