/*
 * Builds the list of boundary pairs that a network or system performance simulation should use,
 * either from the operation itself or from the BoundaryConditions array of a posted JSON body.
 * GetBoundaryConditions turns away other operation kinds with an empty result. It then computes
 * the operation's own pairs through GetOperationBoundaryConditions and falls back to them when the
 * body has no usable array. Each posted array element becomes a fresh WebApiBoundaryPair, filled
 * property by property, with node and operation references resolved through GetNode and
 * ResolveModelItem. The virtual members let a subclass replace JSON reading, condition lookup and
 * item resolution.
 */
namespace Velroren.Production.Engineering.WebApi.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    using Newtonsoft.Json.Linq;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
    using Velroren.Production.Engineering.WebApi.Json;
    using Velroren.Production.Engineering.WebApi.Properties;
    using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
    using Velroren.Production.Engineering.WebApi.Stingray.Simulation;

    /// <summary>
    /// the boundary conditions getter helper
    /// </summary>
    public class BoundaryConditionsGetter : IBoundaryConditionsGetter
    {
        /// <summary>
        /// The model item provider
        /// </summary>
        private readonly IModelItemProvider _modelItemProvider;

        /// <summary>
        /// The model type resolver
        /// </summary>
        private readonly IDomainObjectMetadataProvider _provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundaryConditionsGetter"/> class.
        /// </summary>
        /// <param name="modelItemProvider">The model item provider</param>
        /// <param name="provider">The model type resolver</param>
        public BoundaryConditionsGetter(IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider)
        {
            // Both dependencies are used only by ResolveModelItem, which passes the metadata
            // provider on to the model item provider.
            _modelItemProvider = modelItemProvider;
            _provider = provider;
        }

        /// <summary>
        /// Gets the boundary conditions.
        /// </summary>
        /// <param name="content">The http content.</param>
        /// <param name="op">The specific operation</param>
        /// <param name="status">Return status</param>
        /// <returns>The web api boundary pair</returns>
        public IFallibleOption<IEnumerable<WebApiBoundaryPair>> GetBoundaryConditions(HttpContent content, IOperation op, IStatus status)
        {
            // Only these two operation types carry boundary conditions. For any other operation a
            // message is signalled and an empty but successful result is returned, so the
            // operation kind alone never causes a failure.
            if (!(op is NetworkSimOperation || op is SystemPerformanceOperation))
            {
                status.SignalMessage("No boundary conditions for non network operations");

                return FallibleOption.Some(Enumerable.Empty<WebApiBoundaryPair>());
            }

            // A missing body is an invalid request. The error is recorded on the status before
            // throwing, so the status holds the reason alongside the 400 response.
            if (content == null)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.RequestContecntNull,
                    StringResources.PostValidRequest,
                    null);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // The operation's existing pairs are computed before the body is read, and they become
            // the result whenever the body brings no pairs of its own. For network operations this
            // is a deferred LINQ query, so the operation's collection is read when the caller
            // enumerates it, not here.
            var boundaryConditions = this.GetOperationBoundaryConditions(op, status);

            // With the base GetOperationBoundaryConditions this is never null, because the first
            // check already returned for other operation types. Null arrives only from an
            // override, and it is reported as a failed option rather than thrown.
            if (boundaryConditions == null)
            {
                return FallibleOption.Failed<IEnumerable<WebApiBoundaryPair>>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // JsonFacade decides when to give null. Here null just means there are no posted
            // pairs, so the operation's own pairs are returned.
            var json = this.GetJson(content, status);
            if (json == null)
            {
                return FallibleOption.Some(boundaryConditions);
            }

            // A missing key, a value that is not an array, or an empty array all keep the
            // operation's pairs. A non-empty array replaces them entirely, so the result then
            // holds only the posted pairs and is not a merge.
            var boundaryConditionsJArray = json["BoundaryConditions"] as JArray;
            if (boundaryConditionsJArray == null || boundaryConditionsJArray.Count == 0)
            {
                return FallibleOption.Some(boundaryConditions);
            }

            var list = new List<WebApiBoundaryPair>();
            // Each element yields exactly one pair unless a property throws below. An element that
            // is not an object has no JProperty children, so it yields a pair with only IsActive
            // set.
            foreach (var child in boundaryConditionsJArray.Children())
            {
                var props = child.Children<JProperty>().ToList();

                // The dictionary is keyed by property name, so each JSON member is visited once
                // with its raw token value.
                var dict = props.ToDictionary(property => property.Name, property => property.Value);

                // The pair starts from the type's defaults. Any property that is absent or fails
                // to parse keeps its default value.
                var boundaryPair = new WebApiBoundaryPair();

                foreach (var dictionaryVersion in dict)
                {
                    // '@id' names the element itself rather than a boundary property, so it is
                    // skipped before name matching.
                    if (dictionaryVersion.Key == "@id")
                    {
                        continue;
                    }

                    PropNames propNames;
                    // Names match regardless of letter case, so 'gasFlowRate' maps to GasFlowRate,
                    // and unknown names such as '@type' are ignored without any status entry.
                    // Enum.TryParse also accepts numeric text, so a key like '99' parses to an
                    // undefined value and reaches the default case.
                    var hasPropNames = Enum.TryParse(dictionaryVersion.Key, true, out propNames);
                    if (!hasPropNames)
                    {
						continue;
                    }

                    switch (propNames)
                    {
                        case PropNames.IsActive:
                        {
							// We always set active to true since this is the only place we find these.
							break;
                        }
                        case PropNames.BoundaryNode:
                        {
                            // Only an object value is considered, and a string or number here is
                            // ignored. The object needs '@id' and '@type' for GetNode to find
                            // anything, and an unresolved node leaves BoundaryNode unset. A
                            // resolved item that is not a NamedItem makes the cast below throw.
                            var jObj = dictionaryVersion.Value as JObject;
                            if (jObj != null)
                            {
                                var response = this.GetNode(jObj, status);
                                if (response.IsSome)
                                {
                                    boundaryPair.BoundaryNode = (NamedItem)response.Value;
                                }
                            }

                            break;
                        }

                        case PropNames.CompletionName:
                        {
                            // The token text is stored as is. For a JSON string this is its
                            // content without quotes.
                            boundaryPair.CompletionName = dictionaryVersion.Value.ToString();
                            break;
                        }

                        case PropNames.FlowRateType:
                        {
                            // The value is matched to a FlowRateType member name in any letter
                            // case, and numeric text also parses. An unknown name leaves the
                            // default flow rate type.
                            FlowRateType flowRateType;
                            if (Enum.TryParse(dictionaryVersion.Value.ToString(), true, out flowRateType))
                            {
                                boundaryPair.FlowRateType = flowRateType;
                            }

                            break;
                        }

                        case PropNames.GasFlowRate:
                        {
                            double gasFlowRate;
                            // Every double property is parsed from the token's text with invariant
                            // culture and NumberStyles.Float. So '1500.5' and '1.5e3' are
                            // accepted, while '1,5' or a thousands separator fails. A failed parse
                            // leaves the value at its default and adds no status entry.
                            var hasGasFlowRate = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out gasFlowRate);

                            if (hasGasFlowRate)
                            {
                                boundaryPair.GasFlowRate = gasFlowRate;
                            }

                            break;
                        }

                        case PropNames.GLR:
                        {
                            double gasLiquidRatio;
                            var hasGlr = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out gasLiquidRatio);

                            if (hasGlr)
                            {
                                boundaryPair.GLR = gasLiquidRatio;
                            }

                            break;
                        }

                        case PropNames.GOR:
                        {
                            double gasOilRatio;
                            var hasGOR = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out gasOilRatio);

                            if (hasGOR)
                            {
                                boundaryPair.GOR = gasOilRatio;
                            }

                            break;
                        }

                        case PropNames.GWR:
                        {
                            double gasWaterRatio;
                            var hasGasWaterRatio = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out gasWaterRatio);

                            if (hasGasWaterRatio)
                            {
                                boundaryPair.GWR = gasWaterRatio;
                            }

                            break;
                        }

                        case PropNames.IsBottomCompletion:
                        {
                            bool isBottomCompletion;
                            // bool.TryParse takes 'true' or 'false' in any letter case. A JSON
                            // true token gives the text 'True', which parses.
                            if (bool.TryParse(dictionaryVersion.Value.ToString(), out isBottomCompletion))
                            {
                                boundaryPair.IsBottomCompletion = isBottomCompletion;
                            }

                            break;
                        }

                        case PropNames.IsSurfaceCondition:
                        {
                            bool isSurfaceBoundaries;
                            if (bool.TryParse(dictionaryVersion.Value.ToString(), out isSurfaceBoundaries))
                            {
                                boundaryPair.IsSurfaceCondition = isSurfaceBoundaries;
                            }

                            break;
                        }

                        case PropNames.LGR:
                        {
                            double liquidGasRatio;
                            var hasLiquidGasRatio = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out liquidGasRatio);

                            if (hasLiquidGasRatio)
                            {
                                boundaryPair.LGR = liquidGasRatio;
                            }

                            break;
                        }

                        case PropNames.LiquidFlowRate:
                        {
                            double liquidFlowRate;
                            var hasLiquidFlowRate = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out liquidFlowRate);

                            if (hasLiquidFlowRate)
                            {
                                boundaryPair.LiquidFlowRate = liquidFlowRate;
                            }

                            break;
                        }

                        case PropNames.MassFlowRate:
                        {
                            double massFlowRate;
                            var hasMassFlowRate = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out massFlowRate);
                            if (hasMassFlowRate)
                            {
                                boundaryPair.MassFlowRate = massFlowRate;
                            }

                            break;
                        }

                        case PropNames.OGR:
                        {
                            double oilGasRatio;
                            var hasOilGasRatio = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out oilGasRatio);

                            if (hasOilGasRatio)
                            {
                                boundaryPair.OGR = oilGasRatio;
                            }

                            break;
                        }

                        case PropNames.Operation:
                        {
                            // The operation reference is resolved the same way as BoundaryNode.
                            // The resolved item must be an Operation, or the cast throws.
                            var jObj = dictionaryVersion.Value as JObject;
                            if (jObj != null)
                            {
                                var response = this.GetNode(jObj, status);
                                if (response.IsSome)
                                {
                                    boundaryPair.Operation = (Operation)response.Value;
                                }
                            }

                            break;
                        }

                        case PropNames.Pressure:
                        {
                            double pressure;
                            var hasPressure = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out pressure);

                            if (hasPressure)
                            {
                                boundaryPair.Pressure = pressure;
                            }

                            break;
                        }

                        case PropNames.Temperature:
                        {
                            double temperature;
                            var hasTemperature = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out temperature);

                            if (hasTemperature)
                            {
                                boundaryPair.Temperature = temperature;
                            }

                            break;
                        }

                        case PropNames.UseGasRatio:
                        {
                            GasOilRatioType gasOilRatioType;
                            // UseGasRatio and UseWaterRatio take the member names of
                            // GasOilRatioType and GasWaterRatioType, matched in any letter case.
                            // Text that matches no member leaves the default.
                            var hasGasOilRatioType = Enum.TryParse(
                                dictionaryVersion.Value.ToString(),
                                true,
                                out gasOilRatioType);

                            if (hasGasOilRatioType)
                            {
                                boundaryPair.UseGasRatio = gasOilRatioType;
                            }

                            break;
                        }

                        case PropNames.UsePQCurve:
                        {
                            bool usePQCurve;
                            var hasUsePQCurve = bool.TryParse(dictionaryVersion.Value.ToString(), out usePQCurve);

                            if (hasUsePQCurve)
                            {
                                boundaryPair.UsePQCurve = usePQCurve;
                            }

                            break;
                        }

                        case PropNames.UseWaterRatio:
                        {
                            GasWaterRatioType gasWaterRatioType;
                            var hasGasWaterRatioType = Enum.TryParse(
                                dictionaryVersion.Value.ToString(),
                                true,
                                out gasWaterRatioType);

                            if (hasGasWaterRatioType)
                            {
                                boundaryPair.UseWaterRatio = gasWaterRatioType;
                            }

                            break;
                        }

                        case PropNames.WaterCut:
                        {
                            double waterCut;
                            var hasWaterCut = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out waterCut);
                            if (hasWaterCut)
                            {
                                boundaryPair.WaterCut = waterCut;
                            }

                            break;
                        }

                        case PropNames.WGR:
                        {
                            double waterGasRatio;
                            var hasWaterGasRatio = double.TryParse(
                                dictionaryVersion.Value.ToString(),
                                NumberStyles.Float,
                                CultureInfo.InvariantCulture,
                                out waterGasRatio);

                            if (hasWaterGasRatio)
                            {
                                boundaryPair.WGR = waterGasRatio;
                            }

                            break;
                        }
                        
                        // This case is reached only for a key that parsed to a PropNames value
                        // with no case above, such as numeric text. After logging on the status it
                        // aborts the whole request with 404, and any pairs built so far are
                        // discarded.
                        default:
                        {
                            status.AddStatusEntry(
                                StatusEntryKind.Error,
                                DateTime.UtcNow,
                                Guid.Empty,
                                StringResources.PropertyNotFound,
                                StringResources.PostValidRequest,
                                null);

                            throw new HttpResponseException(HttpStatusCode.NotFound);
                        }
                    }
                }

                // IsActive is set after the property loop, so every posted pair ends up active
                // whatever the body holds.
                boundaryPair.IsActive = true;
                list.Add(boundaryPair);
            }

            if (list.Count == 0)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.NoBoundaryPairClassNodes,
                    StringResources.PostValidRequest,
                    null);

                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // The posted pairs are returned in the order they appear in the array.
            return FallibleOption.Some(list);
        }

        /// <summary>
        /// Gets the the operation boundary conditions
        /// </summary>
        /// <param name="op">The operation</param>
        /// <param name="status">The status object</param>
        /// <returns>The boundary conditions</returns>
        protected virtual IEnumerable<WebApiBoundaryPair> GetOperationBoundaryConditions(IOperation op, IStatus status)
        {
            // The operation is dispatched on its runtime type. Any other operation yields null,
            // which GetBoundaryConditions reports as a failed option.
            var networkSimOperation = op as NetworkSimOperation;
            if (networkSimOperation != null)
            {
                return this.GetNetworkOperationBoundaryConditions(networkSimOperation);
            }

            var systemPerformanceOperation = op as SystemPerformanceOperation;
            if (systemPerformanceOperation != null)
            {
                return this.GetSystemPerformanceOperationBoundaryConditions(systemPerformanceOperation);
            }

            return null;
        }

        /// <summary>
        /// Handle conversion from Http content to JObject
        /// </summary>
        /// <param name="content">The content object</param>
        /// <param name="status">The status object</param>
        /// <returns>The JObject</returns>
        protected virtual JObject GetJson(HttpContent content, IStatus status)
        {
            // This only starts reading the body as text. The pending task and the status are
            // handed to JsonFacade, which turns them into a JObject.
            var task = content.ReadAsStringAsync();

            var json = JsonFacade.GetJson(task, status);

            return json;
        }

        /// <summary>
        /// Gets the boundary conditions from operations
        /// </summary>
        /// <param name="operation">The simulation operation</param>
        /// <returns>The boundary pairs</returns>
        private IEnumerable<WebApiBoundaryPair> GetNetworkOperationBoundaryConditions(NetworkSimOperation operation)
        {
            // Only pairs on the side the operation is set to use are kept: with
            // UseSurfaceBoundaryConditions true only surface pairs pass, and with false only the
            // others pass. The query is lazy, so changes made later to the collection or the flag
            // show up when the result is enumerated.
            var boundaryConditions =
                operation.BoundaryConditions.Where(op => op.IsSurfaceCondition == operation.UseSurfaceBoundaryConditions);

            return boundaryConditions.Select(this.GetBoundaryPair);
        }

        /// <summary>
        /// Gets the boundary conditions from operations
        /// </summary>
        /// <param name="operation">The simulation operation</param>
        /// <returns>The boundary pairs</returns>
        private IEnumerable<WebApiBoundaryPair> GetSystemPerformanceOperationBoundaryConditions(SystemPerformanceOperation operation)
        {
            // System performance operations use every stored pair, with no surface filtering.
            IDomainObjectCollection<BoundaryPair> bcs = operation.BoundaryConditions;
            return bcs.Select(this.GetBoundaryPair);
        }

        /// <summary>
        /// Gets the boundary pair
        /// </summary>
        /// <param name="boundaryPair">The original boundary pair</param>
        /// <returns>The web api version boundary pair</returns>
        private WebApiBoundaryPair GetBoundaryPair(BoundaryPair boundaryPair)
        {
            // Each field maps one to one onto the API object, and IsActive is read through the
            // NamedItem type.
            return new WebApiBoundaryPair
                {
                    BoundaryNode = boundaryPair.BoundaryNode,
                    CompletionName = boundaryPair.CompletionName,
                    FlowRateType = boundaryPair.FlowRateType,
                    GasFlowRate = boundaryPair.GasFlowRate,
                    GLR = boundaryPair.GLR,
                    GOR = boundaryPair.GOR,
                    GWR = boundaryPair.GWR,
                    IsBottomCompletion = boundaryPair.IsBottomCompletion,
                    IsSurfaceCondition = boundaryPair.IsSurfaceCondition,
                    LGR = boundaryPair.LGR,
                    LiquidFlowRate = boundaryPair.LiquidFlowRate,
                    MassFlowRate = boundaryPair.MassFlowRate,
                    OGR = boundaryPair.OGR,
                    Operation = boundaryPair.Operation,
                    Pressure = boundaryPair.Pressure,
                    Temperature = boundaryPair.Temperature,
                    UseGasRatio = boundaryPair.UseGasRatio,
                    UsePQCurve = boundaryPair.UsePQCurve,
                    UseWaterRatio = boundaryPair.UseWaterRatio,
                    WaterCut = boundaryPair.WaterCut,
                    WGR = boundaryPair.WGR,
                    IsActive = ((NamedItem)boundaryPair).IsActive
                };
        }

        /// <summary>
        /// Gets the specific node
        /// </summary>
        /// <param name="json">The Json object</param>
        /// <param name="status">The status object</param>
        /// <returns>The model item</returns>
        private IStrictOption<ModelItem> GetNode(JObject json, IStatus status)
        {
            JToken jId;
            // Both '@id' and '@type' are needed. If either is missing, no lookup is made and the
            // caller leaves the property unset.
            if (!json.TryGetValue("@id", out jId))
            {
                return StrictOption.None<NamedItem>();
            }

            JToken jType;
            if (!json.TryGetValue("@type", out jType))
            {
                return StrictOption.None<NamedItem>();
            }

            var idStr = jId.ToString();
            // Only the text after the last '*' is kept, so 'Well*1A' gives '1A'. Without a '*',
            // LastIndexOf returns -1 and the whole string is kept. This is the class*hex shape
            // that IdentityEncoder writes into node links.
            var sid = idStr.Substring(idStr.LastIndexOf("*", StringComparison.Ordinal) + 1);
            int id;
            // The id part is read as hexadecimal, so '1A' becomes 26. If parsing fails, id stays 0
            // and the lookup goes ahead with '0'.
            int.TryParse(sid, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id);

            // The pair sent for resolution carries the id as decimal text, such as '26', together
            // with the unchanged '@type' string.
            IdTypePair test = new IdTypePair
                        {
                            Id = id.ToString(),
                            Type = (string)jType
                        };
            return this.ResolveModelItem(test, status);
        }

        /// <summary>
        /// Resolves model item
        /// </summary>
        /// <param name="idTypePair">The id and type pair</param>
        /// <param name="status">The status object</param>
        /// <returns>The model item</returns>
        protected virtual IStrictOption<ModelItem> ResolveModelItem(IdTypePair idTypePair, IStatus status)
        {
            // The provider's result is narrowed to ModelItem. A found object of another type is
            // reported the same way as not found.
            var result = this._modelItemProvider.ResolveModelItem(idTypePair, this._provider, status);

            if (result.IsSome)
            {
                var modelItem = result.Value as ModelItem;

                if (modelItem != null)
                {
                    return StrictOption.Some(modelItem);
                }
            }

            return StrictOption.None<ModelItem>();
        }

        /// <summary>
        /// An enum for the names of properties of each boundary condition node.
        /// </summary>
        private enum PropNames
        {
            /// <summary>
            /// The member names are the JSON keys accepted for each posted pair, matched in any
            /// letter case. IsActive is accepted but has no effect.
            /// </summary>
            BoundaryNode,
            CompletionName,
            FlowRateType,
            GasFlowRate,
            GLR,
            GOR,
            GWR,
            IsBottomCompletion,
            IsSurfaceCondition,
            LGR,
            LiquidFlowRate,
            MassFlowRate,
            OGR,
            Operation,
            Pressure,
            Temperature,
            UseGasRatio,
            UsePQCurve,
            UseWaterRatio,
            WaterCut,
            WGR,
            IsActive
        }
    }
}
