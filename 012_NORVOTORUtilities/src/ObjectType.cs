using System;
using System.Text.RegularExpressions;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// A kind of stored object, known by its type name as stored (as "KPIUtilityObject"). Its
    /// display name is the type name without the "Object" suffix, split into words
    /// ("KPI Utility").
    /// </summary>
    public class ObjectType
    {
        ObjectType(string name)
        {
            Name = name;
            var baseName = name.EndsWith("Object", StringComparison.Ordinal) && name.Length > 6 ? name.Substring(0, name.Length - 6) : name;
            DisplayName = Regex.Replace(baseName, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }

        public string DisplayNamePlural
        {
            get { return DisplayName.EndsWith("s", StringComparison.Ordinal) ? DisplayName : DisplayName + "s"; }
        }

        /// <summary>
        /// The type of that stored name; null for a null or blank name.
        /// </summary>
        public static ObjectType FindTypeByName(string name)
        {
            return string.IsNullOrWhiteSpace(name) ? null : new ObjectType(name.Trim());
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
