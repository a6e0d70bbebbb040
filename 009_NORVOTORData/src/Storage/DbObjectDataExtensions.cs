using System.Collections.Generic;
using System.Linq;
using NORVOTOR.Utilities;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Storage
{
    /// <summary>
    /// Extension methods for enumerations of <see cref="DbObjectData"/> objects
    /// </summary>
    public static class DbObjectDataExtensions
    {
        /// <summary>
        /// Returns the value of the DbObjectData with matching attribute, if any; otherwise defaultValue
        /// </summary>
        /// <param name="objDataEnum"></param>
        /// <param name="attribute"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static double GetAttributeValue(this IEnumerable<DbObjectData> objDataEnum, string attribute, double defaultValue = -32767d)
        {
            // Matching is exact and case-sensitive, and only the first match is used when there
            // are duplicates. A matching record with a null value also gives defaultValue.
            var dat = objDataEnum.Where((od) => od.Attribute == attribute).FirstOrDefault();
            if (dat != null) {
                double? val = dat.Value;
                if (val != null) { return (double)val; }
            }
            return defaultValue;
        }

        /// <summary>
        /// Returns the property value of the DbObjectData with matching attribute, if any; otherwise PropertyValue.Empty
        /// </summary>
        /// <param name="objDataEnum"></param>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public static PropertyValue GetAttributePropertyValue(this IEnumerable<DbObjectData> objDataEnum, string attribute)
        {
            // Throws InvalidOperationException when the matching record is a text attribute.
            var dat = objDataEnum.Where((od) => od.Attribute == attribute).FirstOrDefault();
            if (dat != null) { return dat.GetPropertyValue(); }
            return PropertyValue.Empty;
        }

        /// <summary>
        /// Returns the text value of the DbObjectData with matching attribute, if any; otherwise string.Empty
        /// </summary>
        /// <param name="objDataEnum"></param>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public static string GetAttributeTextValue(this IEnumerable<DbObjectData> objDataEnum, string attribute)
        {
            // A null or empty text both come back as string.Empty.
            var dat = objDataEnum.Where((od) => od.Attribute == attribute).FirstOrDefault();
            if (dat != null && !string.IsNullOrEmpty(dat.TextValue)) { return dat.TextValue; }
            return string.Empty;
        }

        /// <summary>
        /// Returns the AttachmentName of the DbObjectData with matching attribute, if any; otherwise string.Empty
        /// </summary>
        /// <param name="objDataEnum"></param>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public static string GetAttachmentName(this IEnumerable<DbObjectData> objDataEnum, string attribute)
        {
            // Matching is case-sensitive. A missing or empty attachment name both give
            // string.Empty.
            var dat = objDataEnum.Where((od) => od.Attribute == attribute).FirstOrDefault();
            if (dat != null && !string.IsNullOrEmpty(dat.AttachmentName)) { return dat.AttachmentName; }
            return string.Empty;
        }
    }
}
