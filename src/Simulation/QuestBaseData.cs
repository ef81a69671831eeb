/*
 * Maps quest base data between SysJsonData and SimJsonQuestBaseData. DeserializeJsonData starts
 * from a constructed instance, so a key that fails Verify leaves an empty title or an empty
 * monster array rather than null. It then reads each key, narrows longs to int, and copies the two
 * integer lists element by element. SerializeJsonData writes the scalar fields back in the same
 * key order with ints widened to long. Deserialize and Serialize wrap the pair for plain text.
 */
using DRAROTEC;

namespace Simulation
{
	public class SimJsonQuestBaseData
	{		
		public int questId;
		public string title;
		public int questClass;
		public int property;
		public int iconType;
		public int difficulty;
		public int boss;
		public int bossLv;
		public int[] monster;
		public int[] monsterLv;
		public int playLimit;
		public bool clearFog;
		
		/// <summary>
		/// Sets the title and both arrays to empty values, so an instance that no reply fills, or
		/// whose keys fail Verify, holds no null references in them.
		/// </summary>
		public SimJsonQuestBaseData()
		{
			title = string.Empty;
			monster = new int[0];
			monsterLv = new int[0];
		}
	}
	
	public class SimJsonQuestBaseDataSerializer
	{
		/// <summary>
		/// Deserializes a string to Json.
		/// </summary>
		public static SimJsonQuestBaseData Deserialize(string __jsonText)
		{
			SysJsonData __data = SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(__data);
		}
		
		public static string Serialize(SimJsonQuestBaseData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}
		
		public static SimJsonQuestBaseData DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestBaseData d = new SimJsonQuestBaseData();
			
			// questId
			SysJsonData __questId = __jsonData.Pickout("questId");
			// Each numeric key follows the same pattern of Pickout, a Verify against Long, then an
			// int cast; a questId of 12 becomes 12, while a key that fails Verify leaves 0.
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.questId", ref __questId, SysJsonType.Long, true))
			{
				d.questId = (int)__questId.GetLong();
			}
			// title
			SysJsonData __title = __jsonData.Pickout("title");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.title", ref __title, SysJsonType.String, true))
			{
				d.title = __title.GetString();
			}
			// questClass
			SysJsonData __questClass = __jsonData.Pickout("questClass");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.questClass", ref __questClass, SysJsonType.Long, true))
			{
				d.questClass = (int)__questClass.GetLong();
			}
			// property
			SysJsonData __property = __jsonData.Pickout("property");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.property", ref __property, SysJsonType.Long, true))
			{
				d.property = (int)__property.GetLong();
			}
			// iconType
			SysJsonData __iconType = __jsonData.Pickout("iconType");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.iconType", ref __iconType, SysJsonType.Long, true))
			{
				d.iconType = (int)__iconType.GetLong();
			}
			// difficulty
			SysJsonData __difficulty = __jsonData.Pickout("difficulty");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.difficulty", ref __difficulty, SysJsonType.Long, true))
			{
				d.difficulty = (int)__difficulty.GetLong();
			}
			// boss
			SysJsonData __boss = __jsonData.Pickout("boss");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.boss", ref __boss, SysJsonType.Long, true))
			{
				d.boss = (int)__boss.GetLong();
			}
			// bossLv
			SysJsonData __bossLv = __jsonData.Pickout("bossLv");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.bossLv", ref __bossLv, SysJsonType.Long, true))
			{
				d.bossLv = (int)__bossLv.GetLong();
			}
			// monster
			SysJsonData __monster = __jsonData.Pickout("monster");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.monster", ref __monster, SysJsonType.List, true))
			{
				// Sized from Count and filled by index, so a list of three entries gives an array
				// of length three; each entry's GetLong is cast to int like the scalar fields.
				d.monster = new int[__monster.Count];
				for(int i = 0; i < __monster.Count; ++i){
					d.monster[i] = (int)__monster[i].GetLong();
				}
			}
			// monsterLv
			SysJsonData __monsterLv = __jsonData.Pickout("monsterLv");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.monsterLv", ref __monsterLv, SysJsonType.List, true))
			{
				// monsterLv is read independently of monster, so nothing here keeps the two arrays
				// the same length.
				d.monsterLv = new int[__monsterLv.Count];
				for(int i = 0; i < __monsterLv.Count; ++i){
					d.monsterLv[i] = (int)__monsterLv[i].GetLong();
				}
			}
			// playLimit
			SysJsonData __playLimit = __jsonData.Pickout("playLimit");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.playLimit", ref __playLimit, SysJsonType.Long, true))
			{
				d.playLimit = (int)__playLimit.GetLong();
			}
			// clearFog
			SysJsonData __clearFog = __jsonData.Pickout("clearFog");
			// clearFog is the only Bool key in this class, and unlike every other key here it
			// passes false to Verify.
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.clearFog", ref __clearFog, SysJsonType.Bool, false))
			{
				d.clearFog = __clearFog.GetBool();
			}
			
			// Called once all twelve keys have been picked out, so it sees the object as those
			// calls left it.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestBaseData", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonQuestBaseData __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			// Uses the same key order as the reader, with ints widened to long.
			__jsonData["questId"] = (long)__data.questId;
			__jsonData["title"] = __data.title;
			__jsonData["questClass"] = (long)__data.questClass;
			__jsonData["property"] = (long)__data.property;
			__jsonData["iconType"] = (long)__data.iconType;
			__jsonData["difficulty"] = (long)__data.difficulty;
			__jsonData["boss"] = (long)__data.boss;
			__jsonData["bossLv"] = (long)__data.bossLv;
			foreach(long e in __data.monster)
			{
				__jsonData["monster"].Add(e);
			}
			foreach(long e in __data.monsterLv)
			{
				__jsonData["monsterLv"].Add(e);
			}
			__jsonData["playLimit"] = (long)__data.playLimit;
			__jsonData["clearFog"] = __data.clearFog;
			return __jsonData;
		}
	}
}
