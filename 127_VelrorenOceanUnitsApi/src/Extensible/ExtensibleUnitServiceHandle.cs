namespace Velroren.Ocean.Units.Extensible
{
    /// <summary>
    /// Holds the extensible unit service that is running.
    /// </summary>
    public static class ExtensibleUnitServiceHandle
    {
        private static IExtensibleUnitService service;

        /// <summary>Records the running service.</summary>
        public static void Initialize(IExtensibleUnitService extensibleUnitService)
        {
            service = extensibleUnitService;
        }

        /// <summary>Forgets the running service.</summary>
        public static void Uninitialize()
        {
            service = null;
        }
    }
}
