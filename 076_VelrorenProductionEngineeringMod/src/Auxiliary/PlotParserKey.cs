/*
 * Carries a plot parser key's identifier, name, result type and description as settable
 * properties.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public class PlotParserKey
    {
        public string Description { get; set; }
        public string ResultType { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
    }
}
