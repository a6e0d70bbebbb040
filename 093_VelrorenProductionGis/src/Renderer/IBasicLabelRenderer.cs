namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// A renderer that draws labels between a minimum and a maximum scale, at the offset of its label properties.
    /// </summary>
    public interface IBasicLabelRenderer : IBasicRenderer
    {
        double MaxScale { get; set; }

        double MinScale { get; set; }
    }
}
