namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Interfaz para coeficientes de motores de ESP.
    /// </summary>
    public interface IESPMotorCoefficient
    {
        /// <summary>
        /// One indexed set of amperage, efficiency and power factor coefficients for a motor.
        /// </summary>
        double AMPValue { get; set; }

        int CoefficientIndex { get; set; }

        double EFFValue { get; set; }

        ESPMotorCatalogData ESPMotorCatalogData { get; set; }

        double PFValue { get; set; }
    }
}
