/*
 * Kinds of motor coefficient, with fixed integer values 0, 1 and 2.
 */
namespace Velroren.Production.Engineering.Catalogs
{
  public enum MotorCoefficientType :int
  {
    AMPS = 0,
    PF = 1,
    EFF = 2
  }
}
