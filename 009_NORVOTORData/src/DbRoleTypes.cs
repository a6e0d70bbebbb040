/*
 * Provides helpers for the DbRoleType enum that match a role name, build a role name for a
 * securable and list all values.
 */
namespace NORVOTOR.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    using NORVOTOR.Data;

    public static class DbRoleTypes
    {
        private static DbRoleType[] _fieldValueArray;

        /// <summary>
        /// Compares the member's name with roleName using ordinal, case-sensitive equality.
        /// </summary>
        public static bool EqualsRoleName(this DbRoleType roleType, string roleName)
        {
            return roleType.ToString() == roleName;
        }

        public static string GetRole(this DbRoleType roleType, string securable)
        {
            return DbRoleTypes.GetRole(securable, roleType);
        }

        /// <summary>
        /// Joins securable and the enum name with a hyphen, so securable "Plant" and a member named
        /// R give "Plant-R".
        /// </summary>
        public static string GetRole(string securable, DbRoleType roleType)
        {
            return securable + "-" + roleType.ToString();
        }

        /// <summary>
        /// The values are read once and then cached.
        /// </summary>
        public static IEnumerable<DbRoleType> AsEnumerable()
        {
            if (_fieldValueArray == null)
            {
                _fieldValueArray = Enum.GetValues(typeof(DbRoleType)).Cast<DbRoleType>().ToArray();
            }

            return _fieldValueArray;
        }
    }
}
