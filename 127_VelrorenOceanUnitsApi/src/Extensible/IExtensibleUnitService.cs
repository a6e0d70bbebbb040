namespace Velroren.Ocean.Units.Extensible
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The extensible unit service: catalogs that copy a reference catalog and can be given custom
    /// measurements, units and systems.
    /// </summary>
    public interface IExtensibleUnitService : IDisposable
    {
        /// <summary>Gets the extensible catalogs.</summary>
        IEnumerable<IUnitCatalog> Catalogs { get; }

        /// <summary>Creates a catalog that starts as a copy of the named reference catalog.</summary>
        IExtensibleUnitCatalog CreateExtensibleUnitCatalog(string name, string description, string referenceCatalogName);
    }
}
