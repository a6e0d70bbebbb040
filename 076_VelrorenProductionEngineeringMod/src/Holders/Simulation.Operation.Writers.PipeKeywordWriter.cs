// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
    // Used in DualStringPipeKeywordInfo.cs.
    internal static partial class StandardKeywordConstants
    {
        internal const string AnnularFlow = "AnnularFlow";
        internal const string BasicPipeFlow = "BasicPipeFlow";
        internal const string CombinedFlow = "CombinedFlow";
        internal const string DIAM = "DIAM";
        internal const string DIAMETERType = "DIAMETERType";
        internal const string HYDDIAM = "HYDDIAM";
        internal const string ODIAM = "ODIAM";
        internal const string Pipe = "Pipe";
        internal const string PipeType = "PipeType";
        internal const string ROUGHNESS = "ROUGHNESS";
        internal const string THICKNESS = "THICKNESS";
    }
}
