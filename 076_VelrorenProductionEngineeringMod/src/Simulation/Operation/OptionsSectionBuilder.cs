// Written for the build: the two fixed keyword sections that the data comparison and data matching
// writers append after the operation's keywords. Each is made with no arguments, so its text cannot
// depend on the operation, and nothing in the model gives that text: each is empty, which the writers
// append as an empty line.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>The options section of a data comparison's keywords.</summary>
    internal class OptionsSectionBuilder
    {
        public string GetCode()
        {
            return string.Empty;
        }
    }

    /// <summary>The search space keywords of a data matching.</summary>
    internal class SearchSpaceKeywordFormatter
    {
        public string Format()
        {
            return string.Empty;
        }
    }
}
