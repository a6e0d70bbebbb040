using System.Data.Common;
using System.IO;

using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Settings for the storage column "BlobType"
    /// </summary>
    public static class BlobTypes
    {
        /// <summary>
        /// Maximus blob type. Maximus models are blobs of arbitrary textual data describing
        /// a linear optimization problem. 
        /// </summary>
        public const string MaximusModel = "Maximus Model";

        /// <summary>
        /// The MFL blob type. MFL blobs are arbitrary textual data representing a thermodynamic model.
        /// </summary>
        public const string MultiflashMFL = "MFL File";

        /// <summary>
        /// Blob type for the sim case.
        /// </summary>
        public const string PetroSIMCase = "Full SimCase";
    }
}
