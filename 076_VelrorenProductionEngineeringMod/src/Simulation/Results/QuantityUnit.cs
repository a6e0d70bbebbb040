// Written for the build: the unit measurements that the result parsers store ESP parameters in,
// under the names they query them by.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    internal static class QuantityUnit
    {
        internal static class QueryProductionRate
        {
            internal const string Instance = "Liquid_Flowrate";
        }

        internal static class QueryDimensionless
        {
            internal const string Instance = "Dimensionless";
        }
    }
}
