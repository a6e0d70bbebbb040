using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The installation's shared settings by key ("FRAMOPUMPS", "MFLASH", ...), which the desktop,
    /// the model converter and the web API host register; read from the application's appSettings.
    /// </summary>
    public interface ISharedConfigService
    {
        /// <summary>The value of the key; empty when it is not set.</summary>
        string GetValue(string key);
    }

    public class SharedConfigService : ISharedConfigService
    {
        public string GetValue(string key)
        {
            return ApplicationConfig.GetConfig(key);
        }
    }
}
