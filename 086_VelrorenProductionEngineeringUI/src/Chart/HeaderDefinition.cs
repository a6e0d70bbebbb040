using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// <see cref="AnnotationDefinition"/> derived class providing header settings for chart area
    /// </summary>
    public class HeaderDefinition : AnnotationDefinition
    {
        #region c'tor

        /// <summary>
        /// The header starts on the top axis and is the only element shown here that turns bold on
        /// by default.
        /// </summary>
        public HeaderDefinition(ChartAreaDefinition area)
            : base(area, CoreStrings.Chart_Header, AxisPosition.Top)
        {
            Font.IsBold = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Supported axes values for header are: left, right and top
        /// </summary>
        public override IEnumerable<AxisPosition> Positions
        {
            // A new array is built on every read. Bottom is not offered, and Top, the default,
            // comes first.
            get
            {
                return new[]
                       {
                           AxisPosition.Top,
                           AxisPosition.Left,
                           AxisPosition.Right
                       };
            }
        }

        #endregion
    }
}
