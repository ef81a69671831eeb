/*
 * Converts one battle monster record between JSON and SimJsonBattleMonsterData in both directions.
 * Deserialize parses text into a SysJsonData tree and passes it to DeserializeJsonData. That
 * method takes out one key at a time, checks it with SysJsonUtil.Verify and copies it into a new
 * object, sending list elements and the option object to their own serializers. Serialize goes the
 * other way through SerializeJsonData, which builds a dictionary by widening each int to long and
 * collecting the nested records. No state is kept between calls, and the one ordering rule is that
 * the leftover-key check runs after every field has been picked out.
 */
namespace Simulation
{
    /// <summary>
    /// Has only static methods and no fields, so separate calls share no state.
    /// </summary>
    public class SimJsonBattleMonsterDataSerializer
    {
        /// <summary>
        /// Parses JSON text and fills a SimJsonBattleMonsterData from it. Each field is checked by
        /// DRAROTEC.SysJsonUtil.Verify before it is read.
        /// </summary>
        public static SimJsonBattleMonsterData Deserialize( string __jsonText )
        {
            // How malformed text is handled is left to CreateFromJsonText; no field is read until
            // the tree exists.
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
            // DeserializeJsonData is public as well, so nested readers such as
            // SimJsonBattleMonsterSetSerializer call it directly with a node they have already
            // parsed, skipping this text step.
            return DeserializeJsonData( jsonData );
        }
        
        /// <summary>
        /// Turns the data back into JSON text. Every array field is walked with foreach, so a null
        /// array throws NullReferenceException instead of writing an empty list.
        /// </summary>
        public static string Serialize( SimJsonBattleMonsterData __data )
        {
            // The whole tree is built before any text is rendered, so an exception from a null
            // array in SerializeJsonData comes before any output is produced.
            DRAROTEC.SysJsonData jsonData = SerializeJsonData( __data );
            return jsonData.ToString( true, true );
        }
        
        /// <summary>
        /// Every field is handled the same way: pick out the key, verify its JSON type and whether
        /// it must be present, and copy it only if the check passes. A field that fails the check
        /// keeps the value the constructor gave it.
        /// </summary>
        public static SimJsonBattleMonsterData DeserializeJsonData( DRAROTEC.SysJsonData __jsonData )
        {
            // Created before any key is read, so every block below writes into this one instance.
            // It is returned even when some checks fail, which means this method never returns
            // null unless something throws.
            SimJsonBattleMonsterData data = new SimJsonBattleMonsterData();
            
            {
                // Each field gets its own brace block so the local name jsonData can be reused.
                // Verify takes it by ref, so it may replace the node before the value is read.
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "monsterId" );
                // The range passed here is double.MinValue to double.MaxValue, so no numeric limit
                // is applied. The narrowing to int below is unchecked, so a value outside int
                // range wraps: 4294967297 becomes 1.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.monsterId", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.monsterId = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "level" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.level", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    // level and every later int field use the same unchecked narrowing as
                    // monsterId: 3000000000 minus 4294967296 gives -1294967296, which is the value
                    // stored.
                    data.level = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "hp" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.hp", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.hp = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "power" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.power", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.power = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defence" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defence", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defence = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "parts" );
                // The array is sized from the JSON list, so an empty list gives a zero-length
                // array rather than null.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.parts", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) )
                {
                    // Elements are stored at the same index they have in the JSON list, so the
                    // order of parts survives a round trip.
                    data.parts = new SimJsonBattleMonsterPartsData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        // Each element goes to SimJsonBattleMonsterPartsDataSerializer, which
                        // expects partsType, defenceTrust, defenceCut, defenceBlow and
                        // defenceArrow as required longs and runs its own leftover-key check, so
                        // an extra key inside one part is reported at that level.
                        data.parts[i] = SimJsonBattleMonsterPartsDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defencePoison" );
                // From here through critical, seventeen more required int fields follow the same
                // pattern as the first five, giving twenty-two required ints in all.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defencePoison", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defencePoison = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceDarkness" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceDarkness", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceDarkness = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceProvoke" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceProvoke", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceProvoke = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceWeak" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceWeak", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceWeak = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceSilence" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceSilence", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceSilence = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceKnockout" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceKnockout", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceKnockout = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceAgony" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceAgony", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceAgony = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceSleep" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceSleep", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceSleep = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceFrame" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceFrame", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceFrame = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceFreeze" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceFreeze", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceFreeze = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceSpell" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceSpell", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceSpell = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceShock" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceShock", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceShock = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "flinches" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.flinches", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.flinches = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "angry" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.angry", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.angry = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "attackAngry" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.attackAngry", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.attackAngry = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "defenceAngry" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.defenceAngry", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.defenceAngry = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "critical" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.critical", ref jsonData, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue ) )
                {
                    data.critical = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "lengthText" );
                // The two display texts are optional (the required flag is false), unlike the
                // numeric stats above.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.lengthText", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) )
                {
                    data.lengthText = jsonData.GetString();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "weightText" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.weightText", ref jsonData, DRAROTEC.SysJsonType.String, false, double.MinValue, double.MaxValue ) )
                {
                    data.weightText = jsonData.GetString();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "dropItems" );
                // dropItems is a required list, unlike the three action lists after it; each
                // element is parsed by SimJsonDropItemDataSerializer.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.dropItems", ref jsonData, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue ) )
                {
                    data.dropItems = new SimJsonDropItemData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        data.dropItems[i] = SimJsonDropItemDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "actionParams" );
                // actionParams, actionOrders and actionJudges are optional. If one is absent it
                // keeps its default value, and Serialize's foreach over it still needs a non-null
                // array.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.actionParams", ref jsonData, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue ) )
                {
                    // Each action list is sized and filled the same way as parts, each with its
                    // own element serializer.
                    data.actionParams = new SimJsonMonsterActionParamData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        data.actionParams[i] = SimJsonMonsterActionParamDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "actionOrders" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.actionOrders", ref jsonData, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue ) )
                {
                    data.actionOrders = new SimJsonMonsterActionOrderData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        data.actionOrders[i] = SimJsonMonsterActionOrderDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "actionJudges" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.actionJudges", ref jsonData, DRAROTEC.SysJsonType.List, false, double.MinValue, double.MaxValue ) )
                {
                    data.actionJudges = new SimJsonMonsterActionJudgeData [jsonData.Count];
                    for ( int i = 0 ; i < jsonData.Count ; ++i )
                    {
                        data.actionJudges[i] = SimJsonMonsterActionJudgeDataSerializer.DeserializeJsonData( jsonData[i] );
                    }
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "option" );
                // option must be a JSON object, and it is handed to its own serializer as a whole.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.option", ref jsonData, DRAROTEC.SysJsonType.Dictionary, false, double.MinValue, double.MaxValue ) )
                {
                    // If option is absent, data.option keeps its constructor value, and
                    // SerializeJsonData later passes that value straight to the option serializer.
                    data.option = SimJsonMonsterOptionDataSerializer.DeserializeJsonData( jsonData );
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "aiBlockId" );
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.aiBlockId", ref jsonData, DRAROTEC.SysJsonType.Long, false, double.MinValue, double.MaxValue ) )
                {
                    // aiBlockId is the only optional int. An absent key leaves the constructor
                    // value, yet SerializeJsonData always writes aiBlockId, so a round trip adds
                    // the key.
                    data.aiBlockId = (int) jsonData.GetLong();
                }
            }
            {
                DRAROTEC.SysJsonData jsonData = __jsonData.Pickout( "stayTime" );
                // stayTime is read as a double and narrowed to float, so precision beyond float's
                // roughly 7 digits is lost on a round trip.
                if	( DRAROTEC.SysJsonUtil.Verify( "SimJsonBattleMonsterData.stayTime", ref jsonData, DRAROTEC.SysJsonType.Double, false, double.MinValue, double.MaxValue ) )
                {
                    // This is the only field that Verify checks as a Double rather than a Long.
                    data.stayTime = (float) jsonData.GetDouble();
                }
            }
            // This must stay after every Pickout block, so that the check sees only the keys that
            // no field block consumed.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonBattleMonsterData", __jsonData );
            // Callers that need to know whether a check failed must rely on what Verify and
            // VerifyEmptyObject report, since the object comes back either way.
            return data;
        }
        
        /// <summary>
        /// Keys are written in the same order the reader consumes them. The int fields are widened
        /// to long, which the reader then narrows back.
        /// </summary>
        public static DRAROTEC.SysJsonData SerializeJsonData( SimJsonBattleMonsterData __data )
        {
            // A new dictionary is made on every call, and nested records are built by their own
            // serializers and added as child nodes.
            DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // Widening int to long is always exact: -1 is written as -1 and reads back as -1
            // through the reader's unchecked narrowing.
            jsonData["monsterId"] = (long) __data.monsterId;
            jsonData["level"] = (long) __data.level;
            jsonData["hp"] = (long) __data.hp;
            jsonData["power"] = (long) __data.power;
            jsonData["defence"] = (long) __data.defence;
            // jsonData["parts"] is touched only inside the loop body. With a zero-length parts
            // array the body never runs, so this method sets nothing under that key.
            foreach ( SimJsonBattleMonsterPartsData data in __data.parts )
            {
                // Elements are added in array order, matching the index order in which the reader
                // fills data.parts.
                jsonData["parts"].Add( SimJsonBattleMonsterPartsDataSerializer.SerializeJsonData( data ) );
            }
            jsonData["defencePoison"] = (long) __data.defencePoison;
            jsonData["defenceDarkness"] = (long) __data.defenceDarkness;
            jsonData["defenceProvoke"] = (long) __data.defenceProvoke;
            jsonData["defenceWeak"] = (long) __data.defenceWeak;
            jsonData["defenceSilence"] = (long) __data.defenceSilence;
            jsonData["defenceKnockout"] = (long) __data.defenceKnockout;
            jsonData["defenceAgony"] = (long) __data.defenceAgony;
            jsonData["defenceSleep"] = (long) __data.defenceSleep;
            jsonData["defenceFrame"] = (long) __data.defenceFrame;
            jsonData["defenceFreeze"] = (long) __data.defenceFreeze;
            jsonData["defenceSpell"] = (long) __data.defenceSpell;
            jsonData["defenceShock"] = (long) __data.defenceShock;
            jsonData["flinches"] = (long) __data.flinches;
            jsonData["angry"] = (long) __data.angry;
            jsonData["attackAngry"] = (long) __data.attackAngry;
            jsonData["defenceAngry"] = (long) __data.defenceAngry;
            jsonData["critical"] = (long) __data.critical;
            // Strings are assigned as they are; how a null lengthText or weightText is stored
            // depends on SysJsonData's assignment.
            jsonData["lengthText"] = __data.lengthText;
            jsonData["weightText"] = __data.weightText;
            // Same loop pattern as parts: an empty dropItems array leaves its key untouched.
            foreach ( SimJsonDropItemData data in __data.dropItems )
            {
                jsonData["dropItems"].Add( SimJsonDropItemDataSerializer.SerializeJsonData( data ) );
            }
            // An empty action array writes nothing under its key, which fits the reader treating
            // these three keys as optional.
            foreach ( SimJsonMonsterActionParamData data in __data.actionParams )
            {
                jsonData["actionParams"].Add( SimJsonMonsterActionParamDataSerializer.SerializeJsonData( data ) );
            }
            foreach ( SimJsonMonsterActionOrderData data in __data.actionOrders )
            {
                jsonData["actionOrders"].Add( SimJsonMonsterActionOrderDataSerializer.SerializeJsonData( data ) );
            }
            foreach ( SimJsonMonsterActionJudgeData data in __data.actionJudges )
            {
                jsonData["actionJudges"].Add( SimJsonMonsterActionJudgeDataSerializer.SerializeJsonData( data ) );
            }
            // option is passed on as it is; what happens with a null option depends on
            // SimJsonMonsterOptionDataSerializer.
            jsonData["option"] = SimJsonMonsterOptionDataSerializer.SerializeJsonData( __data.option );
            jsonData["aiBlockId"] = (long) __data.aiBlockId;
            // Widening float to double is exact, so 0.1f is written as 0.100000001490116... rather
            // than 0.1, and narrowing it on read gives 0.1f again.
            jsonData["stayTime"] = (double) __data.stayTime;
            return jsonData;
        }
    }
}
