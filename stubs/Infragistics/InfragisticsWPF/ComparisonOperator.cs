// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: how a filter compares
// a value with its operand, and how filters of a group are joined.
namespace Infragistics.Windows.Controls
{
    public enum ComparisonOperator
    {
        Equals,
        NotEquals,
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        Contains,
        StartsWith,
        EndsWith
    }

    public enum LogicalOperator
    {
        And,
        Or
    }
}
