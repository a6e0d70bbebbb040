/*
 * Shared label settings, all read-write: the label technique, a MinScale and MaxScale pair, an
 * offset and a label count.
 */
namespace Velroren.Production.Gis.Renderer
{
    using Data;
    public interface ILabelProperties
    {
        LabelWhat LabelTechnique
        {
            get;
            set;
        }
        double MaxScale
        {
            get;
            set;
        }
        double MinScale
        {
            get;
            set;
        }
        double Offset
        {
            get;
            set;
        }
        int LabelCount
        {
            get;
            set;
        }
    }
}
