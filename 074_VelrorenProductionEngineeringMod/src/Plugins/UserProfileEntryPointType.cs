/*
 * Numbers three user profile entry points, valued 7 to 9.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
  public enum UserProfileEntryPointType
  {
    Information = 7,
    Profilecalc = 8,
    Profilesum = 9,
  }
}
