/*
 * Declares one parameterless Fix method that returns nothing.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {

  public interface IWepApiProjectFixer {
    void Fix();
  }
}
