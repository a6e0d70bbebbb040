using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>Holds the engines of the coordinate service; the first is the default.</summary>
    public interface IEngineService
    {
        IEnumerable<IEngine> Engines { get; }
        IEngine DefaultEngine { get; set; }
        IEngine GetEngine(object instance);
        void Add(IEngine engine);
        void Remove(IEngine engine);
    }

    /// <summary>Holds the catalogs of coordinate reference systems, transforms and areas.</summary>
    public interface ICatalogService
    {
        ICatalog CurrentCatalog { get; set; }
        IEnumerable<ICatalog> Catalogs { get; }
        ICatalog CreateCatalog(string name);
        bool RemoveCatalog(ICatalog catalog);
        ICatalog GetCatalog(object instance);
        void WriteCatalog(Stream to, ICatalog catalog);
        ICatalog ReadCatalog(Stream from);
        void ReloadCatalog(ICatalog catalog, Stream from);
    }

    /// <summary>Swaps definitions written by one projection engine version for those of another.</summary>
    public interface ISwapService
    {
        ReturnStatus Swap(XmlNode xmlNodeToSwap);
        ReturnStatus Swap(XmlNode xmlNodeToSwap, PeVersion peVersion);
        ReturnStatus Swap(string textualRepresentation, PeVersion peVersion, out string swappedTextualRepresentation);
    }
}
