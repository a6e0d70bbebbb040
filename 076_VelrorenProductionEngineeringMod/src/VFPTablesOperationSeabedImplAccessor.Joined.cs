// Written for the build: the table layout that the query processor's condition getters (part 6)
// read their column names from. Each column holds its own name (the Seabed model's names are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class VFPTablesOperationSeabedImplAccessor
    {
        internal partial class QueryProcessor
        {
            private TableLayout Layout
            {
                get { return TableLayout.Instance; }
            }

            private sealed class TableLayout
            {
                internal static readonly TableLayout Instance = new TableLayout();

                internal readonly VFPTableColumns VFPTable = new VFPTableColumns();

                internal readonly SensitivityVariableColumns SensitivityVariableSeabed = new SensitivityVariableColumns();

                internal sealed class VFPTableColumns
                {
                    internal readonly string LiquidRateId = "LiquidRateId";
                    internal readonly string OilGasRatioId = "OilGasRatioId";
                }

                internal sealed class SensitivityVariableColumns
                {
                    internal readonly string InternalId = "InternalId";
                }
            }
        }
    }
}
