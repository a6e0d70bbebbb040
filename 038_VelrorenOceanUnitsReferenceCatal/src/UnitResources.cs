namespace Velroren.Ocean.Units.ReferenceCatalog
{
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Resource types
    /// </summary>
    internal enum UnitResourceType
    {
        /// <summary>unit</summary>
        Unit,

        /// <summary>unit name</summary>
        UnitName,

        /// <summary>unit description</summary>
        UnitDescription,

        /// <summary>unit of measurement</summary>
        UnitMeasurement,

        /// <summary>unit of measurement name</summary>
        UnitMeasurementName,

        /// <summary>unit of measurement description</summary>
        UnitMeasurementDescription,

        /// <summary>unit system</summary>
        UnitSystem,

        /// <summary>unit system name</summary>
        UnitSystemName,

        /// <summary>unit system description</summary>
        UnitSystemDescription,

        /// <summary>log channel description</summary>
        LogChannelDescription
    };

    /// <summary>
    /// Resource helpers
    /// </summary>
    internal sealed class UnitResources
    {
        /// <summary>
        /// marker for encoding capital letters.
        /// </summary>
        private const char MARK = '~';

        /// <summary>
        /// Private constructor: the class has only static members and is not meant to be
        /// instantiated.
        /// </summary>
        private UnitResources()
        {
        }

        /// <summary>
        /// encode a unit symbol for use as unit name or description
        /// </summary>
        /// <param name="symbol">the symbol</param>
        /// <param name="type">type of symbol,for example: UnitName</param>
        /// <returns>encoded symbol</returns>
        public static string EncodeSymbol(string symbol, UnitResourceType type)
        {
            // Builds "<type>.<symbol>" with each uppercase letter followed by a marker and each
            // marker doubled; for example, ("Pa", UnitName) gives "UnitName.P~a". This keeps keys
            // that differ only in case distinct.
            StringBuilder sb = new StringBuilder();
            
            // Note: a unit symbol may contain multiple decimal points eg 'deg/3.s'
            sb.Append(type.ToString());
            sb.Append(".");

            // Throws NullReferenceException if symbol is null.
            for (int loop = 0; loop < symbol.Length; loop++)
            {
                sb.Append(symbol[loop]);

                // Capital letters need a marker to distinguish them from small letters
                if (char.ToLower(symbol[loop], CultureInfo.InvariantCulture) != symbol[loop])
                {
                    sb.Append(MARK);
                }
                    
                // Doubling the marker keeps a literal '~' from being read as a case mark; for
                // example, "a~" encodes to "a~~".
                if (symbol[loop] == MARK)
                {
                    // Marker characters themselves need to be marked, by doubling them.
                    sb.Append(MARK);
                }
            }

            return sb.ToString();
        }
    }
}
