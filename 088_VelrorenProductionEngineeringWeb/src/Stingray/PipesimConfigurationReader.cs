using System.Configuration;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Reads the simulator settings from the host's configuration file: its sections, and the
    /// appSettings "MPIExecParameters" and "MPIExecPath" (empty when absent).
    /// </summary>
    public class PipesimConfigurationReader : IPipesimConfigurationReader
    {
        public ConfigurationSection ReadSection(string sectionName)
        {
            return ConfigurationManager.GetSection(sectionName) as ConfigurationSection;
        }

        public string GetMpiExecParameters()
        {
            return ConfigurationManager.AppSettings["MPIExecParameters"] ?? string.Empty;
        }

        public string GetMpiExecPath()
        {
            return ConfigurationManager.AppSettings["MPIExecPath"] ?? string.Empty;
        }
    }
}
