using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Controllers.Helpers
{
    /// <summary>
    /// The body of a multi-well import, as the client sends it: {"OnFluidConflict": "CreateNew",
    /// "OnPvtFluidConflict": "Overwrite", "Members": {"W1": "file:///C:/wells/W1.pips", ...}}.
    /// </summary>
    public class WellImportRequestBody
    {
        private Dictionary<string, string> _members;

        public PVTFluidImportOptions PvtOption { get; private set; }

        public NonPVTFluidImportOptions FluidOption { get; private set; }

        /// <summary>
        /// The file of a single well's import, as the body gives it.
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// The wells to import, by name, with the path of each file.
        /// </summary>
        public Dictionary<string, string> GetMembers()
        {
            return _members;
        }

        /// <summary>
        /// Null when the body is no JSON object or names an unknown conflict option; a missing
        /// option takes the client's default (CreateNew, Overwrite).
        /// </summary>
        public static WellImportRequestBody ExtractDataFromString(string body, IStatus status)
        {
            try
            {
                var json = JObject.Parse(body);
                PVTFluidImportOptions pvtOption;
                NonPVTFluidImportOptions fluidOption;
                if (!Enum.TryParse((string)json["OnPvtFluidConflict"] ?? nameof(PVTFluidImportOptions.Overwrite), out pvtOption)
                    || !Enum.TryParse((string)json["OnFluidConflict"] ?? nameof(NonPVTFluidImportOptions.CreateNew), out fluidOption))
                {
                    status.SignalError("Unknown fluid conflict option");
                    return null;
                }

                return new WellImportRequestBody
                {
                    PvtOption = pvtOption,
                    FluidOption = fluidOption,
                    Url = (string)json["Url"],
                    _members = json["Members"]?.ToObject<Dictionary<string, string>>()
                        ?.ToDictionary(member => member.Key, member => WellExportRequestBody.ToLocalPath(member.Value))
                };
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                return null;
            }
        }
    }
}
