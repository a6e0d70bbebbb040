/*
 * Converts a tree of status entries to and from compact XML and back. Writing walks an
 * IStatusReader tree depth first. Each entry becomes one element named by its kind, with short
 * text in attributes, long text and additional properties as child elements, and child entries as
 * nested elements. Reading reverses this: each parsed element goes to AddStatusEntry on the parent
 * IStatus, and the status that call returns becomes the parent for nested elements. The public
 * methods run inside a nested status region and turn exceptions into false or null.
 * ReadToNextStartElement never moves past an end tag, so each caller closes its own element with
 * ReadEndElement.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Common.Diagnostics.Serialization
{
    public static class StatusXmlSerializer
    {
        /// <summary>
        /// Writes the tree under reader and returns true on success; an exception while writing is
        /// reported in the nested region and becomes false, so callers need not catch.
        /// </summary>
        public static bool WriteToXml(IStatusReader reader, XmlWriter writer, IStatus status)
        {
            // The using block disposes the nested region status on every path, including the catch
            // that returns false.
            using (IStatus innerStatus = status.EnterNestedRegion(
                "StatusXmlSerializer.WriteToXml",
                "Writing status data to XML"))
            {
                try
                {
                    return WriteToXmlInternal(reader, writer, innerStatus, true);
                }
                catch (Exception e)
                {
                    innerStatus.SignalException(e);
                    innerStatus.SignalError("Failed to write status data to XML");
                    return false;
                }
            }
        }

        /// <summary>
        /// Adds the first status element of the XML, with its nested entries, under writer and
        /// returns the status AddStatusEntry gave for that outermost element; null on non-status
        /// XML or on an exception.
        /// </summary>
        public static IStatus ReadFromXml(XmlReader reader, IStatus writer, IStatus status)
        {
            using (IStatus innerStatus = status.EnterNestedRegion(
                "StatusXmlSerializer.ReadFromXml",
                "Reading status data from XML"))
            {
                try
                {
                    return ReadFromXmlInternal(reader, writer, innerStatus, true);
                }
                catch (Exception e)
                {
                    innerStatus.SignalException(e);
                    innerStatus.SignalError("Failed to read status data from XML");
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes one entry and then, recursively, its children; only the top call passes
        /// isOuterElement true and declares the namespace and xml:space. Inside the element come
        /// attributes, then long message and description, then the A block, then child entries.
        /// ReadFromXmlInternal needs property elements before child entries, since it stops
        /// scanning properties at the first other name.
        /// </summary>
        internal static bool WriteToXmlInternal(
            IStatusReader reader, XmlWriter writer, IStatus status, bool isOuterElement)
        {
            bool success = true;
            StatusEntryKind kind = reader.Kind;

            if (isOuterElement)
            {
                // An empty prefix makes the status namespace the default namespace; inner elements
                // are written by local name only.
                writer.WriteStartElement(string.Empty, KindToElementName(kind), _statusNamespaceUri);
            }
            else
            {
                writer.WriteStartElement(KindToElementName(kind));
            }

            if (isOuterElement)
            {
                // xml:space="preserve" on the root tells XML readers to keep whitespace in message
                // and description text as written.
                writer.WriteAttributeString("xml", "space", null, "preserve");
            }

            try
            {
                // ToBinary keeps the DateTime Kind. BitConverter turns that into 8 bytes in this
                // machine's byte order, which become 12 Base64 characters, and ReadFromXmlInternal
                // reverses these exact steps. A failure only warns and leaves the attribute out.
                writer.WriteAttributeString(anEntryTimestamp,
                    Convert.ToBase64String(BitConverter.GetBytes(reader.Timestamp.ToBinary())));
            }
            catch (Exception e)
            {
                status.SignalException(e);
                status.SignalWarning("Unable to format status entry timestamp for XML");
            }

            Guid classification = reader.Classification;

            // An empty classification is left out and reads back as Guid.Empty; otherwise the 16
            // bytes become 24 Base64 characters.
            if (classification != Guid.Empty)
            {
                writer.WriteAttributeString(anEntryClassification,
                    Convert.ToBase64String(classification.ToByteArray()));
            }

            string message = reader.Message;
            // Null, empty or under 256 characters fits an attribute; e.g. a 255-character message
            // is written as an attribute, a 256-character one as a G child element.
            bool isMessageValidAsAttribute = IsValidAttributeValue(message);

            // A null message counts as valid but writes nothing, so it is absent and reads back as
            // null.
            if (isMessageValidAsAttribute && message != null)
            {
                writer.WriteAttributeString(anEntryMessage, message);
            }

            string description = reader.Description;
            bool isDescriptionValidAsAttribute = IsValidAttributeValue(description);

            if (isDescriptionValidAsAttribute && description != null)
            {
                writer.WriteAttributeString(anEntryDescription, description);
            }

            // Long text goes into child elements only after every attribute, because an XmlWriter
            // cannot add attributes once element content has started.
            if (!isMessageValidAsAttribute)
            {
                writer.WriteStartElement(enEntryMessage);
                writer.WriteString(message);
                writer.WriteEndElement();
            }

            if (!isDescriptionValidAsAttribute)
            {
                writer.WriteStartElement(enEntryDescription);
                writer.WriteString(description);
                writer.WriteEndElement();
            }

            var props = reader.AdditionalProperties;

            if (props != null)
            {
                // The A container opens on the first pair, so an empty property collection writes
                // nothing.
                bool needNestedElementEnd = false;

                foreach (KeyValuePair<string, string> pair in props)
                {
                    if (!needNestedElementEnd)
                    {
                        writer.WriteStartElement(enEntryAdditionalProperties);
                        needNestedElementEnd = true;
                    }

                    writer.WriteStartElement(enEntryAdditionalPropertiesPair);

                    // Key and value each follow the 256-character rule on their own: short ones
                    // become k and v attributes of B, long ones K and V child elements.
                    bool isPairKeyValidAsAttribute = IsValidAttributeValue(pair.Key);
                    bool isPairValueValidAsAttribute = IsValidAttributeValue(pair.Value);

                    if (isPairKeyValidAsAttribute && pair.Key != null)
                    {
                        writer.WriteAttributeString(anEntryAdditionalPropertiesKey, pair.Key);
                    }

                    if (isPairValueValidAsAttribute && pair.Value != null)
                    {
                        writer.WriteAttributeString(anEntryAdditionalPropertiesValue, pair.Value);
                    }

                    if (!isPairKeyValidAsAttribute)
                    {
                        writer.WriteStartElement(enEntryAdditionalPropertiesKey);
                        writer.WriteString(pair.Key);
                        writer.WriteEndElement();
                    }

                    if (!isPairValueValidAsAttribute)
                    {
                        writer.WriteStartElement(enEntryAdditionalPropertiesValue);
                        writer.WriteString(pair.Value);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                if (needNestedElementEnd)
                {
                    writer.WriteEndElement();
                }
            }

            {
                // Children follow all property elements; the result is true only if every
                // recursive call returned true.
                var children = reader.Children;

                if (children != null)
                {
                    foreach (IStatusReader child in children)
                    {
                        success &= WriteToXmlInternal(child, writer, status, false);
                    }
                }

                writer.WriteEndElement();
                // Each call disposes its own reader after that reader's end tag, so callers must
                // not use reader afterwards.
                reader.Dispose();

                return success;
            }
        }

        /// <summary>
        /// Reads one status element at the reader's position and adds it under writer, then
        /// recurses for nested entries with the new status as their parent. On return the reader is
        /// past this element's end tag or self-closing tag, so a parent loop can look for the next
        /// sibling.
        /// </summary>
        private static IStatus ReadFromXmlInternal(XmlReader reader, IStatus writer, IStatus status, bool isOuterElement)
        {
            IStatus statusToReturn = null;

            if (isOuterElement)
            {
                // Only the outer call searches forward to the first start element; inner calls
                // arrive with the reader already on a start element.
                ReadToNextStartElement(reader, false);
            }

            if (reader.IsStartElement())
            {
                string elementName = reader.Name;

                StatusEntryKind kind;

                // The element must be in the status namespace and carry one of the six names known
                // to ParseElementName; property names such as G or A fail this test.
                if (reader.NamespaceURI != _statusNamespaceUri ||
                    !ParseElementName(elementName, out kind))
                {
                    // Can't parse current element as status

                    status.SignalWarning("Unrecognized element in XML: <{0}>", elementName);
                    if (isOuterElement)
                    {
                        status.SignalError("XML is not in status data format");
                    }
                    else
                    {
                        // An unknown inner element is skipped with its whole subtree so the
                        // parent's sibling loop can go on.
                        reader.Skip();
                    }
                    return null;
                }

                // Read attributes to reconstitute a status entry

                DateTime timestamp = DateTime.MinValue;
                string timestampTicks = reader.GetAttribute(anEntryTimestamp);

                // A missing or unreadable timestamp leaves DateTime.MinValue; a bad value warns
                // instead of failing the read.
                if (!string.IsNullOrEmpty(timestampTicks))
                {
                    try
                    {
                        byte[] timestampBits = Convert.FromBase64String(timestampTicks);
                        // Mirrors BitConverter.GetBytes in WriteToXmlInternal; fewer than 8
                        // decoded bytes throws and ends in the warning below.
                        Int64 timestampBinary = BitConverter.ToInt64(timestampBits, 0);
                        timestamp = DateTime.FromBinary(timestampBinary);
                    }
                    catch (Exception e)
                    {
                        status.SignalException(e);
                        status.SignalWarning("Status entry timestamp in an invalid format: \"{0}\"", timestampTicks);
                    }
                }

                Guid classification = Guid.Empty;
                string classificationBits = reader.GetAttribute(anEntryClassification);

                if (!string.IsNullOrEmpty(classificationBits))
                {
                    try
                    {
                        // The Guid constructor needs exactly 16 bytes; any other length throws,
                        // and the classification stays Guid.Empty with a warning.
                        classification = new Guid(Convert.FromBase64String(classificationBits));
                    }
                    catch (Exception e)
                    {
                        status.SignalException(e);
                        status.SignalWarning("Status entry classification in an invalid format: \"{0}\"", classificationBits);
                    }
                }

                // Attribute values come first; G or D child elements below replace them, with a
                // warning if the attribute was non-empty.
                string message = reader.GetAttribute(anEntryMessage);
                string description = reader.GetAttribute(anEntryDescription);

                // If the XML element may have child elements, then we need to read them.
                // Some child elements are status entries of the same type as this type
                // of status entry, e.g. a message may have an inner message.
                // The rest are properties of this status entry.

                if (!reader.IsEmptyElement)
                {
                    // Steps into the element to its first child start element; false means the
                    // search reached this element's end tag first.
                    if (ReadToNextStartElement(reader, true))
                    {
                        bool elementsFound;
                        Dictionary<string, string> additionalProperties = null;
                        do
                        {
                            // A self-closing property tag leaves the reader on it, so the next
                            // search must skip it; a read element has already moved past its end
                            // tag.
                            bool hadEmptyTag = reader.IsEmptyElement;

                            if (reader.Name == enEntryMessage)
                            {
                                if (!hadEmptyTag)
                                {
                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        status.SignalWarning("Duplicate status entry message as attribute and child element. Using child element.");
                                    }

                                    // ReadElementString returns the text and leaves the reader
                                    // past </G>, so the next search does not skip the current
                                    // node.
                                    message = reader.ReadElementString();
                                }

                                elementsFound = ReadToNextStartElement(reader, hadEmptyTag);
                            }
                            else if (reader.Name == enEntryDescription)
                            {
                                if (!hadEmptyTag)
                                {
                                    if (!string.IsNullOrEmpty(description))
                                    {
                                        status.SignalWarning("Duplicate status entry description as attribute and child element. Using child element.");
                                    }

                                    description = reader.ReadElementString();
                                }

                                elementsFound = ReadToNextStartElement(reader, hadEmptyTag);
                            }
                            else if (reader.Name == enEntryAdditionalProperties)
                            {
                                // ReadAdditionalProperties consumes the whole A element, end tag
                                // included; a self-closing <A/> leaves additionalProperties null.
                                if (!hadEmptyTag)
                                {
                                    additionalProperties = new Dictionary<string,string>();
                                    ReadAdditionalProperties(reader, additionalProperties, status);
                                }

                                elementsFound = ReadToNextStartElement(reader, hadEmptyTag);
                            }
                            else
                            {
                                // Any other name ends the property scan and leaves the reader on
                                // that element as the first child entry.
                                elementsFound = false;
                            }
                        } while(elementsFound);

                        // The entry is created only after every property element is read, because
                        // AddStatusEntry takes them all at once.
                        statusToReturn = writer.AddStatusEntry(
                            kind, timestamp, classification,
                            message, description, additionalProperties);

                        if (reader.IsStartElement())
                        {
                            if (statusToReturn != null)
                            {
                                do
                                {
                                    // Each child status is disposed as soon as its subtree is
                                    // read; only the outermost status goes back to the caller. The
                                    // loop does not skip the current node, because the recursive
                                    // call has already moved past the child.
                                    using (IDisposable child = ReadFromXmlInternal(
                                            reader, statusToReturn, status, false))
                                    {}
                                }
                                while (ReadToNextStartElement(reader, false));
                            }
                            else
                            {
                                // With no status to attach them to, the children are skipped one
                                // subtree at a time up to this element's end tag.
                                status.SignalWarning("Unexpected child elements of non-region status entry in XML");

                                while(reader.NodeType != XmlNodeType.EndElement)
                                {
                                    reader.Skip();
                                }
                            }
                        }
                    }

                    // Consumes this entry's end tag, where ReadToNextStartElement stops.
                    reader.ReadEndElement();
                }
                else
                {
                    // A self-closing element has only attributes, so there are no properties or
                    // child entries.
                    statusToReturn = writer.AddStatusEntry(
                        kind, timestamp, classification,
                        message, description, null);

                    // Moves past the self-closing tag so the caller's next search starts at the
                    // following node.
                    reader.Read();
                }
            }
            else
            {
                if (isOuterElement)
                {
                    status.SignalError("Could not find any XML element to read from");
                }
            }

            return statusToReturn;
        }

        /// <summary>
        /// ParseElementName must stay the exact inverse of this mapping or written XML will not
        /// read back. An unknown kind throws, and WriteToXml turns that into false.
        /// </summary>
        internal static string KindToElementName(StatusEntryKind kind)
        {
            switch (kind)
            {
                case StatusEntryKind.Error:
                    return enError;
                case StatusEntryKind.Exception:
                    return enException;
                case StatusEntryKind.IsolatedRegion:
                    return enIsolatedRegion;
                case StatusEntryKind.Message:
                    return enMessage;
                case StatusEntryKind.NestedRegion:
                    return enNestedRegion;
                case StatusEntryKind.Warning:
                    return enWarning;
                default:
                    throw new InvalidOperationException("Unexpected StatusEntryKind");
            }
        }

        internal static bool ParseElementName(string elementName, out StatusEntryKind kind)
        {
            if (elementName == enError)
            {
                kind =  StatusEntryKind.Error;
            }
            else if (elementName == enException)
            {
                kind = StatusEntryKind.Exception;
            }
            else if (elementName == enIsolatedRegion)
            {
                kind = StatusEntryKind.IsolatedRegion;
            }
            else if (elementName == enMessage)
            {
                kind = StatusEntryKind.Message;
            }
            else if (elementName == enNestedRegion)
            {
                kind = StatusEntryKind.NestedRegion;
            }
            else if (elementName == enWarning)
            {
                kind = StatusEntryKind.Warning;
            }
            else
            {
                // The out value has to be set even on failure; callers act only on the false
                // result.
                kind = StatusEntryKind.Error;
                return false;
            }

            return true;
        }

        private static bool IsValidAttributeValue(string s)
        {
            return string.IsNullOrEmpty(s) || s.Length < 256;
        }

        // If skipCurrent is false, then consider the current element too.
        // Read elements until we reach a new start element. Leave the reader
        // at the beginning of the new start element.
        private static bool ReadToNextStartElement(XmlReader reader, bool skipCurrent)
        {
            // Without skipCurrent, a reader already on a start element returns true at once;
            // IsStartElement first moves past whitespace and comments. Otherwise it reads forward
            // to a start element (true), or stops on an end tag or at end of input (false).
            if (skipCurrent || !reader.IsStartElement())
            {
                // Checking for EndElement before Read keeps the search from crossing an end tag.
                // E.g. after <G>x</G> inside <M>, a following </M> returns false with the reader
                // on </M>, ready for ReadEndElement.
                while (reader.NodeType != XmlNodeType.EndElement && reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        // Called when the reader is (known) at the additional property key/value
        // collection container element
        private static void ReadAdditionalProperties(XmlReader reader, Dictionary<string, string> props, IStatus status)
        {
            // Steps from the A start tag to its first pair element; the writer only opens A once
            // it has a pair.
            if (!ReadToNextStartElement(reader, true))
            {
                return;
            }

            bool hadEmptyTag;

            do
            {
                hadEmptyTag = reader.IsEmptyElement;

                if (reader.Name == enEntryAdditionalPropertiesPair)
                {
                    string key = reader.GetAttribute(anEntryAdditionalPropertiesKey);
                    string value = reader.GetAttribute(anEntryAdditionalPropertiesValue);

                    // Attribute forms of key and value are taken first; K or V children replace
                    // them, as for message and description.
                    if (!hadEmptyTag)
                    {
                        if (ReadToNextStartElement(reader, true))
                        {
                            bool skipReaderUnawareCode;
                            do
                            {
                                skipReaderUnawareCode = true;

                                if (reader.Name == enEntryAdditionalPropertiesKey)
                                {
                                    if (!string.IsNullOrEmpty(key))
                                    {
                                        status.SignalWarning("Duplicate status entry additional property key as attribute and child element. Using child element.");
                                    }

                                    key = reader.ReadElementString();
                                    // ReadElementString has already passed </K>, so the next
                                    // search must look at the current node instead of skipping it.
                                    skipReaderUnawareCode = false;
                                }
                                else if (reader.Name == enEntryAdditionalPropertiesValue)
                                {
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        status.SignalWarning("Duplicate status entry additional property value as attribute and child element. Using child element.");
                                    }

                                    value = reader.ReadElementString();
                                    skipReaderUnawareCode = false;
                                }
                                else
                                {
                                    status.SignalWarning("Unexpected entity in additional property key/value pairs");

                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.ReadEndElement();
                                        skipReaderUnawareCode = false;
                                    }
                                }
                            } while (ReadToNextStartElement(reader, skipReaderUnawareCode));
                        }

                        // Consumes </B> once its K and V children are read.
                        reader.ReadEndElement();
                    }

                    // A repeated key warns, and the later value wins.
                    if (props.ContainsKey(key))
                    {
                        status.SignalWarning("Duplicate key in additional property key/value pairs: \"{0}\"", key);
                    }

                    props[key] = value;
                }
                else
                {
                    status.SignalWarning("Unexpected XML entity mixed in with additional properties: <{0}>", reader.Name);

                    if (!hadEmptyTag)
                    {
                        reader.ReadEndElement();
                    }
                }
            } while (ReadToNextStartElement(reader, hadEmptyTag));

            // Consumes </A> so the caller's next search starts after the properties block.
            reader.ReadEndElement();
        }

        /// <summary>
        /// ReadFromXmlInternal compares each entry element's namespace with this exact string, so
        /// XML written with another value is not recognized as status data.
        /// </summary>
        internal static readonly string _statusNamespaceUri =
            "tag:velroren.com,2013:merak-status";

        // Element names for status entry types
        internal static readonly string enError = "E";
        internal static readonly string enException = "X";
        internal static readonly string enIsolatedRegion = "I";
        internal static readonly string enMessage = "M";
        internal static readonly string enNestedRegion = "N";
        internal static readonly string enWarning = "W";

        // Attribute names for status entry properties
        internal static readonly string anEntryTimestamp = "t";
        internal static readonly string anEntryClassification = "c";
        internal static readonly string anEntryMessage = "g";
        internal static readonly string anEntryDescription = "d";
        internal static readonly string anEntryAdditionalPropertiesKey = "k";
        internal static readonly string anEntryAdditionalPropertiesValue = "v";

        // Element names for status entry properties
        internal static readonly string enEntryMessage = "G";
        internal static readonly string enEntryDescription = "D";
        internal static readonly string enEntryAdditionalProperties = "A";
        internal static readonly string enEntryAdditionalPropertiesPair = "B";
        internal static readonly string enEntryAdditionalPropertiesKey = "K";
        internal static readonly string enEntryAdditionalPropertiesValue = "V";

        // Not yet used
        internal static readonly string anEntryKind = "k";
        internal static readonly string anEntryAdditionalProperties = "a";
        internal static readonly string anEntryChildren = "e";
    }
}
