/*
 * Holds monster master data: named effect packs (arrays of effect and fly indexes) and per-monster
 * trigger lists keyed by monster id, loaded as a LocalDatabase table and reached through a lazily
 * created singleton. At runtime GetEffectPack finds packs through a name-to-index dictionary
 * rebuilt by UpdateIndexDict, while GetEffectTrigger scans the trigger array by id. Editor-only
 * import methods read the first sheet of a spreadsheet-style JSON export and find tables by name
 * under "Datas". Shared private readers turn numbered columns into spec indexes or SE entries, and
 * the results replace or merge into the table returned by LocalDatabase.CreateTable. SE import
 * reads the sheet's triggers, layers them over common triggers, then merges them into the
 * monster's trigger list by motion name.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Rpg.Battle.Data
{
    /// <summary>
    /// モンスター制御用マスタデータ
    /// </summary>
    public class MonsterBaseData : LocalDatabase.Table
    {
        /// <summary>
        /// Upper bounds on the numbered columns read per row: effect1 to effect30, fly1 to fly30
        /// and queName1 to queName20. A row may stop earlier, at its first missing or empty column.
        /// </summary>
        const int maxEffectNum = 30;
        const int maxFlyNum = 30;
        const int maxSENum = 20;
        // ----------------------------------------------------
        // From Json
        // ----------------------------------------------------
        public EffectPack[]	effectPacks;
        /// <summary>
        /// One entry per monster id. The import methods replace an entry with a matching id or
        /// append a new one.
        /// </summary>
        public EffectTrigger[]	effectTriggers;

        // ----------------------------------------------------

        /// <summary>
        /// シングルトンアクセス
        /// </summary>
        private static MonsterBaseData instance;
        /// <summary>
        /// The index dictionary is built right after creation, so GetEffectPack works on first use.
        /// If effectPacks is reassigned later, UpdateIndexDict must run again, or lookups return
        /// indexes into the old order.
        /// </summary>
        public static MonsterBaseData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = LocalDatabase.CreateTable<MonsterBaseData>();
                    instance.UpdateIndexDict();
                }
                return instance;
            }
        }

        /// <summary>
        /// Maps a pack name to its position in effectPacks. If two packs share a name, the later
        /// index overwrites the earlier one.
        /// </summary>
        private Dictionary<string, int> packIndexDict = new Dictionary<string, int>();

        /// <summary>
        /// Returns null when the name is not in the dictionary. A null name makes
        /// Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public EffectPack GetEffectPack(string name)
        {
            int idx = -1;
            if (packIndexDict.TryGetValue(name, out idx))
            {
                return effectPacks[idx];
            }
            return null;
        }

        /// <summary>
        /// トリガー情報をＩＤから取得
        /// </summary>
        public EffectTrigger GetEffectTrigger(int monsterId)
        {
            // Linear search that returns the first entry whose id equals monsterId, or null if
            // none does. object.Equals boxes both ints and compares their values.
            return Array.Find(effectTriggers, (p) => {
                return object.Equals(p.id, monsterId);
            });
        }

        /// <summary>
        /// Json を読んでマスターを上書き
        /// </summary>
        /// <param name="path">ＪＳＯＮファイルバス</param>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void ImportEffectFromJson( string path )
        {
            // Replaces the whole effectPacks array of this table. effectTriggers is left as it
            // was.
            var mbData = LocalDatabase.CreateTable<MonsterBaseData>();

            // エフェクト固有情報情報
            var effectSpecData = EffectBaseData.Instance;
            // フライ固有情報情報
            var flySpecData = FlyBaseData.Instance;

            // Jsonを読み込む
            var sr = new System.IO.StreamReader(path);
            string text = sr.ReadToEnd();
            // Only the first sheet under "Sheets" is read. Pack rows come from its "monsterEffect"
            // table.
            var json = DRAROTEC.SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

            var packList = new List<EffectPack>();

            foreach (var monsterEffect in JsonUtils.FindTable(json.dictionary["Datas"], "monsterEffect").list)
            {
                // エントリ作成
                EffectPack pack = new EffectPack();

                pack.name = (string)monsterEffect["name"];

                // Effect 設定
                List<int> effectList = new List<int>();
                // Columns are read upward from 1, and the first missing or empty one ends the
                // list. For example, effect1 "a", effect2 empty and effect3 "b" yield only the
                // index for "a".
                for (int i = 1; i <= maxEffectNum; ++i)
                {
                    DRAROTEC.SysJsonData data;
                    if (!monsterEffect.dictionary.TryGetValue("effect" + i, out data))
                        break;
                    if (string.IsNullOrEmpty(data.stringValue))
                        break;

                    // Each name is turned into an index by EffectBaseData for BattlerType.Monster,
                    // so the pack stores positions, not names.
                    effectList.Add(effectSpecData.GetEffectSpecIndex(BattlerType.Monster, data.stringValue));
                }

                // Fly 設定
                List<int> flyList = new List<int>();
                for (int i = 1; i <= maxFlyNum; ++i)
                {
                    DRAROTEC.SysJsonData data;
                    if (!monsterEffect.dictionary.TryGetValue("fly" + i, out data))
                        break;
                    if (string.IsNullOrEmpty(data.stringValue))
                        break;

                    flyList.Add(flySpecData.GetFlySpecIndex(BattlerType.Monster, data.stringValue));
                }

                pack.effects = effectList.ToArray();
                pack.flies = flyList.ToArray();

                packList.Add(pack);
            }

            mbData.effectPacks = packList.ToArray();
            // Rebuilds the name lookup so it matches the order of the new array.
            mbData.UpdateIndexDict();
        }

        /// <summary>
        /// Json を読んでマスターを上書き
        /// </summary>
        /// <param name="path">ＪＳＯＮファイルバス</param>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void ImportEffectTriggerFromJson( string path )
        {
            var mbData = LocalDatabase.CreateTable<MonsterBaseData>();

            // Jsonを読み込む
            var sr = new System.IO.StreamReader(path);
            string text = sr.ReadToEnd();
            var sheet = DRAROTEC.SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

            // MetaData
            int monsterId = 0;
            {
                var table = JsonUtils.FindTable(sheet.dictionary["Datas"], "metaData");
                if (table != null && table.list.Count>0)
                {
                    // The id comes from the first row of metaData, and int.Parse throws on
                    // non-numeric text. Without a metaData table the id stays 0, and the triggers
                    // are stored under id 0.
                    monsterId = int.Parse((string)table.list[0]["id"]);
                }
            }

            // Easy トリガーノード生成
            List<Trigger> triggerList = new List<Trigger>();

            // When there is no effectTrigger table, no callback runs and triggerList stays empty.
            // An existing entry for this id is then given an empty triggers array.
            ImportEffectTrigger(JsonUtils.FindTable( sheet.dictionary["Datas"], "effectTrigger" ), 
                (json, effectList, flyList) =>
                {
                    var trigger = new Trigger(json["motionName"].stringValue);
                    // An empty list leaves effects or flies as the Trigger constructor set them.
                    if (effectList.Count > 0)
                        trigger.effects = effectList.ToArray();
                    if (flyList.Count > 0)
                        trigger.flies = flyList.ToArray();

                    triggerList.Add(trigger);
                }
            );

            if (mbData.effectTriggers == null) { mbData.effectTriggers = new EffectTrigger[0]; }
            // A matching id has its triggers array replaced outright, which also drops SE data
            // merged into it earlier. An unknown id is appended as a new entry.
            int index = Array.FindIndex( mbData.effectTriggers,(p)=>{ return p.id==monsterId; });
            if (index < 0)
            {
                // Add
                List<EffectTrigger> effectTriggerList = new List<EffectTrigger>(mbData.effectTriggers);
                effectTriggerList.Add(
					new EffectTrigger
					{
						id = monsterId,
						triggers = triggerList.ToArray()
					});
                mbData.effectTriggers = effectTriggerList.ToArray();
            }
            else
            {
                // 上書き
                mbData.effectTriggers[index].triggers = triggerList.ToArray();
            }
        }

        /// <summary>
        /// Json を読んでマスターを上書き
        /// </summary>
        /// <param name="path">ＪＳＯＮファイルバス</param>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void ImportSETriggerFromJson( string path, SETrigger[] commonTriggers, SEActionTrigger[] commonActionTriggers )
        {
            SETrigger[] triggers = null;
            SEActionTrigger[] actionTriggers = null;
            // Reads the sheet's seTrigger table into triggers. The same file is then read again
            // below for the metadata.
            GetSETriggersFromJson(path, ref triggers, ref actionTriggers);

            // Jsonを読み込む
            var sr = new System.IO.StreamReader(path);
            string text = sr.ReadToEnd();
            var json = DRAROTEC.SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

            // MetaData
            int monsterId = 0;
            string animPrefix = string.Empty;
            {
                var table = JsonUtils.FindTable(json.dictionary["Datas"], "metaData");
                if (table != null && table.list.Count>0)
                {
                    monsterId = int.Parse((string)table.list[0]["id"]);
                    animPrefix = (string)table.list[0]["animPrefix"];
                }
            }

            // SETrigger インポート
            var tmpList = new List<SETrigger>();
            int index = -1;

            // prefix が無ければ、共通モーションのみ利用する
            foreach( var trigger in commonTriggers )
            {
                // An empty animPrefix matches every common trigger; with a prefix such as "X_",
                // only the leading prefix is cut, so "X_attack" becomes "attack".
                if( trigger.motionName.StartsWith(animPrefix) )
                {
                    // The stripped copy shares the common trigger's seInfos array. A later merge
                    // assigns a new array to it and does not change the common one.
                    tmpList.Add( new SETrigger( trigger.motionName.Substring(animPrefix.Length), trigger.seInfos ) );
                }
            }

            foreach( var trigger in triggers )
            {
                // Sheet triggers that list SE entries are merged over the common entry or
                // appended.
                if( trigger.seInfos.Length > 0 )
                {
                    // Names are compared exactly, after the common names lose their prefix. For
                    // example, with prefix "X_", common "X_attack" becomes "attack", and a sheet
                    // row "attack" replaces its seInfos.
                    index = tmpList.FindIndex((p)=>{
                        return p.motionName.Equals( trigger.motionName);
                    });
                    if( index >= 0 )
                    {
                        // 既存リストに統合
                        tmpList[index].seInfos = trigger.seInfos;
                    }
                    else
                    {
                        tmpList.Add( trigger );
                    }
                }
            }

            // triggers now holds the prefix-matched common triggers, with the sheet's triggers
            // merged in or appended.
            triggers = tmpList.ToArray();

            // マスターデータに反映
            var mbData = LocalDatabase.CreateTable<MonsterBaseData>();
            if (mbData.effectTriggers == null) { mbData.effectTriggers = new EffectTrigger[0]; }
            // Looked up by the id from metaData, which is 0 when the metadata is absent.
            index = Array.FindIndex( mbData.effectTriggers,(p)=>{ return p.id==monsterId; });
            if (index < 0)
            {
                // データがなければ新しく追加
                EffectTrigger effectTrigger = new EffectTrigger();
                effectTrigger.id = monsterId;
                // A new entry starts with null triggers, so MergeTriggerData builds its list
                // purely from the SE triggers.
                MergeTriggerData(effectTrigger, triggers, actionTriggers);

                List<EffectTrigger> effectTriggerList = new List<EffectTrigger>(mbData.effectTriggers);
                effectTriggerList.Add(effectTrigger);
                mbData.effectTriggers = effectTriggerList.ToArray();
            }
            else
            {
                // 上書き
                MergeTriggerData(mbData.effectTriggers[index], triggers, actionTriggers);
            }
        }

        /// <summary>
        /// Json から取得
        /// </summary>
        /// <param name="path">ＪＳＯＮファイルバス</param>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void GetSETriggersFromJson(string path, ref SETrigger[] triggers, ref SEActionTrigger[] actionTriggers )
        {
            // Jsonを読み込む
            var sr = new System.IO.StreamReader(path);
            string text = sr.ReadToEnd();
            var sheet = DRAROTEC.SysJsonData.CreateFromJsonText(text).dictionary["Sheets"].list[0];

            // SETrigger インポート
            List<SETrigger> triggerList = new List<SETrigger>();
            ImportSETrigger( JsonUtils.FindTable( sheet.dictionary["Datas"], "seTrigger" ),
                ( json, infoList ) =>
                {
                    // Each row becomes one trigger, even when infoList is empty. The caller's
                    // seInfos.Length check later skips such rows.
                    var trigger = new SETrigger( json["motionName"].stringValue );
                    trigger.seInfos = infoList.ToArray();

                    triggerList.Add( trigger );
                } );

            // 取得
            triggers = triggerList.ToArray();
        }

        /// <summary>
        /// SETrigger Merge
        /// </summary>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void MergeTriggerData( EffectTrigger effectTrigger, SETrigger[] seTriggers, SEActionTrigger[] seActionTriggers )
        {
            // Existing triggers are copied into a list so new motions can be appended. A matching
            // motion keeps its Trigger object, effects and flies, and only seInfos is replaced.
            // For example, existing "attack" with effects plus SE rows "attack" and "damage" gives
            // "attack" with effects and new sounds, and a new "damage" with sounds only.
            List<Trigger> triggerList
                = effectTrigger.triggers != null ? 
                new List<Trigger>( effectTrigger.triggers ) : new List<Trigger>();

            {
                foreach( var seTrigger in seTriggers )
                {
                    int index = triggerList.FindIndex( ( p ) => {
                        return p.motionName.Equals( seTrigger.motionName );
                    } );
                    if( index < 0 )
                    {
                        triggerList.Add( new Trigger( seTrigger.motionName, seTrigger.seInfos ) );
                    }
                    else
                    {
                        triggerList[index].seInfos = seTrigger.seInfos;
                    }
                }
            }

            // A new array is assigned even when nothing was added, so the caller's entry always
            // ends up with a non-null triggers array.
            effectTrigger.triggers = triggerList.ToArray();
        }

        // -------------------------------------------------------------------------------------

        // パック名とインデックスのディクショナリを作成
        private void UpdateIndexDict()
        {
            // When effectPacks is null, the dictionary is kept unchanged.
            if (effectPacks != null)
            {
                // Cleared first so names of packs that were removed stop resolving.
                packIndexDict.Clear();
                for (int i = 0; i < effectPacks.Length; i++)
                {
                    EffectPack pack = effectPacks[i];
                    packIndexDict[pack.name] = i;
                }
            }
        }

        // Trigger json インポート
        private static void ImportEffectTrigger( DRAROTEC.SysJsonData jsonList, System.Action<DRAROTEC.SysJsonData, List<int>, List<int>> action )
        {
            // A null table produces no callbacks.
            if( jsonList == null ) { return; }

            var effectBaseData = EffectBaseData.Instance;
            var flyBaseData = FlyBaseData.Instance;

            // The action runs once per row with that row and its resolved index lists, so the
            // caller decides what to build from them.
            foreach( var json in jsonList.list )
            {
                // effect設定
                List<int> effectList = new List<int>();
                // Same column rules as the pack import: numbered from 1, ending at the first
                // missing or empty effect or fly column.
                for( int i = 1; i <= maxEffectNum; ++i ) {
                    DRAROTEC.SysJsonData data;
                    if( !json.dictionary.TryGetValue( "effect" + i, out data ) ) { break; }
                    if( string.IsNullOrEmpty( data.stringValue ) ) { break; }

                    effectList.Add( effectBaseData.GetEffectSpecIndex( BattlerType.Monster, data.stringValue ) );
                }

                // Fly 設定
                List<int> flyList = new List<int>();
                for( int i = 1; i <= maxFlyNum; ++i ) {
                    DRAROTEC.SysJsonData data;
                    if( !json.dictionary.TryGetValue( "fly" + i, out data ) ) { break; }
                    if( string.IsNullOrEmpty( data.stringValue ) ) { break; }

                    flyList.Add( flyBaseData.GetFlySpecIndex( BattlerType.Monster, data.stringValue ) );
                }

                // 外部処理実行
                action.Invoke( json, effectList, flyList );
            }
        }

        // SETrigger インポート
        private static void ImportSETrigger( DRAROTEC.SysJsonData jsonList, System.Action<DRAROTEC.SysJsonData, List<SEInfo>> action )
        {
            if( jsonList == null ) { return; }

            foreach( var json in jsonList.list ) {
                // SE 設定
                List<SEInfo> list = new List<SEInfo>();
                // Reads queNameN and frameN pairs. An empty or missing queName ends the row's
                // list.
                for( int i = 1; i <= maxSENum; ++i ) {
                    DRAROTEC.SysJsonData data;
                    if( !json.dictionary.TryGetValue( "queName" + i, out data ) ) { break; }
                    if( string.IsNullOrEmpty( data.stringValue ) ) { break; }

                    // SEキュー名
                    string queName = data.stringValue;

                    // フレーム
                    int frame = json.dictionary.TryGetValue( "frame" + i, out data ) ? data.intValue : 0;

                    // リストに加える
                    list.Add( new SEInfo() { queName = queName, frame = frame } );
                }

                // 外部処理実行
                action.Invoke( json, list );
            }
        }
    }
}
