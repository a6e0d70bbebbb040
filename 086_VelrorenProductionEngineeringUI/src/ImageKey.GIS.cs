namespace Velroren.Production.Engineering.UI
{
    /// <summary>The image keys of the GIS network view's display settings (node and link labels, clusters, elevation points, GIS nodes).</summary>
    public partial class ImageKey
    {
        public static ImageKey NodeLabels
        {
            get { return new ImageKey("nodelabels"); }
        }

        public static ImageKey LinkLabels
        {
            get { return new ImageKey("linklabels"); }
        }

        public static ImageKey Cluster
        {
            get { return new ImageKey("cluster"); }
        }

        public static ImageKey ElevationPoint
        {
            get { return new ImageKey("elevationpoint"); }
        }

        public static ImageKey GISNode
        {
            get { return new ImageKey("gisnode"); }
        }
    }
}
