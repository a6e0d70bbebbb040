using System.Configuration;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// Reads the shared values from the appSettings of the running program's configuration file.
    /// </summary>
    public class SharedConfigService : ISharedConfigService
    {
        public string GetValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
