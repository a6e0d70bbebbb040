namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// A renderer that groups close points into clusters of at least MinCount points.
    /// </summary>
    public interface IClusterRenderer
    {
        int MinCount { get; set; }

        bool Label { get; set; }

        int Minsize { get; set; }

        int Maxsize { get; set; }
    }
}
