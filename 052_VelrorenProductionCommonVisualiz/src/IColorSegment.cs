namespace Velroren.Production.Common.Visualization.Drawing
{
    /// <summary>
    /// Half-open span [StartValue, EndValue), so adjacent segments can share a boundary without
    /// overlap.
    /// </summary>
    public interface IColorSegment
    {
        uint Color { get; }

        /// <summary>
        /// End value is exclusive
        /// </summary>
        double EndValue { get; }

        /// <summary>
        /// Start value is inclusive
        /// </summary>
        double StartValue { get; }

    }
}
