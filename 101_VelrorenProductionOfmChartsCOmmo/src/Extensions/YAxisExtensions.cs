// Written for this build: the first commit's charts (099, 102, 104) call this extension of the Y
// axis view models, but no part holds it. Only the members that they call.
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public static class YAxisExtensions
    {
        /// <summary>
        /// The axis is numeric unless the variable of its first curve container is a date.
        /// </summary>
        public static void SetIsNumericFlagOnYAxis(this IYAxisViewModel yAxisViewModel)
        {
            if (yAxisViewModel?.CurveContainers?.FirstOrDefault() is CurveContainer container)
            {
                yAxisViewModel.AxisScale.IsNumericAxis = !container.ContainerVariable.IsVariableTypeDate;
            }
        }
    }
}
