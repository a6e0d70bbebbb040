/*
 * Parses a semicolon-separated string of key=value tags into a concurrent string dictionary and
 * reads the values back either raw or as int, double or bool. FromString builds the collection,
 * the indexer returns the stored text or null, and GetValueOrDefault passes that text to a parser
 * chosen by the requested type. The parser falls back to the caller's default when the key is
 * absent or the text does not parse.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class ResultTagCollection
    {
        /// <summary>
        /// The input is the raw tag text, which is null when the key is absent. The result is
        /// either the parsed value, boxed, or the given default returned unchanged.
        /// </summary>
        private delegate object Converter(string inputValue, object defaultOutputValue);
        /// <summary>
        /// Only int, double and bool have entries, so GetValueOrDefault throws for any other struct
        /// type. Each parser uses TryParse, so culture-dependent text such as "1,5" may fall back
        /// to the default.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Converter> converters = new ConcurrentDictionary<Type, Converter>(new Dictionary<Type, Converter>
        {
            {
                typeof(int), delegate (string x, object y)
                {
                    int num2;
                    return (x != null && int.TryParse(x, out num2)) ? num2 : y;
                }
            },
            {
                typeof(double), delegate (string x, object y)
                {
                    double num;
                    return (x != null && double.TryParse(x, out num)) ? num : y;
                }
            }, {
                typeof(bool), delegate (string x, object y)
                {
                    bool flag;
                    return (x != null && bool.TryParse(x, out flag)) ? flag : y;
                }
            }
        });

        /// <summary>
        /// Parses a tagString to create a ResultTagCollection object.
        /// Parses semicolon separated tags (key=value pairs) and adds/updates the values to its internal dictionary.
        /// </summary>
        /// <param name="tagString">Input tag string separated by semicolon of key/value pairs separated by equal.
        /// Usage: var tagCollection = ResultTagCollection.FromString(dataItem.Tag)</param>
        public static ResultTagCollection FromString(string tagString)
        {
            var collection = new ResultTagCollection();
            if (string.IsNullOrEmpty(tagString))
            {
                return collection;
            }

            // Splitting on '=' with a count of 2 keeps later '=' signs in the value, so "a=b=c"
            // stores key "a" with value "b=c". Pieces without '=', such as "flag" or the empty
            // piece after a trailing ';', are dropped. Keys and values are not trimmed.
            var tags = tagString
                .Split(';') // each tag must be in the format key=value
                .Select(x => x.Split(new[] { '=' }, 2))
                .Where(y => y.Length == 2);

            foreach (var tag in tags)
            {
                // Repeated keys keep the last value, so "k=1;k=2" stores "2".
                collection.AddOrUpdateTag(tag[0], tag[1]);
            }
            return collection;
        }

        private readonly ConcurrentDictionary<string, string> tags = new ConcurrentDictionary<string, string>();

        public string this[string key] => tags.TryGetValue(key, out var value) ? value : null;

        public T GetValueOrDefault<T>(string key, T defaultValue) where T : struct
        {
            if (converters.TryGetValue(typeof(T), out var converter))
            {
                // The cast can unbox because the converter returns either a value of exactly type
                // T or the boxed defaultValue of type T.
                return (T)converter(this[key], defaultValue);
            }
            throw new ArgumentException(ResultsResourceStrings.UnsupportedType_RadixBugOrMajorVersionMismatch);
        }

        private void AddOrUpdateTag(string key, string value)
        {
            string newValue = value;
            tags.AddOrUpdate(key, newValue, (x, y) => newValue);
        }
    }
}
