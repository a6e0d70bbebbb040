namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.Text;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    /// <summary>
    /// Represents the identity of any object that supports querying.
    /// </summary>
    /// <remarks>
    /// The notion of an ObjectId is a key foundation of the data access layer. ObjectIds are used to give a unique and
    /// persistable name or identity to any query-able object.
    /// </remarks>
    public sealed class ObjectId
    {
        // The string representation of object identity.
        private readonly string m_idString;

        // Separated elements of m_idString: Name=Value&Name=Value
        private readonly string[] m_nvp;

        // Name of the class/type for the object
        private const string s_TYPE = "Type";

        // Length of the class/type name.
        private const int s_TYPELENGTH = 4;

        /// <summary>
        /// This must match the separators split on in decodeNvp and searched for in TypeNameOf.
        /// </summary>
        private const char s_KEYVALUESEPARATOR = '=';

        private const char s_KEYVALUEPAIRSEPARATOR = '&';

        #region Constructor Overloads

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectId"/> class.
        /// </summary>
        /// <param name="id">Unique string ID for the object.</param>
        public ObjectId(string id)
        {
            // m_idString keeps the text exactly as given rather than rebuilding it from the
            // decoded pairs. Equality and hashing use this text, so two ids with the same pairs
            // but different escaping or pair order compare unequal.
            m_idString = id;
            m_nvp = decodeNvp(id);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectId"/> class.
        /// </summary>
        /// <param name="dataType">Type name for the object.</param>
        public ObjectId(Type dataType)
        {
            m_nvp = new string[] { s_TYPE, TypeUtilities.TypeToString(dataType) };
            m_idString = createObjectIdString(m_nvp);
        }

        /// <summary>
        /// Constructor: constructs an ObjectId for the type and adds the name/value pairs specified.
        /// </summary>
        /// <param name="dataType">The object's type.</param>
        /// <param name="moreNameValuePairs">
        ///     Additional name/value pairs to add to the ObjectId. This must be an even numer of elements.
        /// </param>
        /// <exception cref="HostingException">
        ///     Thrown if <paramref name="moreNameValuePairs"/> is not evenly divisible by two.
        /// </exception>
        public ObjectId(Type dataType, params string[] moreNameValuePairs)
            : this(TypeUtilities.TypeToString(dataType), moreNameValuePairs)
        {
        }

        /// <summary>
        /// Constructor: constructs an ObjectId for the type and adds the name/value pairs specified.
        /// </summary>
        /// <param name="dataType">The object's type.</param>
        /// <param name="moreNameValuePairs">
        ///     Additional name/value pairs to add to the ObjectId. This must be an even numer of elements.
        /// </param>
        /// <exception cref="HostingException">
        ///     Thrown if <paramref name="moreNameValuePairs"/> is not evenly divisible by two.
        /// </exception>
        public ObjectId(string dataType, params string[] moreNameValuePairs)
        {
            // A null array is treated like an empty one, leaving only the Type pair.
            if (null != moreNameValuePairs)
            {
                if ((moreNameValuePairs.Length % 2) != 0)
                {
                    // An odd count is rejected before any field is set.
                    throw new HostingException(ResourceStrings.WhenConstructingAnObjectId);
                }

                // Transfer the name/value pairs from the input array to the internal list, once the type is added.
                m_nvp = new string[moreNameValuePairs.Length + 2];
                // Copying to index 2 leaves slots 0 and 1 free for the Type pair, so Type is
                // always the first pair.
                moreNameValuePairs.CopyTo(m_nvp, 2);
            }
            else
            {
                m_nvp = new string[2];
            }

            // Set the type name.
            m_nvp[0] = s_TYPE;
            // dataType is not checked. A null value is formatted as an empty string, giving
            // "Type=".
            m_nvp[1] = dataType;

            // Generate the internal ID.
            m_idString = createObjectIdString(m_nvp);
        }

        /// <summary>
        ///     Constructor: constructs an object ID from the specified type and Id value.
        /// </summary>
        /// <param name="dataType">Object's type.</param>
        /// <param name="id">Unique ID for this object.</param>
        public ObjectId(Type dataType, int id)
            : this(dataType, new string[] { "Id", Convert.ToString(id, CultureInfo.InvariantCulture) })
        {
        }

        #endregion Constructor Overloads

        #region Operator and Method Overrides

        /// <summary>Returns the string representation of the object identity. </summary>
        /// <returns>The identity string of the object.</returns>
        public override string ToString()
        {
            return m_idString;
        }

        #endregion Operator and Method Overrides

        #region Static methods — List name management methods.

        /// <summary>
        /// Support for converting a DurableId into a type.
        /// </summary>
        /// <param name="droid">The durable ID.</param>
        /// <returns>Type in <paramref name="droid"/>.</returns>
        public static Type TypeOf(DurableId droid)
        {
            return TypeUtilities.StringToType(TypeNameOf(droid));
        }

        /// <summary>
        ///     Gets the type of an object based on the object instance ID. For example: Type=DesignActivityOutput
        ///     Returns DesignActivityOutput.
        /// </summary>
        public Type Type
        {
            get
            {
                // Retrieve the type and instantiate it.
                return TypeUtilities.StringToType(this.TypeName);
            }
        }

        /// <summary>
        /// Gets type name from a durable ID.
        /// </summary>
        /// <param name="droid">The DurableId whose instance value we want to retrieve the type from.</param>
        /// <returns>Type, or null if Type cannot be found.</returns>
        /// <exception cref="ArgumentNullException">if no durable ID</exception>
        public static string TypeNameOf(DurableId droid)
        {
            ArgumentValidation.CheckForNullReference(droid, "DurableId");
            return TypeNameOf(droid.Instance);
        }

        /// <summary>
        /// Helper method to extract the Type name from the Instance property of a DurableId.
        /// </summary>
        /// <param name="instanceId">The Instance string property of a DurableId.</param>
        /// <returns>The type name, or null if not found.</returns>
        private static string TypeNameOf(string instanceId)
        {
            // Find the index of the "Type" string in the id string.
            int totype = instanceId.IndexOf(s_TYPE, StringComparison.Ordinal);
            // This takes the first ordinal match of "Type" anywhere in the text and assumes '='
            // follows it. It gives the expected result because every constructor here writes the
            // Type pair first.
            if (totype == -1)
            {
                return null;
            }

            // Ensure the type has a value and copy the Type value from the id string. To ensure the
            // Id is URL decoded, use the DurableId.Unescape method.
            string valueString = instanceId.Substring(totype + s_TYPELENGTH + 1);
            // The value starts after "Type" and its '='. For "Type=Part&Id=7", the match is at 0,
            // the value starts at 0 + 4 + 1 = 5, and the text runs to the first '&' (index 4 of
            // "Part&Id=7"), giving "Part".
            int typeNameEnd = valueString.IndexOf(s_KEYVALUEPAIRSEPARATOR);
            if (typeNameEnd == -1)
            {
                typeNameEnd = valueString.Length;
            }

            // Unescaping after cutting at '&' means an escaped '&' inside the type name is not
            // taken as a pair separator.
            return DurableId.Unescape(valueString.Substring(0, typeNameEnd));
        }

        /// <summary>
        ///     Gets the type name of an object based on the object instance ID. For example: Type=DesignActivityOutput
        ///     Returns DesignActivityOutput.
        /// </summary>
        public string TypeName
        {
            get
            {
                // This is null when the id has no Type pair, for example one parsed from text
                // without separators.
                return this.GetValue(s_TYPE);
            }
        }

        /// <summary>
        /// Get all the name value pairs.
        /// </summary>
        /// <returns>Array of Name Value pairs.</returns>
        public string[] GetPairs() 
        {
            // This returns the live internal array, not a copy. Writing to it changes GetValue and
            // HasKey results but not ToString, Equals or GetHashCode, which read m_idString.
            return m_nvp;
        }

        /// <summary>
        ///     Given a name, returns its associated value from the name-value pair list.
        /// </summary>
        /// <param name="key">Name to find value for.</param>
        /// <returns>The value. Returns null if name is not found.</returns>
        public string GetValue(string key)
        {
            return getValue(m_nvp, key);
        }

        /// <summary>
        ///     Given a name, returns its associated value from the name-value pair list of the DurableId.
        /// </summary>
        /// <param name="droid">The DurableId to get the value from.</param>
        /// <param name="key">Name to find value for.</param>
        /// <returns>The value. Returns null if name is not found.</returns>
        /// <exception cref="ArgumentNullException">if no durable ID or key
        /// </exception>
        public static string GetValue(DurableId droid, string key)
        {
            ArgumentValidation.CheckForNullReference(droid, "DurableId");
            ArgumentValidation.CheckForNullReference(key, "key");
            // Instance is parsed afresh on every call; nothing is cached.
            ObjectId retrievalId = new ObjectId(droid.Instance);
            return retrievalId.GetValue(key);
        }

        /// <summary>
        ///     Given a name, determines whether that name is in the list of name-value pairs list.
        /// </summary>
        /// <param name="key">Name to find.</param>
        /// <returns>True if name is found. Otherwise, false.</returns>
        public bool HasKey(string key)
        {
            return hasKey(m_nvp, key);
        }

        /// <summary>
        ///     Given a name, determines whether that name is in the list of name-value pairs list of the DurableId.
        /// </summary>
        /// <param name="droid">The DurableId to look for the key in.</param>
        /// <param name="key">Name to find.</param>
        /// <returns>True if name is found. Otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">if no durable ID or key
        /// </exception>
        public static bool HasKey(DurableId droid, string key)
        {
            ArgumentValidation.CheckForNullReference(droid, "DurableId");
            ArgumentValidation.CheckForNullReference(key, "key");
            ObjectId retrievalId = new ObjectId(droid.Instance);
            return retrievalId.HasKey(key);
        }

        /// <summary>
        ///     Adds a Name-Value pair to an objectId.
        /// </summary>
        /// <param name="objectId">The objectId to add to.</param>
        /// <param name="name">The Name value.</param>
        /// <param name="value">The Value.</param>
        /// <returns>The modified objectId.</returns>
        public static ObjectId AddPair(ObjectId objectId, string name, string value)
        {
            // Pairs are appended even when the name already exists. GetValue returns the first
            // match, so adding an existing name does not change what GetValue reports. A new
            // ObjectId is returned and the original is left unchanged.
            return new ObjectId(addPair(objectId, name, value));
        }

        /// <summary>
        ///     Removes the Name-Value pairs with the given name from an objectId.
        /// </summary>
        /// <param name="objectId">The objectId to remove from.</param>
        /// <param name="name">The Name value.</param>
        /// <returns>The modified objectId.</returns>
        public static ObjectId RemovePair(ObjectId objectId, string name)
        {
            // Every pair with this name is dropped, compared ordinally and case-sensitively,
            // including "Type" if asked. Removing all pairs yields an id whose text is empty.
            return new ObjectId(removePair(objectId, name));
        }

        #endregion Static methods — List name management methods.

        #region Operator overloads

        /// <summary>
        /// Tests to see if the left operand is equal to the right operand.
        /// </summary>
        /// <param name="left">Object to the left.</param>
        /// <param name="right">Object to the right.</param>
        /// <returns>True if they are equal, otherwise false.</returns>
        public static bool operator ==(ObjectId left, ObjectId right)
        {
            #pragma warning disable CA2219
            // The static object.Equals handles null on either side and compares references first.
            // Only then does it call the instance Equals, so this operator is never re-entered.
            return Equals(left, right);
            #pragma warning restore CA2219
        }

        /// <summary>
        /// Tests to see if the left operand is not equal to the right operand.
        /// </summary>
        /// <param name="left">Object to the left.</param>
        /// <param name="right">Object to the right.</param>
        /// <returns>True if they are not equal, otherwise false.</returns>
        public static bool operator !=(ObjectId left, ObjectId right)
        {
            #pragma warning disable CA2219
            return !Equals(left, right);
            #pragma warning restore CA2219
        }

        #endregion Operator overloads

        /// <summary>
        /// Performs an equal comparison with another ObjectId.
        /// </summary>
        /// <param name="obj">The other object to compare against.</param>
        /// <returns>True if the other object is identical, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return this.EqualTo(obj as ObjectId);
        }

        /// <summary>Gets the hash code. </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return m_idString.GetHashCode();
        }

        #region Private Methods

        /// <summary>
        ///     Given an array of name-value pairs, creates a single ObjectId string.
        /// </summary>
        /// <param name="nvp">Array of name-value pairs. If it holds fewer than 2 elements, an empty string is returned.</param>
        /// <returns>An ObjectId string. Each name is joined to its value by '=' and the pairs are separated by '&amp;'.</returns>
        private static string createObjectIdString(params string[] nvp)
        {
            StringBuilder objectNameList = new StringBuilder();
            // With fewer than two elements the result is an empty string. Callers keep the length
            // even, since the loop reads nvp[i + 1].
            if (nvp != null && nvp.Length > 1)
            {
                // Names and values are written as given, with no escaping. Any '=' or '&' in them
                // must already be escaped for decodeNvp to read the text back.
                objectNameList.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}{2}", nvp[0], s_KEYVALUESEPARATOR, nvp[1]);
                for (int i = 2; i < nvp.Length; i += 2)
                {
                    objectNameList.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", s_KEYVALUEPAIRSEPARATOR, nvp[i], s_KEYVALUESEPARATOR, nvp[i + 1]);
                }
            }

            return objectNameList.ToString();
        }

        /// <summary>
        /// URL escapes the key/value and pair separators in a name or value.
        /// </summary>
        /// <param name="text">The name or value.</param>
        /// <returns>The text with '=' and '&amp;' escaped.</returns>
        private static string escapeSeparators(string text)
        {
            return text == null ? null : text.Replace("=", "%3D").Replace("&", "%26");
        }

        /// <summary>
        /// Private CTOR. Creates an ObjectId from a an even numbers of strings.
        /// </summary>
        /// <param name="nvp">The elements that make up the ObjectId. Must be even number of strings.</param>
        private ObjectId(params string[] nvp)
        {
            // Both constructors that take pairs require an even count, which keeps getValue,
            // hasKey and createObjectIdString reading whole pairs.
            if ((nvp.Length % 2) != 0)
            {
                throw new HostingException(ResourceStrings.WhenConstructingAnObjectIdEven);
            }

            m_nvp = nvp;
            // The pairs are another id's, decoded if it was parsed from text, so any raw '=' or
            // '&' in them is escaped again for decodeNvp to read the text back.
            m_idString = createObjectIdString(Array.ConvertAll(nvp, escapeSeparators));
        }

        /// <summary>
        /// Given the OID string, creates the name value pair list.
        /// </summary>
        /// <param name="idString">The id string to turn into a name value pair list.</param>
        /// <returns>Array of strings.</returns>
        private static string[] decodeNvp(string idString) 
        {
            // Split up the m_nvp list. This is an even-numbered array. To handle escape sequences,
            // URL decode each name/value.
            string objectIdList = idString;
            string[] nameValuePairList;
            // Splitting on both separators at once flattens the text into alternating names and
            // values, e.g. "Type=Part&Id=7" gives {"Type","Part","Id","7"}. A raw '=' or '&'
            // inside a name or value would shift every later element, so those must arrive
            // escaped; unescaping happens only after the split.
            string[] pairs = objectIdList.Split('=', '&');
            if (pairs.Length > 1)
            {
                nameValuePairList = new string[pairs.Length];
                for (int i = 0; i < pairs.Length; i++)
                {
                    // Each element is unescaped on its own, after the split.
                    nameValuePairList[i] = DurableId.Unescape(pairs[i]);
                }
            }
            else
            {
                // Text with no separator, including an empty string, yields no pairs. m_idString
                // still holds that text, though.
                nameValuePairList = new string[0];
            }

            return nameValuePairList;
        }

        /// <summary>
        /// Given the name-value list, finds the value for the specified name.
        /// </summary>
        /// <param name="nvp">The name value pair list.</param>
        /// <param name="key">The name to search for.</param>
        /// <returns>The found value, otherwise null.</returns>
        private static string getValue(string[] nvp, string key)
        {
            // The loop steps by two over names only. The match is ordinal and case-sensitive, and
            // the first match wins. A null key matches nothing and returns null.
            for (int i = 0; i < nvp.Length; i += 2)
            {
                string name = nvp[i];
                if (name.Equals(key))
                {
                    return nvp[i + 1];
                }
            }

            return null;
        }

        /// <summary>
        /// Given the name-value list, checks to see if it has contains the specified name.
        /// </summary>
        /// <param name="nvp">The name value pair list.</param>
        /// <param name="key">The name to search for.</param>
        /// <returns>True if found, otherwise false.</returns>
        private static bool hasKey(string[] nvp, string key)
        {
            for (int i = 0; i < nvp.Length; i += 2)
            {
                if (nvp[i].Equals(key))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks to see if this ObjectId equals the specified ObjectId.
        /// </summary>
        /// <param name="other">The ObjectId to check against.</param>
        /// <returns>True if equal, otherwise false.</returns>
        private bool EqualTo(ObjectId other)
        {
            // This goes through operator ==, which calls object.Equals(other, null) and returns
            // without coming back here, so it does not recurse.
            if (other == null)
            {
                return false;
            }

            // This is an ordinal, case-sensitive comparison of the whole text, so pair order
            // matters: "Type=A&Id=1" differs from "Id=1&Type=A". GetHashCode uses the same field,
            // which keeps the two consistent.
            return other.m_idString == this.m_idString;
        }

        /// <summary>
        /// Internal helper to add a name value pair to a objectId.
        /// </summary>
        /// <param name="objectId">The objectId to start with.</param>
        /// <param name="name">The name to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>An array containing the previous entries and the new pair added.</returns>
        private static string[] addPair(ObjectId objectId, string name, string value)
        {
            int baseLen = objectId.GetPairs().Length;
            var newobjectId = new string[baseLen + 2];
            objectId.GetPairs().CopyTo(newobjectId, 0);
            newobjectId[baseLen] = name;
            newobjectId[baseLen + 1] = value;

            return newobjectId;
        }

        /// <summary>
        /// Internal helper to remove name value pairs from a objectId.
        /// </summary>
        /// <param name="objectId">The objectId to start with.</param>
        /// <param name="name">The name to remove.</param>
        /// <returns>An array containing the previous entries without the pairs of that name.</returns>
        private static string[] removePair(ObjectId objectId, string name)
        {
            var list = new ArrayList();
            string[] baseobjectIds = objectId.GetPairs();
            for (int i = 0; i < baseobjectIds.Length; i += 2)
            {
                // The string != operator compares ordinally and case-sensitively.
                if (baseobjectIds[i] != name)
                {
                    list.Add(baseobjectIds[i]);
                    list.Add(baseobjectIds[i + 1]);
                }
            }

            string[] array = new string[list.Count];
            list.CopyTo(array);

            return array;
        }

        #endregion Private Methods
    }
}
