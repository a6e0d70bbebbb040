// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    // Used in CVeCresClass.cs, FHeadClass.cs, ModelUnitClass.cs, PlotParser.cs.
    internal static partial class ReadPipesimFile
    {
        internal const string ACode = "ACode";
        internal const string BTCode = "BTCode";
        internal const string FCode = "FCode";
        internal const string HCode = "HCode";
        internal const string LCode = "LCode";
        internal const string PCode = "PCode";
        internal const string ProtocolRevision = "ProtocolRevision";
        internal const string SCode = "SCode";
        internal const string TCode = "TCode";
        internal const string UCode = "UCode";
        internal const string VECRESCode = "VECRESCode";
        internal const string YCode = "YCode";
        internal const string Yes = "Yes";
        internal const string ZCode = "ZCode";
    }
}
