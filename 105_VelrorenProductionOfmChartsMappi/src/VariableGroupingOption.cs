// Written for this build: the first commit's bounded layer compares a variable's grouping option
// (Variable.GroupingOption, a number) with this constant but no part holds it. The number is
// assumed: nothing in the repo gives the host's numbering.
namespace Velroren.Production.Ofm.Charts.Mapping
{
    /// <summary>The grouping options of a variable, as Variable.GroupingOption numbers them.</summary>
    public static class VariableGroupingOption
    {
        /// <summary>The values of a group are summed.</summary>
        public const int Summary = 0;
    }
}
