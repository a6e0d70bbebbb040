using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Static class to perform certain metadata arcane activities.
    /// </summary>
    static class MetadataManipulator
    {

        /// <summary>
        /// Returns NullWebApiMetadata when the root request fails or the response has no
        /// hydra:apiDocumentation Link header. Otherwise the first such link is used as the
        /// documentation URI.
        /// </summary>
        internal static IWebApiInternalMetadata Parse([NotNull] Uri connectionUrl, IPipesimWebService service, INetworkFacade networkFacade)
        {
            var responseRoot = networkFacade.Get(connectionUrl);
            if (responseRoot is null || !responseRoot.IsSuccessStatusCode)
            {
                return WebApiMetadata.NullWebApiMetadata;
            }

            // The body has to be read here, before the response is disposed below.
            var metaDataSection = ExtractMetadata(connectionUrl, responseRoot);

            // GetRelationshipLinks is lazy. ToList forces the headers to be read before Dispose.
            var apiDocumentationUriString = GetRelationshipLinks(responseRoot).Where(e => e.Key == "http://www.w3.org/ns/hydra/core#apiDocumentation").ToList();
            responseRoot.Dispose();

            if (!apiDocumentationUriString.Any())
            {
                return WebApiMetadata.NullWebApiMetadata;
            }
            string uri = apiDocumentationUriString.First().Value;
            return new WebApiMetadata(metaDataSection, new Uri(connectionUrl, uri), connectionUrl, service, networkFacade);
        }

        public static IRdfTriples ExtractMetadata([NotNull] Uri baseUrl, [NotNull] HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                return RdfTriples.NullObject;
            }

            // Blocks the calling thread until the whole body has been read.
            string theJsonContent = response.Content.ReadAsStringAsync().Result;

            var parsedToken = JsonFacade.Parse(theJsonContent);
           

            return ExtractMetadata(baseUrl, parsedToken);
        }

        public static IRdfTriples ExtractMetadata([NotNull]Uri baseUrl, IJsonMapFacade jTokenFacade)
        {
            // The request URL is passed as the base so relative IRIs in the document resolve
            // against it.
            var metadata = jTokenFacade.Normalize(baseUrl.ToString());

            return metadata;
        }

        /// <summary>
        /// A lazy iterator: nothing is read until the caller enumerates it. A response without a
        /// Link header yields nothing.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> GetRelationshipLinks(HttpResponseMessage response)
        {
            var headers = response.Headers;
            if (!headers.TryGetValues("Link", out var links))
            {
                yield break;
            }
            Regex regex = new Regex("<(.*)>; rel=(.*)", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));

            foreach (var l in links)
            {
                var match = regex.Match(l);
                // Surrounding single or double quotes are stripped from both the key and the
                // value.
                string linkType = match.Groups[2].Value.Trim('\"', '\'');
                string linkValue = match.Groups[1].Value.Trim('\"', '\'');
                yield return new KeyValuePair<string, string>(linkType, linkValue);
            }
        }


        /// <summary>
        /// Helper function used to get the predicated object from some given context.
        /// This function operates to retrieve the objects directed to some object of type object.
        /// </summary>
        /// <param name="subject">The object type the property of which you are interested in.</param>
        /// <param name="relativePredicate">The relative predicate, i.e. without the core rootUri in front, to select in teh global metadata.</param>
        /// <param name="metadata">The local metadata (the object must reside in this data)</param>
        /// <param name="status">Status code</param>
        /// <returns></returns>
        public static IEnumerable<IRdfNodeFacade> GetPredicatedObjectsInLocalMetadata(string subject, string relativePredicate, IWebApiInternalMetadata metadata, IStatus status)
        {
            if (!ValidateMetadata(metadata, status)) return Enumerable.Empty<IRdfNodeFacade>();

            var data = metadata.RootMetadata;

            // Only the predicate is made absolute here; the subject is used as given.
            string absolutepredicate = ToAbsoluteIRI(metadata.BaseUri, relativePredicate);

            var result = data.GetRelatedNodes(subject, absolutepredicate);

            return result;
        }

        /// <summary>
        /// Helper function used to get the predicated object from some given context.
        /// This function operates to retrieve the objects directed to some object of type object.
        /// </summary>
        /// <param name="relativeSubject">The object type the property of which you are interested in.</param>
        /// <param name="predicate">The predicate to select in the metadata - noe the object to be selected.</param>
        /// <param name="metadata">The local metadata (the object must reside in this data)</param>
        /// <param name="status">Status code</param>
        /// <returns></returns>
        public static IEnumerable<IRdfNodeFacade> GetPredicatedObjectsInGlobalMetadata(string relativeSubject, string predicate, IWebApiInternalMetadata metadata, IStatus status)
        {
            if (!ValidateMetadata(metadata, status)) return Enumerable.Empty<IRdfNodeFacade>();

            var globalmetadata = metadata.GetGlobalMetadata();

            // Here the subject is made absolute and the predicate is used as given, the reverse of
            // the local lookup.
            string absoluteorigin = ToAbsoluteIRI(metadata.BaseUri, relativeSubject);

            var result = globalmetadata.GetRelatedNodes(absoluteorigin, predicate);

            return result;
        }

        public static IEnumerable<IRdfNodeFacade> GetPredicatedObjectsInGlobalMetadata(IRdfNodeFacade subject, string predicate, IWebApiInternalMetadata metadata, IStatus status)
        {
            if (!ValidateMetadata(metadata, status)) return Enumerable.Empty<IRdfNodeFacade>();

            var globalmetadata = metadata.GetGlobalMetadata();

            var result = globalmetadata.GetRelatedNodes(subject, predicate);

            return result;
        }

        public static string ToAbsoluteIRI(Uri baseUri, string relativeIRI)
        {
            var newUri = new Uri(baseUri, relativeIRI);
            return newUri.ToString();
        }

        public static string ToAbsoluteIRI(Uri baseUri, Uri relativeIRI)
        {
            var newUri = new Uri(baseUri, relativeIRI);
            return newUri.ToString();
        }

        public static string ToRelative(string baseUrl, string absoluteUrl)
        {
            var relativeUri = ToRelativeUri(baseUrl, absoluteUrl);
            return relativeUri.ToString();
        }

        /// <summary>
        /// Converts an absolute Uri to its relative counterpart.
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="absoluteUrl"></param>
        /// <returns></returns>
        public static Uri ToRelativeUri(string baseUrl, string absoluteUrl)
        {
            var baseUri = new Uri(baseUrl);
            var absoluteUri = new Uri(absoluteUrl);

            var retVal = baseUri.MakeRelativeUri(absoluteUri);

            return retVal;
        }

        public static Uri ToRelativeUri([NotNull] Uri baseUri, string absoluteUrl)
        {
            var absoluteUri = new Uri(absoluteUrl);

            var retVal = baseUri.MakeRelativeUri(absoluteUri);

            return retVal;
        }


        #region Support functions
        /// <summary>
        /// Reports the problem through status and returns false for the null metadata object or a
        /// missing base URI. The lookups above then return an empty sequence instead of throwing.
        /// </summary>
        private static bool ValidateMetadata(IWebApiInternalMetadata metadata, IStatus status)
        {
            bool validMetadata = !Object.Equals(metadata, WebApiMetadata.NullWebApiMetadata);
            if (validMetadata == false)
            {
                status.SignalError("The supplied metadata is not valid and cannot be used");
                return false;
            }

            if (metadata.BaseUri == null)
            {
                status.SignalError("The metadata contains a null base URI.");
                return false;
            }
            return true;
        }

        #endregion
    }
}
