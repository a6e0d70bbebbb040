using System;
using System.Diagnostics;
using System.Linq;
using Velroren.Production.Common.Diagnostics.JsonStream;

namespace Velroren.Production.Common.Diagnostics.Serialization
{
    /// <summary>Methods for converting status data to and from JSON.</summary>
    public static class StatusJsonSerializer
    {
        #region Write To JSON

        /// <summary>
        /// Converts a status reader, and its sub-tree, to JSON format.
        /// </summary>
        public static bool WriteToJson(IStatusReader reader, JsonWriter writer, IStatus status)
        {
            // Failures are reported through a nested region so every message from this write is
            // grouped under one entry; the region is disposed even when an exception escapes the
            // inner write.
            using (IStatus region = status.EnterNestedRegion("StatusJsonSerializer.WriteToJson", "Writing status data to JSON"))
            {
                try
                {
                    // Exceptions from the writer or from a reader property end the whole write;
                    // only a timestamp that cannot be formatted is downgraded to a warning inside
                    // the recursive walk.
                    return StatusJsonSerializer.WriteToJsonInternal(reader, writer, region);
                }
                catch (Exception e)
                {
                    region.SignalException(e);
                    region.SignalError("Failed to write status data to JSON");
                    return false;
                }
            }
        }

        #endregion Write To JSON

        #region Read From JSON

        /// <summary>
        /// Populates the writer with data retrieved from reading a JsonReader.
        /// </summary>
        public static IStatus ReadFromJson(JsonReader reader, IStatus writer, IStatus status)
        {
            using (IStatus region = status.EnterNestedRegion("StatusJsonSerializer.ReadFromJson", "Reading status data from JSON"))
            {
                try
                {
                    // The enumerator is disposed on every path by the using block, including when
                    // a JsonException is thrown mid-stream.
                    var tokenEnumerator = reader.Tokenize().GetEnumerator();
                    using (tokenEnumerator)
                    {
                        // Returns the region the top-level entry opened, or the entry itself, or
                        // null when the root object carries no kind.
                        return StatusJsonSerializer.ReadFromJsonInternal(tokenEnumerator, writer, region);
                    }
                }
                catch (Exception e)
                {
                    region.SignalException(e);
                    region.SignalError("Failed to read status data from JSON");
                    // Null signals failure here; a partially read tree may already have been added
                    // to the writer before the exception.
                    return null;
                }
            }
        }

        #endregion Read From JSON

        #region Implementation Details

        /// <summary>
        /// Writes one JSON object per entry and recurses into children; returns false only if a
        /// nested write reported false, which this body never does itself. Disposes the reader when
        /// done, so callers must not use it afterwards.
        /// </summary>
        internal static bool WriteToJsonInternal(IStatusReader reader, JsonWriter writer, IStatus status)
        {
            bool result = true;

            // Get the kind
            var entryKind = reader.Kind;

            // Write out an initial ObjectBegin token and field data for the StatusEntryKind
            writer.Write(TokenKind.ObjectStart);
            // The kind is always written first; the reader relies on it preceding the children
            // key, which is why every other field is prefixed with a comma.
            writer.Write(StatusXmlSerializer.anEntryKind);
            writer.Write(TokenKind.Colon);
            writer.Write(StatusXmlSerializer.KindToElementName(entryKind));

            // Print out the timestamp for this entry.
            try
            {
                writer.Write(TokenKind.Comma);
                writer.Write(StatusXmlSerializer.anEntryTimestamp);
                writer.Write(TokenKind.Colon);
                // The timestamp goes out as Base64 of the 8 bytes from DateTime.ToBinary, which
                // keeps the DateTimeKind; BitConverter uses machine byte order, so reading back on
                // a machine with a different endianness gives a different value.
                writer.Write(Convert.ToBase64String(BitConverter.GetBytes(reader.Timestamp.ToBinary())));
            }
            catch (Exception e)
            {
                status.SignalException(e);
                status.SignalWarning("Unable to format status entry timestamp for JSON");
            }

            // Get the classification Guid, and print it if it is not empty
            var classification = reader.Classification;
            // An empty Guid is omitted, and the reader defaults a missing classification to
            // Guid.Empty, so the round trip is unchanged.
            if (classification != Guid.Empty)
            {
                writer.Write(TokenKind.Comma);
                writer.Write(StatusXmlSerializer.anEntryClassification);
                writer.Write(TokenKind.Colon);
                writer.Write(Convert.ToBase64String(classification.ToByteArray()));
            }

            // Get the message, and print it if it is not null
            string message = reader.Message;
            if (message != null)
            {
                writer.Write(TokenKind.Comma);
                writer.Write(StatusXmlSerializer.anEntryMessage);
                writer.Write(TokenKind.Colon);
                writer.Write(message);
            }

            // Get the description, and print it if it is not null
            string description = reader.Description;
            if (description != null)
            {
                writer.Write(TokenKind.Comma);
                writer.Write(StatusXmlSerializer.anEntryDescription);
                writer.Write(TokenKind.Colon);
                writer.Write(description);
            }

            // Get the additional properties, and print the collection if it is both not null, and not empty
            // Note that empty collections are considered identical to null collections here
            var additionalProperties = reader.AdditionalProperties;
            // An empty property collection is written the same as null, so it reads back as null,
            // not as an empty dictionary.
            if (additionalProperties != null && additionalProperties.Any())
            {
                writer.Write(TokenKind.Comma);
                writer.Write(StatusXmlSerializer.anEntryAdditionalProperties);
                writer.Write(TokenKind.Colon);
                writer.Write(TokenKind.ObjectStart);

                // Write out all the key/value pairs
                bool comma = false;
                // Duplicate keys are written as they come; the reader keeps only the first and
                // warns for the rest.
                foreach (var entry in additionalProperties)
                {
                    if (comma)
                    {
                        writer.Write(TokenKind.Comma);
                    }

                    writer.Write(entry.Key);
                    writer.Write(TokenKind.Colon);
                    writer.Write(entry.Value);
                    comma = true;
                }

                writer.Write(TokenKind.ObjectEnd);
            }

            // Process the sub tree (if any)
            var children = reader.Children;
            if (children != null)
            {
                bool comma = false;
                // The comma before each child both separates it from the previous field and, for
                // the first child, precedes the children key; with zero children nothing is
                // written, not an empty array.
                foreach (var child in children)
                {
                    // Start the children array if this is the first child
                    writer.Write(TokenKind.Comma);
                    if (!comma)
                    {
                        writer.Write(StatusXmlSerializer.anEntryChildren);
                        writer.Write(TokenKind.Colon);
                        writer.Write(TokenKind.ArrayStart);
                    }

                    // Children share the same status, so warnings from any depth land in the
                    // caller's region.
                    result &= StatusJsonSerializer.WriteToJsonInternal(child, writer, status);

                    comma = true;
                }

                // End the array if there was at least one child
                if (comma)
                {
                    writer.Write(TokenKind.ArrayEnd);
                }
            }

            // Write the final ObjectEnd token
            writer.Write(TokenKind.ObjectEnd);

            // Disposed only on success; if an exception is thrown above, the reader is left
            // undisposed.
            reader.Dispose();

            return result;
        }

        /// <summary>
        /// Populate the writer with a clone of the data from the JSON object. This function
        /// is recursive in order to process the entire sub-tree of all child entries.
        /// </summary>
        static IStatus ReadFromJsonInternal(System.Collections.Generic.IEnumerator<JsonToken> tokenEnumerator, IStatus writer, IStatus status)
        {
            // Stays null when the entry has no kind, which the caller treats as nothing added.
            IStatus containingRegion = null;

            // The first token must be an 'ObjectBegin'.
            Consume(tokenEnumerator, TokenKind.ObjectStart);

            // Initialize storage variables to store the current state during reading the byte stream, all these
            // values will be necessary to populate the statusentry data object and call the aggregation function
            // on the writer object.
            StatusEntryKind kind = (StatusEntryKind)(-1);
            // A missing or unreadable timestamp falls back to DateTime.MinValue; a missing kind
            // stays at -1, which means no entry is added.
            DateTime timestamp = DateTime.MinValue;
            Guid classification = Guid.Empty;
            string message = null;
            string description = null;
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> additionalProperties = null;

            JsonToken token = null;
            // Once children are read the entry has already been handed to the writer, so any later
            // key could no longer be applied; this flag turns such keys into an error.
            bool processedChildren = false;
            do
            {
                if(token != null)
                {
                    token.Dispose();
                }
                token = NextToken(tokenEnumerator);

                int tokenLine = token.line;
                int tokenColumn = token.column;

                if (token.kind == TokenKind.String)
                {
                    // We just found a key (will always be a string, as we process the entire object as flat key-value pairs).
                    // Now match each key with the value, once the pair was found. As long as the object is not finished, either 
                    // the key/value pair is ended with an 'comma', or the object is ended with an 'ObjectEnd'.

                    // Remember the key string, and get the value for this key
                    var key = token.stringValue;
                    tokenLine = token.line;
                    tokenColumn = token.column;
                    token.Dispose();
                    Consume(tokenEnumerator, TokenKind.Colon);
                    // Checked after the colon so the position reported is that of the key.
                    if (processedChildren)
                    {
                        status.SignalError("JSON Format error: Additional value (\"{0}\") after entry children at line {1}, column {2}", key, tokenLine, tokenColumn);
                        return null;
                    }

                    // Keys are matched in any order, and a repeated key overwrites the earlier
                    // value.
                    if (key == StatusXmlSerializer.anEntryKind)
                    {
                        // Might throw, if the value is not a string; this is intended, as any exception
                        // which is NOT handled here will cancel the entire file parsing.
                        token = Expect(tokenEnumerator, TokenKind.String);
                        if (!StatusXmlSerializer.ParseElementName(token.stringValue, out kind))
                        {
                            status.SignalError("JSON Format error: Unrecognized status entry kind (\"{0}\") at line {1}, column {2}", token.stringValue, token.line, token.column);
                            token.Dispose();
                            return null;
                        }
                        token.Dispose();
                    }
                    else if (key == StatusXmlSerializer.anEntryTimestamp)
                    {
                        // Might throw, if the value is not a string. A badly formatted value only causes a warning.
                        token = Expect(tokenEnumerator, TokenKind.String);
                        try
                        {
                            var timestampBytes = Convert.FromBase64String(token.stringValue);
                            // A Base64 value shorter than 8 bytes throws here and only produces a
                            // warning; extra bytes past the first 8 are ignored.
                            var timestampInt64 = BitConverter.ToInt64(timestampBytes, 0);
                            timestamp = DateTime.FromBinary(timestampInt64);
                        }
                        catch (Exception e)
                        {
                            status.SignalException(e);
                            status.SignalWarning("JSON Format problem: Status entry timestamp in an invalid format (\"{0}\") at line {1}, column {2}", token.stringValue, token.line, token.column);
                        }
                        token.Dispose();
                    }
                    else if (key == StatusXmlSerializer.anEntryClassification)
                    {
                        // Might throw, if the value is not a string. A badly formatted value only causes a warning.
                        token = Expect(tokenEnumerator, TokenKind.String);
                        try
                        {
                            // The Guid constructor requires exactly 16 bytes; any other length is
                            // caught and becomes a warning.
                            classification = new Guid(Convert.FromBase64String(token.stringValue));
                        }
                        catch (Exception e)
                        {
                            status.SignalException(e);
                            status.SignalWarning("JSON Format problem: Status entry classification in an invalid format (\"{0}\") at line {1}, column {2}", token.stringValue, token.line, token.column);
                        }
                        token.Dispose();
                    }
                    else if (key == StatusXmlSerializer.anEntryMessage)
                    {
                        token = Expect(tokenEnumerator, TokenKind.String);
                        message = token.stringValue;
                        token.Dispose();
                    }
                    else if (key == StatusXmlSerializer.anEntryDescription)
                    {
                        token = Expect(tokenEnumerator, TokenKind.String);
                        description = token.stringValue;
                        token.Dispose();
                    }
                    else if (key == StatusXmlSerializer.anEntryAdditionalProperties)
                    {
                        additionalProperties = ReadAdditionalProperties(tokenEnumerator, status);
                    }
                    else if (key == StatusXmlSerializer.anEntryChildren)
                    {
                        // The entry must be added before its children so they can be written into
                        // the region it returns; that needs the kind to be known already, so the
                        // kind key has to come before the children key.
                        if ((StatusEntryKind)(-1) == kind)
                        {
                            status.SignalError("JSON Format error: Status entry children found without an entry kind at line {0}, column {1}", tokenLine, tokenColumn);
                            return null;
                        }

                        // Only fields seen before the children key are passed; fields after it are
                        // rejected by the processedChildren check.
                        containingRegion = writer.AddStatusEntry(kind, timestamp, classification, message, description, additionalProperties);
                        if (containingRegion != null)
                        {
                            // Errors inside child entries are reported through status;
                            // ReadEntryArray throws only for syntax problems in the array itself.
                            ReadEntryArray(tokenEnumerator, containingRegion, status);
                        }
                        else
                        {
                            status.SignalWarning("JSON Format error: Status entry children found for an entry kind that doesn't support children at line {0}, column {1}", tokenLine, tokenColumn);
                            // This status entry doesn't support or allow children, so we skip over the entire array of entries.
                            ConsumeValue(tokenEnumerator);
                        }
                        processedChildren = true;
                    }
                    else
                    {
                        status.SignalWarning("JSON Format problem: unexpected key (\"{0}\") at line {1}, column {2}", key, tokenLine, tokenColumn);
                        // Consume this value, so that we're ready for the next key, or the close of the object
                        ConsumeValue(tokenEnumerator);
                    }

                    // Must have ended with an comma if there is an adtitional property, otherwise we're at the end of the object
                    token = NextToken(tokenEnumerator);
                    // A trailing comma followed by ObjectEnd is accepted, because the loop then
                    // reads ObjectEnd and stops.
                    if (token.kind != TokenKind.Comma && token.kind != TokenKind.ObjectEnd)
                    {
                        status.SignalError("JSON Syntax error: expected ',' (Comma) or '}}' (ObjectEnd), found {0} at line {1}, column {2}", token.kind, token.line, token.column);
                        token.Dispose();
                        return null;
                    }
                }
                else if (token.kind != TokenKind.ObjectEnd)
                {
                    status.SignalError("JSON Syntax error: expected a string or '}}' (ObjectEnd), found {0} at line {1}, column {2}", token.kind, token.line, token.column);
                    token.Dispose();
                    return null;
                }

            } while (token.kind != TokenKind.ObjectEnd);

            token.Dispose();

            // If there were a containing region at the top level, don't add the status entry itself, because 
            // the above function call already added all data to the writer.
            if ((StatusEntryKind)(-1) != kind && !processedChildren)
            {
                containingRegion = writer.AddStatusEntry(kind, timestamp, classification, message, description, additionalProperties);
            }

            return containingRegion;
        }

        /// <summary>
        /// Reads a JSON array of entry objects into retVal. An empty array "[]" is not accepted,
        /// because the first element is always read as an object.
        /// </summary>
        static void ReadEntryArray(System.Collections.Generic.IEnumerator<JsonToken> tokenEnumerator, IStatus retVal, IStatus status)
        {
            // Must always start with a valid 'ArrayBegin'
            Consume(tokenEnumerator, TokenKind.ArrayStart);

            JsonToken token;
            do
            {
                // Read the current object from the stream.
                using (var value = ReadFromJsonInternal(tokenEnumerator, retVal, status))
                {
                    // Anything read from the stream was directly passed into the 'retVal' instance,
                    // whether it was successful or not.
                }

                // Pick the next token from the stream, which has to be either 'comma' or 'array end'
                token = NextToken(tokenEnumerator);
                if (token.kind != TokenKind.Comma && token.kind != TokenKind.ArrayEnd)
                {
                    // Comma tokens returned here are never disposed; only the final ArrayEnd is.
                    throw new Production.Common.Diagnostics.JsonStream.JsonException(string.Format("JSON Syntax error: expected a string or '}}' (ObjectEnd), found {0} at line {1}, column {2}", token.kind, token.line, token.column));
                }
            }
            while (token.kind != TokenKind.ArrayEnd);

            token.Dispose();
        }

        static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> ReadAdditionalProperties(
            System.Collections.Generic.IEnumerator<JsonToken> tokenEnumerator, IStatus status)
        {
            // Must always start with a valid 'ObjectBegin'
            Consume(tokenEnumerator, TokenKind.ObjectStart);

            // Non-string values throw; duplicate keys keep the first value and only warn.
            var additionalProperties = new System.Collections.Generic.Dictionary<string, string>();

            JsonToken token = null;
            do
            {
                // The next two tokens must be a key-value pair, with the key being a string
                if (token != null)
                {
                    token.Dispose();
                }
                token = Expect(tokenEnumerator, TokenKind.String);

                var key = token.stringValue;
                token.Dispose();

                Consume(tokenEnumerator, TokenKind.Colon);

                // Read the value
                token = Expect(tokenEnumerator, TokenKind.String);
                var value = token.stringValue;

                if (!additionalProperties.ContainsKey(key))
                {
                    additionalProperties.Add(key, value);
                }
                else
                {
                    status.SignalWarning("JSON Format problem: duplicate additional properties key (\"{0}\") at line {1}, column {2}", key, token.line, token.column);
                }

                token.Dispose();

                // Advance to the next value in the stream, which has to be either 'comma' or 'end of object'
                token = NextToken(tokenEnumerator);
                if (token.kind != TokenKind.Comma && token.kind != TokenKind.ObjectEnd)
                {
                    throw new Production.Common.Diagnostics.JsonStream.JsonException(string.Format("JSON Syntax error: expected a string or '}}' (ObjectEnd), found {0} at line {1}, column {2}", token.kind, token.line, token.column));
                }
            }
            while (token.kind != TokenKind.ObjectEnd);

            token.Dispose();
            return additionalProperties;
        }

        static void ConsumeValue(System.Collections.Generic.IEnumerator<JsonToken> tokenEnumerator)
        {
            // Skips exactly one value. For a container it reads until the closing token at the
            // same nesting depth, so nested arrays and objects are skipped whole.
            var token = NextToken(tokenEnumerator);
            switch (token.kind)
            {
            case TokenKind.Bool:
            case TokenKind.Double:
            case TokenKind.Integer:
            case TokenKind.Null:
            case TokenKind.String:
                // This was a simple value, so we're done here
                token.Dispose();
                break;

            case TokenKind.ArrayStart:
            {
                // Must keep track of the depth in order to handle embedded arrays
                var objectDepth = token.objectDepth;
                var arrayDepth = token.arrayDepth;

                // Don't dispose the start token, because it's both useful for error handling, and by not disposing it we won't have to allocate a special
                // end token to avoid null reference exceptions.

                int testObjectDepth;
                int testArrayDepth;
                do
                {
                    // The depth compared is that of the token before the closing one, so the loop
                    // stops only at the closing token that matches this value, not at a nested
                    // one.
                    testObjectDepth = token.objectDepth;
                    testArrayDepth = token.arrayDepth;
                    token.Dispose();
                    token = NextToken(tokenEnumerator);
                }
                while (token.kind != TokenKind.ArrayEnd || testObjectDepth != objectDepth || testArrayDepth != arrayDepth);
                break;
            }

            case TokenKind.ObjectStart:
            {
                // Must keep track of the depth in order to handle embedded arrays
                var objectDepth = token.objectDepth;
                var arrayDepth = token.arrayDepth;

                // Don't dispose the start token, because it's both useful for error handling, and by not disposing it we won't have to allocate a special
                // end token to avoid null reference exceptions.

                int testObjectDepth;
                int testArrayDepth;
                do
                {
                    testObjectDepth = token.objectDepth;
                    testArrayDepth = token.arrayDepth;
                    token.Dispose();
                    token = NextToken(tokenEnumerator);
                }
                while (token.kind != TokenKind.ObjectEnd || testObjectDepth != objectDepth || testArrayDepth != arrayDepth);
                break;
            }

            default:
                throw new Production.Common.Diagnostics.JsonStream.JsonException(string.Format("JSON Syntax error: expected a value found {0} at line {1}, column {2}", token.kind, token.line, token.column));
            }
        }

        static JsonToken NextToken(System.Collections.Generic.IEnumerator<JsonToken> tokenEnumerator)
        {
            // Running out of tokens always raises a JsonException, so callers never see a null
            // token.
            if (!tokenEnumerator.MoveNext())
            {
                throw new Production.Common.Diagnostics.JsonStream.JsonException("JSON Syntax error: unexpected end of file while parsing.");
            }

            return tokenEnumerator.Current;
        }

        static void Consume(System.Collections.Generic.IEnumerator<JsonToken> tokenEnumerator, TokenKind expectedKind)
        {
            // The token is always disposed, whether or not it matches.
            using (var token = NextToken(tokenEnumerator))
            {
                if (token.kind != expectedKind)
                {
                    throw new Production.Common.Diagnostics.JsonStream.JsonException(string.Format("JSON Syntax error: expected {0} found {1} at line {2}, column {3}", expectedKind, token.kind, token.line, token.column));
                }
            }
        }

        static JsonToken Expect(System.Collections.Generic.IEnumerator<JsonToken> tokenEnumerator, TokenKind expectedKind)
        {
            var token = NextToken(tokenEnumerator);

            // This is quite dirty, but since we can't separate object keys from value strings at tokenization time, we'll have 
            // to convert the temporary generic variant into the string usertype here.
            if (expectedKind == TokenKind.String && TokenKind.Key == token.kind)
            {
                token.kind = TokenKind.String;
            }

            if (token.kind != expectedKind)
            {
                // On a mismatch the token is disposed before the throw; on success the caller owns
                // it and must dispose it.
                token.Dispose();
                throw new Production.Common.Diagnostics.JsonStream.JsonException(string.Format("JSON Syntax error: expected {0} found {1} at line {2}, column {3}", expectedKind, token.kind, token.line, token.column));
            }

            return token;
        }

        #endregion Implementation Details
    }
}
