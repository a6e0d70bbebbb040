/*
 * Resolves well names against the current model and converts import URLs to resolved file paths.
 * The export and import executors both use it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.WebApi.Stingray.WellImportExport
{
    public class WellImportExportHelper
    {
        /// <summary>
        /// Lazy: the query runs on first enumeration, and results follow the order of wellNames.
        /// Template wells are excluded. Each match is removed from the candidate list, so a name
        /// given twice fails on its second occurrence. At the first name without a match, the error
        /// is signalled and enumeration ends, and callers detect this by comparing counts.
        /// </summary>
        public static IEnumerable<WellHead> FilterWells(IEnumerable<string> wellNames, IStatus status)
        {
            var query = new WellHeadAccessor.QueryCriteria 
                                {
                                    IsTemplate = false
                                };
            var model = WorkspaceDataRoot.Current.Model;
            var completeListOfWells = FacadeAccessor.Query<WellHead>(model.DataSource, query);
            
            var wells = completeListOfWells.ToList();

            foreach (var name in wellNames)
            {
                var well = wells.FirstOrDefault(w => w.Name == name);
                if (well == null)
                {
                    status.SignalError("Cannot find well: " + name);

                    yield break;
                }

                wells.Remove(well);
                yield return well;
            }
        }

        /// <summary>
        /// Validates the dictionary values in order and writes each resolved path back into the
        /// same slot of paths. It stops at the first URL that does not validate and returns false,
        /// which leaves later slots holding their raw values.
        /// </summary>
        public static bool UrlToFilePath(Dictionary<string,string> wellNamesAndPaths, out string[] paths, IStatus status)
        {
            paths = wellNamesAndPaths.Values.ToArray();
            for (var i = 0; i < paths.Length; i++)
            {
                if (SaveFileHelper.ValidateUrl(paths[i], status, out paths[i] )!= HttpStatusCode.OK)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
