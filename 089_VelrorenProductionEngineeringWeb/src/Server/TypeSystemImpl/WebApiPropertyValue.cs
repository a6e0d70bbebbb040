/*
 * Pairs a property definition with an accessor for that property's value on one node. The accessor
 * is built from the node identity, the property's Id and the discriminated value.
 */
using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Private;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;

namespace Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl
{
    /// <summary>
    /// Intended as a default implementation for the IWebApiPropertyValue service class.
    /// </summary>
    public class WebApiPropertyValue : IWebApiPropertyValue
    {
        /// <summary>
        /// Reads property.Id while building the accessor, so property must not be null.
        /// </summary>
        public WebApiPropertyValue(Uri nodeIdentity, IWebApiProperty property, DiscriminatedValue propertyValue)
        {
            this.Property = property;
            this.ValueAccessor = new WebApiValueAccessorImpl(nodeIdentity, property.Id, propertyValue);
        }

        public IWebApiProperty Property { get; set; }

        public WebApiValueAccessor ValueAccessor { get; set; }
    }
}
