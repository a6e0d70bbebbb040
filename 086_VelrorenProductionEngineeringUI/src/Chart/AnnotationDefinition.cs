using System.Collections.Generic;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// The base of a chart area's header, footer and legend: a titled element placed on one side
    /// of the area, among the positions it allows.
    /// </summary>
    public abstract class AnnotationDefinition : ElementDefinition
    {
        private AxisPosition _position;

        internal AnnotationDefinition(ChartAreaDefinition area, string title, AxisPosition position, bool settingsEnabled = true)
            : base(area, title)
        {
            _position = position;
            SettingsEnabled = settingsEnabled;
        }

        /// <summary>The sides this element may be placed on.</summary>
        public abstract IEnumerable<AxisPosition> Positions { get; }

        /// <summary>True when the element's settings can be edited.</summary>
        public bool SettingsEnabled { get; }

        public AxisPosition Position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged("Position");
                }
            }
        }
    }
}
