/*
 * Exposes a settable string naming the local configuration file.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
  public interface IConfigurationAccessor
  {
    string LocalConfigurationFile { get; set;}
  }
}
