/*
 * Builds and serves the hunter-side effect tables: named effect packs, gear burst packs, and
 * per-weapon lists of motion triggers that carry effect, fly and SE data. The editor-only
 * importers read the first sheet of an exported JSON file and turn effect and fly names into spec
 * indices through EffectBaseData and FlyBaseData, so those tables must be loaded first. They then
 * write into the table returned by LocalDatabase.CreateTable. Pack lookups go through
 * name-to-index dictionaries that only UpdateIndexDict fills. Trigger lookups scan effectTriggers
 * by weapon id. For one weapon, ImportEffectTriggerFromJson replaces that weapon's whole trigger
 * array, so SE data must be merged in after it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.Data {
/// <summary>
/// ハンター(マルチ側)専用のベースデータ
/// </summary>
public class HunterBaseData : LocalDatabase.Table {

	/// <summary>
	/// These caps limit how many numbered columns are read per row: effect1 to effect30, fly1 to
	/// fly30, queName1 to queName20; any further columns are never read.
	/// </summary>
	private const int maxEffectNum = 30; //エフェクト最大登録数
	private const int maxFlyNum = 30; //ビジュアル最大登録数
	private const int maxSENum = 20; //SE最大登録数

	private static HunterBaseData instance;

	/// <summary>
	/// The name lookups are built only here, on first access, so GetEffectPack and GetGearBurstPack
	/// see whatever the arrays held at that moment unless UpdateIndexDict runs again on this same
	/// object.
	/// </summary>
	public static HunterBaseData Instance {
		get {
			if (instance == null) {
				instance = LocalDatabase.CreateTable<HunterBaseData>();
				instance.UpdateIndexDict();
			}
			return instance;
		}
	}


	//エフェクト関連のデータ

	public EffectPack[] effectPacks;
	public EffectTrigger[] effectTriggers;

	//ギアバーストエフェクト関連
	public GearBurstPack[] gearburstPacks;
	
	//エフェクトパック情報取得用のindexDict
	private Dictionary<string, int> packIndexDict = new Dictionary<string, int>();
	//ギアバーストパック情報取得用のindexDict
	private Dictionary<string, int> gearburstIndexDict = new Dictionary<string, int>();


	/// <summary>
	/// エフェクトパック情報を取得する
	/// </summary>
	public EffectPack GetEffectPack(string name) {
		// Dictionary lookup instead of a scan; an unknown name gives null rather than throwing.
		int index = -1;
		if (this.packIndexDict.TryGetValue(name, out index)) {
			return this.effectPacks[index];
		}
		return null;
	}

	/// <summary>
	/// ギアバーストパック情報を取得する
	/// </summary>
	public GearBurstPack GetGearBurstPack(string name) {
		// Same name lookup as GetEffectPack, against gearburstIndexDict and gearburstPacks.
		int index = -1;
		if (this.gearburstIndexDict.TryGetValue(name, out index)) {
			return this.gearburstPacks[index];
		}
		return null;
	}


	/// <summary>
	/// 武器IDから発動モーションを取得する
	/// </summary>
	public EffectTrigger GetEffectTrigger(int weaponId) {
		// Linear scan that returns the first entry whose id equals weaponId, or the type's default
		// when none matches; object.Equals compares the boxed values, not references.
		EffectTrigger trigger = Array.Find<EffectTrigger>(this.effectTriggers,
			(EffectTrigger p) => { return object.Equals(p.id, weaponId); } );
		return trigger;
	}


	/// <summary>
	/// Jsonファイルからインポートする:エフェクトパック情報
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public static void ImportEffectFromJson(string path) {
		//出力先
		HunterBaseData db = LocalDatabase.CreateTable<HunterBaseData>();
		// Effect and fly names in the sheet become spec indices through these tables, so they must
		// already hold the hunter specs the sheet refers to.
		EffectBaseData baseData = EffectBaseData.Instance;
		FlyBaseData flyData = FlyBaseData.Instance;

		//jsonの読み込み
		StreamReader sr = new System.IO.StreamReader(path);
		string text = sr.ReadToEnd();
		// Only the first sheet is used; its "Datas" node holds the named tables found below.
		SysJsonData root = SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

		//ハンターエフェクトのテーブル取得
		List<EffectPack> packs = new List<EffectPack>();
		SysJsonData hunterEffectTable = JsonUtils.FindTable(root.dictionary["Datas"], "hunterEffect");
		foreach (SysJsonData jsonData in hunterEffectTable.list) {
			//エフェクトパック情報
			EffectPack pack = new EffectPack();
			pack.name = (string)jsonData["name"];

			//エフェクト関連
			List<int> effectList = new List<int>();
			// Columns are read in order and reading stops at the first missing or empty one, so
			// effect1="a", effect2="", effect3="b" stores one index and ignores "b".
			for (int n = 1; n <= maxEffectNum; ++n) {
				SysJsonData element;
				if (!jsonData.dictionary.TryGetValue("effect"+n, out element)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(element.stringValue)) {
					break; //途中で間が空いてたら終了
				}
				effectList.Add(baseData.GetEffectSpecIndex(BattlerType.Hunter, element.stringValue));
			}

			//ビジュアル関連
			List<int> flyList = new List<int>();
			for (int n = 1; n <= maxFlyNum; ++n) {
				SysJsonData element;
				if (!jsonData.dictionary.TryGetValue("fly"+n, out element)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(element.stringValue)) {
					break; //途中で間が空いてたら終了
				}
				flyList.Add(flyData.GetFlySpecIndex(BattlerType.Hunter, element.stringValue));
			}

			//取得したエフェクト・ビジュアルの登録
			pack.effects = effectList.ToArray();
			pack.flies = flyList.ToArray();

			packs.Add(pack);
		}

		//出力先への登録
		db.effectPacks = packs.ToArray();
		db.UpdateIndexDict(); //更新する
	}


	/// <summary>
	/// Imports one weapon's per-motion effect and fly triggers and files them under that weapon's
	/// id in effectTriggers.
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public static void ImportEffectTriggerFromJson(string path) {
		//出力先
		HunterBaseData db = LocalDatabase.CreateTable<HunterBaseData>();

		//jsonの読み込み
		StreamReader sr = new System.IO.StreamReader(path);
		string text = sr.ReadToEnd();
		SysJsonData root = SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

		//メタ情報の取得(失敗したら0)
		int weaponId = 0;
		SysJsonData metaTable = JsonUtils.FindTable(root.dictionary["Datas"], "metaData");
		if (metaTable != null && metaTable.list.Count > 0) {
			// With no metaData table or no rows, the triggers are filed under id 0; int.Parse
			// throws if the id text is not a number.
			weaponId = int.Parse((string)metaTable.list[0]["id"]);
		}


		//エフェクト発動情報の登録
		List<Trigger> triggerList = new List<Trigger>();
		ImportEffectTrigger(JsonUtils.FindTable(root.dictionary["Datas"], "effectTrigger"),
			(SysJsonData json, List<int> effectList, List<int> flyList) => {
			//情報の構築
			Trigger trigger = new Trigger(json["motionName"].stringValue, null);
			if (effectList.Count > 0) {
				trigger.effects = effectList.ToArray();
			}
			if (flyList.Count > 0) {
				trigger.flies = flyList.ToArray();
			}
			triggerList.Add(trigger);
		} );

		//出力先への登録
		if (db.effectTriggers == null) {
			db.effectTriggers = new EffectTrigger[0];
		}
		int index = Array.FindIndex<EffectTrigger>(db.effectTriggers,
			(EffectTrigger p) => { return p.id == weaponId; } );
		// An existing entry for the weapon has its whole triggers array replaced, which drops SE
		// data merged in earlier, so SE import for that weapon has to follow this call.
		if (index < 0) {
			List<EffectTrigger> list = new List<EffectTrigger>(db.effectTriggers);
			list.Add(new EffectTrigger {	id = weaponId, 
											triggers = triggerList.ToArray() } );
			db.effectTriggers = list.ToArray();
		}
		else {
			db.effectTriggers[index].triggers = triggerList.ToArray();
		}
	}


	/// <summary>
	/// Jsonファイルからインポートする:SE発動情報
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public static void ImportSETriggerFromJson(string path,
											   SETrigger[] commonTriggers,
											   SEActionTrigger[] commonActionTriggers) {
		SETrigger[] structTriggers = null;
		SEActionTrigger[] structActionTriggers = null;
		// Fills structTriggers from this file's seTrigger table; these rows override the common
		// triggers below.
		GetSETriggersFromJson(path, ref structTriggers, ref structActionTriggers);
		//jsonの読み込み
		StreamReader sr = new System.IO.StreamReader(path);
		string text = sr.ReadToEnd();
		SysJsonData root = SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

		//メタ情報の取得(失敗したら0)
		int weaponId = 0;
		string animPrefix = string.Empty;
		SysJsonData metaTable = JsonUtils.FindTable(root.dictionary["Datas"], "metaData");
		// Without metaData, weaponId is 0 and animPrefix is empty, so StartsWith matches and every
		// common trigger is copied unchanged.
		if (metaTable != null && metaTable.list.Count > 0) {
			weaponId = int.Parse((string)metaTable.list[0]["id"]);
			animPrefix = (string)metaTable.list[0]["animPrefix"];
		}

		//SE発動情報の退避と登録
		int count = -1;
		List<SETrigger> map = new List<SETrigger>();

		//共通情報を名称を変えた上で登録する
		foreach (SETrigger v in commonTriggers) {
			// Common triggers for this weapon are chosen by prefix and renamed, e.g. prefix "sw_"
			// turns "sw_attack" into "attack", to match this file's motion names.
			if (v.motionName.StartsWith(animPrefix)) {
				map.Add(new SETrigger(v.motionName.Substring(animPrefix.Length), v.seInfos));
			}
		}

		//start.csvから上書きしたい情報を取得する
		foreach (SETrigger trigger in structTriggers) {
			// Rows with at least one SE replace the seInfos of the same-named entry or are
			// appended; rows with no SE leave a common entry as it is.
			if (trigger.seInfos.Length > 0) {
				count = map.FindIndex((SETrigger p) => { return p.motionName.Equals(trigger.motionName); } );
				if (count >= 0) {
					map[count].seInfos = trigger.seInfos;
				}
				else {
					map.Add(trigger);
				}
			}
		}

		//登録の決定
		structTriggers = map.ToArray();

		//出力先
		HunterBaseData db = LocalDatabase.CreateTable<HunterBaseData>();
		if (db.effectTriggers == null) {
			db.effectTriggers = new EffectTrigger[0];
		}
		// Finds the entry for this weapon, if any; a new entry gets its triggers only from the SE
		// data.
		int index = Array.FindIndex<EffectTrigger>(db.effectTriggers,
			(EffectTrigger p) => { return p.id == weaponId; } );

		// An existing entry for this weapon id has the SE triggers merged into it.
		if (index < 0) {
			EffectTrigger effectTrigger = new EffectTrigger { id = weaponId };
			MergeTriggerData(effectTrigger, structTriggers, structActionTriggers);
			//出力先への登録
			List<EffectTrigger> list = new List<EffectTrigger>(db.effectTriggers);
			list.Add(effectTrigger);
			db.effectTriggers = list.ToArray();
		}
		else {
			MergeTriggerData(db.effectTriggers[index], structTriggers, structActionTriggers);
		}
	}


	[Conditional("UNITY_EDITOR")]
	public static void GetSETriggersFromJson(string path,
											   ref SETrigger[] triggers,
											   ref SEActionTrigger[] actionTriggers) {
		//jsonの読み込み
		StreamReader sr = new System.IO.StreamReader(path);
		string text = sr.ReadToEnd();
		SysJsonData root = SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

		List<SETrigger> triggerList = new List<SETrigger>();
		ImportSETrigger(JsonUtils.FindTable(root.dictionary["Datas"], "seTrigger"),
			(SysJsonData json, List<SEInfo> infoList) => {
			//情報の構築
			SETrigger trigger = new SETrigger(json["motionName"].stringValue, null);
			trigger.seInfos = infoList.ToArray();
			triggerList.Add(trigger);
		} );
		triggers = triggerList.ToArray();
	}


	/// <summary>
	/// Merges SE triggers into one EffectTrigger by motion name. A matching Trigger keeps its
	/// effects and flies and takes the new seInfos. An unmatched name is appended with SE data
	/// only. The triggers field is then replaced by the new array.
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public static void MergeTriggerData(EffectTrigger	effectTrigger,
										SETrigger[]		seTriggers,
										SEActionTrigger[] seActionTriggers) {
		//SEトリガー情報のみの登録
		List<Trigger> list = effectTrigger.triggers != null ? new List<Trigger>(effectTrigger.triggers) : new List<Trigger>();
		foreach (SETrigger trigger in seTriggers) {
			int index  = list.FindIndex((Trigger p) => { return p.motionName.Equals(trigger.motionName); } );
			if (index < 0) {
				list.Add(new Trigger(trigger.motionName, trigger.seInfos));
			}
			else {
				list[index].seInfos = trigger.seInfos;
			}
		}
		effectTrigger.triggers = list.ToArray();
	}


	/// <summary>
	/// Jsonファイルからインポートする:ギアバーストエフェクト情報
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public static void ImportGearBurstFromJson(string path) {

		//出力先
		HunterBaseData db = LocalDatabase.CreateTable<HunterBaseData>();
		EffectBaseData baseData = EffectBaseData.Instance;
		FlyBaseData flyData = FlyBaseData.Instance;

		//jsonの読み込み
		StreamReader sr = new System.IO.StreamReader(path);
		string text = sr.ReadToEnd();
		SysJsonData root = SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

		//ギアバーストエフェクトのテーブル取得
		List<GearBurstPack> packs = new List<GearBurstPack>();
		SysJsonData hunterEffectTable = JsonUtils.FindTable(root.dictionary["Datas"], "gearburstEffect");
		foreach (SysJsonData jsonData in hunterEffectTable.list) {
			//エフェクトパック情報
			GearBurstPack pack = new GearBurstPack();
			pack.name = (string)jsonData["name"];

			//エフェクト関連
			List<int> effectList = new List<int>();
			for (int n = 1; n <= maxEffectNum; ++n) {
				SysJsonData element;
				if (!jsonData.dictionary.TryGetValue("effect"+n, out element)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(element.stringValue)) {
					break; //途中で間が空いてたら終了
				}
				effectList.Add(baseData.GetEffectSpecIndex(BattlerType.Hunter, element.stringValue));
			}

			//ビジュアル関連
			List<int> flyList = new List<int>();
			for (int n = 1; n <= maxFlyNum; ++n) {
				SysJsonData element;
				if (!jsonData.dictionary.TryGetValue("fly"+n, out element)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(element.stringValue)) {
					break; //途中で間が空いてたら終了
				}
				flyList.Add(flyData.GetFlySpecIndex(BattlerType.Hunter, element.stringValue));
			}

			//se関連
			List<SEInfo> seInfoList = new List<SEInfo>();
			// queNameN is required and frameN is optional, defaulting to 0; e.g. queName1="x" with
			// no frame1 gives one SEInfo at frame 0.
			for (int n = 1; n <= maxSENum; ++n) {
				SysJsonData element;
				if (!jsonData.dictionary.TryGetValue("queName"+n, out element)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(element.stringValue)) {
					break; //途中で間が空いてたら終了
				}

				string queName = element.stringValue;
				int frame = 0;
				if (jsonData.dictionary.TryGetValue("frame"+n, out element)) {
					frame = element.intValue;
				}
				seInfoList.Add(new SEInfo() {
					queName = queName,
					frame = frame
				});

			}

			//取得したエフェクト・ビジュアルの登録
			pack.effects = effectList.ToArray();
			pack.flies = flyList.ToArray();
			pack.seInfos = seInfoList.ToArray();

			packs.Add(pack);
		}

		//出力先への登録
		db.gearburstPacks = packs.ToArray();
		db.UpdateIndexDict(); //更新する
	}


	/// <summary>
	/// Rebuilds both lookups from the current arrays. A null array leaves its dictionary untouched.
	/// A name listed twice maps to its later index.
	/// </summary>
	private void UpdateIndexDict() {
		if (effectPacks != null) {
			this.packIndexDict.Clear();
			for (int i=0; i<this.effectPacks.Length; ++i) {
				EffectPack spec = this.effectPacks[i];
				this.packIndexDict[spec.name] = i;
			}
		}
		if (gearburstPacks != null) {
			this.gearburstIndexDict.Clear();
			for (int i=0; i<this.gearburstPacks.Length; ++i) {
				GearBurstPack spec = this.gearburstPacks[i];
				this.gearburstIndexDict[spec.name] = i;
			}
		}
	}


	/// <summary>
	/// 内部処理用のエフェクト発動情報のインポート
	/// </summary>
	private static void ImportEffectTrigger(SysJsonData jsonList, Action<SysJsonData, List<int>, List<int>> action) {
		// A missing table means the callback never runs, so the caller stores an empty trigger
		// array.
		if (jsonList == null) {
			return;
		}

		EffectBaseData baseData = EffectBaseData.Instance;
		FlyBaseData flyData = FlyBaseData.Instance;

		//canel, hitの検索
		foreach (SysJsonData jsonData in jsonList.list) {
			List<int> effectList = new List<int>();
			for (int n = 1; n <= maxEffectNum; ++n) {
				SysJsonData element;
				if (!jsonData.dictionary.TryGetValue("effect"+n, out element)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(element.stringValue)) {
					break; //途中で間が空いてたら終了
				}
				effectList.Add(baseData.GetEffectSpecIndex(BattlerType.Hunter, element.stringValue));
			}

			List<int> flyList = new List<int>();
			for (int n = 1; n <= maxFlyNum; ++n) {
				SysJsonData element;
				if (!jsonData.dictionary.TryGetValue("fly"+n, out element)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(element.stringValue)) {
					break; //途中で間が空いてたら終了
				}
				flyList.Add(flyData.GetFlySpecIndex(BattlerType.Hunter, element.stringValue));
			}
			//アクション実行
			action.Invoke(jsonData, effectList, flyList);
		}
	}


	/// <summary>
	/// 内部処理用のSE発動情報のインポート
	/// </summary>
	private static void ImportSETrigger(SysJsonData jsonList, Action<SysJsonData, List<SEInfo>> action) {
		// A missing table means no callback, so GetSETriggersFromJson yields an empty array.
		if (jsonList == null) {
			return;
		}

		//canel, hitの検索
		foreach (SysJsonData jsonData in jsonList.list) {
			List<SEInfo> infoList = new List<SEInfo>();
			for (int n = 1; n <= maxSENum; ++n) {
				SysJsonData element;
				if (!jsonData.dictionary.TryGetValue("queName"+n, out element)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(element.stringValue)) {
					break; //途中で間が空いてたら終了
				}

				string queName = element.stringValue;
				int frame = 0;
				if (jsonData.dictionary.TryGetValue("frame"+n, out element)) {
					frame = element.intValue;
				}

				infoList.Add(new SEInfo() {
					queName = queName,
					frame = frame
				});
			}
			//アクション実行
			action.Invoke(jsonData, infoList);
		}
	}
}

} //namespace Rpg.Battle.Data
