/*
 * Holds hunter profiles, each pairing attack and combo data with option values, and returns them
 * by weapon id at run time. The editor-only importer reads every sheet of an exported JSON file
 * and builds one profile per sheet. It keeps existing profiles and replaces any profile whose
 * weapon id matches a new one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.Data {
/// <summary>
/// ハンターのバトルデータ
/// </summary>
public class HunterData : LocalDatabase.Table {

	private const int maxHitInfoNum = 10; //ヒット情報最大登録数
	private const int maxEffectNodeNum = 30; //エフェクトノード最大登録数
	
	private static HunterData instance;

	public static HunterData Instance {
		get {
			if (instance == null) {
				instance = LocalDatabase.CreateTable<HunterData>();
			}
			return instance;
		}
	}

	public HunterData() {}

	/// <summary>
	/// HunterDataのプロフィール
	/// </summary>
	[System.Serializable]
	public class Profile {
		public BiAttackData biAttack;
		public HunterOption option;
	}

	public Profile[] profiles;

	/// <summary>
	/// ハンターのプロフィールを取得する
	/// </summary>
	public Profile GetProfile(int weaponId) {
		// Returns the first profile whose option.weaponId matches. An unknown id falls back to the
		// first profile, which is why the array must not be empty.
		SysDebug.Assert(profiles.Length > 0);

		Profile result = Array.Find<Profile>(profiles, (Profile p) => { return p.option.weaponId == weaponId; } );
		return (result != null) ? result : profiles[0];
	}


	/// <summary>
	/// Jsonファイルからインポートする
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public static void ImportProfileFromJson(string path) {
		// A missing file returns early and leaves the stored profiles unchanged.
		if (!File.Exists(path)) {
			return;
		}

		//出力先
		HunterData db = LocalDatabase.CreateTable<HunterData>();

		//jsonの読み込み
		StreamReader sr = new System.IO.StreamReader(path);
		string text = sr.ReadToEnd();
		// Unlike the other importers, this takes the whole sheet list, so each sheet yields one
		// profile.
		SysJsonData root = SysJsonData.CreateFromJsonText(text).dictionary["Sheets"];
		
		//既存データを退避
		List<Profile> profileList = db.profiles != null
			? new List<Profile>(db.profiles)
			: new List<Profile>();

		foreach(SysJsonData element in root.list) {
			//各テーブル取得
			SysJsonData datas = element.dictionary["Datas"];

			//biAttack
			List<BiAttackData.ParamInfo> paramInfoList = new List<BiAttackData.ParamInfo>();
			foreach (SysJsonData table in JsonUtils.FindTable(datas, "biAttackBase").list) {
				BiAttackData.ParamInfo paramInfo = JsonUtils.Import<BiAttackData.ParamInfo>(table);

				//出力先
				List<BiAttackData.HitInfo> hitInfoList = new List<BiAttackData.HitInfo>();

				//frame1, frame2...frameN(最大数は定数で定義しておく)があったら追加
				for (int n = 1; n <= maxHitInfoNum; ++n) {
					SysJsonData elem;
					if (!table.dictionary.TryGetValue("frame" + n, out elem)) {
						break; //数が不足してもエラーにしない方針
					}
					// A value of -999 ends the frame list in the same way a missing column does.
					if (elem.intValue == -999) {
						break;
					}
					BiAttackData.HitInfo info = new BiAttackData.HitInfo();
					info.frame = elem.intValue;
					hitInfoList.Add(info);
				}
				SysJsonData obj;
				// hitFrame
				int[] info_frames = null;
				if (table.dictionary.TryGetValue("hitFrame", out obj))
				{
					info_frames = JsonUtils.Import<int[]>(obj);
				}
				if(info_frames != null)
				{
					// hitFrame only extends the list past the frameN entries; e.g. two frameN
					// values and a four-element hitFrame add hitFrame[2] and hitFrame[3].
					for (int index = hitInfoList.Count; index < info_frames.Length; index++)
					{
						BiAttackData.HitInfo info = new BiAttackData.HitInfo();
						info.frame = info_frames[index];
						hitInfoList.Add(info);
					}
				}

				//rate1以上
				for (int i = 0; i < hitInfoList.Count; i++) {
					if( table.dictionary.TryGetValue ("rate"+(i+1), out obj))
					{
						hitInfoList[i].rate = obj.intValue;
					}
					if( table.dictionary.TryGetValue("shrinkRate"+(i+1), out obj))
					{
						hitInfoList[i].shrinkRate = obj.intValue;
					}
					if( table.dictionary.TryGetValue("downRate"+(i+1), out obj))
					{
						hitInfoList[i].downRate = obj.intValue;
					}
				}

				//HitInfoの登録
				paramInfo.hitInfos = hitInfoList.ToArray();

				//ParamInfoの登録
				paramInfoList.Add(paramInfo);
			}
			
			//出力先
			BiAttackData.ParamInfo[] bapInfo = paramInfoList.ToArray();

			//プロフィール情報の取得・登録
			SysJsonData profile = JsonUtils.FindTable(datas, "hunterProfile").list[0];
			Profile profileInfo = new Profile();
			profileInfo.biAttack = new BiAttackData(
				bapInfo,
				JsonUtils.Import<BiAttackData.OptionInfo[]>(JsonUtils.FindTable(datas, "biAttackCombo")),
				JsonUtils.Import<BiAttackData.TimingInfo[]>(JsonUtils.FindTable(datas, "biAttackSpTiming")),
				new BiAttackData.ComboInfo[][] {
					JsonUtils.Import<BiAttackData.ComboInfo[]>(JsonUtils.FindTable(datas, "biAttackNormal")),
					JsonUtils.Import<BiAttackData.ComboInfo[]>(JsonUtils.FindTable(datas, "biAttackSpecial")),
					JsonUtils.Import<BiAttackData.ComboInfo[]>(JsonUtils.FindTable(datas, "biAttackSpecial1")),
					JsonUtils.Import<BiAttackData.ComboInfo[]>(JsonUtils.FindTable(datas, "biAttackSpecial2")),
				} );
			profileInfo.option = JsonUtils.Import<HunterOption>(profile);

			//エフェクトノードの登録
			List<string> effectNodeList = new List<string>();
			for (int n = 1; n <= maxEffectNodeNum; ++n) {
				SysJsonData elem;
				if (!profile.dictionary.TryGetValue("effectNode"+n, out elem)) {
					break; //数が不足でもエラーにしない
				}
				if (string.IsNullOrEmpty(elem.stringValue)) {
					break; //途中で間が空いてたら終了
				}
				effectNodeList.Add(elem.stringValue);
			}

			//プロフィール取得
			profileInfo.option.effectNodes = effectNodeList.ToArray();

			//出力先への登録
			int profileIndex = profileList.FindIndex((Profile p) => { return p.option.weaponId == profileInfo.option.weaponId; } );
			if (profileIndex < 0) {
				profileList.Add(profileInfo);
			}
			else {
				profileList[profileIndex] = profileInfo;
			}
		}
		
		//最終結果の出力
		db.profiles = profileList.ToArray();
	}
}


/// <summary>
/// ハンター用のオプション値
/// </summary>
[System.Serializable]
public class HunterOption {

	public int					weaponId;			//武器ID
	public BattleWeapon			weaponType;			//攻撃タイプ
	public DefenceType			defenceType;		//防御タイプ
	public string				animPrefix;			//アニメプレフィクス
	public string				baseModel;			//空モデル
	public string				defaultWeapon;		//武器デフォルトモデル
	public int					revise;				//エフェクトのリバイス回数
	public string[]				effectNodes = new string[0];	//エフェクトノード情報

}

} //namespace Rpg.Battle.Data
