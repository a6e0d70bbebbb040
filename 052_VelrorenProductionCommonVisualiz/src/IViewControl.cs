/*
 * Gets and sets the view resolution and center, and sets a bounding box from min and max corners
 * in model space. It also returns the current view bounds and sets the coordinate reference point.
 */
using Velroren.Production.Common.Visualization.Primitives;


namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IViewControl
    {
        double GetViewResolution();
        void SetViewResolution(double resolution);

        Coordinates2D<ModelCT> GetViewCenter();
        void SetViewCenter(Coordinates2D<ModelCT> center);

        void SetBoundingBox(Coordinates2D<ModelCT> min, Coordinates2D<ModelCT> max);

        IBounds<Coordinates2D<ModelCT>> GetViewBounds();

        void SetCoordinateReferencePoint(Coordinates2D<ModelCT> referencePoint);

    }
}
