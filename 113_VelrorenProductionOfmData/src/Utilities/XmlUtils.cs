/*
 * Static helpers built on XmlSerializer and XmlDocument. They turn objects into indented strings
 * or document fragments, and turn nodes or strings back into objects, calling AfterDeserialize on
 * any result that implements IAfterDeserialize. They also fill XmlAttributeOverrides entries and
 * read attribute, XPath, bool and int values with fallbacks. Serializers built from an overrides
 * object are cached per overrides instance and per type. Overrides made for node-name substitution
 * are cached by type and node name, so repeated reads of the same element shape reuse one
 * serializer. Smaller helpers build quote-safe XPath literals, replace text across a subtree and
 * map CLR type names to XSD names.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Velroren.Production.Ofm.Data.Utilities
{

    /// <summary>
    /// Every member is static; the two lock-guarded caches and the XSD lookup table are the only
    /// shared state.
    /// </summary>
    public sealed class XmlUtils
    {
        #region Static methods
        /// <summary>
        /// Caches serializers created with overrides, keyed by the identity of the overrides object
        /// and then by the serialized type. The weak table drops an entry once its overrides object
        /// is no longer referenced elsewhere. The framework is well known to cache serializers only
        /// for the type-only constructors, so without this table each call with overrides would
        /// build a new serializer.
        /// </summary>
        private static readonly ConditionalWeakTable<System.Xml.Serialization.XmlAttributeOverrides, Dictionary<Type, System.Xml.Serialization.XmlSerializer>> _overrideSerializers = new ConditionalWeakTable<System.Xml.Serialization.XmlAttributeOverrides, Dictionary<Type, System.Xml.Serialization.XmlSerializer>>();
        /// <summary>
        /// Holds overrides created by the node-name-substitution overload, keyed by
        /// "assembly-qualified type name|node name". Returning the same overrides instance for the
        /// same key is what lets the serializer cache above hit. Entries are never removed, so
        /// there is one per distinct type/node-name pair seen.
        /// </summary>
        private static readonly Dictionary<string, System.Xml.Serialization.XmlAttributeOverrides> _nodeNameOverrides = new Dictionary<string, System.Xml.Serialization.XmlAttributeOverrides>();
        /// <summary>
        /// With null overrides, a plain serializer is returned on every call. Otherwise it returns
        /// the cached serializer for this exact overrides instance and type, creating and storing
        /// it on first use.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer _GetSerializer(Type type, System.Xml.Serialization.XmlAttributeOverrides xao)
        {
            if (xao == null)
            {
                return new System.Xml.Serialization.XmlSerializer(type);
            }
            // Both the weak table and the inner Dictionary are shared across threads, and
            // Dictionary is not safe for concurrent writes. GetOrCreateValue gives an empty
            // dictionary the first time an overrides object is seen.
            lock (_overrideSerializers)
            {
                Dictionary<Type, System.Xml.Serialization.XmlSerializer> byType = _overrideSerializers.GetOrCreateValue(xao);
                System.Xml.Serialization.XmlSerializer serializer;
                if (!byType.TryGetValue(type, out serializer))
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(type, xao);
                    byType.Add(type, serializer);
                }
                return serializer;
            }
        }
        /// <summary>
        /// Serializes item into a string and parses it as a fragment owned by doc, so the result
        /// can be appended into doc directly; appending a fragment moves its children into the
        /// target. A new serializer is created for typeof(T) on each call, with no overrides.
        /// </summary>
        public static System.Xml.XmlNode SerializeToNode<T>(System.Xml.XmlDocument doc, T item)
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            // The fragment's InnerXml must hold only content, and an XML declaration there would
            // not parse.
            settings.OmitXmlDeclaration = true;
            XmlWriter xmlWriter = System.Xml.XmlTextWriter.Create(sb, settings);
            ser.Serialize(xmlWriter, item);
            XmlDocumentFragment frag = doc.CreateDocumentFragment();
            frag.InnerXml = sb.ToString();
            return frag;
        }
        /// <summary>
        /// Null or empty xml gives null rather than an empty fragment. Malformed xml makes the
        /// InnerXml setter throw.
        /// </summary>
        public static System.Xml.XmlNode CreateNode(System.Xml.XmlDocument doc, string xml)
        {
            System.Xml.XmlNode node = null;
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocumentFragment frag = doc.CreateDocumentFragment();
                frag.InnerXml = xml;
                node = frag;
            }
            return node;
        }
        /// <summary>
        /// Shared body of the SerializeToString overloads: one tab per nesting level. When ns is
        /// not null it is passed to Serialize, which controls the namespace prefixes written.
        /// Overrides go through _GetSerializer, so a repeated overrides instance reuses its
        /// serializer.
        /// </summary>
        private static string _SerializeToString<T>(T item, System.Xml.Serialization.XmlAttributeOverrides xao, System.Xml.Serialization.XmlSerializerNamespaces ns)
        {
            System.Xml.Serialization.XmlSerializer serializer = _GetSerializer(typeof(T), xao);
            StringBuilder sb = new StringBuilder();
            using (System.Xml.XmlTextWriter xtw = new System.Xml.XmlTextWriter(new System.IO.StringWriter(sb)))
            {
                xtw.Formatting = System.Xml.Formatting.Indented;
                xtw.Indentation = 1;
                xtw.IndentChar = '\t';
                if (ns != null)
                {
                    serializer.Serialize(xtw, item, ns);
                }
                else
                {
                    serializer.Serialize(xtw, item);
                }
            }
            return sb.ToString();
        }
        public static string SerializeToString<T>(T item)
        {
            return _SerializeToString(item, (System.Xml.Serialization.XmlAttributeOverrides)null, (System.Xml.Serialization.XmlSerializerNamespaces)null);
        }
        public static string SerializeToString<T>(T item, System.Xml.Serialization.XmlAttributeOverrides xao)
        {
            return _SerializeToString(item, xao, null);
        }
        public static string SerializeToString<T>(T item, System.Xml.Serialization.XmlAttributeOverrides xao, System.Xml.Serialization.XmlSerializerNamespaces ns)
        {
            return _SerializeToString(item, xao, ns);
        }

        /// <summary>
        /// Storage writes the document with no added whitespace; Viewing indents each level with
        /// one tab. Any other enum value leaves the result as the empty string.
        /// </summary>
        public static string ToString(XmlDocument doc, XmlDocumentStringStyle style)
        {
            string result = string.Empty;
            switch (style)
            {
                case XmlDocumentStringStyle.Storage:
                    result = _ToString(doc, System.Xml.Formatting.None, null, null);
                    break;
                case XmlDocumentStringStyle.Viewing:
                    result = _ToString(doc, System.Xml.Formatting.Indented, 1, '\t');
                    break;
            }
            return result;
        }
        /// <summary>
        /// A null argument leaves that writer setting at the XmlTextWriter default.
        /// </summary>
        public static string ToString(XmlDocument doc, Formatting? formatting, int? indentation, char? indentChar)
        {
            return _ToString(doc, formatting, indentation, indentChar);
        }
        /// <summary>
        /// WriteContentTo writes the document's children, which include an XML declaration node if
        /// the document has one, rather than a declaration produced by the writer.
        /// </summary>
        private static string _ToString(XmlDocument doc, Formatting? formatting, int? indentation, char? indentChar)
        {
            StringBuilder sb = new StringBuilder();
            using (System.Xml.XmlTextWriter xtw = new System.Xml.XmlTextWriter(new System.IO.StringWriter(sb)))
            {
                if (formatting != null)
                {
                    xtw.Formatting = formatting.Value;
                }
                if (indentation != null)
                {
                    xtw.Indentation = indentation.Value;
                }
                if (indentChar != null)
                {
                    xtw.IndentChar = indentChar.Value;
                }
                doc.WriteContentTo(xtw);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Null nodes gives an empty list. Each node is deserialized with a type-only serializer. A
        /// result that comes back null, because the node was null or the object was not a T, is
        /// skipped unless doIncludeAll is set, in which case the null stays in its position. A node
        /// that does not match T's expected element makes the serializer throw, which ends the
        /// whole call.
        /// </summary>
        public static List<T> DeserializeFromNodes<T>(System.Xml.XmlNodeList nodes, bool doIncludeAll) where T : class
        {
            List<T> nodeDeserialization = new List<T>();
            if (nodes != null)
            {
                foreach (System.Xml.XmlNode node in nodes)
                {
                    T nd = _DeserializeFromNode<T>(node, null);
                    if ((nd != null) || doIncludeAll)
                    {
                        nodeDeserialization.Add(nd);
                    }
                }
            }
            return nodeDeserialization;
        }
        public static T DeserializeFromNode<T>(System.Xml.XmlNode node) where T : class
        {
            return _DeserializeFromNode<T>(node, null);
        }
        public static T DeserializeFromNode<T>(System.Xml.XmlNode node, System.Xml.Serialization.XmlAttributeOverrides attributeOverrides) where T : class
        {
            return _DeserializeFromNode<T>(node, attributeOverrides);
        }

        /// <summary>
        /// Deserializes when the element name differs from T's own XML type name. With
        /// doSubstituteNodeName set, an overrides object gives T the node's name as its XmlType
        /// name; for example, T=Item read from &lt;Part&gt; uses TypeName "Part". node must not be
        /// null on this path because node.Name is read for the key.
        /// </summary>
        public static T DeserializeFromNode<T>(System.Xml.XmlNode node, bool doSubstituteNodeName) where T : class
        {
            System.Xml.Serialization.XmlAttributeOverrides attributeOverrides = null;
            if (doSubstituteNodeName)
            {
                // The assembly-qualified name keeps two types that are read from the same element
                // name apart, so each gets its own overrides and serializer.
                string key = typeof(T).AssemblyQualifiedName + "|" + node.Name;
                lock (_nodeNameOverrides)
                {
                    // The lock makes the check and the add atomic, so two threads cannot both
                    // build overrides for one key, and later calls get the same instance, which
                    // the serializer cache needs.
                    if (!_nodeNameOverrides.TryGetValue(key, out attributeOverrides))
                    {
                        attributeOverrides = new System.Xml.Serialization.XmlAttributeOverrides();
                        PopulateAttributeOverrideWithNodeNameSubstitution(attributeOverrides, typeof(T), node);
                        _nodeNameOverrides.Add(key, attributeOverrides);
                    }
                }
            }
            return _DeserializeFromNode<T>(node, attributeOverrides);
        }

        /// <summary>
        /// Common deserialization path; a null node returns null without building a serializer.
        /// </summary>
        private static T _DeserializeFromNode<T>(System.Xml.XmlNode node, System.Xml.Serialization.XmlAttributeOverrides attributeOverrides) where T : class
        {
            T deserialize = default(T);
            if (node != null)
            {
                System.Xml.Serialization.XmlSerializer serializer = _GetSerializer(typeof(T), attributeOverrides);
                using (System.Xml.XmlNodeReader nReader = new System.Xml.XmlNodeReader(node))
                {
                    // The as-cast yields null instead of throwing when the deserialized object is
                    // not a T.
                    deserialize = serializer.Deserialize(nReader) as T;
                    // The hook runs once, after the serializer has finished building the whole
                    // object.
                    if (deserialize is IAfterDeserialize)
                    {
                        (deserialize as IAfterDeserialize).AfterDeserialize();
                    }
                }
            }
            return deserialize;
        }

        /// <summary>
        /// Null or empty xml gives null. The string is parsed into an XmlDocument first, so
        /// malformed input throws from LoadXml before the serializer runs. Reading starts at the
        /// root element with a type-only serializer and no overrides, and the AfterDeserialize hook
        /// runs as in _DeserializeFromNode.
        /// </summary>
        public static T Deserialize<T>(string xml) where T : class
        {
            T deserialize = default(T);
            if (!string.IsNullOrEmpty(xml))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(xml);
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                using (System.Xml.XmlNodeReader nReader = new System.Xml.XmlNodeReader(doc.DocumentElement))
                {
                    deserialize = serializer.Deserialize(nReader) as T;
                    if (deserialize is IAfterDeserialize)
                    {
                        (deserialize as IAfterDeserialize).AfterDeserialize();
                    }
                }
            }
            return deserialize;
        }


        /// <summary>
        /// Makes memberName of currentType serialize as an XML attribute named after the member.
        /// </summary>
        public static void AppendAttributeAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName)
        {
            _AppendAttributeAttributeOverride(xao, currentType, memberName, null);
        }
        /// <summary>
        /// As the overload above, but with an explicit attribute name; null or empty falls back to
        /// the member name.
        /// </summary>
        public static void AppendAttributeAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName, string attributeName)
        {
            _AppendAttributeAttributeOverride(xao, currentType, memberName, attributeName);
        }
        /// <summary>
        /// Only acts when no overrides are registered yet for this type and member. An existing
        /// entry, of any kind, is left untouched, so the first override added for a member wins.
        /// </summary>
        private static void _AppendAttributeAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName, string attributeName)
        {
            System.Xml.Serialization.XmlAttributes attributes = xao[currentType, memberName];
            if (attributes == null)
            {
                attributes = new System.Xml.Serialization.XmlAttributes();
                if (string.IsNullOrEmpty(attributeName))
                {
                    attributes.XmlAttribute = new System.Xml.Serialization.XmlAttributeAttribute();
                }
                else
                {
                    attributes.XmlAttribute = new System.Xml.Serialization.XmlAttributeAttribute(attributeName);
                }
                xao.Add(currentType, memberName, attributes);
            }
        }
        /// <summary>
        /// Makes the member serialize as the text content of its containing element. Like the other
        /// member helpers, this does nothing if the member already has overrides.
        /// </summary>
        public static void AppendTextAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName)
        {
            System.Xml.Serialization.XmlAttributes attributes = xao[currentType, memberName];
            if (attributes == null)
            {
                attributes = new System.Xml.Serialization.XmlAttributes();
                attributes.XmlText = new System.Xml.Serialization.XmlTextAttribute();
                xao.Add(currentType, memberName, attributes);
            }
        }
        /// <summary>
        /// Order -1 means no explicit order is set on the attribute.
        /// </summary>
        public static void AppendAnyElementOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName, string elementName)
        {
            AppendAnyElementOverride(xao, currentType, memberName, elementName, -1);
        }
        /// <summary>
        /// A negative order leaves the XmlAnyElementAttribute's Order unset; zero or more is
        /// applied as given. Nothing changes if the member already has overrides.
        /// </summary>
        public static void AppendAnyElementOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName, string elementName, int order)
        {
            System.Xml.Serialization.XmlAttributes attributes = xao[currentType, memberName];
            System.Xml.Serialization.XmlAnyElementAttribute xAnyElement = null;
            if (attributes == null)
            {
                attributes = new System.Xml.Serialization.XmlAttributes();
                if (order < 0)
                {
                    xAnyElement = new System.Xml.Serialization.XmlAnyElementAttribute();
                }
                else
                {
                    xAnyElement = new System.Xml.Serialization.XmlAnyElementAttribute() { Order = order };
                }
                attributes.XmlAnyElements.Add(xAnyElement);
                xao.Add(currentType, memberName, attributes);
            }
        }
        /// <summary>
        /// Several element attributes on one member are all added to the same override entry, in
        /// list order.
        /// </summary>
        public static void AppendElementAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName, List<System.Xml.Serialization.XmlElementAttribute> elementAttributes)
        {
            _AppendElementAttributeOverride(xao, currentType, memberName, elementAttributes);
        }
        /// <summary>
        /// Renames the member's element to elementName.
        /// </summary>
        public static void AppendElementAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName, string elementName)
        {
            _AppendElementAttributeOverride(xao, currentType, memberName, new List<System.Xml.Serialization.XmlElementAttribute>(new System.Xml.Serialization.XmlElementAttribute[] { new System.Xml.Serialization.XmlElementAttribute(elementName) }));
        }
        /// <summary>
        /// Renames the member's element and fixes its position among ordered elements.
        /// </summary>
        public static void AppendElementAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName, string elementName, int order)
        {
            _AppendElementAttributeOverride(xao, currentType, memberName, new List<System.Xml.Serialization.XmlElementAttribute>(new System.Xml.Serialization.XmlElementAttribute[] { new System.Xml.Serialization.XmlElementAttribute(elementName) { Order = order } }));
        }
        /// <summary>
        /// A null or empty list does nothing, and so does a member that already has overrides; the
        /// list is copied in only when a new entry is created.
        /// </summary>
        private static void _AppendElementAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string memberName, List<System.Xml.Serialization.XmlElementAttribute> elementAttributes)
        {
            if ((elementAttributes != null) && (elementAttributes.Count > 0))
            {
                System.Xml.Serialization.XmlAttributes attributes = xao[currentType, memberName];
                if (attributes == null)
                {
                    attributes = new System.Xml.Serialization.XmlAttributes();
                    foreach (System.Xml.Serialization.XmlElementAttribute xElement in elementAttributes)
                    {
                        attributes.XmlElements.Add(xElement);
                    }
                    xao.Add(currentType, memberName, attributes);
                }
            }
        }
        /// <summary>
        /// Unlike the member helpers, this adds to an existing type-level entry or replaces its
        /// XmlType, so the last call wins. The type-level entry is shared with
        /// AppendRootAttributeOverride, so both settings can sit on one entry.
        /// </summary>
        public static void AppendTypeAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string typeName)
        {
            System.Xml.Serialization.XmlAttributes attributes = xao[currentType];
            if (attributes == null)
            {
                attributes = new System.Xml.Serialization.XmlAttributes();
                xao.Add(currentType, attributes);
            }
            attributes.XmlType = new System.Xml.Serialization.XmlTypeAttribute() { TypeName = typeName };
        }
        /// <summary>
        /// Sets the root element name used when currentType is serialized as the top-level object.
        /// It shares the type-level entry with the XmlType override and replaces any earlier
        /// XmlRoot.
        /// </summary>
        public static void AppendRootAttributeOverride(System.Xml.Serialization.XmlAttributeOverrides xao, Type currentType, string elementName)
        {
            System.Xml.Serialization.XmlAttributes attributes = xao[currentType];
            if (attributes == null)
            {
                attributes = new System.Xml.Serialization.XmlAttributes();
                xao.Add(currentType, attributes);
            }
            attributes.XmlRoot = new System.Xml.Serialization.XmlRootAttribute(elementName);
        }

        /// <summary>
        /// Gives type an XmlType name equal to node.Name, but only when the type has no type-level
        /// overrides yet. An existing entry, for example one made by AppendRootAttributeOverride,
        /// is left as is and no substitution happens. Null overrides do nothing.
        /// </summary>
        public static void PopulateAttributeOverrideWithNodeNameSubstitution(System.Xml.Serialization.XmlAttributeOverrides attributeOverrides, Type type, System.Xml.XmlNode node)
        {
            if (attributeOverrides != null)
            {
                System.Xml.Serialization.XmlAttributes attributes = attributeOverrides[type];
                if (attributes == null)
                {
                    attributes = new System.Xml.Serialization.XmlAttributes();
                    attributes.XmlType = new System.Xml.Serialization.XmlTypeAttribute() { TypeName = node.Name };
                    attributeOverrides.Add(type, attributes);
                }
            }
        }
        #endregion

        #region Static Properties
        /// <summary>
        /// Encoding.Unicode is UTF-16 little-endian.
        /// </summary>
        public static System.Text.Encoding DefaultEncoding { get { return System.Text.Encoding.Unicode; } }
        #endregion

        #region Utility methods
        public static System.Xml.XmlWriterSettings GetDefaultWriterSettings()
        {
            return _GetDefaultWriterSettings(DefaultEncoding);
        }
        public static System.Xml.XmlWriterSettings GetDefaultWriterSettings(Encoding encoding)
        {
            return _GetDefaultWriterSettings(encoding);
        }
        /// <summary>
        /// Builds writer settings with tab indentation. Document conformance requires exactly one
        /// root element. Line breaks use the platform's newline, and line-break characters inside
        /// values are written as character references where needed, so they survive being read
        /// back.
        /// </summary>
        public static System.Xml.XmlWriterSettings _GetDefaultWriterSettings(Encoding encoding)
        {
            return new System.Xml.XmlWriterSettings()
            {
                Indent = true,
                IndentChars = "\t",
                ConformanceLevel = System.Xml.ConformanceLevel.Document,
                Encoding = encoding,
                NewLineChars = Environment.NewLine,
                NewLineHandling = System.Xml.NewLineHandling.Entitize,
            };
        }
        #endregion

        #region "XmlBuilder"
        /// <summary>
        /// Wraps the text in a temporary root so it parses even when it has no single root of its
        /// own. Only the first top-level node of the fragment is imported and appended; for
        /// "&lt;a/&gt;&lt;b/&gt;", only &lt;a/&gt; is added. The import goes into node's own
        /// document, so node must belong to a document.
        /// </summary>
        public static void AddChildFragment(System.Xml.XmlNode node, string xmlChildFragment)
        {
            XmlDocument xmlChildFragmentDoc = new XmlDocument();
            xmlChildFragmentDoc.LoadXml("<fakeRootNode>" + xmlChildFragment + "</fakeRootNode>");
            node.AppendChild(node.OwnerDocument.ImportNode(xmlChildFragmentDoc.DocumentElement.FirstChild, true));
        }

        /// <summary>
        /// XPath 1.0 string literals cannot escape quotes, so this builds an expression that
        /// matches paramStr exactly. Text without a double quote is wrapped in double quotes. Text
        /// with a double quote but no single quote is wrapped in single quotes. Text with both
        /// kinds is cut into pieces joined by concat().
        /// </summary>
        public static string QuotedXPathParam(string paramStr)
        {
            string curQuotedPhrase;
            string result = string.Empty;
            if (paramStr == null) { throw new ArgumentNullException("paramStr"); }
            bool isConcat = false;
            int doubleQuoteIndex, singleQuoteIndex;
            do
            {
                doubleQuoteIndex = paramStr.IndexOf('"');
                if (doubleQuoteIndex < 0)
                {
                    curQuotedPhrase = "\"" + paramStr + "\"";
                    singleQuoteIndex = -1;
                }
                else
                {
                    singleQuoteIndex = paramStr.IndexOf('\'');
                    if (singleQuoteIndex < 0)
                    {
                        curQuotedPhrase = "'" + paramStr + "'";
                    }
                    else
                    {
                        // Each piece runs up to the first quote of the other kind, and the
                        // remainder starts with that quote. Both indexes cannot be 0, so each
                        // piece is at least one character long and the loop always ends. Example:
                        // a"b'c gives the piece 'a"b', then "'c" is wrapped in double quotes,
                        // producing concat('a"b',"'c").
                        if (doubleQuoteIndex < singleQuoteIndex)
                        {
                            curQuotedPhrase = "'" + paramStr.Substring(0, singleQuoteIndex) + "'";
                            paramStr = paramStr.Remove(0, singleQuoteIndex);
                        }
                        else
                        {
                            curQuotedPhrase = "\"" + paramStr.Substring(0, doubleQuoteIndex) + "\"";
                            paramStr = paramStr.Remove(0, doubleQuoteIndex);
                        }
                    }
                }

                // Every piece includes its quotes, so result is empty only before the first piece.
                // Here it decides whether a single literal suffices or concat( must be opened.
                if (string.IsNullOrEmpty(result))
                {
                    if ((doubleQuoteIndex < 0) || (singleQuoteIndex < 0))
                    {
                        result = curQuotedPhrase;
                    }
                    else
                    {
                        result = "concat(" + curQuotedPhrase;
                        isConcat = true;
                    }
                }
                else
                {
                    result += ("," + curQuotedPhrase);
                }
            } while ((doubleQuoteIndex >= 0) && (singleQuoteIndex >= 0));
            if (isConcat)
            {
                result += ")";
            }
            return result;
        }
        #endregion

        #region XML Parsing helper methods
        /// <summary>
        /// Does nothing when node, value or the attribute name is missing. An existing attribute is
        /// overwritten; otherwise a new one is created through the node's owner document and
        /// appended.
        /// </summary>
        public static void SetAttribute(System.Xml.XmlNode node, string attributeName, string value)
        {
            if (node != null)
            {
                if (value != null)
                {
                    if (!string.IsNullOrEmpty(attributeName))
                    {
                        System.Xml.XmlAttribute xAlias = node.Attributes[attributeName];
                        if (xAlias == null)
                        {
                            xAlias = node.OwnerDocument.CreateAttribute(attributeName);
                            node.Attributes.Append(xAlias);
                        }
                        xAlias.InnerText = value;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the node's InnerXml, which is markup, so a &amp; b comes back as a &amp;amp; b;
        /// SafeSelectSingleInnerText returns a &amp; b. Only a missing match falls back to
        /// valueIfNotFound; an invalid XPath still throws.
        /// </summary>
        public static string SafeSelectSingle(System.Xml.XmlNode doc, string xPath, System.Xml.XmlNamespaceManager nsmgr, string valueIfNotFound)
        {
            XmlNode result = doc.SelectSingleNode(xPath, nsmgr);
            return result == null ? valueIfNotFound : result.InnerXml;
        }
        public static string SafeSelectSingle(System.Xml.XmlNode doc, string xPath, string valueIfNotFound)
        {
            XmlNode result = doc.SelectSingleNode(xPath);
            return result == null ? valueIfNotFound : result.InnerXml;
        }
        /// <summary>
        /// Same lookup, but it returns the text with entities resolved and child markup removed.
        /// </summary>
        public static string SafeSelectSingleInnerText(System.Xml.XmlNode doc, string xPath, string valueIfNotFound)
        {
            XmlNode result = doc.SelectSingleNode(xPath);
            return result == null ? valueIfNotFound : result.InnerText;
        }
        /// <summary>
        /// For required attributes: a missing one raises VmLogicalException instead of returning a
        /// default. It returns InnerXml, the escaped form, whereas SafeAttr returns InnerText.
        /// </summary>
        public static string Attr(System.Xml.XmlNode node, string attribute)
        {
            XmlAttribute xattr = node.Attributes[attribute];
            if (xattr == null)
            {
                throw new VmLogicalException(string.Format("The node is missing the required attribute '{0}'.", attribute));
            }
            return xattr.InnerXml;
        }
        public static string SafeAttr(System.Xml.XmlNode node, string attribute)
        {
            return SafeAttr(node, attribute, string.Empty);
        }
        /// <summary>
        /// A missing attribute gives valueIfNotFound; an attribute that is present but empty gives
        /// "". node itself must not be null.
        /// </summary>
        public static string SafeAttr(System.Xml.XmlNode node, string attribute, string valueIfNotFound)
        {
            XmlAttribute xattr = node.Attributes[attribute];
            return xattr == null ? valueIfNotFound : xattr.InnerText;
        }

        /// <summary>
        /// Only a match that is an attribute node counts; an XPath that selects an element or text
        /// node gives valueIfNotFound, as do a null node and no match. An empty attribute value is
        /// returned as "", because ?? replaces only null.
        /// </summary>
        public static string SafeXPathAttr(System.Xml.XmlNode node, string xpath, string valueIfNotFound)
        {
            string value = null;
            if (node != null)
            {
                System.Xml.XmlNode xmlAttr = node.SelectSingleNode(xpath);
                if (xmlAttr != null)
                {
                    if (xmlAttr.NodeType == XmlNodeType.Attribute)
                    {
                        value = xmlAttr.Value;
                    }
                }
            }
            return value ?? valueIfNotFound;
        }
        /// <summary>
        /// Only the string opposite to the default flips the result, compared without regard to
        /// case. With defaultValue true, only "false" in any case gives false, while "no", "0", ""
        /// or a missing attribute all give true.
        /// </summary>
        public static bool SafeBool(XmlNode node, string attribute, bool defaultValue)
        {
            string falseValue = defaultValue ? bool.FalseString : bool.TrueString;
            return string.Compare(SafeAttr(node, attribute), falseValue, true) == 0 ? !defaultValue : defaultValue;
        }
        /// <summary>
        /// Same rule as SafeBool, read through SafeXPathAttr; its null for a missing match never
        /// equals the opposite string, so the default stands.
        /// </summary>
        public static bool SafeXPathBool(XmlNode node, string xpath, bool defaultValue)
        {
            string falseValue = defaultValue ? bool.FalseString : bool.TrueString;
            return string.Compare(SafeXPathAttr(node, xpath, null), falseValue, true) == 0 ? !defaultValue : defaultValue;
        }
        /// <summary>
        /// A missing or empty attribute gives null, and so does text that is not an integer or lies
        /// outside Int32. For example, "12" gives 12, while "abc" and "2147483648" give null.
        /// int.Parse uses the current culture.
        /// </summary>
        public static int? NullableInt(System.Xml.XmlNode node, string attribute)
        {
            int? result = null;
            try
            {
                string attr = SafeAttr(node, attribute);
                if (!string.IsNullOrEmpty(attr))
                {
                    result = int.Parse(attr);
                }
            }
            catch (FormatException) { result = null; }
            catch (ArgumentNullException) { result = null; }
            catch (OverflowException) { result = null; }
            return result;
        }
        /// <summary>
        /// Same parsing rules as NullableInt, with the text found through SafeXPathAttr.
        /// </summary>
        public static int? NullableXPathInt(System.Xml.XmlNode node, string xpath)
        {
            int? result = null;
            try
            {
                string attr = SafeXPathAttr(node, xpath, null);
                if (!string.IsNullOrEmpty(attr))
                {
                    result = int.Parse(attr);
                }
            }
            catch (FormatException) { result = null; }
            catch (ArgumentNullException) { result = null; }
            catch (OverflowException) { result = null; }
            return result;
        }
        /// <summary>
        /// bool.Parse accepts "true" or "false" in any case. A missing or empty attribute, or any
        /// other text such as "1", gives null.
        /// </summary>
        public static bool? NullableBool(System.Xml.XmlNode node, string attribute)
        {
            bool? result = null;
            try
            {
                string attr = SafeAttr(node, attribute);
                if (!string.IsNullOrEmpty(attr))
                {
                    result = bool.Parse(attr);
                }
            }
            catch (FormatException) { result = null; }
            return result;
        }
        /// <summary>
        /// Same rules as NullableBool, with the text found through SafeXPathAttr.
        /// </summary>
        public static bool? NullableXPathBool(System.Xml.XmlNode node, string xpath)
        {
            bool? result = null;
            try
            {
                string attr = SafeXPathAttr(node, xpath, null);
                if (!string.IsNullOrEmpty(attr))
                {
                    result = bool.Parse(attr);
                }
            }
            catch (FormatException) { result = null; }
            return result;
        }
        #region XmlDocument Methods GetListFromXPathNode,GetDictionaryFromXPathNode,GetListFromXPathAttr,GetDictionaryFromXPathAttr        
        /// <summary>
        /// Collects the InnerText of every matched node in document order, keeping duplicates. Any
        /// exception, such as an invalid XPath, is swallowed and whatever was collected so far is
        /// returned, usually an empty list.
        /// </summary>
        public static List<string> GetListFromXPathNode(XmlDocument doc, string xpath)
        {
            List<string> list = new List<string>();
            try
            {
                foreach (XmlNode xn in doc.SelectNodes(xpath))
                {
                    list.Add(xn.InnerText);
                }
            }
            catch (System.Exception)
            {
            }
            return list;
        }
        /// <summary>
        /// Each text is both key and value, so the map works as a set; duplicate texts collapse
        /// into one entry.
        /// </summary>
        public static Dictionary<string, string> GetDictionaryFromXPathNode(XmlDocument doc, string xpath)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            try
            {
                foreach (XmlNode xn in doc.SelectNodes(xpath))
                {
                    map[xn.InnerText] = xn.InnerText;
                }
            }
            catch (System.Exception)
            {

            }
            return map;
        }
        /// <summary>
        /// Value holds text only for attribute, text and similar nodes. For an element it is null,
        /// so a null entry is added.
        /// </summary>
        public static List<string> GetListFromXPathAttr(XmlDocument doc, string xpath)
        {
            List<string> list = new List<string>();
            try
            {
                foreach (XmlNode xn in doc.SelectNodes(xpath))
                {
                    list.Add(xn.Value);
                }
            }
            catch (System.Exception)
            {
            }
            return list;
        }
        /// <summary>
        /// A null Value, from a matched element, throws when used as a key. The catch then returns
        /// the entries gathered up to that node.
        /// </summary>
        public static Dictionary<string, string> GetDictionaryFromXPathAttr(XmlDocument doc, string xpath)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            try
            {
                foreach (XmlNode xn in doc.SelectNodes(xpath))
                {
                    map[xn.Value] = xn.Value;
                }
            }
            catch (System.Exception)
            {
            }
            return map;
        }
        #endregion
        #endregion

        /// <summary>
        /// Looks up the CLR short type name in xsdXref, such as "Int32" giving "int". A full name
        /// like "System.Int32" or an unlisted name gives "".
        /// </summary>
        public static string GetXSDType(string dotNetType)
        {
            object val = xsdXref[dotNetType];
            if (val == null)
            {
                return "";
            }
            else
            {
                return (string)val;
            }
        }

        /// <summary>
        /// Parses the whole string; malformed text throws. The returned element still belongs to
        /// the new document, so it must be imported before another document can use it.
        /// </summary>
        public static XmlNode GetDocumentElement(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        /// <summary>
        /// Checks its arguments before the recursive walk. An empty toFind is rejected because
        /// string.Replace does not accept an empty search string.
        /// </summary>
        public static void ReplaceStringInNodes(System.Xml.XmlNode node, string toFind, string toReplace)
        {
            if (node == null) { throw new ArgumentNullException("node"); }
            if (string.IsNullOrEmpty(toFind)) { throw new ArgumentException("toFind must not be null/empty."); }
            if (toReplace == null) { throw new ArgumentNullException("toReplace"); }
            _ReplaceStringInNodesHelper(node, toFind, toReplace);
        }
        /// <summary>
        /// Replaces text ordinally in every Text node under node, including the text inside
        /// attribute values, which are reached as attribute children. Element and attribute names
        /// are never changed. Only Text node types are edited, so CDATA and whitespace nodes keep
        /// their content. Only values change during the walk, so the child lists being looped over
        /// are not modified.
        /// </summary>
        private static void _ReplaceStringInNodesHelper(System.Xml.XmlNode node, string toFind, string toReplace)
        {
            switch (node.NodeType)
            {
                case XmlNodeType.Text:
                    XmlText text = (node as XmlText);
                    if (text.Value != null)
                    {
                        text.Value = text.Value.Replace(toFind, toReplace);
                    }
                    break;
                default:
                    if (node.ChildNodes != null)
                    {
                        foreach (XmlNode cn in node.ChildNodes)
                        {
                            _ReplaceStringInNodesHelper(cn, toFind, toReplace);
                        }
                    }
                    if (node.Attributes != null)
                    {
                        foreach (XmlAttribute cn in node.Attributes)
                        {
                            _ReplaceStringInNodesHelper(cn, toFind, toReplace);
                        }
                    }
                    break;
            }
        }

        #region XSD construction
        /// <summary>
        /// Maps CLR short type names, including System.Data.SqlTypes names, to XSD built-in type
        /// names. It is filled once at type initialization and only read afterwards.
        /// HybridDictionary compares keys with case sensitivity by default, so the capitalization
        /// in GetXSDType's input must match.
        /// </summary>
        private static HybridDictionary xsdXref = new HybridDictionary(28)
            {
                {"Boolean", "boolean"},
                {"SByte", "byte"},
                {"DateTime", "dateTime"},				
                {"Decimal", "decimal"},
                {"Double", "double"},
                {"Single", "float"},
                {"Int32", "int"},
                {"Int64", "long"},
                {"String", "string"},
                {"Int16", "short"},
                {"Byte", "unsignedByte"},
                {"UInt32", "unsignedInt"},
                {"UInt64", "unsignedLong"},
                {"UInt16", "unsignedShort"},
                {"SqlInt64", "long"},
                {"SqlString", "string"},
                {"SqlDateTime", "dateTime"},
                {"SqlDecimal", "decimal"},
                {"SqlDouble", "double"},
                {"SqlInt32", "int"},
                {"SqlMoney", "decimal"},
                {"SqlSingle", "double"},
                {"SqlInt16", "short"},
                {"SqlByte", "byte"},
                {"SqlGuid", "string"}
            };
       
        #endregion


    }
}
