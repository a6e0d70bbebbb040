namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// the base class of all upgrade steps.
    /// </summary>
    public class UpgradeBase
    {
        /// <summary>
        /// An extended method to drop all constraints by a range.
        /// </summary>
        /// <param name="tableName">The table name.</param>
        /// <param name="start">Start range number.</param>
        /// <param name="end">End range number.</param>
        /// <returns>Return all constraints to array of string.</returns>
        public static string[] DropConstraints(string tableName, int start, int end)
        {
            var dropList = new List<string>();
            const string constraintFormat = "alter table {0}_old drop constraint fk_{1}_archived0{2}_refer_{1}_archived0{3}";

            for (int i = start; i <= end; i++)
            {
                string dd = (i >= 10) ? "" : "0";

                var ddl = string.Format(constraintFormat, new object[]
                {
                tableName, tableName, dd, i
                });

                dropList.Add(ddl);
            }

            return dropList.ToArray();
        }

        /// <summary>
        /// An extended method to add constraint for table.
        /// </summary>
        /// <param name="tableName">The table name.</param>
        /// <param name="forignKey">The forignKey.</param>
        /// <param name="refVar">The ref name.</param>
        /// <param name="keyIndex">The index of key.</param>
        /// <returns>Return ddl string.</returns>
        public static string AddConstraint(string tableName, string forignKey, string refVar, int keyIndex)
        {
            const string constraintFormat = 
                @"alter table {0}_old add constraint fk_{1}_archived0{2}_refer_{1}_archived0{3} foreign key ({4}) references {5}_archived(GUID)";
            string dd = (keyIndex >= 10) ? "" : "0";

            var ddl = string.Format(
                constraintFormat, new object[] { tableName, tableName, dd, keyIndex, forignKey, refVar });

            return ddl;
        }
    }
}
