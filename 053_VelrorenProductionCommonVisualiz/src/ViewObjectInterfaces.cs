using System.Collections.Generic;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    // The view objects the renderers keep in their caches, and the factories that build them.

    internal interface IPickHandle
    {
        object PickableItem { get; }

        IPickedItem GetPickedInfo();
    }

    internal interface INodeViewObject : IRendererViewObject
    {
        IPickedItem CreatePick();

        Coordinates2D<ModelCT> Position { get; }

        IImmutableValueRange ZValueRange { get; }

        bool IsLabelVisible { get; set; }

        void Build(IViewObject root, double selectionOffset);

        bool RequiresRebuild(IClusterUpdated updEvt);

        void Update(IClusterUpdated updEvt, IDrawingCoordinateConverter coordinateConverter, double selectionOffset);
    }

    internal interface IConnectionViewObject : IRendererViewObject
    {
        IPickedItem CreatePick();

        Bounds<Coordinates2D<ModelCT>> Bounds { get; }

        IImmutableValueRange ZValueRange { get; }

        bool IsLabelVisible { set; }

        bool IsInternalNodesVisible { set; }

        void Build(IViewObject root, float selectionOffset, float lineZValue, bool isGradientVisible, bool isSelected);

        void Initialize(IConnectionUpdated updEvt, IDrawingCoordinateConverter converter);

        bool RequiresRebuild(IConnectionUpdated updEvt);

        void Update(IConnectionUpdated updEvt, IDrawingCoordinateConverter converter, float selectionOffset);

        void UpdateStreamIndicator(IDrawingCoordinateConverter coordinateConverter, IScreenConvert screenConverter);
    }

    internal interface ICommentViewObject : IRendererViewObject
    {
        IPickedItem CreatePick();

        Bounds<Coordinates2D<ModelCT>> Bounds { get; }

        IImmutableValueRange ZValueRange { get; }

        bool RequiresRebuild(ICommentUpdated updateEvt);

        void Update(ICommentUpdated updateEvt, IDrawingCoordinateConverter converter, IScreenConvert hostScreenConverter, bool isClusterChecked);

        void UpdateBounds(IScreenConvert hostScreenConverter);
    }

    internal interface IAnnotationViewObject : IRendererViewObject
    {
        IImmutableValueRange ZValueRange { get; }

        bool RequiresRebuild(IAnnotationUpdated updateEvt);

        void Update(IAnnotationUpdated updateEvt, IDrawingCoordinateConverter converter, bool isClusterChecked);
    }

    internal interface ILegendViewObject : IRendererViewObject
    {
        void Build(IViewObject root);

        bool RequiresRebuild(ILegendUpdated updEvt);

        void UpdateCamera(float height, float width);

        void UpdateLabel(ILegendUpdated updEvt);
    }

    internal interface IAnnotationViewObjectFactory
    {
        IAnnotationViewObject Create(IViewObject root, IDrawingCoordinateConverter converter, IAnnotationUpdated updateEvt, IAnnotationViewObject cacheEntry, float selectionOffset);
    }

    internal interface IClusterViewObjectFactory
    {
        INodeViewObject Create(IClusterUpdated updEvt, INodeViewObject cacheEntry);
    }

    internal interface ICommentViewObjectFactory
    {
        ICommentViewObject Create(IViewObject root, IDrawingCoordinateConverter converter, ICommentUpdated updateEvt, ICommentViewObject cacheEntry, float selectionOffset);
    }

    internal interface IConnectionViewObjectFactory
    {
        float SelectionOffset { get; }

        IConnectionViewObject Create(IConnectionViewObject entry, IConnectionUpdated updateEvt, IViewObject connRoot, IDrawingCoordinateConverter converter);
    }

    internal interface ILegendViewObjectFactory
    {
        ILegendViewObject Create(IViewObject root, ILegendUpdated updateEvt);
    }

    public interface IIconViewObjectFactory
    {
        IViewObject Create(IViewObject root, IImageWrapper image);
    }

    public interface IImageViewObjectFactory
    {
        IViewObject Create(IViewObject root, IImageWrapper image, Bounds<Coordinates2D<OivCT>> bounds);
    }

    public interface IPinViewObjectFactory
    {
        IViewObject Create(IViewObject root, string label, Coordinates3D<OivCT> position);
    }

    internal interface IPointViewObjectFactory
    {
        IViewObject Create(IViewObject root, List<Coordinates2D<OivCT>> points, System.Drawing.Color color);
    }

    internal interface IPolygonShapeViewObjectFactory
    {
        IViewObject Create(IViewObject root, IReadOnlyList<IReadOnlyList<Coordinates2D<OivCT>>> lines, System.Drawing.Color color);
    }

    internal interface IPolylineViewObjectFactory
    {
        IViewObject Create(IViewObject root, IReadOnlyList<IReadOnlyList<Coordinates2D<OivCT>>> lines, System.Drawing.Color color, bool isDashed);
    }

    internal interface IOivElementFactory
    {
        SoCoordinate3 CreateSoCoordinate3(Coordinates3D<OivCT> bottomLeft, Coordinates2D<OivCT> dimensions);
    }

    /// <summary>
    /// A renderer whose labels can be shown or hidden.
    /// </summary>
    public interface ILabelRender
    {
        bool IsLabelVisible { get; set; }
    }

    /// <summary>
    /// A connection renderer whose labels and internal nodes can be shown or hidden.
    /// </summary>
    public interface ILabelNodesRenderer
    {
        bool IsLabelVisible { get; set; }

        bool IsInternalNodesVisible { get; set; }
    }

    /// <summary>
    /// The Open Inventor scene behind the canvas: its viewer, camera and roots.
    /// </summary>
    internal interface ICanvasScene : ICursorController, IPickable, System.IDisposable
    {
        System.Windows.Forms.Control HostForm { get; }

        IViewObject Root { get; }

        IViewObject NetworkRoot { get; }

        IViewObject BaseMapRoot { get; }

        CanvasStyle CanvasStyle { get; set; }

        void InstallNavigator(Navigator navigator);

        void InstallEventDispatcher(Drawing.Events.IEventReceiver eventDispatcher);

        void InstallCanvas(ICanvas canvas);

        void SetCamera(Coordinates2D<OivCT> center, double height, double ratio);

        void Render();

        Coordinates3D<OivCT> GetOivCoord(Coordinates2D<ScreenCT> normScrCoord);

        void SetScreenScale(double scale);

        void SetDynamicScalerFactor(float factor);

        void ToggleIconification(bool iconified, Coordinates2D<OivCT> iconPosition);

        IViewObject CreateViewObject(IViewObject viewObject);

        void RemoveViewObject(IViewObject viewObject);

        IEnumerable<IPickedItem> FindObjects(IViewObject viewObject);

        IViewObject CreateLayer();
    }
}
