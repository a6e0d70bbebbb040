/*
 * Builds a MinMaxInitial whose initial, minimum and maximum values come from ConstantCValue for
 * the parameter's perforation, and formats values with a fixed measurement string.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    [ExcludeFromCodeCoverage]
    public class ConstantCMinMaxInitial : MinMaxInitial
    {
        #region Constructor
        public ConstantCMinMaxInitial(WellCalibrationParameterFactor parameterFactor)
            : base(parameterFactor)
        {
            var parameter = parameterFactor.WellCalibrationParameterProperty
                as WellCalibration.CompletionParameterProperty;
            // The cast yields null for any property that is not a CompletionParameterProperty, and
            // construction then stops with ArgumentException.
            if (parameter == null)
                throw new ArgumentException();
            (Initial, Min, Max) = parameterFactor.WellCalibrationTestData.ConstantCValue(parameter.Perforation);
        }
        #endregion
        #region IParameterMappable
        public override string FormatValue(string measurement)
        {
            // The measurement argument is ignored, and the base formatter always receives CONS.
            return base.FormatValue("CONS");
        }
        #endregion
    }
}
