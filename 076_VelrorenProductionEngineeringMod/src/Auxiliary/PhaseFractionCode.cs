using System.Collections.Immutable;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public class PhaseFractionCode
    {
		public const string E4 = "E4"; //gas phase fraction
		public const string G4 = "G4"; //oil phase fraction
		public const string H4 = "H4"; //water phase fraction
		public const string Z3 = "Z3"; //mass flowrate total
		public const string J4 = "J4"; // free water fraction
		public const string O = "O"; //mixture pressure
		public const string N = "N"; //mixture temperature

        public static readonly ImmutableList<string> PhaseFractionCodes = new List<string> { E4, G4, H4, J4, O, N }.ToImmutableList();
    }
}
