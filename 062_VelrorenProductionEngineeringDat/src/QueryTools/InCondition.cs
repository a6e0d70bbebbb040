namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;


    /// <summary>
    /// Provides the template for the IN condition for the query.
    /// </summary>
    public class InCondition : IInCondition
    {
        private readonly string columnName;

        private const string Space = " ";

        private readonly List<object> values = new List<object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="InCondition"/> class.
        /// </summary>
        /// <param name="columnName">The column name.</param>
        /// <param name="values">The values.</param>
        public InCondition(string columnName, IEnumerable<object> values)
        {
            this.columnName = columnName;
            this.values.AddRange(values);
        }

        /// <summary>
        /// Gets the expression of the condition.
        /// </summary>
        public string Construct
        {
            get
            {
                return this.ConstructLine();
            }
        }

        /// <summary>
        /// Constructs the line.
        /// </summary>
        /// <returns></returns>
        private string ConstructLine()
        {
            var line = this.columnName;
            line += " IN (";
            line += string.Join(",", values.Select(v => System.Convert.ToString(v, CultureInfo.InvariantCulture)));
            line += ")";
            return line;
        }
    }
}
