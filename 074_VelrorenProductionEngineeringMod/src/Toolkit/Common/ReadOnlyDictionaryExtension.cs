/*
 * Helpers that expose dictionaries through IReadOnlyDictionary by wrapping, not copying: Empty
 * wraps a fresh empty dictionary, and AsReadOnly wraps the given one, so later changes to it show
 * through.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public static class ReadOnlyDictionaryExtension 
    {
        public static IReadOnlyDictionary<TKey, TValue> Empty<TKey, TValue>()
        {
            Dictionary<TKey, TValue> _dict = new Dictionary<TKey, TValue>();
            return _dict.AsReadOnly<TKey, TValue>();
        }

        public static IReadOnlyDictionary<TKey, TValue> AsReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dictionatry)
        {
            return new ReadOnlyDictionary<TKey, TValue>(dictionatry);
        }
    }
}
