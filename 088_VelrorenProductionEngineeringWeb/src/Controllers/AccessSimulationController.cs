namespace Velroren.Production.Engineering.WebApi.Controllers
{
	using System.Web.Http;

	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
	using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
	using Velroren.Production.Engineering.WebApi.Encoding;
	using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;


	/// <summary>
	/// Serves the access resource of a simulation identified in the request URL.
	/// </summary>
	public class AccessSimulationController : PipesimController
    {
        /// <summary>
        /// The simulation access life-cycle executor
        /// </summary>
		readonly ISimulationAccess _simAccess;

        /// <summary>
        /// The simulation operation handler
        /// </summary>
		readonly IOperationHandler _operationHandler;

        /// <summary>
        /// The resource encoder
        /// </summary>
		readonly IBasicResourceEncoder _encoder;

        /// <summary>
        /// The model type resolver
        /// </summary>
		readonly IDomainObjectMetadataProvider _provider;

        /// <summary>
        /// The controller context helper
        /// </summary>
        readonly IContextController _contextController;

		readonly IControllerExtensions _controllerExtensions;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessSimulationController"/> class.
        /// </summary>
        /// <param name="simAccess">The simulation access life-cycle executor</param>
        /// <param name="opHandler">The simulation operation handler</param>
        /// <param name="encoder">The resource encoder</param>
		/// <param name="provider">The model type resolver</param>
		/// <param name="contextController">The context controller wrapper</param>
        /// <param name="controllerExtensions">An interface giving unity access to static controller methods.</param>
        public AccessSimulationController(
            ISimulationAccess simAccess,
            IOperationHandler opHandler,
            IBasicResourceEncoder encoder,
            IDomainObjectMetadataProvider provider,
            IContextController contextController,
            IControllerExtensions controllerExtensions)
        {
            _simAccess = simAccess;
            _operationHandler = opHandler;
            _encoder = encoder;
            _provider = provider;
            _contextController = contextController;
			_controllerExtensions = controllerExtensions;
        }

		/// <summary>
		/// Gets the specific Access Simulation.
		/// </summary>
		/// <returns>The fallible response message</returns>
		[HttpGet]
		[RequireLicense]
        public System.Net.Http.HttpResponseMessage Get()
        {
            // Try wraps GetImpl so that failures thrown inside it, such as those from
            // ThrowIfFailed, are turned into the HTTP response.
            return this._controllerExtensions.Try(this, this.GetImpl);
        }

        /// <summary>
        /// The actual get implementation
        /// </summary>
        /// <param name="status">The status object</param>
        /// <returns>The HTTP response</returns>
        internal System.Net.Http.HttpResponseMessage GetImpl(IStatus status)
        {
            // The simulation id is taken from the request itself, not from a route parameter.
            var id = Utility.ExtractIdFromHttpRequest(status, this.Request);

            var get = this._simAccess.Get(id, this._operationHandler, status, new UrlHelperImpl(Url));

            // Stops here on failure so that only a successful result reaches the encoder.
            get.ThrowIfFailed();

            var response = this._controllerExtensions.EncodeMessage(this, get, status, this._provider, this._encoder, this._contextController);

            return response;
        }
    }
}
