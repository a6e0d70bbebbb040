using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Custom EventArgs class that adds the string property that was updated to the RoutedEventArgs.
    /// </summary>
    public class PropertyChangedEventArgs : RoutedEventArgs
    {
        private string propertyName;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="propertyName"></param>
        public PropertyChangedEventArgs(string propertyName)
        {
            this.propertyName = propertyName;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="routedEvent"></param>
        public PropertyChangedEventArgs(string propertyName, RoutedEvent routedEvent) : base(routedEvent)
        {
            this.propertyName = propertyName;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="routedEvent"></param>
        /// <param name="source"></param>
        public PropertyChangedEventArgs(string propertyName, RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Returns the name of the property that changed.
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
            set { this.propertyName = value; }
        }
    }
}
