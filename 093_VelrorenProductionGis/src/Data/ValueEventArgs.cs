using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Event argument class with value
    /// </summary>
    /// <typeparam name="T">Type of value</typeparam>
    /// <remarks>Version 1.0.5</remarks>
    [ComVisible(false)]
    public class ValueEventArgs<T> : EventArgs
    {
        T _value;
        /// <summary>
        /// Stays empty when the value-only constructor is used, as SpatialFileSet does for its
        /// property-change events.
        /// </summary>
        string _tag = "";

        /// <summary>
        /// Instantiates a new instance of this class
        /// </summary>
        /// <param name="tag">Tag or context indicator for event</param>
        /// <param name="value">Value to report</param>
        /// <remarks>Version 1.0.5</remarks>
        public ValueEventArgs(string tag, T value)
        {
            // The tag is stored as given, so passing null replaces the empty default.
            _tag = tag;
            _value = value;
        }
        /// <summary>
        /// Instantiates a new instance of this class
        /// </summary>
        /// <param name="value">Value to report</param>
        /// <remarks>Version 1.0.5</remarks>
        public ValueEventArgs( T value)
        {
            _value = value;
        }

        /// <summary>
        /// Tag property, indicates the context of the event. This can be used to
        /// help filter the event for acting upon anonymously.
        /// </summary>
        /// <remarks>Version 1.0.5</remarks>
        public string Tag
        {
            get { return _tag; }
        }
        /// <summary>
        /// Argument value
        /// </summary>
        /// <remarks>Version 1.0.5</remarks>
        public T Value
        {
            get { return _value; }
        }
    }
}
