/*
 * Holds a test parameter's name; calibration parameter responses extend it.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    public interface ITestParameterNameResponse {
        string Name { get; }
    }
}
