/*
 * Creates an analysis operation from a JSON POST body and returns the encoded new operation
 * resource. PostImpl deserialises the body and validates the operation type, nodal point position,
 * collision policy, study link and involved node in that order. It then passes the parsed values
 * to the operation factory and encodes the result through the controller extensions. Each check
 * records its problem on the shared status and then asks the controller extensions to throw if the
 * status holds errors, so the order of the checks decides which message a bad request gets.
 * Network operations must not name an involved node, while every other operation must name one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using System.Net.Http.Headers;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApiCommon;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.WebApi.Properties;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class OperationFactoryController : PipesimController
    {
        private readonly IDomainObjectMetadataProvider _metadataProvider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IOperationFactory _operationFactory;
        /// <summary>
        /// The eleven operation types this endpoint accepts. A value that parses as an
        /// OperationTypeEnum but is absent from this list is rejected as not legal in this context.
        /// </summary>
        private readonly List<OperationTypeEnum> _legalOps = new List<OperationTypeEnum> { OperationTypeEnum.PressureTempProfileOperation, OperationTypeEnum.NetworkSimOperation, OperationTypeEnum.NodalAnalysis, OperationTypeEnum.WellPerformanceCurvesOperation, OperationTypeEnum.SystemAnalysis, OperationTypeEnum.GasliftDiagnostics , OperationTypeEnum.NetworkOptimizerOperation, OperationTypeEnum.VFPTables, OperationTypeEnum.SystemPerformance, OperationTypeEnum.DataMatchingOperation, OperationTypeEnum.WellCalibrationOperation };

        public OperationFactoryController
            (IDomainObjectMetadataProvider provider,
                IBasicResourceEncoder encoder,
                IContextController contextController,
                IControllerExtensions controllerExtensions,
                IOperationFactory operationFactory
            )
        {
            _metadataProvider = provider;
            _encoder = encoder;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
            _operationFactory = operationFactory;
        }

        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            status.SignalMessage("Extracting the request content");
            // A request with no content is rejected with 400 before any reading is attempted.
            if (Request.Content == null)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.RequestContecntNull,
                    StringResources.PostValidRequest);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Blocks on Result, so PostImpl stays synchronous while the body is read.
            Task<string> stringJson = Request.Content.ReadAsStringAsync();
            // A body that does not deserialise gives null, which is reported below as invalid
            // content.
            var requestJsonInformation = WebApiCommon.Requests.JsonOperationFactoryRequest.Deserialize(stringJson.Result);

            status.SignalMessage("Extracting json from the content");
            //Validating that the request json is correct
            if (requestJsonInformation == null)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.InvalidRequestContent,
                    StringResources.PostValidRequest);
                _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                return null;
            }


            status.SignalMessage("Parsing request body");

            var operationType = requestJsonInformation.OperationType;
            var nodalPointPosition = requestJsonInformation.NodalPointPosition;
            var jsonStudy = requestJsonInformation.Study;
            JObject jsonValueStudy = null;
            // Converting the study to a JObject can throw. The exception is only written to the
            // console and jsonValueStudy stays null, which the OperationType-or-Study check below
            // reports as an error.
            try
            {
                jsonValueStudy = JObject.FromObject(jsonStudy);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            try
            {
                var jsonInvolvedNode = requestJsonInformation.InvolvedNode;
                var collisionPolicy = requestJsonInformation.CollisionPolicy;
                var jsonTransientOptions = requestJsonInformation.Name;
                // The Name field becomes the operation name, and a missing name becomes an empty
                // string.
                var operationName = jsonTransientOptions?.ToString() ?? string.Empty;

                if (operationType == null || jsonValueStudy == null)
                {
                    status.SignalError("OperationType or Study are empty.");
                    _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                }

                // A missing collision policy defaults to UseExisting before it is parsed like the
                // others.
                if (collisionPolicy == null)
                    collisionPolicy = "UseExisting";


                // Enum.TryParse without ignoreCase matches member names case-sensitively and also
                // accepts numeric strings. For example, "NodalAnalysis" parses, but
                // "nodalanalysis" records an error.
                if (!Enum.TryParse(operationType.ToString(), out OperationTypeEnum operationTypeEnum))
                {
                    status.SignalError("Can't find Operation Type");
                    _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                }

                WellNodalPointPosition nodalPoint;
                // A missing nodal point defaults to WellHead (the client's default). A value that fails to parse only
                // records an error here; it is rejected later, once a throw-if-errors check runs.
                if (nodalPointPosition == null)
                {
                    nodalPoint = WellNodalPointPosition.WellHead;
                }
                else if(!Enum.TryParse(nodalPointPosition.ToString(), out nodalPoint))
                {
                    status.SignalError("Can't find NodalPointPosition type");
                }

                // Undefined is refused even when it parsed successfully from the request.
                if (nodalPoint == WellNodalPointPosition.Undefined)
                {
                    status.SignalError("Undefined not allowed for nodal point position");
                    _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                }

                // Checked after parsing, so a misspelt type and a real but unsupported type get
                // different messages.
                if (!_legalOps.Contains(operationTypeEnum))
                {
                    status.SignalError("Operation Type not legal in this context");
                    _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                }

                if (!Enum.TryParse(collisionPolicy.ToString(), out CollisionPolicyEnum collisionPolicyEnum))
                {
                    status.SignalError("Can't find Collision Policy");
                    _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                }

                // Getting ID and type
                var id = Utility.ExtractTypeAndIdFromLink(status, jsonValueStudy);
                // The study link is turned into an id/type pair. A failure here stops the request
                // before the involved node is examined.
                id.ThrowIfFailed();

                // Stays null for a network operation without an involved node, and that null is
                // what the factory receives.
                IFallibleOption<IdTypePair> unresolvedInvolvedNode = null;

                // Rejects an involved node on a network operation before the emptiness check below
                // would otherwise accept it.
                if (IsNetworkOperation(operationTypeEnum) && jsonInvolvedNode != null && !string.IsNullOrEmpty(jsonInvolvedNode.Id))
                {
                    status.SignalError("Can't specify InvolvedNode for a Network Operation");
                    _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                }


                // An involved node counts as absent when it is missing or has an empty Id. Absence
                // is an error for every operation type except the two network ones.
                if (jsonInvolvedNode == null || string.IsNullOrEmpty(jsonInvolvedNode.Id))
                {
                    if (!IsNetworkOperation(operationTypeEnum))
                    {
                        status.SignalError("InvolvedNode is empty.");
                        _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                    }
                }
                else
                {
                    IdTypePair invNode = new IdTypePair
                    {
                        Id = jsonInvolvedNode.Id,
                        Type = jsonInvolvedNode.Type
                    };
                    unresolvedInvolvedNode = FallibleOption.Some(invNode);
                    // The involved node is parsed as a link by the same extractor used for the
                    // study, and that result is the one that reaches the factory.
                    unresolvedInvolvedNode =
                        Utility.ExtractTypeAndIdFromLink(status, JObject.FromObject(jsonInvolvedNode));
                    if (unresolvedInvolvedNode.IsSome &&
                        operationTypeEnum.Equals(OperationTypeEnum.NetworkSimOperation))
                    {
                        status.SignalError("Can't specify InvolvedNode for a NetworkSimOperation");
                        _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
                    }

                    // Stops the request if the involved-node link could not be extracted.
                    unresolvedInvolvedNode.ThrowIfFailed();
                }

                // The factory receives the fallible study and involved-node results themselves
                // rather than unwrapped values, along with the encoder, context controller and URL
                // helper needed to build the resource.
                var createOperationResource =
                    _operationFactory.CreateOperation(
                        id,
                        unresolvedInvolvedNode,
                        operationTypeEnum,
                        nodalPoint,
                        collisionPolicyEnum,
                        operationName,
                        _metadataProvider,
                        status,
                        _encoder,
                        _contextController,
                        _controllerExtensions,
                        Url);

                // A failed creation stops the request here. Otherwise EncodeMessage turns the
                // created resource into the HTTP response.
                createOperationResource.ThrowIfFailed();
                var result = _controllerExtensions.EncodeMessage(
                    this, 
                    createOperationResource, 
                    status, 
                    _metadataProvider, 
                    _encoder, 
                    _contextController);
                return result;
            }
            catch (Exception e)
            {
                // Any exception raised in the try block has its message added to the status and is
                // rethrown with throw;, which keeps the original stack trace for the Try wrapper.
                status.SignalError(e.Message);
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Only NetworkOptimizerOperation and NetworkSimOperation count as network operations, and
        /// these are the ones that run without an involved node.
        /// </summary>
        bool IsNetworkOperation(OperationTypeEnum type)
        {
            return type == OperationTypeEnum.NetworkOptimizerOperation ||
                   type == OperationTypeEnum.NetworkSimOperation;
        }
    }
}
