/*
 * Turns a parsed SysJsonData tree into typed objects by reflection. JsonToObject picks a
 * conversion from the node kind and the requested type. For a dictionary node it creates an
 * instance and passes it to Load, which recurses back into JsonToObject for every key that matches
 * a public field, so the two methods walk the tree together. List nodes become arrays or generic
 * lists. FindTable picks one named entry's "Data" node out of a list of tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DRAROTEC;
using UnityEngine;


namespace Rpg
{
    /// <summary>
    /// josn工具类
    /// </summary>
    public static class JsonUtils
    {
        public static T Import<T>(SysJsonData json)
        {
            // When JsonToObject returns null (Null or Invalid node, or an unhandled list target)
            // and T is a value type, this cast throws.
            return (T)(JsonToObject(json, typeof(T)));
        }

        //将json赋值到对象中
        public static void Load(object obj, SysJsonData json)
        {
            // A null or non-dictionary node leaves obj untouched.
            if (json != null && json.jsonType == SysJsonType.Dictionary)
            {
                Type type = obj.GetType();
                foreach (var pair in json.dictionary)
                {
                    // Type.GetField(string) only sees public fields. Keys with no matching field
                    // are skipped, and fields with no key keep their current value.
                    var field = type.GetField(pair.Key);
                    if (field != null)
                    {
                        // The value is converted to the field's declared type. For example, "hp":
                        // 10 with an int field goes through the Long branch and gets intValue.
                        field.SetValue(obj, JsonToObject(pair.Value, field.FieldType));
                    }
                }
            }
        }

        /// <summary>
        /// 根据json解析对象
        /// </summary>
        /// <param name="json"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object JsonToObject(SysJsonData json, Type type)
        {
            object retObj = null;
            if (json == null)
            {
                return retObj;
            }
            // Invalid and Null nodes fall through and return null.
            switch (json.jsonType)
            {
                case SysJsonType.Invalid:
                    break;

                case SysJsonType.Null:
                    break;

                case SysJsonType.Bool:
                    // A bool node is returned as a bool whatever the target type is.
                    retObj = json.boolValue;
                    break;

                case SysJsonType.Long:
                {
                    // Only an exact long target keeps 64 bits; every other target receives a boxed
                    // int from intValue.
                    if (type == typeof(long))
                    {
                        retObj = json.longValue;
                    }
                    else
                    {
                        retObj = json.intValue;
                    }
                    break;
                }

                case SysJsonType.Double:
                {
                    // Only an exact double target keeps double precision; every other target
                    // receives a boxed float.
                    if (type == typeof(double))
                    {
                        retObj = json.doubleValue;
                    }
                    else
                    {
                        retObj = json.floatValue;
                    }
                    break;
                }

                case SysJsonType.String:
                {
                    // Enum.Parse matches the enum member name and throws on a name it does not
                    // know.
                    if (type.IsEnum)
                    {
                        retObj = Enum.Parse(type, json.stringValue);
                    }
                    else if (type == typeof(string))
                    {
                        retObj = json.stringValue;
                    }
                    else if (type == typeof(double))
                    {
                        retObj = json.doubleValue;
                    }
                    else if (type == typeof(float))
                    {
                        retObj = json.floatValue;
                    }
                    else if (type == typeof(bool))
                    {
                        retObj = json.boolValue;
                    }
                    else if (type == typeof(long))
                    {
                        retObj = json.longValue;
                    }
                    else if (type.IsValueType)
                    {
                        // Any other value type, such as int or an enum-like struct, reads
                        // intValue.
                        retObj = json.intValue;
                    }
                    else
                    {
                        // For other reference types the string is treated as embedded JSON text,
                        // parsed again and converted recursively, e.g. a class field stored as
                        // "{\"a\":1}".
                        SysJsonData subJson = SysJsonData.CreateFromJsonText(json.stringValue);
                        retObj = JsonToObject(subJson, type);
                    }
                    break;
                }
                case SysJsonType.Dictionary:
                {
                    // The target type needs a parameterless constructor; Load then fills its
                    // fields.
                    retObj = Activator.CreateInstance(type);
                    Load(retObj, json);
                    break;
                }
                case SysJsonType.List:
                {
                    // Array targets are detected by deriving from System.Array, and the element
                    // type comes from GetElementType.
                    if (type.IsSubclassOf(typeof(Array)))
                    {
                        var eType = type.GetElementType();
                        var array = Array.CreateInstance(eType, json.Length);
                        for (int i = 0; i < json.Length; i++)
                        {
                            object obj = null;
                            //简单类型
                            if (eType.IsValueType || eType == typeof(String))
                            {
                                obj = JsonToObject(json.list[i], eType);
                            }
                            else
                            {
                                obj = Activator.CreateInstance(eType);
                                Load(obj, json.list[i]);
                            }
                            array.SetValue(obj, i);
                        }
                        retObj = array;
                    }
                    else if (type.IsGenericType && typeof(System.Collections.IList).IsAssignableFrom(type))
                    {
                        var eType = type.GetGenericArguments()[0];
                        var list = Activator.CreateInstance(type) as System.Collections.IList;
                        for (int i = 0; i < json.Length; i++)
                        {
                            object obj = null;
                            //简单类型
                            if (eType.IsValueType || eType == typeof(String))
                            {
                                obj = JsonToObject(json.list[i], eType);
                            }
                            else
                            {
                                obj = Activator.CreateInstance(eType);
                                Load(obj, json.list[i]);
                            }
                            list.Add(obj);
                        }
                        retObj = list;
                    }
                    break;
                }
            }
            return retObj;
        }

        /// <summary>
        /// 查找Table
        /// </summary>
        /// <param name="json"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static SysJsonData FindTable(SysJsonData json, string name)
        {
            if (json != null && json.jsonType == SysJsonType.List)
            {
                foreach (var sub in json.list)
                {
                    // The first dictionary entry whose "Name" equals name wins. Null is returned
                    // if none matches or the node is not a list.
                    if (sub.jsonType == SysJsonType.Dictionary && string.Equals(name, sub.dictionary["Name"].stringValue))
                    {
                        return sub.dictionary["Data"];
                    }
                }
            }
            return null;
        }
    }
}
