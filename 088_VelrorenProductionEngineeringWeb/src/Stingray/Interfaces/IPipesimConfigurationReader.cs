/*
 * Reads configuration sections by name and returns the MPI exec path and parameters as strings.
 */
using System.Configuration;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IPipesimConfigurationReader
    {
        ConfigurationSection ReadSection(string sectionName);

        string GetMpiExecParameters();

        string GetMpiExecPath();
    }

}
