/*
 * Supplies fixed PVT and non-PVT fluid replacement options to the well import. Both options are
 * set once at construction and returned on every request.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export;

namespace Velroren.Production.Engineering.WebApi.Stingray.WellImportExport
{
    public class WebApiNotifyIfErrorOnCopy : INotifyIfErrorOnCopy
    {
        public WebApiNotifyIfErrorOnCopy(PVTFluidImportOptions pvtOptions, NonPVTFluidImportOptions nonePvtOptions)
        {
            PvtFluidImportOptions = pvtOptions;
            NonPvtFluidImportOptions = nonePvtOptions;
        }
        /// <summary>
        /// Leaves both options at their default values.
        /// </summary>
        public WebApiNotifyIfErrorOnCopy()
        {
        }
        public PVTFluidImportOptions GetPVTReplacementOption()
        {
            return PvtFluidImportOptions;
        }

        /// <summary>
        /// Ignores names and returns the same option on every call.
        /// </summary>
        public NonPVTFluidImportOptions GetNonePVTReplacementOption(List<string> names )
        {
            return NonPvtFluidImportOptions;
        }

        NonPVTFluidImportOptions NonPvtFluidImportOptions { get; set; }
        PVTFluidImportOptions PvtFluidImportOptions { get; set; }
    }
}
