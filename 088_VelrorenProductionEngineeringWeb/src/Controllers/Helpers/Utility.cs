/*
 * Turns HTTP query strings, JSON link objects and plain link strings into IdTypePair values, and
 * uses those pairs to look up domain objects. Identifiers arrive in two forms: a combined
 * "Type*hexId" value, or separate "t" and "id" parameters. The hex part is parsed into an int and
 * stored as a decimal string. Most methods report problems in two ways: they record a message on
 * the IStatus passed in, and they return a failed option that wraps an HttpResponseException. A
 * few methods throw that exception instead. The link-based helpers drop a fixed-length "Node?id="
 * prefix and then reuse the single-parameter parser.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

#endregion Usings

namespace Velroren.Production.Engineering.WebApi.Controllers.Helpers
{
    public static class Utility
    {
        /// <summary>
        /// GetOperation checks whether the resolved type name contains this text, and if so it
        /// signals the pressure/temperature-specific null-operation message instead of the general
        /// one.
        /// </summary>
        const string PtProfile = "PressureTempProfileOperation_2017.1";
        /// <summary>
        /// Extracts the identifier from HTTP request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public static IFallibleOption<IdTypePair> ExtractIdentifierFromHttpRequest(IStatus status,HttpRequestMessage request)
        {
            // Both the null check and the conversion below handle whatever sequence the Web API
            // extension returns; the cast to IList avoids enumerating the sequence a second time
            // when it is already a list.
            var queryString = request.GetQueryNameValuePairs();

            if (queryString == null)
            {
                status.SignalError(StringResources.RequestContecntNull);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var keyValuePairs = queryString as IList<KeyValuePair<string, string>> ?? queryString.ToList();
            const string idQueryKeyword = @"id";
            const string typeQueryKeyword = @"t";
            // The parameter count picks the form. One pair means "?id=Type*1A", which is split by
            // GetIdAndTypeFromQueryString. Two pairs mean "?t=Type&id=1A". Any other count,
            // including zero, falls through to BadRequest without signalling a status message.
            if (keyValuePairs.Count.Equals(1))
            {
                return ExtractRequestWithSingleParameter(status,keyValuePairs, idQueryKeyword);
            }
            if (keyValuePairs.Count.Equals(2))
            {
                return ExtractRequestWithMultipleParameters(status,keyValuePairs, typeQueryKeyword, idQueryKeyword);
            }

            return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.BadRequest));
        }

        public static IFallibleOption<UrlFromToTypePair> ExtractFromAndToTypeParametersFromHttpRequest(IStatus status, HttpRequestMessage request)
        {
            var queryString = request.GetQueryNameValuePairs();

            if (queryString == null)
            {
                status.SignalError(StringResources.ToFromParametersRequired);
                return FallibleOption.Failed<UrlFromToTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            // The query is materialised once, so the count check and the two key lookups below all
            // read the same snapshot.
            var enumerable = queryString as KeyValuePair<string, string>[] ?? queryString.ToArray();
            var keyValuePairs = enumerable.ToList();

            var count = keyValuePairs.Count;
            // Exactly two pairs are accepted. These are expected to be ToType and From, and their
            // order does not matter.
            if (count < 2 || count > 2)
            {
                status.SignalError(StringResources.ToFromParametersRequired);
                return FallibleOption.Failed<UrlFromToTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            // Keys are matched without regard to case under the current culture. A missing key
            // gives the default pair, whose Value is null, so the IsNullOrEmpty check covers both
            // an absent key and an empty value.
            string toType = keyValuePairs.FirstOrDefault(q => string.Equals(q.Key, "ToType", StringComparison.CurrentCultureIgnoreCase)).Value;
            if (string.IsNullOrEmpty(toType))
            {
                status.SignalError(StringResources.ToNodeConverterMissing);
                return FallibleOption.Failed<UrlFromToTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }
            string fromString = keyValuePairs.FirstOrDefault(q => string.Equals(q.Key, "From", StringComparison.CurrentCultureIgnoreCase)).Value;
            if (string.IsNullOrEmpty(fromString))
            {
                status.SignalError(StringResources.FromNodeConverterMissing);
                return FallibleOption.Failed<UrlFromToTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            // From must hold exactly one '*'. For example, "Type=Well*1A" splits into "Type=Well"
            // and "1A", while "Well" or "a*b*c" is rejected with NotFound.
            var fromStringTypeIdPair = fromString.Split('*');
            if (fromStringTypeIdPair.Length < 2 || fromStringTypeIdPair.Length > 2)
            {
                status.SignalError(StringResources.InvalidIdOrTypeEntries);
                return FallibleOption.Failed<UrlFromToTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            // Everything after the last '=' becomes the type, so "Type=Well" gives "Well". If
            // there is no '=', LastIndexOf returns -1 and the whole segment is kept. A trailing
            // '=' leaves an empty type, which is rejected with BadRequest.
            var fromType = fromStringTypeIdPair[0].Substring(fromStringTypeIdPair[0].LastIndexOf("=", StringComparison.Ordinal) + 1);

            if (string.IsNullOrEmpty(fromType))
            {
                status.SignalError(StringResources.FromNodeConverterBadParameters);
                return FallibleOption.Failed<UrlFromToTypePair>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var id = fromStringTypeIdPair[1];
            int intId;
            // The id is read as hexadecimal and stored in decimal, so "1A" becomes "26". Non-hex
            // text fails, and so does a value too large for an int, which is anything needing more
            // than eight hex digits.
            var isOk = int.TryParse(id, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intId);
            if (isOk)
            {
                return FallibleOption.Some(new UrlFromToTypePair()
                {
                    From = new IdTypePair
                    {
                        Type = fromType,
                        Id = intId.ToString()
                    },
                    ToType = toType
                });
            }

            status.SignalError(StringResources.FromNodeConverterIdMissing);
            return FallibleOption.Failed<UrlFromToTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
        }

        /// <summary>
        /// Requires exactly one pair whose key equals the given keyword, compared by case. The
        /// value must be non-empty and is then split by GetIdAndTypeFromQueryString, so the result
        /// also carries QueryId. The code argument sets the status of every failure here and
        /// downstream.
        /// </summary>
        public static IFallibleOption<IdTypePair> ExtractRequestWithSingleParameter(IStatus status,IList<KeyValuePair<string, string>> keyValuePairs, string IdQueryKeyword, HttpStatusCode code = HttpStatusCode.BadRequest)
        {
            var idKeyValuePairs = keyValuePairs.Where(e => e.Key == IdQueryKeyword).ToList();
            if (idKeyValuePairs.Count == 0 || idKeyValuePairs.Count > 1)
            {
                status.SignalError(StringResources.InvalidIdOrTypeEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(code));
            }
            var idString = idKeyValuePairs.First().Value;
            if (string.IsNullOrEmpty(idString))
            {
                status.SignalError(StringResources.InvalidIdOrTypeEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(code));
            }
            return GetIdAndTypeFromQueryString(idString, status, code);
            
        }

        /// <summary>
        /// Validates the same way as ExtractRequestWithSingleParameter but parses the "Type*hexId"
        /// value inline. It leaves QueryId unset, always uses BadRequest for validation failures,
        /// and uses NotFound without a status message when the hex parse fails. It is reached only
        /// for the "fluid" parameter.
        /// </summary>
        public static IFallibleOption<IdTypePair> ExtractRequestWithSingleParameter2(IStatus status, IList<KeyValuePair<string, string>> keyValuePairs, string IdQueryKeyword)
        {
            var idKeyValuePairs = keyValuePairs.Where(e => e.Key == IdQueryKeyword).ToList();
            if (idKeyValuePairs.Count == 0 || idKeyValuePairs.Count > 1)
            {
                status.SignalError(StringResources.InvalidIdOrTypeEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.BadRequest));
            }
            var idString = idKeyValuePairs.First().Value;
            if (string.IsNullOrEmpty(idString))
            {
                status.SignalError(StringResources.InvalidIdOrTypeEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Splitting on '*' must give exactly two parts: "Well*1A" yields type "Well" and id
            // "26".
            var pair = idString.Split('*');
            if (pair.Length != 2)
            {
                status.SignalError(StringResources.InvalidIdOrTypeEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.BadRequest));
            }
            var type = pair[0];
            int intId;
            var isOk = int.TryParse(pair[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intId);
            if (isOk)
            {
                return FallibleOption.Some(new IdTypePair { Id = intId.ToString(), Type = type });
            }
            return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));

        }

        /// <summary>
        /// Handles the two-parameter form "?t=Well&amp;id=1A". Each key must appear exactly once,
        /// by case-sensitive match, with a non-empty value. With two pairs in total, a repeated
        /// "id" leaves no "t" and fails on the type check first. Every failure returns NotFound;
        /// only the hex-parse failure records no status message.
        /// </summary>
        private static IFallibleOption<IdTypePair> ExtractRequestWithMultipleParameters(IStatus status,IList<KeyValuePair<string, string>> keyValuePairs,
                                                                                        string TypeQueryKeyword, string IdQueryKeyword)
        {
            var typeKeyValuePairs = keyValuePairs.Where(e => e.Key == TypeQueryKeyword).ToList();
            if (typeKeyValuePairs.Count == 0 || typeKeyValuePairs.Count > 1)
            {
                status.SignalError(StringResources.InvalidTypeEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }
            var typeString = typeKeyValuePairs.First().Value;
            if (string.IsNullOrEmpty(typeString))
            {
                status.SignalError(StringResources.TypeQueryMissing);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            var idKeyValuePairs = keyValuePairs.Where(e => e.Key == IdQueryKeyword).ToList();
            if (idKeyValuePairs.Count == 0 || idKeyValuePairs.Count > 1)
            {
                status.SignalError(StringResources.InvalidIdEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }
            var idString = idKeyValuePairs.First().Value;
            if (string.IsNullOrEmpty(idString))
            {
                status.SignalError(StringResources.IdQueryMissing);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }
            int intId;
            var isOk = int.TryParse(idString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intId);
            if (isOk)
            {
                return FallibleOption.Some(new IdTypePair { Id = intId.ToString(), Type = typeString });
            }
            return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
        }

        /// <summary>
        /// This method and the two below differ only in which query key holds the node link
        /// ("operation", "completion" or "fluid").
        /// </summary>
        public static IFallibleOption<IdTypePair> ExtractOperationFromHttpRequest(IStatus status,HttpRequestMessage request)
        {
            return ExtractOperationOrFluidFromOperationFromHttpRequest("operation", status, request);
        }

        public static IFallibleOption<IdTypePair> ExtractCompletionFromHttpRequest(IStatus status, HttpRequestMessage request)
        {
            return ExtractOperationOrFluidFromOperationFromHttpRequest("completion", status, request);
        }

        public static IFallibleOption<IdTypePair> ExtractFluidFromHttpRequest(IStatus status, HttpRequestMessage request)
        {
            return ExtractOperationOrFluidFromOperationFromHttpRequest("fluid", status, request);
        }
        
        /// <summary>
        /// Reads the first pair whose key equals paramName by exact case; later duplicates are
        /// ignored. The value is a link such as "Node?id=Well*1A". The method drops the first eight
        /// characters (the length of "Node?id="), wraps the rest as an "id" pair, and sends it to
        /// one of the single-parameter parsers.
        /// </summary>
        public static IFallibleOption<IdTypePair> ExtractOperationOrFluidFromOperationFromHttpRequest(string paramName, IStatus status,HttpRequestMessage request)
        {
            var queryString = request.GetQueryNameValuePairs();

            if (queryString == null)
            {
                status.SignalError(StringResources.RequestContecntNull);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            var keyValuePairs = queryString as IList<KeyValuePair<string, string>> ?? queryString.ToList();

            var keyValuePairsForOperation = keyValuePairs.Where(e => e.Key == paramName);
            var keyValuePairsForOperationAsList = keyValuePairsForOperation as IList<KeyValuePair<string, string>> ?? keyValuePairsForOperation.ToList();
            if (!keyValuePairsForOperationAsList.Any())
            {
                status.SignalError(StringResources.OperationIsInvalid);
                    return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }
            var operationString = keyValuePairsForOperationAsList.First().Value;

            if (string.IsNullOrEmpty(operationString))
            {
                status.SignalError(StringResources.TypeQueryMissing);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            // Only the length of the prefix is used; its text is not compared. Whatever comes
            // after the first eight characters is treated as the "Type*hexId" value.
            string id = operationString.Substring("Node?id=".Length);
            var fakeKeyValuePairsForOperation = new List<KeyValuePair<string, string>>(){new KeyValuePair<string, string>("id",id)
            };
            // The fluid link goes through ExtractRequestWithSingleParameter2, whose result has no
            // QueryId. Every other parameter goes through ExtractRequestWithSingleParameter with
            // BadRequest.
            if(paramName!="fluid")
                return ExtractRequestWithSingleParameter(status, fakeKeyValuePairsForOperation, "id", HttpStatusCode.BadRequest);
            return ExtractRequestWithSingleParameter2(status, fakeKeyValuePairsForOperation, "id");
        }

        /// <summary>
        /// Resolves the "operation" query parameter into an IOperationExtension through the
        /// metadata provider. The out parameter stays null if extraction fails; otherwise it holds
        /// the parsed pair, even when the lookup or cast fails afterwards. Every failure is
        /// reported as BadRequest, whatever status the inner extraction chose.
        /// </summary>
        public static IFallibleOption<IOperationExtension> GetOperation(HttpRequestMessage request, IDomainObjectMetadataProvider provider,
            IStatus status, out IdTypePair idTypePair)
        {
            idTypePair = null;
            var option = Utility.ExtractOperationFromHttpRequest(status, request);
            if (option.IsNone)
            {
                return FallibleOption.Failed<IOperationExtension>(
                    new HttpResponseException(HttpStatusCode.BadRequest));
            }

            idTypePair = option.Value;
            var result = provider.GetModelDomainObject(idTypePair.Type, idTypePair.Id);
            if (result.IsNone)
            {
                if (idTypePair.Type.Contains(PtProfile))
                {
                    status.SignalError(Guid.Empty, StringResources.PTOperationIsNull);
                }
                else
                {
                    status.SignalError(Guid.Empty, StringResources.OperationIsNull);
                }
                return
                    FallibleOption.Failed<IOperationExtension>(new HttpResponseException(HttpStatusCode.BadRequest));
            }
            // An object that exists but does not implement IOperationExtension is reported with
            // the same message as a missing object.
            var operation = result.Value as IOperationExtension;
            if (operation == null)
            {
                status.SignalError(Guid.Empty, StringResources.OperationIsNull);
                return
                    FallibleOption.Failed<IOperationExtension>(new HttpResponseException(HttpStatusCode.BadRequest));
            }
            return FallibleOption.Some(operation);
        }

        public static IFallibleOption<IdTypePair> ExtractTypeAndIdFromLink(IStatus status, JObject token)
        {
            string link = string.Empty;
            try
            {
                link = token["@id"].ToString();

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            if (string.IsNullOrEmpty(link))
            {
                status.SignalError(StringResources.IdQueryMissing);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // The link is appended to an absolute base so that Uri and GetQueryNameValuePairs can
            // parse it. Only the query part is read. For example, "Node?id=Well*1A" yields the
            // single pair id=Well*1A, which then takes the one-parameter path.
            var request = new HttpRequestMessage();
            request.RequestUri = new Uri("http://localhost:42/hello/" + link);
            return ExtractIdentifierFromHttpRequest(status, request);
        }

        /// <summary>
        /// Builds the list of property names from the JSON "Select" array, looked up by
        /// case-sensitive key. A missing "Select" key, or a value that is not an array, makes the
        /// "as JArray" cast return null, and the result is an empty list.
        /// </summary>
        public static IEnumerable<string> GetPropertyFilterList(IStatus status, JObject json)
        {
            var select = new List<string>();
            var selectFilter = json["Select"] as JArray;
            if (selectFilter != null) // attribute list for populating
            {
                if (selectFilter.Type != JTokenType.Array)
                {
                    var s = new Dictionary<string, string>()
                    {
                        { "Select", "Must be array"}
                    };
                    status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.FilterNotFound, string.Empty, s);
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }
                var list = selectFilter.Select(jv => jv.ToString()).ToList();
                for (int i = 0; i < list.Count; i++)
                {
                    // Each entry must be at least two characters long and start with "/". The
                    // first entry that fails records a status entry naming it and throws
                    // BadRequest, so no partial list is returned.
                    if (list[i].Length < 2 || list[i].IndexOf("/", StringComparison.InvariantCulture) != 0)
                    {
                        var s = new Dictionary<string, string>()
                        {
                            {$"Select, property name: {list[i]}", "Must start with /..."}
                        };
                        status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.FilterNotFound, string.Empty, s);
                        throw new HttpResponseException(HttpStatusCode.BadRequest);
                    }
                    else
                    {
                        // Every slash is removed, not just the leading one: "/Name" becomes "Name"
                        // and "/a/b" becomes "ab".
                        list[i] = list[i].Replace("/", "");
                    }
                }
                select.AddRange(list);
            }

            return select;
        }
        /// <summary>
        /// Splits a plain "t=Well&amp;id=26" string on '&amp;' into exactly two segments, which
        /// must come in the order type then id. The text after the first '=' in each segment is
        /// taken as is. The id is not parsed as hex here, and a segment with no '=' is kept whole.
        /// </summary>
        public static IFallibleOption<IdTypePair> ExtractTypeAndIdFromString(IStatus status, string link)
        {
            var pairs = link.Split('&').ToList();

            if (pairs.Count != 2)
            {
                status.SignalError(StringResources.InvalidIdEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            var valueType = pairs.ElementAt(0);
            var type =
                valueType.Substring(valueType.IndexOf("=", StringComparison.Ordinal) + 1);

            var valueId = pairs.ElementAt(1);
            var id =
                valueId.Substring(valueId.IndexOf("=", StringComparison.Ordinal) + 1);

            return FallibleOption.Some(new IdTypePair { Id = id, Type = type });
        }

        /// <summary>
        /// Returns the "id" query value after passing it through HttpUtility.UrlDecode. A missing
        /// or empty value signals IdLEntryMissing and throws NotFound rather than returning a
        /// failed option. Repeated keys make ToDictionary throw.
        /// </summary>
        public static string ExtractIdFromHttpRequest(IStatus status, HttpRequestMessage request)
        {
            var requestQueryPair = request
                .GetQueryNameValuePairs()
                .ToDictionary(x => x.Key, x => x.Value);

            if (requestQueryPair.ContainsKey("id"))
            {
                var wellVal = HttpUtility.UrlDecode(requestQueryPair["id"]);
                if (!string.IsNullOrEmpty(wellVal))
                    return wellVal;
            }

            status.SignalError(StringResources.IdLEntryMissing);
            throw new HttpResponseException(HttpStatusCode.NotFound);

        }

        /// <summary>
        /// Extracts the identifier and id type from HTTP request URI query part.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public static IFallibleOption<IdTypePair> ExtractDomainObjectFromHttpRequest(IStatus status, HttpRequestMessage request)
        {
            var requestQueryPair = request
                .GetQueryNameValuePairs()
                .ToDictionary(x => x.Key.ToLower(), x => x.Value);
            if (requestQueryPair.ContainsKey("node"))
            {
                // The node value must be "Type*hexId"; parsing failures come back as a failed
                // option with BadRequest.
                return GetIdAndTypeFromQueryString(requestQueryPair["node"], status, HttpStatusCode.BadRequest);
            }

            status.SignalError(StringResources.IdLEntryMissing);
            throw new HttpResponseException(HttpStatusCode.NotFound);
        }

        /// <summary>
        /// Works like ExtractOperationOrFluidFromOperationFromHttpRequest but with a caller-chosen
        /// key. The code argument affects only failures inside ExtractRequestWithSingleParameter;
        /// the earlier checks here always use NotFound. For example, "?wellhead=Node?id=Well*1A"
        /// yields Type "Well", QueryId "Well" and Id "26".
        /// </summary>
        public static IFallibleOption<IdTypePair> ExtractDomainObjectFromHttpRequest(IStatus status, HttpRequestMessage request,
            string key, HttpStatusCode code = HttpStatusCode.NotFound)
        {
            var wellhead = key;
            // A request with no query pairs at all is rejected up front, before any key lookup.
            if (!IsQueryStringParameterExistInRequest(request))
            {
                status.SignalError(StringResources.RequestContecntNull);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            var queryString = request.GetQueryNameValuePairs();

            var keyValuePairs = queryString as IList<KeyValuePair<string, string>> ?? queryString.ToList();

            var keyValuePairsForOperation = keyValuePairs.Where(e => e.Key == wellhead);
            var keyValuePairsForOperationAsList = keyValuePairsForOperation as IList<KeyValuePair<string, string>> ?? keyValuePairsForOperation.ToList();
            if (!keyValuePairsForOperationAsList.Any())
            {
                status.SignalError(StringResources.OperationIsInvalid);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }
            var operationString = keyValuePairsForOperationAsList.First().Value;

            if (string.IsNullOrEmpty(operationString))
            {
                status.SignalError(StringResources.TypeQueryMissing);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(HttpStatusCode.NotFound));
            }

            string id = operationString.Substring("Node?id=".Length);
            var fakeKeyValuePairsForOperation = new List<KeyValuePair<string, string>>(){new KeyValuePair<string, string>("id",id)
            };
            return ExtractRequestWithSingleParameter(status, fakeKeyValuePairsForOperation, "id", code);


        }

        /// <summary>
        /// Resolves the "wellhead" query parameter into an IWellHead through the model item
        /// provider. An unresolvable link throws with the caller's code, and a resolved object of
        /// another type throws BadRequest. A matching object that cannot be cast to IWellHead gives
        /// None.
        /// </summary>
        public static IStrictOption<IWellHead> ExtractWellHeadFromQuery(IStatus status, HttpRequestMessage request,
            IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider, HttpStatusCode code = HttpStatusCode.NotFound)
        {
            IWellHead wellHead = null;

            var idTypePair = Utility.ExtractDomainObjectFromHttpRequest(status, request, "wellhead");

            // ThrowIfFailed is applied to the extraction result before the resolver is used; the
            // IsSome check below still guards the call.
            idTypePair.ThrowIfFailed();

            IStrictOption<IOdtDictionary> odtDictionary = StrictOption.None<IOdtDictionary>();
            if (idTypePair.IsSome)
            {
                odtDictionary = modelItemProvider.ResolveModelItem(idTypePair.Value, provider, status);
            }

            if (odtDictionary.IsNone)
            {
                status.SignalError(StringResources.URLNotValid);
                throw new HttpResponseException(code);
            }
            if (odtDictionary.IsSome)
            {
                // Type names are compared case-insensitively against the full name of WellHead,
                // including its namespace.
                if (!odtDictionary.Value.ObjectType.ToLower().Equals(typeof (WellHead).FullName.ToLower()))
                {
                    status.SignalError(StringResources.NotValidWellHead);
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }
                wellHead = odtDictionary.Value as IWellHead;
            }

            return wellHead != null ? StrictOption.Some(wellHead) : StrictOption.None<IWellHead>();
        }

        /// <summary>
        /// True only when the request has at least one query pair; a null sequence counts as none.
        /// </summary>
        public static bool IsQueryStringParameterExistInRequest(HttpRequestMessage request)
        {
            var keyValuePairs = request.GetQueryNameValuePairs();
            return keyValuePairs != null && keyValuePairs.Any();
        }
        /// <summary>
        /// Walks the status tree through a StatusReader, gathers the entries selected by the
        /// HasWarnings predicate, and returns their messages in the order FlattenWhere yields them.
        /// </summary>
        public static List<string> UnpackWarnings(IStatus status)
        {
            IStatusReader reader = StatusReader.Realize(status);

            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            var flattenWarnings = StatusReaderExtensions.FlattenWhere(reader, (w => w.HasWarnings));
            return flattenWarnings.Select(r => r.Message).ToList();
        }

        /// <summary>
        /// Resolves a "Node?id=Type*hexId" link into a domain object. Problems the method detects
        /// itself are reported as warnings and a None result, without any exception. Parse failures
        /// inside ExtractRequestWithSingleParameter still record errors on the status.
        /// </summary>
        public static IStrictOption<IOdtDictionary> GetDomainObjectFromLink(string linkAtId, IStatus status, IDomainObjectMetadataProvider provider)
        {
            const string nodeLink = "Node?id=";

            // Checking the length first makes sure the Substring below has at least the eight
            // prefix characters to skip. Just like elsewhere, the prefix text is not checked.
            if (linkAtId.Length < nodeLink.Length)
            {
                status.SignalWarning("Node id has a wrong format");
                return StrictOption.None<IOdtDictionary>();
            }

            string id = linkAtId.Substring("Node?id=".Length);
            var fakeKeyValuePairsForOperation = new List<KeyValuePair<string, string>>(){new KeyValuePair<string, string>("id",id)
            };
            var attributeIdTypePairOption = ExtractRequestWithSingleParameter(status, fakeKeyValuePairsForOperation, "id", HttpStatusCode.BadRequest);
            if (attributeIdTypePairOption.IsNone)
            {
                status.SignalWarning("Could not find the linked object with id: " + linkAtId);
                return StrictOption.None<IOdtDictionary>();
            }

            var guid = attributeIdTypePairOption.Value.Id;
            var type = attributeIdTypePairOption.Value.Type;
            // The type part may be URL-encoded inside a link, so it is decoded before the lookup.
            // The id is already the decimal string produced by the hex parse.
            type = HttpUtility.UrlDecode(type);
            var dictionaryOption = provider.GetModelDomainObject(type, guid);
            if (dictionaryOption.IsNone)
            {
                status.SignalWarning("Could not find the linked object with id: " + linkAtId);
                return StrictOption.None<IOdtDictionary>();
            }

            return StrictOption.Some(dictionaryOption.Value);
        }

        public static string GetAtIdFromLink(Dictionary<string, object> kvp)
        {
            if (kvp == null)
            {
                return null;
            }
            if (!kvp.ContainsKey("@id"))
            {
                return null;
            }
            object link;
            kvp.TryGetValue("@id", out link);
            return link == null ? null : link.ToString();
        }

        /// <summary>
        /// Splits a "Type*hexId" value into exactly two parts and parses the second as hex. For
        /// example, "Well*1A" gives QueryId "Well", Type "Well" and Id "26". A value with no '*',
        /// or with more than one, signals InvalidIdOrTypeEntries.
        /// </summary>
        public static IFallibleOption<IdTypePair> GetIdAndTypeFromQueryString(string query, IStatus status, HttpStatusCode code = HttpStatusCode.BadRequest)
        {
            var pairs = query.Split('*');
            if (pairs.Length != 2)
            {
                status.SignalError(StringResources.InvalidIdOrTypeEntries);
                return FallibleOption.Failed<IdTypePair>(new HttpResponseException(code));
            }
            var queryId = pairs[0];
            int intId;
            var isOk = int.TryParse(pairs[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intId);
            if (isOk)
            {
                return FallibleOption.Some(new IdTypePair { QueryId = pairs[0], Id = intId.ToString(), Type = queryId });
            }
            // A non-hex id such as "Well*zz" is recorded as a message carrying "zz", not as an
            // error, before the failure is returned with the caller's code.
            status.SignalMessage("Cannot resolve {0}", pairs[1]);
            return FallibleOption.Failed<IdTypePair>(new HttpResponseException(code));
        }
    }
}
