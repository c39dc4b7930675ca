/*
 * Carries typed values for a broadcast in one key-to-object map. Setters store or overwrite a key
 * whatever type it held before. Getters return the default (null, 0, false) for a missing key and
 * throw when the stored value is not exactly the requested type.
 */
using System;
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Modular.Broadcast.Entity
{
    public class BroadcastParameter
    {
        Dictionary<string, object> ValueDict = new Dictionary<string, object>();

        public void SetString(string key, string value)
        {
            ValueDict[key] = value;
        }

        public void SetInt32(string key,int value)
        {
            ValueDict[key] = value;
        }

        public void SetBoolean(string key , bool value)
        {
            ValueDict[key] = value;
        }

        public void SetDouble(string key, double value)
        {
            ValueDict[key] = value;
        }

        public string GetString(string key)
        {
            if(ValueDict.ContainsKey(key))
            {
                // A key set to null with SetString fails this test, so reading it back throws
                // instead of returning null.
                if(ValueDict[key] is String)
                {
                    return (string)(ValueDict[key]);
                }
                else
                {
                    throw new Exception("包含key为" + key + "的值,但它不是string类型");
                }
            }
            return null;
        }

        public int GetInt32(string key)
        {
            if (ValueDict.ContainsKey(key))
            {
                // Only a boxed int matches. A value stored with SetDouble, even 3.0, makes
                // GetInt32 throw, and an int stored with SetInt32 makes GetDouble throw.
                if (ValueDict[key] is int)
                {
                    return (int)ValueDict[key];
                }
                else
                {
                    throw new Exception("包含key为" + key + "的值,但它不是Int32类型");
                }
            }
            // A missing key returns 0, the same as a stored 0, so callers cannot tell the two
            // apart here.
            return 0;
        }

        public bool GetBoolean(string key)
        {
            if (ValueDict.ContainsKey(key))
            {
                if (ValueDict[key] is bool)
                {
                    return (bool)ValueDict[key];
                }
                else
                {
                    throw new Exception("包含key为" + key + "的值,但它不是Boolean类型");
                }
            }
            return false;
        }

        public double GetDouble(string key)
        {
            if (ValueDict.ContainsKey(key))
            {
                if (ValueDict[key] is double)
                {
                    return (double)ValueDict[key];
                }
                else
                {
                    throw new Exception("包含key为" + key + "的值,但它不是Double类型");
                }
            }
            return 0;
        }
    }
}
