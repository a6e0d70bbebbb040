/*
 * Reads a fixed set of engine result values for one point of a result profile during construction,
 * and holds calculated phase results that derived classes fill in. Each code is looked up in the
 * spot report variable map, and its variable key is read at the stored profile index.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public class SpotReportPhaseCalculations
    {
		//Engine Results
		protected double E4 { get; }
		protected double G4 { get; }
		protected double H4 { get; }
		protected double Z3 { get; }
		protected double J4 { get; }
		protected double O { get; }
		protected double N { get; }

		//Calculated Results
		public double Mixture { get; set; }
		public double Oil { get; set; }
		public double Gas { get; set; }
		public double Water { get; set; }


		public SpotReportPhaseCalculations(ResultProfile resultProfile, int profileIndex)
        {
			// Profile and index must be stored before the GetResultAt calls below, because those
			// calls read both fields.
			_res = resultProfile;
			_profileIdx = profileIndex;

			E4 = GetResultAt(PhaseFractionCode.E4);
			G4 = GetResultAt(PhaseFractionCode.G4);
			H4 = GetResultAt(PhaseFractionCode.H4);
			Z3 = GetResultAt(PhaseFractionCode.Z3);
			J4 = GetResultAt(PhaseFractionCode.J4);
			O = GetResultAt(PhaseFractionCode.O);
			N = GetResultAt(PhaseFractionCode.N);
		}


		#region Internal Fields and Properties
		private readonly ResultProfile _res;
		private readonly int _profileIdx;

		private double GetResultAt(string code)
		{
			// This code has been added here on purpose to obtain result data for the main and extended phase fraction codes.
			code = code.Replace("_EXTENDED", string.Empty);

			// A code that is missing from the map yields NaN instead of an exception, so any later
			// arithmetic on that value also gives NaN.
			if (!SpotReportResultHelper.EngineCodeToVariableMap.TryGetValue(code, out var spotReportVarDef))
				return double.NaN;

			var val = _res.GetValueAt(spotReportVarDef.VariableKey, _profileIdx);

			return val;
		}
		#endregion
	}
}
