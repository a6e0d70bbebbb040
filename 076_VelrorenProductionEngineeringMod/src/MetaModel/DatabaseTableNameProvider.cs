/*
 * Holds two static string-to-string dictionaries shared by all instances of this partial class,
 * excluded from code coverage.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public partial class DatabaseTableNameProvider
    {
        /// <summary>
        /// Has no initializer, so it stays null until some code assigns it.
        /// </summary>
        private static Dictionary<string, string> tableNames;

        private static Dictionary<string, string> typeNames;
    }
}
