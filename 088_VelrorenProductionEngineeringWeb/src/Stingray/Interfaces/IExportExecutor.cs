/*
 * Two export entry points. One exports a single well head using controller input; the other
 * exports many wells by name, given a list of file names. Each returns its export resource in a
 * fallible option.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IExportExecutor
    {
        IFallibleOption<WellExportResource> Export(IWellHead wellHead, IOdtDictionary controllerInput, IStatus status);
        IFallibleOption<MultiWellExportResource> Export(IEnumerable<string> wellNames, IEnumerable<string> fileNames, IStatus status);
    }
}
