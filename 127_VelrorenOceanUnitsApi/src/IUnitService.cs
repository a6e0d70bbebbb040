namespace Velroren.Ocean.Units
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The unit service: the loaded unit catalogs.
    /// </summary>
    public interface IUnitService : IDisposable
    {
        /// <summary>Gets the loaded catalogs.</summary>
        IEnumerable<IUnitCatalog> Catalogs { get; }

        /// <summary>Returns the named catalog; throws <see cref="NotFoundException"/> when there is none.</summary>
        IUnitCatalog GetCatalog(string name);
    }
}
