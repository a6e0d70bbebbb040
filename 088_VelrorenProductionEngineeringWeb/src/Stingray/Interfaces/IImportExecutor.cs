/*
 * Two import entry points that mirror export. One imports from controller input, optionally into a
 * given well head; the other imports many wells from a map of well name to path. Both take a
 * notify object for copy errors.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.WellImportExport;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IImportExecutor
    {
        /// <summary>
        /// wellHead defaults to null, so callers may import without naming an existing well head.
        /// </summary>
        IFallibleOption<WellImportResource> Import(
            IOdtDictionary controllerInput,
            WebApiNotifyIfErrorOnCopy notify,
            IStatus status,
            IUrlHelper helper,
            IDomainObjectMetadataProvider provider,
            IWellHead wellHead = null);

        IFallibleOption<MultiWellImportResource> Import(
            Dictionary<string, string> wellNamesAndPaths,
            WebApiNotifyIfErrorOnCopy notify,
            IStatus status);
    }
}
