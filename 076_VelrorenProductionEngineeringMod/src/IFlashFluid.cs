using Velroren.Production.PVTServicesWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFlashFluid
    {
        /// <summary>
        /// Flash a pressure and temperature point.
        /// </summary>
        FlashResults Flash(double pressure, double temperature);

        /// <summary>
        /// Export that returns text and lists any problems in errorMessages.
        /// </summary>
        string ExportToGFA(out System.Collections.Generic.List<string> errorMessages);
    }
}
