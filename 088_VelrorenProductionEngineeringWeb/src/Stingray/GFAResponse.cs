using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Net;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// GFA Response
    /// </summary>
    public class GFAResponse : IGFAResponse
    {
        /// <summary>
        /// Gets the gfa.
        /// </summary>
        /// <param name="fluid">The fluid.</param>
        /// <param name="status">The status message.</param>
        /// <returns>string GFA</returns>
        public IStrictOption<string> GetGFA(IFlashFluid fluid, IStatus status)
        {
            return GFAHelper.GetGFA(fluid, status);
        }

        /// <summary>
        /// Gets the flash fluid.
        /// </summary>
        /// <param name="idTypePair">The id type pair.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="status">The status message.</param>
        /// <returns>IFlashFluid flashFluid</returns>
        /// <exception cref="System.Web.Http.HttpResponseException"></exception>
        public IFallibleOption<IFlashFluid> GetFlashFluid(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var fluidOption = provider.GetModelDomainObject(idTypePair.Type, idTypePair.Id);
            if (fluidOption.IsNone)
            {
                // Guid.Empty passes no object id with the error.
                status.SignalError(Guid.Empty, "Can't find the Can't find the compositional/MFL fluid, check type and id");
                return FallibleOption.Failed<IFlashFluid>(new System.Web.Http.HttpResponseException(HttpStatusCode.BadRequest));
            }
            // The domain object can exist and still not be a flash fluid. That case gets the same
            // BadRequest as a missing object.
            var fluid = fluidOption.Value as IFlashFluid;
            if (fluid == null)
            {
                status.SignalError(Guid.Empty, "Can't find the compositional/MFL fluid, check type and id");
                return FallibleOption.Failed<IFlashFluid>(new System.Web.Http.HttpResponseException(HttpStatusCode.BadRequest));
            }
            return FallibleOption.Some(fluid);
        }
    }
}
