/*
 * Lists database role names as string constants and exposes them as a sequence.
 */
namespace NORVOTOR.Data
{
    using System.Collections.Generic;
    using System.Linq;

    public static class DbRoles
    {
        public const string DbOwner = "db_owner";

        public const string DbDataReader = "db_datareader";

        public const string DbDataWriter = "db_datawriter";

        public const string PetroSIMDBA = "Petro-SIM DBA";

        private static string[] _fieldValueArray;

        /// <summary>
        /// Reflection over the public fields yields the four role constants and leaves out the
        /// private cache. The array is built on the first call and reused after that.
        /// </summary>
        public static IEnumerable<string> AsEnumerable()
        {
            if (_fieldValueArray == null)
            {
                _fieldValueArray = typeof(DbRoles).GetFields().Select(
                    field => field.GetValue(null)).Cast<string>().ToArray();
            }

            return _fieldValueArray;
        }
    }
}
