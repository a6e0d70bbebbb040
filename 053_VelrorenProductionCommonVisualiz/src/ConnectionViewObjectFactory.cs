/*
 * Builds connection view objects from connection update events, keeping the z-value range of any
 * previous view object for the same connection.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal sealed class ConnectionViewObjectFactory : IConnectionViewObjectFactory
    {
        private readonly IHeightRange _heightRange;
        private readonly float _lineZValue;
        private readonly bool _isProfileVisible;

        public ConnectionViewObjectFactory(IHeightRange heightRange, float lineZValue, float selectionOffset, bool isProfileVisible)
        {
            _heightRange = heightRange;
            _lineZValue = lineZValue;
            SelectionOffset = selectionOffset;
            _isProfileVisible = isProfileVisible;
        }

        public float SelectionOffset { get; set; }

        public IConnectionViewObject Create(IConnectionViewObject entry, Model.IConnectionUpdated updateEvt, IViewObject connRoot, IDrawingCoordinateConverter converter)
        {
            // A fresh range is fetched only on a first build. Otherwise the old entry's range is
            // kept, but the old entry itself is always replaced by a new object.
            var range = entry != null ? entry.ZValueRange : _heightRange.GetRange();
            entry = new ConnectionViewObject(updateEvt, range);
            // Initialize runs before Build. Build reads SelectionOffset at call time, so a change
            // to that property only affects later creations.
            entry.Initialize(updateEvt, converter);
            entry.Build(connRoot, SelectionOffset, _lineZValue, _isProfileVisible, updateEvt.IsSelected);
            return entry;
        }
    }
}
