namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Provides an abstract representation of annotations shown on the visual data
    /// to guide the user to important information.
    /// </summary>
    public interface IAnnotation
    {
        /// <summary>
        /// Text that will be used to visually represent this data.
        /// </summary>
        string Label { get; }

        /// <summary>
        /// Longer text for the annotation, complementing Label.
        /// </summary>
        string Description { get; }
    }

}
