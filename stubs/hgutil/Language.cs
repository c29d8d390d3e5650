// Replacement for the SDK's localization: the English string table from Resources/Language/English.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace hgutil
{
    public static class Language
    {
        private static Dictionary<string, string> mTable;

        public static string Get(string key)
        {
            if (mTable == null)
            {
                mTable = new Dictionary<string, string>();
                string text = Resources.Load<TextAsset>("Language/English").text;
                foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int split = line.IndexOf('=');
                    mTable[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
            string value;
            return mTable.TryGetValue(key, out value) ? value : key;
        }

        public static string GetStringWithParams(string key, string name, string value)
        {
            return Get(key).Replace("{" + name + "}", value);
        }
    }
}
