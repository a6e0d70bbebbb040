
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A layer whose features can all be selected or unselected at once.
    /// </summary>
    public interface ISelectableLayer
    {
        void Select();

        void UnSelect();
    }
}
