/*
 * Builds the JSON body that asks the server to export wells into a folder. Well names come from
 * plain strings, or from well links whose name property is read. If no names have been given by
 * the time RequestContent is read, they come from a query for every well head that is not a
 * template. The constructor normalises the folder to a URI string, and the body carries the
 * collected names and that folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Newtonsoft.Json;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

// ReSharper disable CheckNamespace
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{
	internal class WellExportRequest : IWellExportRequest
    {
        public WellExportRequest(string folderName, IPipesimWebService service)
        {
            _service = service;
            FolderName = new Uri(folderName).ToString();
        }

        public void AddRange(IEnumerable<string> wellNames)
        {
            _wellNames.AddRange(wellNames);
        }

        /// <summary>
        /// Links that are not already nodes are resolved first. One that cannot be resolved throws
        /// ApplicationException and stops the loop, leaving names from earlier items in the list.
        /// Wells without a string name value are skipped.
        /// </summary>
        public void AddRange(IEnumerable<IWebApiLink> items)
        {
            var status = new Status.TestingImplementation();
            foreach (var item in items)
            {
                var node = item as IWebApiNode;
                if (node == null)
                {
                    var resolved = item.Resolve(status);
                    if (resolved.IsNone)
                    {
                        throw new ApplicationException("Well not found");
                    }
                    node = resolved.Value;
                }

                // Well name property (WellHead.Name)
                var pair = node.PropertyValues.FirstOrDefault(p =>
                    p.Property.Id.Equals(_service.Metadata.WellKnownTypes.WellHead.Name.Id));
                if (pair != null)
                {
                    var repr = pair.ValueAccessor.Get();
                    if (repr.StringValue.IsSome)
                    {
                        var id = repr.StringValue.Value;
                        _wellNames.Add(id);
                    }
                }
            }
        }

        /// <summary>
        /// Queries all well heads that are not templates, with property values prefetched, and adds
        /// each one's name. No match throws ArgumentException. Entries whose link is not a node are
        /// skipped through the null-conditional lookup.
        /// </summary>
        void ExportAllWells()
        {
            using (var status = new Status.TestingImplementation())
            {
                var wellType = _service.Metadata.WellKnownTypes.WellHead;
                var match = _service.PrepareFind(wellType)
                    .WherePropertyIn(wellType.IsTemplate, false)
                    .Prefetch()
                    .Execute(status);
                if (!match.IsSome) throw new ArgumentException("No wells found");

                var wellEntries = match.Value.Select(w => w.Link as IWebApiNode);
                foreach (var wellNode in wellEntries)
                {
                    // Well name property (WellHead.Name)
                    var pair = wellNode?.PropertyValues.FirstOrDefault(p =>
                        p.Property.Id.Equals(_service.Metadata.WellKnownTypes.WellHead.Name.Id));
                    if (pair != null)
                    {
                        var repr = pair.ValueAccessor.Get();
                        if (repr.StringValue.IsSome)
                        {
                            var id = repr.StringValue.Value;
                            _wellNames.Add(id);
                        }
                    }
                }
            }
        }

        public IEnumerable<string> Names => _wellNames;

        /// <summary>
        /// The type reported here is IWellExportRequest, so anything keyed on Type treats this
        /// request as a well export request.
        /// </summary>
        public Type Type => typeof (IWellExportRequest);

        public string FolderName { get; set; }

        public HttpContent RequestContent
        {
            get
            {
                // if no wells are specified, the caller wants to export all wells
                if (_wellNames.Count == 0)
                {
                    // Fills _wellNames, so later reads reuse those names instead of querying
                    // again, unless no well had a name.
                    ExportAllWells();
                }

                var content = new Dictionary<string, object>
                { { "WellNames", _wellNames },
                    { "FolderUrl", FolderName }
                };
                var jsonString = JsonConvert.SerializeObject(content);
				var httpContent = new StringContent(jsonString);
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                return httpContent;
            }
        }
        
        /// <summary>
        /// Shared by both AddRange overloads and ExportAllWells. Nothing removes entries, so each
        /// call adds to what is already there.
        /// </summary>
        private readonly List<string> _wellNames = new List<string>();
        private readonly IPipesimWebService _service;
	}
}
