using System.Xml;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>
    /// A coordinate engine plugged into the coordinate service. Its name prefixes the textual
    /// representations it makes, which is how the service finds the engine of a string.
    /// </summary>
    public interface IEngine : ICoordinateService
    {
        string Name { get; }
        string Version { get; }

        ReturnStatus ToXml(ICoordinateReferenceSystem crs, XmlDocument doc, out XmlElement element);
        ReturnStatus ToXml(ICartographicTransform transform, XmlDocument doc, out XmlElement element);
        ReturnStatus ToXml(IArea area, XmlDocument doc, out XmlElement element);
        ReturnStatus FromXml(XmlElement element, out ICoordinateReferenceSystem crs);
        ReturnStatus FromXml(XmlElement element, out ICartographicTransform transform);
        ReturnStatus FromXml(XmlElement element, out IArea area);
    }

    /// <summary>An object made by an engine, which it can be traced back to.</summary>
    public interface IEngineSource
    {
        IEngine Engine { get; }
    }

    /// <summary>An object identified by an authority code.</summary>
    public interface IAuthorityCodeSource
    {
        AuthorityCode AuthorityCode { get; }
    }
}
