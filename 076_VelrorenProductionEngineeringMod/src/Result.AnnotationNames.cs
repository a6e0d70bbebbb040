namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // The names of the scalar results that annotation boxes show (one per kind of annotation); each holds its own name.
    public partial class Result
    {
        public const string FlowRate = "FlowRate";

        public const string Pressure = "Pressure";

        public const string PressureDrop = "PressureDrop";

        public const string FVF = "FVF";

        public const string BeggsAndBrillHoldup = "BeggsAndBrillHoldup";

        public const string SlugFlowHoldup = "SlugFlowHoldup";

        public const string SuperficialVelocity = "SuperficialVelocity";

        public const string DepositionVelocity = "DepositionVelocity";

        public const string PatternFactor = "PatternFactor";

        public const string TAmbient = "TAmbient";

        public const string TBoundary = "TBoundary";

        public const string THydraulic = "THydraulic";
    }
}
