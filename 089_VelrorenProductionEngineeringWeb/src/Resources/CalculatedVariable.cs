/*
 * Holds a calculated variable's fields as settable properties, each wrapped in IStrictOption, with
 * the base object and property owner typed as web API links and the measurement as a client
 * object.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    public class CalculatedVariable : ICalculatedVariable
    {
        /// <summary>
        /// None of these auto-properties has an initializer, so each stays null until a caller
        /// assigns it.
        /// </summary>
        public IStrictOption<string> Id { get; set; }
        public IStrictOption<string> Type { get; set; }
        public IStrictOption<string> HydraProperty { get; set; }
        public IStrictOption<string> Name { get; set; }
        public IStrictOption<string> DisplayName { get; set; }
        public IStrictOption<IWebApiLink> BaseObject { get; set; }
        public IStrictOption<IWebApiLink> PropertyOwner { get; set; }
        public IStrictOption<IMeasurementClient> Measurement { get; set; }
    }
}
