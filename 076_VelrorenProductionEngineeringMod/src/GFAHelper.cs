/*
 * Exports a flash fluid to a GFA definition string. Failures are reported through IStatus and
 * signalled by returning None instead of throwing. There are three failure cases: a null fluid,
 * any error messages from the export, each signalled separately, or an empty definition.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Provides methods to generate and handle GFA representation of fluids
    /// </summary>
    [UsedByWebApi]
    public static class GFAHelper
    {
        public static IStrictOption<string> GetGFA(IFlashFluid flashFluid, IStatus status)
        {
            if (flashFluid == null)
            {
                status.SignalError("Provided flash fluid is null. Please check that your model is correct");
                return StrictOption.None<string>();
            }

            // Any error message yields None even when a definition string was also returned. An
            // empty string with no messages falls through to the generic error below.
            var gfaFluidDefinition = flashFluid.ExportToGFA(out List<string> lstErrorMessages);
            if (lstErrorMessages.Count > 0)
            {
                lstErrorMessages.ForEach(x => status.SignalError(x));
                return StrictOption.None<string>();
            }

            if (string.IsNullOrEmpty(gfaFluidDefinition))
            {
                status.SignalError("There were unknown errors trying to export the GFA File");
                return StrictOption.None<string>();
            }

            return StrictOption.Some(gfaFluidDefinition);
        }
    }
}
