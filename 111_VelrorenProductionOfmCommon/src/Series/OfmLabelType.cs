namespace Velroren.Production.Ofm.Common.Series
{
    /// <summary>
    ///     Specifies the type of labels in an OfmSeries
    /// </summary>
    public enum OfmLabelType
    {
        /// <summary>
        /// Values are powers of two; keep them so, as callers may treat them as flags.
        /// </summary>
        Y = 2,

        XY = 4,

        XYEntity = 8,

        // Point labels of the chart library: none, or the point's value, time or index.
        None = 0,
        Value = 16,
        Time = 32,
        Index = 64
    }
}
