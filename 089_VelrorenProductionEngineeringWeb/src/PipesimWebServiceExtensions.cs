/*
 * Adds helpers over the PIPESIM web service and over status objects. FindNodesRelatedTo builds a
 * find request that matches the subject node by its "@id" field, then resolves each returned link
 * into a node. The status helpers write a status tree to JSON with StreamingStatusJsonSerializer
 * and read it back with Newtonsoft. They then pick entries either by a kind code or by the "Failed
 * Request:" text prefix. The short constants are the JSON keys and codes those parsers compare
 * against, and BadRequest supplies the failure value shared by the node lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.JsonStream;
using Velroren.Production.Common.Diagnostics.Serialization;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.System;
using JsonWriter = Velroren.Production.Common.Diagnostics.JsonStream.JsonWriter;

namespace Velroren.Production.Engineering.WebApiClient
{
    /// <summary>
    /// An utility class that adds some convenience methods to the <see cref="IPipesimWebService"/>
    /// interface for easing consumer's use.
    /// </summary>
    public static class PipesimWebServiceExtensions
    {
        /// <summary>
        /// FailedRequestStatusEntries splits a value on these two labels, for example "Failed
        /// Request:/path Status code:404" gives the pair ("/path ", 404).
        /// </summary>
        internal const string FailedRequestLabel = "Failed Request:";
        internal const string StatusCodeLabel = "Status code:";
        /// <summary>
        /// Kind codes compared, by equality, with the value stored under AnEntryKind in each
        /// serialized status entry.
        /// </summary>
        internal const string EnError = "E";
        /// <summary>
        /// Key names looked up in each deserialized status entry; GetEntries reads only the kind
        /// and message keys.
        /// </summary>
        internal const string AnEntryKind = "k";
        internal const string EnException = "X";
        internal const string EnIsolatedRegion = "I";
        internal const string EnMessage = "M";
        internal const string EnNestedRegion = "N";
        internal const string EnWarning = "W";
        internal const string AnEntryTimestamp = "t";
        internal const string AnEntryClassification = "c";
        internal const string AnEntryMessage = "g";

        [NotNull]
        [PublicAPI]
        public static FindRequest PrepareFind([NotNull] this IPipesimWebService service, [NotNull] params IWebApiType[] requestedTypes)
        {
            // Returns a fresh FindRequest builder over the given types; callers chain filters on
            // it and finish with Execute.
            return new FindRequest(service, requestedTypes);
        }

        [NotNull]
        [PublicAPI]
        public static IFallibleOption<IEnumerable<IWebApiNode>> FindNodesRelatedTo(
            [NotNull] this IPipesimWebService service,
            [NotNull] IWebApiNode subjectNode,
            [NotNull] IStatus status)
        {
            // Null arguments are rejected here, before any request is sent.
            Preconditions.ArgumentNotNull(service, "service");
            Preconditions.ArgumentNotNull(subjectNode, "subjectNode");
            Preconditions.ArgumentNotNull(status, "status");
            var result = new List<IWebApiNode>();
            // This property points the filter at the "@id" field, so the find matches the subject
            // node by its id text.
            var idProperty = new IdWebApiProperty(service);
            // Finds nodes of the subject's type whose id equals the subject's, asks for the nodes
            // related to them, prefetches, and runs the request with the caller's status.
            var findResponseOption = service
                                        .PrepareFind(subjectNode.Type)
                                        .WherePropertyIn(idProperty, subjectNode.Id.ToString())
                                        .FindRelatedNodes()
                                        .Prefetch()
                                        .Execute(status);
            // A failed find gives the generic BadRequest failure rather than a partial or empty
            // list.
            if (findResponseOption.IsNone)
                return BadRequest;
            
            foreach (var findResponseEntry in findResponseOption.Value)
            {
                // Each link is resolved on its own; the first one that fails discards the nodes
                // already collected and returns failure.
                var nodeOption = findResponseEntry.Link.Resolve(status);
                if (nodeOption.IsNone)
                    return BadRequest;
                result.Add(nodeOption.Value);
            }

            // With no related entries this is a successful empty list.
            return FallibleOption.Some(result);
        }

        /// <summary>
        /// Returns the message text and HTTP code of each "Failed Request:" entry in the status
        /// tree. Any exception, including a code that is not a number, gives an empty result for
        /// the whole tree.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, HttpStatusCode>> FailedRequestStatusEntries(this IStatus status)
        {
            try
            {
                // With no readable status there is nothing to scan.
                var statusReader = StatusReader.Realize(status);
                if (statusReader == null)
                    return Enumerable.Empty<KeyValuePair<string, HttpStatusCode>>();

                var serializer = new StreamingStatusJsonSerializer();

                var json = new StringBuilder();
                var fileWriter = new StringWriter(json);
                var jsonWriter = new JsonWriter(fileWriter);
                serializer.WriteToJson(statusReader, jsonWriter, Status.DoNothing());
                var json1 = json.ToString();
                // The serialized status is expected to be a JSON array; each element is walked
                // token by token.
                var payload = JsonConvert.DeserializeObject<JArray>(json1);
                var result = new List<KeyValuePair<string, HttpStatusCode>>();
                foreach (var array in payload)
                {
                    foreach (var token in (IEnumerable<JToken>)array)
                    {
                        if (token.HasValues)
                        {
                            // For a property token, First is its value, so this is the entry's
                            // text.
                            var statusEntry = token.First.ToString();
                            if (statusEntry.StartsWith(FailedRequestLabel))
                            {
                                // Replace removes every occurrence of the label, not only the
                                // leading one.
                                statusEntry = statusEntry.Replace(FailedRequestLabel, "");
                                // The search ignores case; a failed-request entry without this
                                // label is skipped.
                                int statusCodeIndex = statusEntry.IndexOf(StatusCodeLabel, StringComparison.CurrentCultureIgnoreCase);
                                if (statusCodeIndex >= 0)
                                {
                                    var httpStatusCodeString = statusEntry.Substring(statusCodeIndex + StatusCodeLabel.Length);
                                    statusEntry = statusEntry.Remove(statusCodeIndex);
                                    // A non-numeric code throws here and ends up in the catch
                                    // below, dropping every pair found so far.
                                    var httpStatusCodeValue = int.Parse(httpStatusCodeString);
                                    // Any integer is cast, including values HttpStatusCode does
                                    // not name.
                                    result.Add(new KeyValuePair<string, HttpStatusCode>
                                    (statusEntry, (HttpStatusCode)httpStatusCodeValue));
                                }
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception)
            {
                return Enumerable.Empty<KeyValuePair<string, HttpStatusCode>>();
            }
        }

        /// <summary>
        /// This methods scans an <see cref="IStatus"/> tree looking for all "warning entries" therein.
        /// </summary>
        /// <param name="status">The status object to be scanned</param>
        /// <returns>The collecetion of all "Warning:" string entries found in the status tree.</returns>
        public static IEnumerable<string> WarningMessages(this IStatus status)
        {
            // Only entries whose kind equals EnWarning are returned.
            return GetEntries(status, new[] { EnWarning });
        }

        /// <summary>
        /// This methods scans an <see cref="IStatus"/> tree looking for all "Error" and "Message" entries.
        /// </summary>
        /// <param name="status">The status object to be scanned</param>
        /// <returns>The collecetion of all "Error:" and "Message:" entries found in the status tree.</returns>
        public static IEnumerable<string> ErrorMessages(this IStatus status)
        {
            // Entries of either kind are returned, in the order they appear in the serialized
            // status.
            return GetEntries(status, new[] { EnMessage, EnError });
        }

        /// <summary>
        /// Works as a lazy iterator: the status is serialized only when enumeration starts, and
        /// again on each new enumeration. Unlike FailedRequestStatusEntries, it does not catch
        /// exceptions, so they reach the caller while enumerating.
        /// </summary>
        private static IEnumerable<string> GetEntries(IStatus status, IEnumerable<string> filter)
        {
            var statusReader = StatusReader.Realize(status);
            if (statusReader == null)
                yield break;

            var serializer = new StreamingStatusJsonSerializer();
            
            var json = new StringBuilder();
            var fileWriter = new StringWriter(json);
            var jsonWriter = new JsonWriter(fileWriter);
            serializer.WriteToJson(statusReader, jsonWriter, Status.DoNothing());
            var json1 = json.ToString();
            // Each array element must be a flat object; entries that lack the kind or the message
            // key are skipped.
            var payload = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(json1);
            foreach (var entry in payload)
            {
                if ((entry.ContainsKey(AnEntryKind)) && (entry.ContainsKey(AnEntryMessage)) && (filter.Contains(entry[AnEntryKind])))
                {
                    yield return entry[AnEntryMessage].ToString();
                }
            }
        }

        /// <summary>
        /// A new failed option wrapping a WebException is built on each access.
        /// </summary>
        private static IFallibleOption<IEnumerable<IWebApiNode>> BadRequest
        {
            get
            {
                return FallibleOption.Failed<IEnumerable<IWebApiNode>>(new WebException("Bad request"));
            }
        }

        public class IdWebApiProperty : IWebApiProperty
        {
            public IdWebApiProperty(IPipesimWebService service)
            {
                const string idPropertyName = "@id";

                // The id is the plain text join of RootUrl and "@id"; the Uri constructor throws
                // if the result is not absolute.
                Id = new Uri(service.RootUrl + idPropertyName, UriKind.Absolute);
                FieldName = idPropertyName.Some();
                DisplayName = idPropertyName.Some();
                Description = idPropertyName.Some();
                ValueType = new IdValueType();
            }

            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            public Uri Id { get; private set; }
            public IStrictOption<string> FieldName { get; private set; }
            public IStrictOption<string> DisplayName { get; private set; }
            public IStrictOption<string> Description { get; private set; }
            public IStrictOption<IUnitInfo> Unit { get; private set; }
            public IStrictOption<IMeasurementInfo> Measurement { get; private set; }
            public IWebApiType ValueType { get; private set; }
            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            public IStrictOption<IEnumerable<string>> RestrictedValues { get; private set; }
        }

        /// <summary>
        /// Value type used by IdWebApiProperty; only Tag is set, and it is set to String, while all
        /// other members stay null.
        /// </summary>
        private class IdValueType : IWebApiType
        {
            public IdValueType()
            {
                Tag = DiscriminatedValueTag.String;
            }

            public IReadOnlyDictionary<string, IWebApiProperty> Properties { get; private set; }
            public Uri Id { get; private set; }
            public DiscriminatedValueTag Tag { get; private set; }
            public string Label { get; private set; }
            public IEnumerable<IWebApiType> ImmediateParents { get; private set; }
        }
    }
}
