/*
 * Holds int, float and string preferences grouped by service name in memory, and persists all
 * services together as one JSON string under a single PlayerPrefs key. Getters and setters create
 * an empty group for an unknown service on first touch. isModify_ records unsaved changes, so Save
 * writes to PlayerPrefs only after a change. Load replaces the whole in-memory set with the stored
 * JSON. The stored shape is {service: {"float": {...}, "int": {...}, "string": {...}}}.
 */
namespace DRAROTEC
{
	using UnityEngine;
	using System.Collections.Generic;

    public class SysSaveData
    {
        private const string CustomPlayerPrefs = "__CUSTOM_PLAYER_PREFS";

        /// <summary>
        /// The three dictionaries are independent, so the same key can hold an int, a float and a
        /// string at once.
        /// </summary>
        public class PrefsInfo
        {
            public Dictionary<string, int> intValues = new Dictionary<string, int>();
            public Dictionary<string, float> floatValues = new Dictionary<string, float>();
            public Dictionary<string, string> stringValues = new Dictionary<string, string>();
        }

        private Dictionary<string, PrefsInfo> prefsDict_ = new Dictionary<string, PrefsInfo>();
        /// <summary>
        /// Dirty flag. It is set by any changing write or delete and cleared by Save and Load.
        /// </summary>
        private bool isModify_;

        /// <summary>
        /// Created on first access of instance and shared from then on.
        /// </summary>
        private static SysSaveData instance_;
        public static SysSaveData instance
        {
            get
			{
			    if
				(
				    instance_ == null
				)
				{
				    instance_ = new SysSaveData();
				}
				return instance_;
			}
        }

        public void DeleteAll(string service)
        {
            // Replaces the group outright and marks it dirty even when the group was already
            // empty.
            prefsDict_[service] = new PrefsInfo();
            isModify_ = true;
        }

        public void DeleteKey(string service, string key)
        {
            initService_(service);
            // Removes the key from all three type tables, because the caller does not say which
            // type it holds.
            prefsDict_[service].intValues.Remove(key);
            prefsDict_[service].floatValues.Remove(key);
            prefsDict_[service].stringValues.Remove(key);
            isModify_ = true;
        }

        public int GetInt(string service, string key)
        {
            return GetInt(service, key, 0);
        }
        public int GetInt(string service, string key, int defaultValue)
        {
            // Reading an unknown service creates an empty group without marking it dirty. A
            // missing key returns defaultValue.
            initService_(service);
            int value;
            if (!prefsDict_[service].intValues.TryGetValue(key, out value))
            {
                value = defaultValue;
            }
            return value;
        }

        public float GetFloat(string service, string key)
        {
            return GetFloat(service, key, 0.0f);
        }
        public float GetFloat(string service, string key, float defaultValue)
        {
            initService_(service);
            float value;
            if (!prefsDict_[service].floatValues.TryGetValue(key, out value))
            {
                value = defaultValue;
            }
            return value;
        }

        public string GetString(string service, string key)
        {
            return GetString(service, key, string.Empty);
        }
        public string GetString(string service, string key, string defaultValue)
        {
            initService_(service);
            string value;
            if (!prefsDict_[service].stringValues.TryGetValue(key, out value))
            {
                value = defaultValue;
            }
            return value;
        }

        public void SetInt(string service, string key, int value)
        {
            initService_(service);
            // Writing an equal value leaves isModify_ untouched, so a Save that follows can skip
            // the write.
            int registeredValue;
            if
            (
                prefsDict_[service].intValues.TryGetValue(key, out registeredValue) &&
                value == registeredValue
            )
            {
                return;
            }
            prefsDict_[service].intValues[key] = value;
            isModify_ = true;
        }

        public void SetFloat(string service, string key, float value)
        {
            initService_(service);
            float registeredValue;
            // The float comparison is exact. A NaN never equals itself, so writing NaN always
            // marks the data dirty.
            if
            (
                prefsDict_[service].floatValues.TryGetValue(key, out registeredValue) &&
                value == registeredValue
            )
            {
                return;
            }
            prefsDict_[service].floatValues[key] = value;
            isModify_ = true;
        }

        public void SetString(string service, string key, string value)
        {
            initService_(service);
            string registeredValue;
            if
            (
                prefsDict_[service].stringValues.TryGetValue(key, out registeredValue) &&
                value == registeredValue    
            )
            {
                return;
            }
            prefsDict_[service].stringValues[key] = value;
            isModify_ = true;
        }

        public bool HasKey(string service, string key)
        {
            initService_(service);
            // True if the key exists under any of the three types.
            if (prefsDict_[service].intValues.ContainsKey(key))
            {
                return true;
            }
            if (prefsDict_[service].floatValues.ContainsKey(key))
            {
                return true;
            }
            if (prefsDict_[service].stringValues.ContainsKey(key))
            {
                return true;
            }
            return false;
        }

        public void Save()
        {
            // Without changes since the last Save or Load, nothing is written to PlayerPrefs.
            if (!isModify_)
            {
                return;
            }
            var data = prefsDictToJson_(prefsDict_);
            var json = SysJsonParser.MakeString(data, true, true);
            PlayerPrefs.SetString(CustomPlayerPrefs, json);
            // PlayerPrefs.Save flushes to disk right away instead of waiting for the engine to do
            // it.
            PlayerPrefs.Save();
            isModify_ = false;
        }

        public void Load()
        {
            string json = PlayerPrefs.GetString(CustomPlayerPrefs, string.Empty);
            // No stored data, or JSON that does not parse, leaves the current in-memory values
            // unchanged.
            if (json == string.Empty)
            {
                return;
            }
            var data = SysJsonParser.MakeJsonData(json);
            if (data == null)
            {
                return;
            }
            // Replaces every service, discarding unsaved in-memory changes.
            prefsDict_ = jsonToPrefsDict_(data);
            isModify_ = false;
        }

        private void initService_(string service)
        {
            if (prefsDict_.ContainsKey(service))
            {
                return;
            }
            prefsDict_[service] = new PrefsInfo();
        }

        private SysJsonData prefsDictToJson_(Dictionary<string, PrefsInfo> prefsDict)
        {
            // Produces one dictionary node per service, keyed by service name.
            var json = new SysJsonData(SysJsonType.Dictionary);
            foreach (var v in prefsDict)
            {
                json.Add(v.Key, prefsInfoToJson_(v.Value));
            }
            return json;
        }

        private SysJsonData prefsInfoToJson_(PrefsInfo prefsInfo)
        {
            var json = new SysJsonData(SysJsonType.Dictionary);

            var dataFloat = new SysJsonData(SysJsonType.Dictionary);
            json.Add("float", dataFloat);
            foreach (var v in prefsInfo.floatValues)
            {
                dataFloat.Add(v.Key, new SysJsonData(v.Value));
            }

            var dataInt = new SysJsonData(SysJsonType.Dictionary);
            json.Add("int", dataInt);
            foreach (var v in prefsInfo.intValues)
            {
                dataInt.Add(v.Key, new SysJsonData(v.Value));
            }

            var dataString = new SysJsonData(SysJsonType.Dictionary);
            json.Add("string", dataString);
            foreach (var v in prefsInfo.stringValues)
            {
                dataString.Add(v.Key, new SysJsonData(v.Value));
            }

            return json;
        }

        private Dictionary<string, PrefsInfo> jsonToPrefsDict_(SysJsonData json)
        {
            var prefsDict = new Dictionary<string, PrefsInfo>();
            foreach (var v in json.dictionary)
            {
                prefsDict.Add(v.Key, jsonToPrefsInfo_(v.Value));
            }
            return prefsDict;
        }

        private PrefsInfo jsonToPrefsInfo_(SysJsonData json)
        {
            var prefsInfo = new PrefsInfo();
            // Each service node is expected to contain all three sub-dictionaries, which
            // prefsInfoToJson_ always writes.
            foreach (var v in json["float"].dictionary)
            {
                // Numbers are read back as double and long and narrowed by cast. An int outside
                // Int32 range would wrap.
                prefsInfo.floatValues.Add(v.Key, (float)v.Value.GetDouble());
            }
            foreach (var v in json["int"].dictionary)
            {
                prefsInfo.intValues.Add(v.Key, (int)v.Value.GetLong());
            }
            foreach (var v in json["string"].dictionary)
            {
                prefsInfo.stringValues.Add(v.Key, v.Value.GetString());
            }
            return prefsInfo;
        }
    }
}
