/*
 * Gives a DbObject the same attribute lookups that DbObjectDataExtensions offers on a sequence of
 * records, by passing its Variables collection straight through; each lookup takes the first
 * record whose Attribute matches exactly and case-sensitively.
 */
using NORVOTOR.Utilities;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Storage
{
    /// <summary>
    /// Extension methods for DbObject objects
    /// </summary>
    public static class DbObjectExtensions
    {
        /// <summary>
        /// A missing attribute, or a record with no numeric value, returns defaultValue, which is
        /// -32767 unless given.
        /// </summary>
        public static double GetAttributeValue(this DbObject obj, string attribute, double defaultValue = -32767d)
        {
            return obj.Variables.GetAttributeValue(attribute, defaultValue);
        }

        public static PropertyValue GetAttributePropertyValue(this DbObject obj, string attribute)
        {
            return obj.Variables.GetAttributePropertyValue(attribute);
        }

        public static string GetAttributeTextValue(this DbObject obj, string attribute)
        {
            return obj.Variables.GetAttributeTextValue(attribute);
        }

        public static string GetAttachmentName(this DbObject obj, string attribute)
        {
            return obj.Variables.GetAttachmentName(attribute);
        }
    }
}
