/*
 * A picking result. Its identity fields are fixed at construction, while ZValue can be set. The
 * defaults are an empty type name, the default port, point index -1 and a Z value of 0.
 */
namespace Velroren.Production.Common.Visualization.Drawing
{
    public sealed class PickedItem : IPickedItem
    {
        public Primitives.Id ItemId { get; private set; }
        public Model.Port Port { get; private set; }
        public string ItemType { get; private set; }
        /// <summary>
        /// The only public setter here, matching the settable ZValue on IPickedItem.
        /// </summary>
        public double ZValue { get; set; }
        public int PointIndex { get; private set; }

        public PickedItem(Primitives.Id pickedItemId, string pickedItemType = "", Model.Port pickedPort = default, int pointIndex = -1, double zValue = 0.0)
        {
            this.ItemId = pickedItemId;
            this.Port = pickedPort;
            this.ItemType = pickedItemType;
            this.PointIndex = pointIndex;
            this.ZValue = zValue;
        }

    }
}
