/*
 * Writes the flow correlation keyword. The main code comes from GetMainCode, and each Append
 * method passes a fixed sub-code with the caller's value to the inherited AppendSubCodeKeyword, so
 * each call adds one sub-code/value pair.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    internal class FlowCorrelationKeyword : fal1s51nawazaj4ild5yu
    {
        #region Protected Methods
        protected override string GetMainCode()
        {
            return JetBrains.Annotations.dh17u8.mf5ztghr("", 33949);
        }
        #endregion  Protected Methods

        #region Public Methods
        /// <summary>
        /// The value is passed on as given, with no quoting or checks.
        /// </summary>
        public void AppendType(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 3242), value);
        }

        /// <summary>
        /// Shares its sub-code with the double overload below, so text and numeric F factors go
        /// under the same key.
        /// </summary>
        public void AppendFfactor(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 7599), value);
        }

        public void AppendHfactor(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 61947), value);
        }

        /// <summary>
        /// The number is passed unformatted; the base class decides how a double is written.
        /// </summary>
        public void AppendFfactor(double value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 7599), value);
        }
        /// <summary>
        /// Numeric form of AppendHfactor, using the same sub-code as the string overload.
        /// </summary>
        public void AppendHfactor(double value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 61947), value);
        }

        public void AppendAngle(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 43317), value);
        }
        #endregion Public Methods
    }
}
