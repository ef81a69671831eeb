/*
 * Holds the per-monster battle profiles and turns them into the Simulation types the battle code
 * consumes. In the editor, ImportProfileFromJson reads a workbook JSON and builds one Profile per
 * sheet. Each sheet supplies action parameters with per-hit info, order lists, conditions and the
 * monster option. The new Profiles are merged into the table's profiles by monsterId. At runtime
 * GetProfile picks a profile, and GetNewProfile runs the four Convert methods to build the
 * Simulation arrays. Validate uses that result to fill a battle monster entry when its option is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using DRAROTEC;
using Rpg.Battle.Data;

namespace Rpg.Battle.Data
{
	/// <summary>
	/// モンスターデータ。
	/// </summary>
	public class MonsterData : LocalDatabase.Table
	{
		/// <summary>
		/// ヒット情報の最大数。
		/// </summary>
		private const int maxHitInfoNum = 10;

		/// <summary>
		/// エフェクト付与ノード名の最大数。
		/// </summary>
		private const int maxEffectNodeNum = 8;

		/// <summary>
		/// 攻撃ヒット予兆表示可能最大数。
		/// </summary>
		private const int maxWeakNodeNum = 3;

		/// <summary>
		/// インスタンス。
		/// </summary>
		private static MonsterData instance;

		/// <summary>
		/// プロフィール。
		/// </summary>
		public Profile[] profiles;

		/// <summary>
		/// インスタンス。
		/// </summary>
		public static MonsterData Instance
		{
			get
			{
				// The table is created on first access and cached in the static field, so later
				// calls share one instance.
				if (instance == null) instance = LocalDatabase.CreateTable<MonsterData>();
				return instance;
			}
		}

		/// <summary>
		/// Looks up the profile and converts each part separately. Through GetProfile, an unknown
		/// id yields the first profile's data instead of failing.
		/// </summary>
		public NewProfile GetNewProfile(int monsterId)
		{
			MonsterData.Profile profile = GetProfile(monsterId);
			return new NewProfile
			{
				actionParams = ConvertActionParams(profile),
				actionOrders = ConvertActionOrders(profile),
				actionJudges = ConvertActionJudges(profile),
				option = ConvertOption(profile.option),
			};
		}

		/// <summary>
		/// プロフィールを返します。
		/// </summary>
		/// <param name="monsterId">モンスターID。</param>
		/// <returns>プロフィール。</returns>
		public Profile GetProfile(int monsterId)
		{
			// profiles must hold at least one entry, because a miss falls back to index 0.
			SysDebug.Assert(profiles.Length > 0);
			// Returns the first profile whose option.monsterId matches. With duplicate ids, later
			// ones are never reached.
			Profile result = Array.Find(profiles, p => p.option.monsterId == monsterId);
			return result ?? profiles[0];
		}

		/// <summary>
		/// プロフィールを検証します。
		/// </summary>
		/// <param name="monsterData">モンスターのプロフィール。</param>
		/// <returns>検証結果(true : OK,false : NG)。</returns>
		public bool Validate(Simulation.SimJsonBattleMonsterData monsterData)
		{
			// An entry that already carries an option with a nonzero monsterId counts as complete
			// and returns true untouched. Otherwise its action and option fields are overwritten
			// from the profile for monsterData.monsterId, and false is still returned.
			bool result = (monsterData.option != null && monsterData.option.monsterId != 0);
			if (result) return result;

			NewProfile newProfile = GetNewProfile(monsterData.monsterId);
			monsterData.actionParams = newProfile.actionParams;
			monsterData.actionOrders = newProfile.actionOrders;
			monsterData.actionJudges = newProfile.actionJudges;
			monsterData.option = newProfile.option;
			return result;
		}

		/// <summary>
		/// Copies every ParamInfo into a Simulation param, field for field. Enums become ints, and
		/// affect pack names become indexes through AffectBaseData.
		/// </summary>
		public Simulation.SimJsonMonsterActionParamData[] ConvertActionParams(Profile profile)
		{
			AffectBaseData affectBaseData = AffectBaseData.Instance;
			// A null paramInfos yields an empty array, so callers never receive null here. The
			// same pattern guards hitInfos below.
			Simulation.SimJsonMonsterActionParamData[] paramInfos = profile.paramInfos != null
				? new Simulation.SimJsonMonsterActionParamData[profile.paramInfos.Length]
				: new Simulation.SimJsonMonsterActionParamData[0];
			for (int i = 0; i < paramInfos.Length; i++)
			{
				ParamInfo info = profile.paramInfos[i];
				Simulation.SimJsonMonsterAttackHitInfo[] hitInfos = info.hitInfos != null
					? new Simulation.SimJsonMonsterAttackHitInfo[info.hitInfos.Length]
					: new Simulation.SimJsonMonsterAttackHitInfo[0];
				for (int j = 0; j < hitInfos.Length; j++)
				{
					HitInfo hitInfo = info.hitInfos[j];
					// Per-hit values are copied in array order, so hit index j here matches index
					// j read by GetHitInfo.
					hitInfos[j] = new Simulation.SimJsonMonsterAttackHitInfo
					{
						frame = hitInfo.frame,
						rate = hitInfo.rate,
						guard = (int)hitInfo.guard,
						shrinkRate = hitInfo.shrinkRate,
						downRate = hitInfo.downRate,
						affectRef = affectBaseData.GetAffectPackIndex(hitInfo.affect),
						affectTarget = (int)hitInfo.affectTarget,
						attribute = (int)hitInfo.attribute,
					};
				}
				// trapAffect is resolved to a pack index like each hit's affect. HasAffectAttack
				// later looks both up by these indexes.
				paramInfos[i] = new Simulation.SimJsonMonsterActionParamData
				{
					actionType = (int)info.actionType,
					actionFunc = (int)info.actionFunc,
					name = info.name,
					effectName = info.effectName,
					speed = info.speed,
					loopCount = info.loopCount,
					loopCountC = info.loopCountC,
					timeScale = info.timeScale,
					loopTimeScale = info.loopTimeScale,
					permission = info.permission,
					startFrameA = info.startFrameA,
					endFrameA = info.endFrameA,
					startFrameB = info.startFrameB,
					endFrameB = info.endFrameB,
					startFrameC = info.startFrameC,
					endFrameC = info.endFrameC,
					startFrameD = info.startFrameD,
					endFrameD = info.endFrameD,
					weakPoint = info.weakPoint,
					reactionDamageRate = info.reactionDamageRate,
					changeState = info.changeState,
					reaction = (int)info.reaction,
					trapAffect = affectBaseData.GetAffectPackIndex(info.trapAffect), 
					shrinkRate = info.shrinkRate,
					counterAction = (int)info.counterAction,
					startPos = info.startPos,
					flipPosA = info.flipPosA,
					flipPosB = info.flipPosB,
					flipPosC = info.flipPosC,
					flipPosD = info.flipPosD,
					startDamage = info.startDamage,
					flipDamageA = info.flipDamageA,
					flipDamageB = info.flipDamageB,
					flipDamageC = info.flipDamageC,
					flipDamageD = info.flipDamageD,
					condGuard = (int)info.condGuard,
					thenState = info.thenState,
					thenAction = (int)info.thenAction,
					extraParam1 = info.extraParam1,
					extraParam2 = info.extraParam2,
					extraParam3 = info.extraParam3,
					extraParam4 = info.extraParam4,
					extraParam5 = info.extraParam5,
					hitInfos = hitInfos,
				};
			}
			return paramInfos;
		}

		/// <summary>
		/// Builds one Simulation order list per OrderList, keeping the table's order.
		/// </summary>
		public Simulation.SimJsonMonsterActionOrderData[] ConvertActionOrders(Profile profile)
		{
			Simulation.SimJsonMonsterActionOrderData[] orderTable = profile.orderTable != null
				? new Simulation.SimJsonMonsterActionOrderData[profile.orderTable.Length]
				: new Simulation.SimJsonMonsterActionOrderData[0];
			for (int i = 0; i < orderTable.Length; i++)
			{
				OrderList orderList = profile.orderTable[i];
				Simulation.SimJsonMonsterActionOrderParamData[] orders = orderList.infos != null
					? new Simulation.SimJsonMonsterActionOrderParamData[orderList.infos.Length]
					: new Simulation.SimJsonMonsterActionOrderParamData[0];
				for (int j = 0; j < orders.Length; j++)
				{
					OrderInfo orderInfo = orderList.infos[j];
					orders[j] = new Simulation.SimJsonMonsterActionOrderParamData
					{
						actionType = (int)orderInfo.actionType,
						interval = orderInfo.interval,
						restartPoint = !string.IsNullOrEmpty(orderInfo.restartPoint),
					};
				}
				// orderId is the array position, so a condition's lowLevelRefId (an index into
				// orderTable set on import) matches it directly.
				orderTable[i] = new Simulation.SimJsonMonsterActionOrderData
				{
					orderId = i,
					orders = orders,
				};
			}
			return orderTable;
		}

		/// <summary>
		/// Builds one judge entry per Condition, copying ranges and state flags. ConditionType,
		/// CheckType and PlaceType values are narrowed to byte.
		/// </summary>
		public Simulation.SimJsonMonsterActionJudgeData[] ConvertActionJudges(Profile profile)
		{
			Simulation.SimJsonMonsterActionJudgeData[] result = profile.conditions != null
				? new Simulation.SimJsonMonsterActionJudgeData[profile.conditions.Length]
				: new Simulation.SimJsonMonsterActionJudgeData[0];
			for (int i = 0; i < result.Length; i++)
			{
				Condition condition = profile.conditions[i];
				result[i] = new Simulation.SimJsonMonsterActionJudgeData
				{
					condId = i + 1,
					orderId = condition.lowLevelRefId,
					passedTime_H = condition.passedTime_H,
					passedTime_L = condition.passedTime_L,
					remainRate_H = condition.remainRate_H,
					remainRate_L = condition.remainRate_L,
					condition_Ps = (byte)condition.condition_Ps,
					condition_Dk = (byte)condition.condition_Dk,
					condition_Ag = (byte)condition.condition_Ag,
					condition_Iv = (byte)condition.condition_Iv,
					condition_St = (byte)condition.condition_St,
					condition_ST = (byte)condition.condition_ST,
					condition_Sl = (byte)condition.condition_Sl,
					condition_Fl = (byte)condition.condition_Fl,
					condition_Fr = (byte)condition.condition_Fr,
					condition_Bi = (byte)condition.condition_Bi,
					condition_Sh = (byte)condition.condition_Sh,
					aura_Ba = (byte)condition.aura_Ba,
					aura_Dm = (byte)condition.aura_Dm,
					aura_Ht = (byte)condition.aura_Ht,
					aura_Cd = (byte)condition.aura_Cd,
					parameter_H = (byte)condition.parameter_H,
					parameter_L = (byte)condition.parameter_L,
					place = (byte)condition.place,
					monsterNum_H = condition.monsterNum_H,
					monsterNum_L = condition.monsterNum_L,
					aiBlockId = condition.aiBlockId,
				};
			}
			return result;
		}

		/// <summary>
		/// size is stored as the enum name, for example "M" for the default. The node name arrays
		/// are passed by reference, not copied.
		/// </summary>
		public Simulation.SimJsonMonsterOptionData ConvertOption(MonsterOption option)
		{
			return new Simulation.SimJsonMonsterOptionData
			{
				monsterId = option.monsterId,
				animPrefix = option.animPrefix,
				baseModel = option.baseModel,
				model = option.model,
				seName = option.seName,
				size = option.size.ToString(),
				scale = option.scale,
				offsetX = option.offsetX,
				offsetY = option.offsetY,
				offsetZ = option.offsetZ,
				startAction = (int)option.startAction,
				effectNodes = option.effectNodes,
				weakNodes = option.weakNodes,
				propertyFlag = option.propertyFlag,
			};
		}

		/// <summary>
		/// JSONファイルからモンスターデータをインポートします。
		/// </summary>
		/// <param name="path">JSONファイルのパス。</param>
		[Conditional("UNITY_EDITOR")]
		public static void ImportProfileFromJson(string path)
		{
			SysDebug.Log("Path :" + path);

			// A missing file ends the import silently, leaving the table as it was.
			if (!File.Exists(path)) return;

			MonsterData monsterData = LocalDatabase.CreateTable<MonsterData>();
			StreamReader streamReader = new StreamReader(path);
			string jsonText = streamReader.ReadToEnd();

			SysJsonData book = SysJsonData.CreateFromJsonText(jsonText);
			// Every entry under Sheets is treated as one monster's workbook sheet holding a Datas
			// set of named tables.
			SysJsonData sheets = book.dictionary["Sheets"];

			// Starts from the existing profiles, so sheets not in this file stay in the table.
			List<Profile> newProfile = monsterData.profiles != null ? new List<Profile>(monsterData.profiles) : new List<Profile>();

			foreach (SysJsonData sheet in sheets.list)
			{
				SysDebug.Log("Sheet :" + sheet["Name"].stringValue);

				SysJsonData datas = sheet.dictionary["Datas"];

				//
				// アクションパラメータ情報。
				//

				SysJsonData table;
				List<ParamInfo> paramInfos = new List<ParamInfo>();
				// Each row of the actionInfo table becomes one ParamInfo. The hit columns are
				// rebuilt by hand below because they are numbered per hit.
				foreach (SysJsonData jsonRow in JsonUtils.FindTable(datas, "actionInfo").list)
				{
					ParamInfo paramInfo = JsonUtils.Import<ParamInfo>(jsonRow);

					// ヒット情報を作成する。
					int frame = -1;
					List<HitInfo> hitInfos = new List<HitInfo>();
					// Reads frame1..frame10 and stops at the first missing or negative column. For
					// example, frame1=12, frame2=30, frame3=-1 gives two hits.
					for (int i = 1; i <= maxHitInfoNum; i++)
					{
						SysJsonData hitFrameData;
						if (!jsonRow.dictionary.TryGetValue("frame" + i, out hitFrameData)) break;
						if (hitFrameData.intValue < 0) break;
						frame = hitFrameData.intValue;
						HitInfo hitInfo = new HitInfo { frame = frame };
						hitInfos.Add(hitInfo);
					}
					int[] hitList = null;
					if (jsonRow.dictionary.TryGetValue("hitFrame", out table))
					{
						hitList = JsonUtils.Import<int[]>(table);
					}
					if (hitList != null)
					{
						// hitFrame only adds frames past those already read. With two hits from
						// the frame columns and hitFrame [12,30,45], only 45 is appended, as the
						// third hit.
						for (int hf = hitInfos.Count; hf < hitList.Length; hf++)
						{
							HitInfo hitInfo = new HitInfo { frame = hitList[hf] };
							hitInfos.Add(hitInfo);
						}
					}

					// Per-hit columns use 1-based suffixes matching hit order (rate1 goes to
					// hitInfos[0]). An absent column leaves that field at its default.
					for (int index = 0; index < hitInfos.Count; index++)
					{
						if (jsonRow.dictionary.TryGetValue("rate" + (index + 1), out table))
						{
							hitInfos[index].rate = table.intValue;
						}
						if (jsonRow.dictionary.TryGetValue("guard" + (index + 1), out table))
						{
							hitInfos[index].guard = JsonUtils.Import<AllowGuard>(table);
						}
						if (jsonRow.dictionary.TryGetValue("shrinkRate" + (index + 1), out table))
						{
							hitInfos[index].shrinkRate = table.intValue;
						}
						if (jsonRow.dictionary.TryGetValue("downRate" + (index + 1), out table))
						{
							hitInfos[index].downRate = table.intValue;
						}
						if (jsonRow.dictionary.TryGetValue("effect" + (index + 1), out table))
						{
							hitInfos[index].affect = table.stringValue;
						}
						if (jsonRow.dictionary.TryGetValue("target" + (index + 1), out table))
						{
							hitInfos[index].affectTarget = JsonUtils.Import<AffectTarget>(table);
						}
						if (jsonRow.dictionary.TryGetValue("attribute" + (index + 1), out table))
						{
							hitInfos[index].attribute = JsonUtils.Import<Attribute>(table);
						}
					}
					paramInfo.hitInfos = hitInfos.ToArray();

					paramInfos.Add(paramInfo);
				}
				ParamInfo[] paramInfo_Array = paramInfos.ToArray();

				//
				// オーダーリストテーブル。
				//

				List<OrderList> orderTable = new List<OrderList>();
				// Index 0 is always the table named lowLevelSequence. Conditions that name an
				// unknown or missing sequence fall back to it.
				orderTable.Add(new OrderList
				{
					lowLevelId = "lowLevelSequence",
					infos = JsonUtils.Import<OrderInfo[]>(JsonUtils.FindTable(datas, "lowLevelSequence")),
				});
				// Conditions come from middleLevelSequence. When that table is missing or empty
				// the array may be null, and the profile keeps null conditions.
				Condition[] conditions = JsonUtils.Import<Condition[]>(JsonUtils.FindTable(datas, "middleLevelSequence"));
				if (conditions != null)
				{
					foreach (Condition n in conditions)
					{
						Condition condition = n;
						// Each referenced low-level table is loaded once. Later conditions naming
						// the same id reuse its index.
						int findIndex = orderTable.FindIndex(p => String.Compare(p.lowLevelId, condition.lowLevelId) == 0);
						if (findIndex < 0)
						{
							// The condition's lowLevelId is also the name of the table to load. It
							// is appended only if that table exists.
							OrderInfo[] infos = JsonUtils.Import<OrderInfo[]>(JsonUtils.FindTable(datas, condition.lowLevelId));
							if (infos != null)
							{
								findIndex = orderTable.Count;
								orderTable.Add(new OrderList { lowLevelId = condition.lowLevelId, infos = infos });
							}
							else
							{
								SysDebug.Log("Not found lowLevelSequence :" + condition.lowLevelId);
							}
						}

						// A miss leaves findIndex at -1, which is clamped to 0, pointing the
						// condition at the default lowLevelSequence.
						condition.lowLevelRefId = Mathf.Max(0, findIndex);
					}
				}

				//
				// プロフィール情報。
				//

				SysJsonData profileTable = JsonUtils.FindTable(datas, "monsterProfile");
				// Only the first row of monsterProfile is used as the monster's option.
				SysJsonData profileRow = profileTable.list[0];
				MonsterOption monsterOption = JsonUtils.Import<MonsterOption>(profileRow);
				if (profileRow.dictionary.TryGetValue("propertyList", out table))
				{
					PropertyFlag propertyFlag = PropertyFlag.None;
					// The propertyList entries are OR-ed into one bit mask. For example,
					// AntiGearBurst and Article give 3.
					foreach (PropertyFlag flag in JsonUtils.Import<PropertyFlag[]>(table))
					{
						propertyFlag |= flag;
					}
					monsterOption.propertyFlag = (int)propertyFlag;
				}
				// profile.option is the same object as monsterOption, so the node arrays set below
				// land in the stored option.
				Profile profile = new Profile { paramInfos = paramInfo_Array, orderTable = orderTable.ToArray(), conditions = conditions, option = monsterOption };

				// エフェクトを付与するノード名配列。
				List<string> effectNodeList = new List<string>();
				// effectNode1..effectNode8 are collected in order, stopping at the first missing
				// or empty name.
				for (int i = 1; i <= maxEffectNodeNum; i++)
				{
					SysJsonData nodeData;
					if (!profileRow.dictionary.TryGetValue("effectNode" + i, out nodeData)) break;
					if (String.IsNullOrEmpty(nodeData.stringValue)) break;
					effectNodeList.Add(nodeData.stringValue);
				}
				profile.option.effectNodes = effectNodeList.ToArray();

				// 攻撃ヒット予兆表示可能最大数ノード配列。
				List<string> weakNodeList = new List<string>();
				// Same rule for weakNode1..weakNode3.
				for (int i = 1; i <= maxWeakNodeNum; i++)
				{
					SysJsonData nodeData;
					if (!profileRow.dictionary.TryGetValue("weakNode" + i, out nodeData)) break;
					if (String.IsNullOrEmpty(nodeData.stringValue)) break;
					weakNodeList.Add(nodeData.stringValue);
				}
				profile.option.weakNodes = weakNodeList.ToArray();

				//
				// データをマージする。
				//

				int index2 = newProfile.FindIndex(p => p.option.monsterId == profile.option.monsterId);
				// A sheet whose monsterId is already present replaces that profile in place.
				// Otherwise it is appended. A later sheet in the same file with the same id
				// replaces an earlier one.
				if (index2 < 0)
				{
					newProfile.Add(profile);
				}
				else
				{
					newProfile[index2] = profile;
				}
			}

			// The merged list becomes the table's profiles only after all sheets are read.
			monsterData.profiles = newProfile.ToArray();
		}

		/// <summary>
		/// ヒット情報。
		/// </summary>
		[Serializable]
		public class HitInfo
		{
			//
			// このヒット情報で決められた値
			//

			/// <summary>
			/// ガードできるかどうか。
			/// </summary>
			public AllowGuard guard;

			/// <summary>
			/// 単体ヒット時の怯み率。
			/// </summary>
			public int rate;

			/// <summary>
			/// 大ひるみ率。
			/// </summary>
			public int shrinkRate;

			/// <summary>
			/// 打ち落とし率。
			/// </summary>
			public int downRate;

			//
			// このヒット情報とActionFuncから決められる値
			//

			/// <summary>
			/// 影響するフレーム。
			/// </summary>
			public int frame = -1;

			/// <summary>
			/// 影響するパック名。
			/// </summary>
			public string affect;

			/// <summary>
			/// 影響する対象。
			/// </summary>
			public AffectTarget affectTarget;

			/// <summary>
			/// ヒット属性。
			/// </summary>
			public Attribute attribute;
		}

		/// <summary>
		/// モンスターアクションのパラメータ情報。
		/// </summary>
		[Serializable]
		public class ParamInfo
		{
			public ActionType actionType;
			public ActionFunc actionFunc;
			public string name;
			public string effectName;
			/// <summary>
			/// speed, timeScale and loopTimeScale default to 1 when absent from the imported row.
			/// </summary>
			public float speed = 1f;
			public int loopCount;
			public int loopCountC;
			public float timeScale = 1f;
			public float loopTimeScale = 1f;
			public int permission;
			public int startFrameA;
			public int endFrameA;
			public int startFrameB;
			public int endFrameB;
			public int startFrameC;
			public int endFrameC;
			public int startFrameD;
			public int endFrameD;
			public int weakPoint;
			public int reactionDamageRate;
			public string changeState;
			public ActionType reaction;
			public string trapAffect;
			public int shrinkRate;
			public ActionType counterAction;
			public int startPos;
			public int[] flipPosA;
			public int[] flipPosB;
			public int[] flipPosC;
			public int[] flipPosD;
			public int startDamage;
			public int[] flipDamageA;
			public int[] flipDamageB;
			public int[] flipDamageC;
			public int[] flipDamageD;
			public CondGuard condGuard;
			public string thenState;
			public ActionType thenAction;
			public int extraParam1;
			public int extraParam2;
			public int extraParam3;
			public int extraParam4;
			public int extraParam5;

			// アクションパラメータのヒット情報配列。
			public HitInfo[] hitInfos;
		}

		/// <summary>
		/// 各テーブル定義のシーケンス情報。
		/// </summary>
		[Serializable]
		public class OrderInfo
		{
			public ActionType actionType;
			public float interval;
			/// <summary>
			/// Only emptiness matters: ConvertActionOrders turns any non-empty value into a true
			/// flag.
			/// </summary>
			public string restartPoint;
		}

		/// <summary>
		/// オーダーリスト。
		/// </summary>
		[Serializable]
		public class OrderList
		{
			public string lowLevelId;
			public OrderInfo[] infos;
		}

		/// <summary>
		/// 条件情報。
		/// </summary>
		[Serializable]
		public class Condition
		{
			/// <summary>
			/// Not read from the sheet. It is computed on import as the index into the profile's
			/// orderTable.
			/// </summary>
			public int lowLevelRefId;
			public string lowLevelId;
			public float passedTime_H;	// 経過時間（加算秒）
			public float passedTime_L;	// 経過時間（加算秒）
			public int remainRate_H;
			public int remainRate_L;
			public ConditionType condition_Ps;	// 怯み
			public ConditionType condition_Dk;	// 撃破
			public ConditionType condition_Ag;	// 激昂
			public ConditionType condition_Iv;
			public ConditionType condition_St;	// 興奮
			public ConditionType condition_ST;	// 強興奮
			public ConditionType condition_Sl;	// 睡眠
			public ConditionType condition_Fl;	// 麻痺
			public ConditionType condition_Fr;	// スタン(resistFaint)
			public ConditionType condition_Bi;	// スタン中
			public ConditionType condition_Sh;	// 転倒
			public ConditionType aura_Ba;		// 餌認識
			public ConditionType aura_Dm;		// 空腹
			public ConditionType aura_Ht;		// 満腹
			public ConditionType aura_Cd;		// 耐昆虫
			public CheckType parameter_H;
			public CheckType parameter_L;
			public PlaceType place;
			public int monsterNum_H;
			public int monsterNum_L;
			public int aiBlockId;
		}

		/// <summary>
		/// 敵オプション（パラメータ）情報。
		/// </summary>
		[Serializable]
		public class MonsterOption
		{
			public int monsterId;
			public string animPrefix;
			public string baseModel;
			public string model;
			public string seName;
			/// <summary>
			/// Defaults to M, which ConvertOption writes as its name string.
			/// </summary>
			public MonsterSize size = MonsterSize.M;
			public float scale = 1f;
			public float offsetX;
			public float offsetY;
			public float offsetZ;
			public ActionType startAction;
			public string[] effectNodes;
			public string[] weakNodes;
			public int propertyFlag;
		}


		/// <summary>
		/// プロフィール。
		/// </summary>
		[Serializable]
		public class Profile
		{
			public ParamInfo[] paramInfos;
			public OrderList[] orderTable;
			public Condition[] conditions;
			public MonsterOption option;
		}

		/// <summary>
		/// プロフィール。
		/// </summary>
		[Serializable]
		public class NewProfile
		{
			public Simulation.SimJsonMonsterActionParamData[] actionParams;
			public Simulation.SimJsonMonsterActionOrderData[] actionOrders;
			public Simulation.SimJsonMonsterActionJudgeData[] actionJudges;
			public Simulation.SimJsonMonsterOptionData option;
		}

		public enum SubAction
		{
			None,

			/// <summary> 魔所がひっくり返る。 </summary>
			WeakPoint = 1,

			/// <summary> 罠。 </summary>
			Trapping = 2,

			/// <summary> 反撃。 </summary>
			Counter = 3,
		}

		public enum CheckType : byte
		{
			None,
			Check,
		}

		public enum ConditionType : byte
		{
			None,
			Active,
			Deactive,
		}

		public enum PlaceType : byte
		{
			None,
			OnGround,
		}

		public enum CondGuard
		{
			None,
			Guard,
			GuardAll,
			JustGuard,
			JustGuardAll,
		}

		public enum AllowGuard
		{
			Ok,

			/// <summary> ジャスガのみ。 </summary>
			JustGuardOnly,

			/// <summary> ガード不可。 </summary>
			Invalidate,
		}

		public enum AffectTarget
		{
			Hunter,
			HunterAll,
			Monster,
			MonsterAll,
		}

		public enum Attribute
		{
			None,
			Fire,
			Water,
			Wood,
			Light,
			Dark,
		}

		/// <summary>
		/// Values are cast to int in the Simulation data, so the numeric values must stay stable.
		/// The special actions start at 1001, and ActionFunc shares those values.
		/// </summary>
		public enum ActionType
		{
			Idle,
			Attack01,
			Attack02,
			Attack03,
			Attack04,
			Attack05,
			Attack06,
			Attack07,
			Attack08,
			Attack09,
			Attack10,
			Attack11,
			Attack12,
			Attack13,
			Attack14,
			Attack15,
			Attack16,
			Attack17,
			Attack18,
			Attack19,
			Attack20,
			Attack21,
			Attack22,
			Attack23,
			Attack24,
			Attack25,
			Attack26,
			Attack27,
			Attack28,
			Attack29,
			Attack30,
			Attack31,
			Attack32,
			Attack33,
			Attack34,
			Attack35,
			Attack36,
			Attack37,
			Attack38,
			Attack39,
			Attack40,
			Attack41,
			Attack42,
			Attack43,
			Attack44,
			Attack45,
			Attack46,
			Attack47,
			Attack48,
			Attack49,
			Attack50,
			Attack51,
			Attack52,
			Attack53,
			Attack54,
			Attack55,
			Attack56,
			Attack57,
			Attack58,
			Attack59,
			Attack60,
			Attack61,
			Attack62,
			Attack63,
			Attack64,
			Attack65,
			Attack66,
			Attack67,
			Attack68,
			Attack69,
			Attack70,
			Attack71,
			Attack72,
			Attack73,
			Attack74,
			Attack75,
			Attack76,
			Attack77,
			Attack78,
			Attack79,
			Attack80,
			Attack81,
			Attack82,
			Attack83,
			Attack84,
			Attack85,
			Attack86,
			Attack87,
			Attack88,
			Attack89,
			Attack90,
			Attack91,
			Attack92,
			Attack93,
			Attack94,
			Attack95,
			Attack96,
			Attack97,
			Attack98,
			Attack99,
			Attack100,
			Capture = 1001,
			ChildGuard = 1002,
			ThrowHunter = 1003,
			AlterAttr = 1004,
			SpawnPawn = 1005,
			ThrustThunder = 1006,
			CaptureSucker = 1007,
			SwallowHunter = 1008,
		}

		public enum ActionFunc
		{
			None,
			DownAttack,
			Capture = 1001,
			ChildGuard = 1002,
			ThrowHunter = 1003,
			AlterAttr = 1004,
			SpawnPawn = 1005,
			ThrustThunder = 1006,
			CaptureSucker = 1007,
			SwallowHunter = 1008,
		}

		/// <summary>
		/// Combined with OR on import and stored as an int in MonsterOption.propertyFlag.
		/// </summary>
		[Flags]
		public enum PropertyFlag
		{
			None = 0,
			AntiGearBurst = 1 << 0, //ゲージ発動阻止付与。 
			Article = 1 << 1,       // 物体: takes exactly 1 damage from a burst.
		}
	}
}
