/*
 * Builds the single engine option line from the operation's model options. The line is a leading
 * keyword followed by four space-separated fields: watercut tolerance, flowrate relative error,
 * the constant pressure drop flag and the maximum inversion watercut.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    using Operation = Velroren.Production.Engineering.Model.StandardDomain.Operation;
    using Keywords = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.WriterKeywords;

    public class OptionWriter
    {
        private readonly Operation _operation;

        public OptionWriter(Operation operation)
        {
            _operation = operation;
        }

        public string GetOptionLine()
        {
            var model = _operation.Model;
            // A missing option reads as false, which writes the FALSE keyword.
            var useConstantPressureDrop = model.GetBoolOption(Keywords.USE_CONSTANT_PRESSURE_DROP, false);
            // Unset numeric options fall back to NaN before formatting.
            var watercutTolerance = model.GetDefaultOption(Keywords.WATERCUT_TOLERANCE, double.NaN);
            var absoluteError = model.GetDefaultOption(Keywords.PIPESIM_MODEL_OPTION_FLOWRATE_RELATIVE_ERROR, double.NaN);
            // The model holds this value as a percent, so it is converted to engine units before
            // it is written.
            var maxWaterCutInversion =
                ModelUnitConverterFactory.UnitConverter.PercentToEngine(model.GetMaxInversionWatercut());

            // The field order is fixed: keyword, tolerance, relative error, flag, inversion
            // watercut, with each field followed by a single space except the last.
            var sb = Keywords.MAPI + ' ';
            sb += EngineHelper.Format(Keywords.WATERCUT_TOLERANCE, watercutTolerance, false);
            sb += ' ';
            sb += EngineHelper.Format(Keywords.FLOWRATE_RELATIVE_ERROR, Keywords.PIPESIM_MODEL_OPTION_FLOWRATE_RELATIVE_ERROR, true, absoluteError);
            sb += ' ';
            sb += useConstantPressureDrop ? Keywords.TRUE : Keywords.FALSE;
            sb += ' ';
            // double.ToString() with no format uses the current culture, so the decimal separator
            // follows the running thread's culture.
            sb += maxWaterCutInversion.ToString();

            return sb;
        }
    }
}
