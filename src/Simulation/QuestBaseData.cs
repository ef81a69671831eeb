using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// Static quest description. The monster and monsterLv arrays start empty, never null.
	/// </summary>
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
		
		/// <summary>
		/// Unread or mistyped fields keep the defaults: 0, an empty title, empty arrays and false
		/// for clearFog.
		/// </summary>
		public static SimJsonQuestBaseData DeserializeJsonData(SysJsonData __jsonData)
		{
			SimJsonQuestBaseData d = new SimJsonQuestBaseData();
			
			// questId
			SysJsonData d13862 = __jsonData.Pickout("questId");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.questId", ref d13862, SysJsonType.Long, true))
			{
				d.questId = (int)d13862.GetLong();
			}
			// title
			SysJsonData d13863 = __jsonData.Pickout("title");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.title", ref d13863, SysJsonType.String, true))
			{
				d.title = d13863.GetString();
			}
			// questClass
			SysJsonData d13864 = __jsonData.Pickout("questClass");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.questClass", ref d13864, SysJsonType.Long, true))
			{
				d.questClass = (int)d13864.GetLong();
			}
			// property
			SysJsonData d13865 = __jsonData.Pickout("property");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.property", ref d13865, SysJsonType.Long, true))
			{
				d.property = (int)d13865.GetLong();
			}
			// iconType
			SysJsonData d13866 = __jsonData.Pickout("iconType");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.iconType", ref d13866, SysJsonType.Long, true))
			{
				d.iconType = (int)d13866.GetLong();
			}
			// difficulty
			SysJsonData d13867 = __jsonData.Pickout("difficulty");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.difficulty", ref d13867, SysJsonType.Long, true))
			{
				d.difficulty = (int)d13867.GetLong();
			}
			// boss
			SysJsonData d13868 = __jsonData.Pickout("boss");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.boss", ref d13868, SysJsonType.Long, true))
			{
				d.boss = (int)d13868.GetLong();
			}
			// bossLv
			SysJsonData d13869 = __jsonData.Pickout("bossLv");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.bossLv", ref d13869, SysJsonType.Long, true))
			{
				d.bossLv = (int)d13869.GetLong();
			}
			// monster
			SysJsonData d13870 = __jsonData.Pickout("monster");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.monster", ref d13870, SysJsonType.List, true))
			{
				// The array size equals the reply's list count. Each element is read as a long and
				// cast to int.
				d.monster = new int[d13870.Count];
				for(int i = 0; i < d13870.Count; ++i){
					d.monster[i] = (int)d13870[i].GetLong();
				}
			}
			// monsterLv
			SysJsonData d13871 = __jsonData.Pickout("monsterLv");
			// monsterLv is read on its own. Nothing here checks that its length matches monster's
			// length.
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.monsterLv", ref d13871, SysJsonType.List, true))
			{
				d.monsterLv = new int[d13871.Count];
				for(int i = 0; i < d13871.Count; ++i){
					d.monsterLv[i] = (int)d13871[i].GetLong();
				}
			}
			// playLimit
			SysJsonData d13872 = __jsonData.Pickout("playLimit");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.playLimit", ref d13872, SysJsonType.Long, true))
			{
				d.playLimit = (int)d13872.GetLong();
			}
			// clearFog
			SysJsonData d13873 = __jsonData.Pickout("clearFog");
			if(SysJsonUtil.Verify("SimJsonQuestBaseData.clearFog", ref d13873, SysJsonType.Bool, false))
			{
				d.clearFog = d13873.GetBool();
			}
			
			// Runs last so that only the keys not read above are checked.
			SysJsonUtil.VerifyEmptyObject("SimJsonQuestBaseData", __jsonData);
			return d;
		}
		
		public static SysJsonData SerializeJsonData(SimJsonQuestBaseData __data)
		{
			SysJsonData __jsonData = SysJsonData.CreateDictionary();
			
			__jsonData["questId"] = (long)__data.questId;
			__jsonData["title"] = __data.title;
			__jsonData["questClass"] = (long)__data.questClass;
			__jsonData["property"] = (long)__data.property;
			__jsonData["iconType"] = (long)__data.iconType;
			__jsonData["difficulty"] = (long)__data.difficulty;
			__jsonData["boss"] = (long)__data.boss;
			__jsonData["bossLv"] = (long)__data.bossLv;
			// Elements are added one by one to the monster entry, so an empty array adds nothing
			// to it.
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
