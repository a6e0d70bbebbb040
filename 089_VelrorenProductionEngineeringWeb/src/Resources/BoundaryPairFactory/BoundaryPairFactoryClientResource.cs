/*
 * Fetches the boundary pair factory operation and turns its JSON reply into a
 * BoundaryPairFactoryClientResponse. InjectQueryInResourceUrl hands the operation URI given at
 * construction to InjectQueryInResourceUrlHelper to build the fetch URL. ConstructResponse reads
 * the BoundaryConditions array and maps each entry to a BoundaryPairClient, copying each optional
 * field only when its key is present.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.BoundaryPairFactory

{
#pragma warning disable CA1501
	/// <summary>
	/// Contains the implementation of the performing the operation of fetching the boundary pair factory operation
	/// </summary>
	internal class BoundaryPairFactoryClientResource : ResourceBase<IBoundaryPairFactoryResponse>
	{
		/// <summary>
		/// Operation URI supplied by the caller, folded into each fetch URL by
		/// InjectQueryInResourceUrl.
		/// </summary>
		readonly Uri _operationUri;

		public BoundaryPairFactoryClientResource(INetworkFacade networkFacade, Uri operationUri) : base(networkFacade)
		{
			this._operationUri = operationUri;
		}

		protected override Uri ResourcePersistentIdentifier => ServerProtocol.BoundaryPairFactoryId;
		protected override Uri OperationPersistentIdentifier => ServerProtocol.BoundaryPairFactoryOperationPersistentId;

		protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
		{
			Uri fetchUrl = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
			return fetchUrl;
		}

		protected override IStrictOption<IBoundaryPairFactoryResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
		{
			// The list starts empty and the response is returned inside Some. A reply without
			// BoundaryConditions therefore gives a response with zero pairs rather than None.
			var response = new BoundaryPairFactoryClientResponse
			{
				BoundaryPair = StrictOption.Some(new global::System.Collections.Generic.List<IBoundaryPair>())
			};
			if (responseContent.TokenExists("BoundaryConditions"))
			{
				var boundaryPairToken = responseContent.Get("BoundaryConditions");
				if (boundaryPairToken != null)
				{
					var boundaryPairs = boundaryPairToken.Enumerate();
					// Enumerate wraps each array element, and each element becomes one
					// BoundaryPairClient, appended in array order.
					foreach (var boundaryPair in boundaryPairs)
					{
						var data = new BoundaryPairClient();
						// Every field below is set only when its key exists. An absent key leaves
						// that property as BoundaryPairClient initialises it.
						if (boundaryPair.TokenExists("BoundaryNode"))
						{
							var boundaryNode = boundaryPair.Get("BoundaryNode");
							// Id and Type come from the nested object's @id and @type via
							// ToString. For a JSON string value, that gives its text without
							// quotes.
							data.BoundaryNode = StrictOption.Some((IBoundaryNodeClient)new BoundaryNodeClient
							{
								Id = StrictOption.Some(boundaryNode.Get("@id").ToString()),
								Type = StrictOption.Some(boundaryNode.Get("@type").ToString())
							});
						}
						if (boundaryPair.TokenExists("Operation"))
						{
							var operation = boundaryPair.Get("Operation");
							data.Operation = StrictOption.Some((IOperationClient)new OperationClient
							{
								Id = StrictOption.Some(operation.Get("@id").ToString()),
								Type = StrictOption.Some(operation.Get("@type").ToString())
							});
						}
						if (boundaryPair.TokenExists("UsePQCurve"))
						{

							// A JSON true becomes the text "True", which bool.TryParse accepts.
							// Text that is not a boolean leaves UsePQCurve unset instead of
							// throwing; the same holds for IsSurfaceCondition and
							// IsBottomCompletion.
							var valueStr = boundaryPair.Get("UsePQCurve").ToString();
							var isBool = bool.TryParse(valueStr, out bool valueBool);
							if (isBool)
							{
								data.UsePQCurve = StrictOption.Some(valueBool);
							}
						}
						if (boundaryPair.TokenExists("UseWaterRatio"))
						{
							var value = boundaryPair.Get("UseWaterRatio");
							// UseWaterRatio and UseGasRatio keep the token text as a string, not
							// as a number or boolean.
							data.UseWaterRatio = StrictOption.Some(value.ToString());
						}
						if (boundaryPair.TokenExists("UseGasRatio"))
						{
							var value = boundaryPair.Get("UseGasRatio");
							data.UseGasRatio = StrictOption.Some(value.ToString());
						}
						if (boundaryPair.TokenExists("Temperature"))
						{
							var value = boundaryPair.Get("Temperature").ToString();
							data.Temperature = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("Pressure"))
						{
							var value = boundaryPair.Get("Pressure").ToString();
							data.Pressure = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("GasFlowRate"))
						{
							var value = boundaryPair.Get("GasFlowRate").ToString();
							data.GasFlowRate = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("LiquidFlowRate"))
						{
							var value = boundaryPair.Get("LiquidFlowRate").ToString();
							data.LiquidFlowRate = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("MassFlowRate"))
						{
							var value = boundaryPair.Get("MassFlowRate").ToString();
							data.MassFlowRate = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("GOR"))
						{
							var value = boundaryPair.Get("GOR").ToString();
							data.GOR = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("OGR"))
						{

							var value = boundaryPair.Get("OGR").ToString();
							data.OGR = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("GLR"))
						{

							var value = boundaryPair.Get("GLR").ToString();
							data.GLR = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("WaterCut"))
						{

							var value = boundaryPair.Get("WaterCut").ToString();
							// The JSON key WaterCut fills the Watercut property.
							data.Watercut = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("GWR"))
						{

							var value = boundaryPair.Get("GWR").ToString();
							data.GWR = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("WGR"))
						{

							var value = boundaryPair.Get("WGR").ToString();
							data.WGR = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("IsSurfaceCondition"))
						{
							var valueStr = boundaryPair.Get("IsSurfaceCondition").ToString();
							var isBool = bool.TryParse(valueStr, out bool valueBool);
							if (isBool)
							{
								data.IsSurfaceCondition = StrictOption.Some(valueBool);
							}
						}
						if (boundaryPair.TokenExists("FlowRateType"))
						{

							var value = boundaryPair.Get("FlowRateType").ToString();
							// FlowRateType is kept as raw text; no check against a fixed set of
							// values is made here.
							data.FlowRateType = StrictOption.Some(value);
						}
						if (boundaryPair.TokenExists("IsBottomCompletion"))
						{
							var valueStr = boundaryPair.Get("IsBottomCompletion").ToString();
							var isBool = bool.TryParse(valueStr, out bool valueBool);
							if (isBool)
							{
								data.IsBottomCompletion = StrictOption.Some(valueBool);
							}
						}
						if (boundaryPair.TokenExists("LGR"))
						{

							var value = boundaryPair.Get("LGR").ToString();
							data.LGR = StrictOption.Some(Convert.ToDouble(value));
						}
						if (boundaryPair.TokenExists("CompletionName"))
						{

							var value = boundaryPair.Get("CompletionName").ToString();
							data.CompletionName = StrictOption.Some(value);
						}
						// Unlike the optional fields above, @id and @type are read without an
						// existence check.
						data.Id = StrictOption.Some(boundaryPair.Get("@id").ToString());
						data.Type = StrictOption.Some(boundaryPair.Get("@type").ToString());
						// BoundaryPair was created as Some when the response was constructed, so
						// this check holds and the pair is appended.
						if (response.BoundaryPair.IsSome)
						{
							response.BoundaryPair.Value.Add(data);
						}
					}
				}
			}
			return StrictOption.Some(response);
		}
	}

	/// <summary>
	/// Carries the parsed boundary pairs. ConstructResponse fills the collection inside
	/// BoundaryPair in place.
	/// </summary>
	public class BoundaryPairFactoryClientResponse : IBoundaryPairFactoryResponse
	{
		public IStrictOption<global::System.Collections.Generic.ICollection<IBoundaryPair>> BoundaryPair { get; set; }
	}
}
