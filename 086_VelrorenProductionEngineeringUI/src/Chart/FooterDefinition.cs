using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// <see cref="AnnotationDefinition"/> derived class providing footer settings for chart area
    /// </summary>
    public class FooterDefinition : AnnotationDefinition
    {
        /// <summary>
        /// The footer starts on the right axis with the regular, non-bold default font.
        /// </summary>
        internal FooterDefinition(ChartAreaDefinition parent)
            : base(parent, CoreStrings.Chart_Footer, AxisPosition.Right)
        {
        }

        /// <summary>
        /// Supported axes values for footer are Bottom, Left and Right
        /// </summary>
        public override IEnumerable<AxisPosition> Positions
        {
            // A new array is built on every read. Top is not offered.
            get
            {
                return new[]
                       {
                           AxisPosition.Bottom,
                           AxisPosition.Left,
                           AxisPosition.Right
                       };
            }
        }
    }
}
