/*
 * Test-data helpers on Randomizer that pick random owner-object, sub-object and attribute names
 * from CSV dictionaries stored beside the executing assembly. Each dictionary is read on first use
 * into a static field and kept for the life of the process. If its file is missing, an empty
 * dictionary is cached and every later call falls back to random strings. Each CSV line maps its
 * first field, a name, to its second field, a type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using NORVOTOR.Utilities;
using NORVOTOR.Utilities.Numerics;
using NORVOTOR.Data.Display;   // for VariableType and PropertyType

namespace NORVOTOR.Data.Storage
{
    internal class StorageRandomizer : Randomizer
    {
        /// <summary>
        /// Each cache stays null until first use, is shared by all callers, and is never reloaded,
        /// so edits to a file made after the first call are not seen.
        /// </summary>
        private static Dictionary<string, string> _ownerObjDict;
        private static Dictionary<string, string> _subObjDict;
        private static Dictionary<string, string> _attrDict;

        /// <summary>
        /// Builds a valid Owner name via next string, given a complete dictionary csv file.
        /// </summary>
        /// <param name="objType">The type of generated object.</param>
        internal static string NextOwnerObject(out string objType)
        {
            objType = string.Empty;
            if (_ownerObjDict == null)
            {
                string dictPath = Path.Combine(
                    Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                    "OwnerObjectDictionary.csv");
                if (File.Exists(dictPath))
                {
                    // Each line is split on commas into key and value; a repeated key makes
                    // ToDictionary throw ArgumentException, and a line without a comma throws
                    // IndexOutOfRangeException.
                    _ownerObjDict = File.ReadLines(dictPath).Select(line => line.Split(',')).ToDictionary(line => line[0], line => line[1]);
                }
                else
                {
                    _ownerObjDict = new Dictionary<string, string>();
                }
            }
            int dictValues = _ownerObjDict.Count;
            if (dictValues == 0)
            {
                // With no dictionary, the type is one random string plus "Object" and the name is
                // a separate random string, so the two are unrelated.
                objType = NextString() + "Object";
                return NextString();
            }
            int index = NextInt(0, dictValues - 1); // index could be 0
            // ElementAt walks the key collection up to the chosen position, so each pick costs
            // time in proportion to the dictionary's size.
            string currKey = _ownerObjDict.Keys.ElementAt(index);
            // The type returned is the CSV value paired with the chosen name.
            objType = _ownerObjDict[currKey];
            return currKey;
        }

        /// <summary>
        /// Builds a valid SubObject name via next string, given a complete dictionary csv file.
        /// </summary>
        /// <param name="objType">The type of generated object.</param>
        internal static string NextSubObject(out string objType)
        {
            objType = string.Empty;
            // Same lazy load and fallback as NextOwnerObject, read from SubObjectDictionary.csv.
            if (_subObjDict == null)
            {
                string dictPath = Path.Combine(
                    Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                    "SubObjectDictionary.csv");
                if (File.Exists(dictPath))
                {
                    _subObjDict = File.ReadLines(dictPath).Select(line => line.Split(',')).ToDictionary(line => line[0], line => line[1]);
                }
                else
                {
                    _subObjDict = new Dictionary<string, string>();
                }
            }
            int dictValues = _subObjDict.Count;
            if (dictValues == 0)
            {
                objType = NextString() + "Object";
                return NextString();
            }
            int index = NextInt(0, dictValues - 1); // index could be 0
            string currKey = _subObjDict.Keys.ElementAt(index);
            objType = _subObjDict[currKey];
            return currKey;
        }

        /// <summary>
        /// Helper function to randomly insert attribute into database.
        /// </summary>
        /// <param name="propType">Will be either 'Distribution' or a 'Real' PropertyType based on attribute generated.</param>
        internal static string NextAttribute(out PropertyType propType)
        {
            propType = null;
            // Same lazy load as the object dictionaries, but here each value is a property type
            // name instead of an object type.
            if (_attrDict == null)
            {
                string dictPath = Path.Combine(
                    Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                    "AttributeDictionary.csv");
                if (File.Exists(dictPath))
                {
                    _attrDict = File.ReadLines(dictPath).Select(line => line.Split(',')).ToDictionary(line => line[0], line => line[1]);
                }
                else
                {
                    _attrDict = new Dictionary<string, string>();
                }
            }
            int dictValues = _attrDict.Count;
            if (dictValues == 0)
            {
                // With no dictionary, a random VariableType chooses the property type and the name
                // is a random string.
                VariableType rndType = NextEnum<VariableType>();
                propType = PropertyType.FindTypeByVariableType(rndType, false);
                return NextString();
            }
            int index = NextInt(0, dictValues - 1); // index could be 0
            string currKey = _attrDict.Keys.ElementAt(index);
            string currValu = _attrDict[currKey];
            // The CSV value is resolved to a PropertyType by name.
            propType = PropertyType.FindTypeByName(currValu, false);
            return currKey;
        }
    }
}
