/*
 * Describes a package by id and version, plus an optional title and description. The values come
 * either from a Nuspec-style XML spec file or from a bare id. LoadFromSpecFile fetches the URI
 * through WebRequest and parses it with DTDs ignored and no resolver. It fills the properties in
 * document order and stops at the first missing or invalid required element. Problems are
 * signalled on the status object and reported as a false return; the spec-file constructor turns
 * that false into an InvalidOperationException.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Common.PackMan
{
    [DataContract()]
    public class PackageMetadata : NamedMetadata
    {
        private PackageMetadata()
        {
        }

        /// <summary>
        /// A null URI throws before any status region opens. Load errors are first signalled on
        /// status and then thrown as InvalidOperationException, so callers see both.
        /// </summary>
        internal PackageMetadata(Uri specFileUri, IStatus status)
        {
            if (specFileUri == null)
            {
                throw new ArgumentNullException("specFileUri");
            }

            if (!LoadFromSpecFile(specFileUri, status))
            {
                throw new InvalidOperationException("Could not load package spec file.");
            }
        }

        /// <summary>
        /// Sets only Id and leaves Version null; PackageCatalog uses this form for its placeholder
        /// package.
        /// </summary>
        internal PackageMetadata(string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            Id = id;
        }

        /// <summary>
        /// Returns true only after both id and version have been read. Values assigned before a
        /// failure are kept; for example, a file with an id but no version leaves Id set and
        /// returns false.
        /// </summary>
        public bool LoadFromSpecFile(Uri specFileUri, IStatus status)
        {
            using (var workerstatus = status.EnterNestedRegion(specFileUri.ToString(), "Loading Nuspec file: {0}"))
            {
                Stream stream = null;
                try
                {
                // Read the spec file as XML
                    WebRequest webRequest = WebRequest.Create(specFileUri);
                    WebResponse webResponse = webRequest.GetResponse();
                    stream = webResponse.GetResponseStream();

                    // With DTDs ignored and no XmlResolver, the parser does not fetch external
                    // entities or referenced documents.
                    XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    XDocument document;
                    using (XmlReader reader = XmlReader.Create(stream, readerSettings))
                    {
                        document = XDocument.Load(reader);
                    }

                    // Only the local name is checked, so a package root in any XML namespace is
                    // accepted. That namespace is then used for every child lookup.
                    if (document.Root == null || document.Root.Name.LocalName != "package")
                    {
                        workerstatus.SignalError("Package spec file is not in Nuspec format.");
                        return false;
                    }

                    XElement rootElement = document.Root;
                    XNamespace ns = rootElement.Name.Namespace;

                    XElement metadataElement = rootElement.Element(ns + "metadata");
                    if (metadataElement == null || string.IsNullOrEmpty(metadataElement.ToString()))
                    {
                        workerstatus.SignalError("Package spec file does not have a metadata section.");
                        return false;
                    }

                    XElement idElement = metadataElement.Element(ns + "id");
                    if (idElement == null || string.IsNullOrEmpty(idElement.Value))
                    {
                        workerstatus.SignalError("Package spec file does not have an id element.");
                        return false;
                    }
                    Id = idElement.Value;

                    XElement versionElement = metadataElement.Element(ns + "version");
                    if (versionElement == null || string.IsNullOrEmpty(versionElement.Value))
                    {
                        workerstatus.SignalError("Package spec file does not have an version element.");
                        return false;
                    }
                    // The Version constructor needs two to four dot-separated non-negative
                    // integers. For example, 1.2.3 parses, while 1.2.3-beta throws and is
                    // signalled before false is returned.
                    try
                    {
                        Version = new Version(versionElement.Value);
                    }
                    catch (Exception ex)
                    {
                        workerstatus.SignalException(ex);
                        workerstatus.SignalError("Invalid package version.");
                        return false;
                    }

                    // Title and description are optional; when either is absent or empty, Name or
                    // Description keeps its previous value.
                    XElement titleElement = metadataElement.Element(ns + "title");
                    if (titleElement != null && !string.IsNullOrEmpty(titleElement.Value))
                    {
                        Name = titleElement.Value;
                    }

                    XElement descriptionElement = metadataElement.Element(ns + "description");
                    if (descriptionElement != null && !string.IsNullOrEmpty(descriptionElement.Value))
                    {
                        Description = descriptionElement.Value;
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a network error or malformed XML, is signalled
                    // and returned as false rather than propagated.
                    workerstatus.SignalException(ex);
                    workerstatus.SignalError("Unexpected exception while loading Nuspec file.");
                    return false;
                }
                finally
                {
                    // The response stream is not in a using block, so it is closed here on both
                    // the success and failure paths.
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// These properties are serialized; their protected setters let only this type and its
        /// subclasses assign them.
        /// </summary>
        [DataMember()]
        public string SpecFileUri { get; protected set; }

        [DataMember()]
        public string Id { get; protected set; }

        [DataMember()]
        public Version Version { get; protected set; }
    }
}
