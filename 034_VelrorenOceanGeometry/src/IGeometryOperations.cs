namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Operations describe the geometry of a heightfield.
    /// </summary>
    public interface IGeometryOperations
    {
        /// <summary>
        /// Converts arrays from world coordinates to index coordinates.
        /// </summary>
        void WorldToIndex(double[] x, double[] y);
        /// <summary>
        /// Converts arrays from index coordinates to world coordinates.
        /// </summary>
        void IndexToWorld(double[] x, double[] y);
        /// <summary>
        /// Converts arrays from annotation coordinates to index coordinates.
        /// </summary>
        void AnnotToIndex(double[] x, double[] y);
        /// <summary>
        /// Converts arrays from index coordinates to annotation coordinates.
        /// </summary>
        void IndexToAnnot(double[] x, double[] y);
        /// <summary>
        /// Converts arrays from world coordinates to annotation coordinates.
        /// </summary>
        void WorldToAnnot(double[] x, double[] y);
        /// <summary>
        /// Converts arrays from annotation coordinates to world coordinates.
        /// </summary>
        void AnnotToWorld(double[] x, double[] y);
        /// <summary>
        /// Converts geometry to string.
        /// </summary>
        string ToString();
        /// <summary>
        /// Comparer of geometries.
        /// </summary>
        bool Equals(ILattice other);
    }
}
