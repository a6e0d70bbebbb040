using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer whose features can be selected by a field value.
    /// </summary>
    public interface ISelectableFieldLayer : ISelectableLayer
    {
        void SelectByFieldValue(FieldValue fieldValue, bool flash);

        void UnSelectByFieldValue(FieldValue fieldValue);
    }
}
