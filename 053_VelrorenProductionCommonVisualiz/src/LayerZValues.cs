/*
 * Fixed depth values that keep the drawing layers in separate ascending bands: raster images
 * lowest, then connection lines, connection points, nodes, annotations and comments. Images get
 * their own band from 0.05 to 0.2, and DefaultNumOfLayers is the number of steps that band can be
 * split into.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public static class LayerZValues
    {
        public static readonly int DefaultNumOfDistinctValues = 5000;
        public static readonly float SelectionOffset = 100.0f;
        public static readonly float CommentLayerEnd = 30.5f;
        public static readonly float CommentLayerStart = 20.5f;
        public static readonly float AnnotationLayerEnd = 3.5f;
        public static readonly float AnnotationLayerStart = 2.5f;
        public static readonly float NodeLayerEnd = 2.4f;
        public static readonly float NodeLayerStart = 1.4f;
        public static readonly float ConnectionPointEnd = 1.3f;
        public static readonly float ConnectionPointStart = 0.3f;
        public static readonly float ConnectionLine = 0.25f;
        public static readonly int DefaultNumOfLayers = 200;

        //Use dedicated layers for raster imagery
        public static readonly float ImageLayerEnd = 0.2f;
        public static readonly float ImageLayerStart = 0.05f;
    }
}
