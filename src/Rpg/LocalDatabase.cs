/*
 * Keeps one shared registry of Table ScriptableObjects keyed by name. CreateTable first checks the
 * cache, then tries to load an asset at dbPath + name + ".asset", and otherwise creates an empty
 * instance; whichever it gets is cached. GetTable only reads the cache. The static generic
 * overloads use the type's simple name as the key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DRAROTEC;
using UnityEngine;

namespace Rpg
{
    /// <summary>
    /// 本地数据库
    /// </summary>
    public class LocalDatabase
    {
        /// <summary>
        /// Subclasses declare public fields, which Load fills from JSON keys of the same name
        /// through JsonUtils.Load.
        /// </summary>
        public class Table : ScriptableObject
        {
            public Table()
            {
            }

            /// <summary>
            /// Because of Conditional, calls to Save are removed from builds without UNITY_EDITOR.
            /// </summary>
            [Conditional("UNITY_EDITOR")]
            public void Save()
            {
            }

            public void Load(SysJsonData json)
            {
                JsonUtils.Load(this, json);
            }
        }

        public static readonly string dbPath = "Assets/DLC/Datas/";
        public static readonly string[] labels = new string[] { "Table" };
        static LocalDatabase instance = new LocalDatabase();
        /// <summary>
        /// Only CreateTable adds entries; GetTable never fills this map.
        /// </summary>
        Dictionary<string, Table> tableMap = new Dictionary<string, Table>();
        private LocalDatabase()
        {
        }
        public static LocalDatabase Instance
        {
            get { return instance; }
        }
        public T CreateTable<T>(string tableName) where T : Table
        {
            // If a table with this name is cached as a different Table type, the "as" cast gives
            // null and the entry is reloaded and replaced.
            T table = GetTable(tableName) as T;
            if (table != null)
            {
                return table;
            }
            table = LoadTable<T>(tableName);
            if (table != null)
            {
                tableMap[tableName] = table;
                return table;
            }
            else
            {
                table = ScriptableObject.CreateInstance<T>();
            }
            tableMap[tableName] = table;
            return table;
        }

        public Table GetTable(string tableName)
        {
            Table table = null;
            // A missing name leaves table null, which is returned as is.
            if (tableMap.TryGetValue(tableName, out table))
            {
            }
            return table;
        }

        public static T CreateTable<T>() where T : Table
        {
            var type = typeof(T);
            // CreateTable<ItemTable>() uses the key "ItemTable" and loads
            // "Assets/DLC/Datas/ItemTable.asset".
            return Instance.CreateTable<T>(type.Name);
        }

        public static T GetTable<T>() where T : Table
        {
            var type = typeof(T);
            // Returns null if the table was never created, and throws InvalidCastException if the
            // name is registered to another Table type.
            return (T)Instance.GetTable(type.Name);
        }

        [Conditional("UNITY_EDITOR")]
        public static void CreateAsset(string tableName, Table table)
        {

        }

        T LoadTable<T>(string tableName) where T : Table
        {
            string path = dbPath + tableName;
            path += ".asset";
            // A missing asset or one of another type yields null, which makes CreateTable fall
            // back to a new instance.
            UnityEngine.Object asset = SysResourceLoader.Load(path, SysResourceLoadType.Async).asset;
            return asset as T;
        }
    }
}
