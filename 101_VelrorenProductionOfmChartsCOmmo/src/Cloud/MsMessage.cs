/*
 * Holds a string-to-string message whose entries are written, read and sent as one flat JSON
 * object. Values are trimmed on write, and a missing entry reads as an empty string. Deserialize
 * turns an entry back into a typed value and parses it as JSON when it looks like JSON.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

#endregion

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    [Localizable(false)]
    public sealed class MsMessage
    {
        /// <summary>
        /// ReadJson replaces this whole dictionary, so entries written before it are lost.
        /// </summary>
        private ConcurrentDictionary<string, string> messageDictionary;

        public MsMessage()
        {
            messageDictionary = new ConcurrentDictionary<string, string>();
        }

        public MsMessage(string destination)
        {
            messageDictionary = new ConcurrentDictionary<string, string>();
            // A null destination is skipped by Write, which leaves the message empty.
            Write("Address", destination);
        }

        public MsMessage(SortedList<string, string> dataList)
        {
            messageDictionary = new ConcurrentDictionary<string, string>();
            if (dataList == null)
            {
                return;
            }
            for (int i = 0; i < dataList.Count; i++)
            {
                messageDictionary.TryAdd(dataList.Keys[i], dataList.Values[i]);
            }
        }

        public MsMessage(Dictionary<string, string> dict)
        {
            messageDictionary = new ConcurrentDictionary<string, string>();
            if (dict == null)
            {
                return;
            }
            foreach (var kvp in dict)
            {
                messageDictionary.TryAdd(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// A blank name or a null value is ignored. An existing entry is removed and then added
        /// again, so the last write wins; writing " abc " stores "abc".
        /// </summary>
        public void Write(string name, string strvalue)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }
            if (strvalue == null)
            {
                return;
            }
            if (messageDictionary.ContainsKey(name))
            {
                messageDictionary.TryRemove(name, out _);
            }
            messageDictionary.TryAdd(name, strvalue.Trim());
        }

        public string Read(string name)
        {
            messageDictionary.TryGetValue(name, out var retValue);
            // A null name throws, because ConcurrentDictionary rejects null keys.
            return retValue ?? string.Empty;
        }

        public int Count => messageDictionary.Count;

        public string WriteJson()
        {
            return JsonConvert.SerializeObject(messageDictionary, Formatting.None);
        }

        public void ReadJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return;
            }
            messageDictionary = JsonConvert.DeserializeObject<ConcurrentDictionary<string, string>>(json) ?? new ConcurrentDictionary<string, string>();
        }



        public void ToDisplay()
        {
            foreach (var val in messageDictionary)
            {
                Console.WriteLine(val.Key + ": " + val.Value);
            }
        }

        /// <summary>
        /// A value containing '{', a quote or '[' is parsed as JSON of baseType, and the raw string
        /// is kept if parsing fails; any other value stays a string. Convert.ChangeType then
        /// converts the result to T, so "42" with T as int gives 42. A parsed object that is not
        /// IConvertible must already be of type T.
        /// </summary>
        public T Deserialize<T>(string name, Type baseType)
        {
            var value = Read(name);
            object parm;
            try
            {
                parm = value.Contains("{") || value.Contains("\"") || value.Contains("[")
                    ? JsonConvert.DeserializeObject(value, baseType)
                    : value;
            }
            catch
            {
                parm = value;
            }
            return (T) Convert.ChangeType(parm, typeof(T));
        }
    }
}
