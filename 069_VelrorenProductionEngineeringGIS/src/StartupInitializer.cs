/*
 * Startup routine that prepares native module data and then hands an unlock string to the lock
 * manager. Initialize calls NativeModuleInfo.BuildPatchList first and then ApplyLockUnlockString.
 * The unlock string is kept as a SecureString until GetUnlockString converts it to plain text.
 */
namespace Velroren.Production.Engineering.GISNetwork {
    internal static class StartupInitializer {
        internal static void Initialize() {
            NativeModuleInfo.BuildPatchList();
            ApplyLockUnlockString();
        }
        private static string GetUnlockString(System.Security.SecureString secureUnlockString) {
            // The patch list is built again here, just before the secure string is turned into
            // plain text.
            NativeModuleInfo.BuildPatchList();
            return ToUnsecureString(secureUnlockString);
        }
        /// <summary>
        /// NoInlining and NoOptimization keep this method as its own call frame and stop JIT
        /// optimization of its body.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        private static string ToUnsecureString(System.Security.SecureString secureString) {
            return Velroren.Production.Engineering.Model.Infrastructure.Security.SecureStringUtility.ConvertToUNSecureString(secureString);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        internal static void ApplyLockUnlockString() {
            SecretProvider secretProvider = new SecretProvider(new System.Guid(Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 60203)));
            System.Security.SecureString unlockString = default;
            // Only a non-null secure string is converted and passed to the lock manager.
            if (unlockString != null) {
                OIV.Inventor.Lock.SoLockManager.SetUnlockString(GetUnlockString(unlockString));
            }
        }
    }
}
