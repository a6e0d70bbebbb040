/*
 * Holds integer status codes as constants: OK is zero, and every other code is a distinct negative
 * number.
 */
namespace Velroren.License
{
    public class VelrorenLicenseC
    {
        #region values
        /// <summary>
        /// Const values are compiled into callers, so changing one requires rebuilding them.
        /// </summary>
        public const int OK = 0;

        public const int REINIT_ATTEMPT = -5001;

        public const int NO_LICENSE_SETS_CREATED = -5002;

        public const int NOT_INITIALIZED = -5003;

        public const int FAILED_UNIQUE_ID_GEN = -5004;

        public const int CANNOT_DELETE_LICENSESET = -5007;
        #endregion
    }
}
