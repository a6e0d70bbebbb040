/*
 * Renders an inequality test on one column as SQL text. The stored value is formatted with the
 * invariant culture, so the output does not change with the machine's locale.
 */
namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools
{
    using System.Globalization;

    using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;


    /// <summary>
    /// Provides the template for the Not equal commands.
    /// </summary>
    public class NotEqualCondition : BasicCondition, INotEqualCondition
    {
        public NotEqualCondition(string columnName, object value)
            : base(columnName, value)
        {
        }

        public override string Construct
        {
            get
            {
                // Column "Id" with value 5 gives "Id != 5". The value is inserted as its plain
                // text, with no quoting added.
                return string.Format(CultureInfo.InvariantCulture, "{0} != {1}", ColumnName, this.Value);
            }
        }
    }
}
