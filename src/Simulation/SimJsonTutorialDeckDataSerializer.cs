/*
 * Converts SimJsonTutorialDeckData to and from the DRAROTEC JSON tree. Deserialize parses text and
 * hands the tree to DeserializeJsonData, which reads deckData through SimJsonDeckDataSerializer
 * and reads the two strings directly. Serialize runs the reverse path through SerializeJsonData
 * and renders the tree as text. A field whose Verify check fails keeps the default the data class
 * gives it, so a missing feature stays an empty string.
 */
using System;

namespace Simulation
{
    
    
    public class SimJsonTutorialDeckDataSerializer
    {
        public static Simulation.SimJsonTutorialDeckData Deserialize(string __jsonText)
        {
            DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
            return DeserializeJsonData(__jsonData);
        }
        
        public static string Serialize(Simulation.SimJsonTutorialDeckData __data)
        {
            return SerializeJsonData(__data).ToString(true, true);
        }
        
        public static Simulation.SimJsonTutorialDeckData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
        {
            Simulation.SimJsonTutorialDeckData __data;
            __data = new Simulation.SimJsonTutorialDeckData();
            DRAROTEC.SysJsonData __deckData = __jsonData.Pickout("deckData");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonTutorialDeckData.deckData", ref __deckData, DRAROTEC.SysJsonType.Dictionary, true, double.MinValue, double.MaxValue, null))
            {
                __data.deckData = Simulation.SimJsonDeckDataSerializer.DeserializeJsonData(__deckData);
            }
            DRAROTEC.SysJsonData __feature = __jsonData.Pickout("feature");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonTutorialDeckData.feature", ref __feature, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __data.feature = __feature.GetString();
            }
            DRAROTEC.SysJsonData __spAttck = __jsonData.Pickout("spAttck");
            if (DRAROTEC.SysJsonUtil.Verify("SimJsonTutorialDeckData.spAttck", ref __spAttck, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null))
            {
                __data.spAttck = __spAttck.GetString();
            }
            // Called last, after every expected key has been passed to Pickout, so it sees the
            // object in the state left by reading all three fields.
            DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonTutorialDeckData", __jsonData);
            return __data;
        }
        
        public static DRAROTEC.SysJsonData SerializeJsonData(Simulation.SimJsonTutorialDeckData __data)
        {
            DRAROTEC.SysJsonData __jsonData;
            __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
            // deckData is written as a nested dictionary, as the reader expects.
            __jsonData["deckData"] = Simulation.SimJsonDeckDataSerializer.SerializeJsonData(__data.deckData);
            // feature and spAttck are written as plain strings, matching the String type the
            // reader verifies for them.
            __jsonData["feature"] = __data.feature;
            __jsonData["spAttck"] = __data.spAttck;
            return __jsonData;
        }
    }
}
