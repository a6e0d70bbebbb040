/*
 * Wraps one parsed VPC row. It cleans the name through VpcCleanerMap, splits it at the first space
 * into manufacturer and series, and remaps valve type codes. IsValid decides whether the row is
 * kept, and whether a rejection is shown to the user.
 */
using Velroren.Production.Engineering.Catalogs.VPC.Cleanup;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Linq;

namespace Velroren.Production.Engineering.Catalogs.VPC
{
    class VpcDatabaseRecord
    {
        const char NAME_SEPARATOR = ' ';
        private readonly VpcCleanerMap _vpcCleanerMap;

        public VpcDatabaseRecord(RawVpcRecord record, VpcCleanerMap vpcCleanerMap)
        {
            // The name is trimmed before lookup, so mapping keys must match the trimmed form.
            Name = vpcCleanerMap.GetName(record.Name.Trim());
            OriginalPPO = record.PPO;
            PortSize = record.PortSize;
            BellowsArea = record.BellowsArea;
            // Kept so Manufacturer can be remapped each time it is read.
            _vpcCleanerMap = vpcCleanerMap;
        }

        /// <summary>
        /// Manufacturer and series are linked together in one string, separated by a space
        /// </summary>
        public string Name { get; }

        private int OriginalPPO { get; }

        /// <summary>
        /// Type "5" in the catalog becomes zero here
        /// </summary>
        public int PPO => OriginalPPO == 5 ? 0 : OriginalPPO;

        public double PortSize { get; }

        public double BellowsArea { get; }

        /// <summary>
        /// For "Camco BK-1", this yields "Camco". A name with no space yields an empty string.
        /// </summary>
        private string OriginalManufacturer => Name.Contains(NAME_SEPARATOR) ? Name.Substring(0, Name.IndexOf(NAME_SEPARATOR)) : string.Empty;
        public string Manufacturer => _vpcCleanerMap.GetManufacturerName(OriginalManufacturer);

        public Validation IsValid()
        {
            // The type checks run first. A type 3 or 4 row is rejected quietly even if its name
            // has no space. Only the missing-space case is flagged for the message center.
            if (OriginalPPO == 3 || OriginalPPO == 4) return new Validation(string.Format(CoreResourceStrings.Validation_UnsupportedVpcValveType, OriginalPPO), displayInMessageCenter: false);
            if (!Name.Contains(NAME_SEPARATOR)) return new Validation(string.Format(CoreResourceStrings.Validation_UnParseableVPCRecord, Name));

            return new Validation();
        }

        /// <summary>
        /// Takes everything from the first space on, trimmed. For example, "Camco BK-1 (TC Port)"
        /// gives "BK-1 (TC Port)".
        /// </summary>
        public string Series => Name.Contains(NAME_SEPARATOR) ? Name.Substring(Name.IndexOf(NAME_SEPARATOR)).Trim() : Name;

        public class Validation
        {
            public bool IsValid { get; }

            public string ErrorMessage { get; }

            public bool DisplayInMessageCenter { get; }

            /// <summary>
            /// A valid result has an empty message and is never shown.
            /// </summary>
            public Validation() : this(isValid: true, errorMessage: string.Empty, displayInMessageCenter: false) { }

            public Validation(string errorMessage, bool displayInMessageCenter = true) : this(isValid: false, errorMessage: errorMessage, displayInMessageCenter: displayInMessageCenter) { }

            private Validation(bool isValid, string errorMessage, bool displayInMessageCenter)
            {
                IsValid = isValid;
                ErrorMessage = errorMessage;
                DisplayInMessageCenter = displayInMessageCenter;
            }
        }
    }
}
