namespace Velroren.Production.Common.Visualization.Drawing
{ 
    /// <summary>
    /// ILayerControl has the responsibility to support 3D Layer functionality
    /// </summary>
    public interface ILayerControl
    {
        /// <summary>
        /// Creates a layer at the given depth; a higher zValue places picked items higher in the
        /// pick order.
        /// </summary>
        IViewObject CreateLayer(double zValue);
        IViewObject GetBaseLayer();
    }
}
