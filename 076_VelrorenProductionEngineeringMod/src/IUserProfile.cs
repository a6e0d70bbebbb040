/*
 * Declares a single read-write double setting, SettingsValue.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IUserProfile {
    double SettingsValue { get; set; }
  }
}
