namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    /// <summary>
    /// The type of marker format.
    /// </summary>
    public enum MarkerFormatEnum
    {
        /// <summary>
        /// No marker is present.
        /// </summary>
        None = 0,
        /// <summary>
        /// A box is drawn around the curve.
        /// </summary>
        Mark = 1,
        /// <summary>
        /// A label is placed on the 0 axis.
        /// </summary>
        Label0 = 2,
        /// <summary>
        /// A label is placed at the end of the curve.
        /// </summary>
        LabelN = 3,
        NoneWithLabel,
        LineWithLabel,
        Both,
        DecreasingPressureDirection,
        IncreasingPressureDirection,
        Markers = Mark,
    }
}
