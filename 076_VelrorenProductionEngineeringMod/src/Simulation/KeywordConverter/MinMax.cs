/*
 * Formats numeric ranges as parenthesized, Comma-separated value lists for keyword text.
 * MinMaxInitial, created through NewInstance, holds a minimum, maximum and initial value taken
 * from a WellCalibrationParameterFactor and writes them in that order with a measurement.
 * MinMaxPair holds just a minimum and maximum, can be cloned, and is formatted with or without a
 * measurement.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    public class MinMaxInitial
    {
        /// <summary>
        /// These properties are protected so that subclasses such as ConstantCMinMaxInitial can
        /// read or adjust them. Outside code sees the values only through FormatValue.
        /// </summary>
        protected double Initial { get; set; }
        protected double Min { get; set; }
        protected double Max { get; set; }

        /// <summary>
        /// Keys starting with "qirxlrfac_" get a ConstantCMinMaxInitial built from the same factor,
        /// and every other key gets this base type. A null factor or null ParameterKey throws
        /// NullReferenceException.
        /// </summary>
        public static MinMaxInitial NewInstance(WellCalibrationParameterFactor parameterFactor)
        {
            if (parameterFactor.ParameterKey.StartsWith("qirxlrfac_"))
            {
                return new ConstantCMinMaxInitial(parameterFactor);
            }
            else
            {
                return new MinMaxInitial(parameterFactor);
            }
        }

        /// <summary>
        /// Protected, so instances come from NewInstance or a subclass. The three values are copied
        /// once and are not re-read from the factor later.
        /// </summary>
        protected MinMaxInitial(WellCalibrationParameterFactor parameterFactor)
        {
            Initial = parameterFactor.InitialValue;
            Min = parameterFactor.MinValue;
            Max = parameterFactor.MaxValue;
        }

        /// <summary>
        /// Writes Min, Max, Initial in that order, each formatted through EngineHelper.Format with
        /// the measurement. For example, Min 1, Max 5 and Initial 3 give OpenParenthesis, formatted
        /// 1, Comma, formatted 5, Comma, formatted 3, CloseParenthesis. Virtual, so subclasses may
        /// change the output.
        /// </summary>
        public virtual string FormatValue(string measurement)
        {
            var rawValue = String.Join(KeywordConstants.Comma,
                EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 20919), measurement, Min, false),
                EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 20919), measurement, Max, false),
                EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 20919), measurement, Initial, false));

            return KeywordConstants.OpenParenthesis + rawValue + KeywordConstants.CloseParenthesis;
        }
    }

    public class MinMaxPair : ICloneable
    {
        public double Min { get; set; }
        public double Max { get; set; }

        /// <summary>
        /// Both fields are doubles, so the clone is fully independent of the original.
        /// </summary>
        public object Clone()
        {
            return new MinMaxPair { Min = Min, Max = Max };
        }

        /// <summary>
        /// Formats Min then Max without a measurement. For example, Min 0 and Max 10 give
        /// OpenParenthesis, formatted 0, Comma, formatted 10, CloseParenthesis. MatchMainCode uses
        /// this form.
        /// </summary>
        public string FormatValue()
        {
            var rawValue = String.Join(KeywordConstants.Comma,
                EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 20919), Min, false),
                EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 20919), Max, false));

            return KeywordConstants.OpenParenthesis + rawValue + KeywordConstants.CloseParenthesis;
        }

        /// <summary>
        /// Same layout as the overload above, but each value is formatted through
        /// EngineHelper.Format with the measurement passed in.
        /// </summary>
        public string FormatValue(string measurement)
        {
            var rawValue = String.Join(KeywordConstants.Comma,
                EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 20919), measurement, Min, false),
                EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 20919), measurement, Max, false));

            return KeywordConstants.OpenParenthesis + rawValue + KeywordConstants.CloseParenthesis;
        }
    }
}
