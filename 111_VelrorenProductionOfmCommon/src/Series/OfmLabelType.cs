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

        XYEntity = 8
    }
}
