/*
 * Keeps one static registry, shared by all callers, from property ids to functions that produce
 * allowed values. The function runs anew on every GetAt call. Add throws on a duplicate id and
 * GetAt throws on an unknown one, so callers should check ContainsKey first.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata
{
    public static class PossibleValuesHelper
    {
        private static Dictionary<string, Func<IEnumerable<string>>> _possibleValuesMap = new Dictionary<string, Func<IEnumerable<string>>>();

        public static void Clear()
        {
            _possibleValuesMap.Clear();
        }

        public static void Add(string propertyId, Func<IEnumerable<string>> method)
        {
            _possibleValuesMap.Add(propertyId, method);
        }

        public static IEnumerable<string> GetAt(string key)
        {
            return _possibleValuesMap[key]();
        }

        public static bool ContainsKey(string key)
        {
            return _possibleValuesMap.ContainsKey(key);
        }
    }
}
