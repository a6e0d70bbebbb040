/*
 * Writes the rate keyword, with separate sub-codes for liquid, gas and mass rates. The string
 * overloads pass text on unchanged. The double overloads first convert the model value to engine
 * units and add the unit symbol through EngineHelper.Format, then call the string overload.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using JetBrains.Annotations;
using static JetBrains.Annotations.dh17u8;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    internal class RateKeyword : fal1s51nawazaj4ild5yu
    {
        #region Constants
        /// <summary>
        /// These literal sub-code names are public, so other code can refer to the same keys.
        /// </summary>
        public const string Liquid = "liquid";
        public const string Gas = "gas";
        public const string Mass = "mass";
        public const string MainCode = "rate";
        #endregion Constants

        #region Protected Methods

        protected override string GetMainCode()
        {
            return MainCode;
        }
        #endregion  Protected Methods

        #region Public Methods

        public void AppendLiquid(string value)
        {
            AppendSubCodeKeyword(Liquid, value);
        }
        /// <summary>
        /// Passing displayUnit true means the number is converted with the mf5ztghr("", 30127)
        /// measurement and followed by its symbol. An undefined value (NaN or -7777) gives an empty
        /// string, which is still appended.
        /// </summary>
        public void AppendLiquid(double value)
        {
            string val = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineHelper.Format(mf5ztghr("", 34080), mf5ztghr("", 30127), true, value);
            AppendLiquid(val);
        }
        public void AppendGas(string value)
        {
            AppendSubCodeKeyword(Gas, value);
        }
        /// <summary>
        /// Same path as the numeric liquid rate, but uses the measurement from mf5ztghr("", 46139).
        /// </summary>
        public void AppendGas(double value)
        {
            string val = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EngineHelper.Format(mf5ztghr("", 34080), mf5ztghr("", 46139), true, value);
            AppendGas(val);
        }
        public void AppendMass(string value)
        {
            AppendSubCodeKeyword(Mass, value);
        }
        #endregion Public Methods
    }
}
