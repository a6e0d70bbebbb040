/*
 * Contract for importing a well from a file path, returning a strict option holding the imported
 * data as a dictionary.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Controllers.Interfaces;
    using Model.StandardDomain;
    using WellImportExport;

    public interface IWellImportExport
    {
        /// <summary>
        /// wellHead is optional and defaults to null.
        /// </summary>
        IStrictOption<Dictionary<string, dynamic>> Import(string path, WebApiNotifyIfErrorOnCopy notify, IStatus status, IUrlHelper helper, IDomainObjectMetadataProvider provider, IWellHead wellHead = null);
    }
}
