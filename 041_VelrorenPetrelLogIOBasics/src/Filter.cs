namespace Velroren.Petrel.Log.IO.Basics
{
    /// <summary>
    /// Options for filtering expression.
    /// </summary>
    public enum FilterOption
    {
        /// <summary>
        /// No filtering.
        /// </summary>
        None,

        /// <summary>
        /// Expression based on wildcards (e.g. GR*).
        /// </summary>
        Wildcards,

        /// <summary>
        /// Expression based on regular expressions.
        /// </summary>
        RegularExpressions
    }

    /// <summary>
    /// Basic structure to hold options for the filtering expression.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Initializes a filter with <code>FilterOption = FilterOption.None</code>.
        /// </summary>
        public Filter()
        {
            // Stated explicitly, though None is the enum's first member and the default either
            // way.
            FilterOption = FilterOption.None;
        }

        /// <summary>
        /// Filtering option.
        /// </summary>
        public FilterOption FilterOption { get; set; }
    }
}
