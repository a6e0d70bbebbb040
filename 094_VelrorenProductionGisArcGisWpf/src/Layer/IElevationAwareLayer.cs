using System.Collections.Generic;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer whose features carry an elevation field.
    /// </summary>
    public interface IElevationAwareLayer
    {
        string ElevationFieldName { get; }

        Dictionary<string, List<Point>> CaptureElevation();
    }
}
