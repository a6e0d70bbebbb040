/*
 * Maps a boundary-pair JSON object into option-wrapped properties. BoundaryPairClient's JSON
 * constructor reads each key by name through IJsonMapFacade, guards each read with TokenExists,
 * and wraps the result in StrictOption. BoundaryNodeClient and OperationClient carry only the id
 * and type of the linked node and operation. Every BoundaryPairClient property starts as None
 * through its initializer, which runs before the constructor body, so a key the JSON lacks leaves
 * that property None unless the constructor fills in a default.
 */
using Newtonsoft.Json;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using System;
using System.Collections.Generic;


namespace Velroren.Production.Engineering.WebApiClient.Resources.BoundaryPairFactory{
    /// <summary>
    /// Holds only the id and type of a boundary node. With no initializers, both properties are
    /// null until set; the JSON constructor below sets both to Some values whenever it builds one.
    /// </summary>
    public class BoundaryNodeClient : IBoundaryNodeClient
    {
        public IStrictOption<String> Id { get; set; }
        public IStrictOption<String> Type { get; set; }
    }

    public class BoundaryPairClient : IBoundaryPair
    {
        /// <summary>
        /// Leaves every property at the None from its initializer, for callers that fill the pair
        /// by hand.
        /// </summary>
        public BoundaryPairClient()
        {
        }

        public BoundaryPairClient(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");
            // String-typed fields (Id, Type, UseGasRatio, UseWaterRatio, FlowRateType,
            // CompletionName) always become Some. A missing key yields Some of an empty string, so
            // for these fields an absent key and an empty value look the same, and none of them is
            // None after this constructor.
            Id = StrictOption.Some(json.TokenExists("@id") ? json.Get<String>("@id") : String.Empty);
            Type = StrictOption.Some(json.TokenExists("@type") ? json.Get<String>("@type") : String.Empty);
            // Bool and double fields are set only when their key exists; otherwise they keep the
            // None from their initializer. For example, JSON without "Pressure" leaves Pressure as
            // None rather than Some(0).
            if (json.TokenExists("UsePQCurve"))
            { 
                UsePQCurve = StrictOption.Some(json.Get<bool>("UsePQCurve"));
            }
            UseGasRatio = StrictOption.Some(json.TokenExists("UseGasRatio") ? json.Get<String>("UseGasRatio") : String.Empty);
            UseWaterRatio = StrictOption.Some(json.TokenExists("UseWaterRatio") ? json.Get<String>("UseWaterRatio") : String.Empty);
            if (json.TokenExists("IsSurfaceCondition"))
            {
                IsSurfaceCondition = StrictOption.Some(json.Get<bool>("IsSurfaceCondition"));
            }
            if (json.TokenExists("Temperature"))
            {
                Temperature = StrictOption.Some(json.Get<double>("Temperature"));
            }
            if (json.TokenExists("Pressure"))
            {
                Pressure = StrictOption.Some(json.Get<double>("Pressure"));
            }
            if (json.TokenExists("LiquidFlowRate"))
            {
                LiquidFlowRate = StrictOption.Some(json.Get<double>("LiquidFlowRate"));
            }
            if (json.TokenExists("MassFlowRate"))
            {
                MassFlowRate = StrictOption.Some(json.Get<double>("MassFlowRate"));
            }
            if (json.TokenExists("GOR"))
            {
                GOR = StrictOption.Some(json.Get<double>("GOR"));
            }
            if (json.TokenExists("OGR"))
            {
                OGR = StrictOption.Some(json.Get<double>("OGR"));
            }
            if (json.TokenExists("GLR"))
            {
                GLR = StrictOption.Some(json.Get<double>("GLR"));
            }
            if (json.TokenExists("LGR"))
            {
                LGR = StrictOption.Some(json.Get<double>("LGR"));
            }
            if (json.TokenExists("GWR"))
            {
                GWR = StrictOption.Some(json.Get<double>("GWR"));
            }
            // The JSON key is "WaterCut" and the property is Watercut.
            if (json.TokenExists("WaterCut"))
            {
                Watercut = StrictOption.Some(json.Get<double>("WaterCut"));
            }
            if (json.TokenExists("WGR"))
            {
                WGR = StrictOption.Some(json.Get<double>("WGR"));
            }
            if (json.TokenExists("GasFlowRate"))
            {
                GasFlowRate = StrictOption.Some(json.Get<double>("GasFlowRate"));
            }
            FlowRateType = StrictOption.Some(json.TokenExists("FlowRateType") ? json.Get<String>("FlowRateType") : String.Empty);
            if (json.TokenExists("IsBottomCompletion"))
            {
                IsBottomCompletion = StrictOption.Some(json.Get<bool>("IsBottomCompletion"));
            }
            CompletionName = StrictOption.Some(json.TokenExists("CompletionName") ? json.Get<String>("CompletionName") : String.Empty);


            // The node is read as a flat string-to-string map, and only its "@id" and "@type"
            // entries are used.
            if (json.TokenExists("BoundaryNode"))
            {
                Dictionary<string, string> boundaryNodeDictionary = json.Get<Dictionary<string, string>>("BoundaryNode");
                string boundaryNodeId; string boundaryNodeType;
                // A null map leaves BoundaryNode at None, as does a key with no usable id and
                // type.
                if (boundaryNodeDictionary != null)
                {
                    //We are reading the Id and Type of the BoundaryNode to converting boundaryNodeDictionary to BoundaryNode
                    boundaryNodeDictionary.TryGetValue("@id", out boundaryNodeId);
                    // TryGetValue sets the out variable to null when the entry is missing, and the
                    // IsNullOrEmpty checks below treat that like an empty value.
                    boundaryNodeDictionary.TryGetValue("@type", out boundaryNodeType);
                    // Both parts must be non-empty, so {"@id":"N1","@type":""} leaves BoundaryNode
                    // as None instead of producing a half-filled node.
                    if (!String.IsNullOrEmpty(boundaryNodeId) && !String.IsNullOrEmpty(boundaryNodeType))
                    {
                        BoundaryNode = StrictOption.Some( new BoundaryNodeClient { Id = StrictOption.Some(boundaryNodeId), Type = StrictOption.Some(boundaryNodeType) });
                    }
                }
            }

            // Follows the same rules as BoundaryNode: the operation is built only when both its
            // "@id" and "@type" are non-empty; otherwise Operation stays None.
            if (json.TokenExists("Operation"))
            {
                Dictionary<string, string> operationDictionary = json.Get<Dictionary<string, string>>("Operation");
                string operationId; string operationType;
                if (operationDictionary != null)
                {
                    //We are reading the Id and Type of the Operation to converting operationDictionary to Operation
                    operationDictionary.TryGetValue("@id", out operationId);
                    operationDictionary.TryGetValue("@type", out operationType);
                    if (!String.IsNullOrEmpty(operationId) && !String.IsNullOrEmpty(operationType))
                    {
                        Operation =  StrictOption.Some(new OperationClient { Id = StrictOption.Some(operationId), Type = StrictOption.Some(operationType) });
                    }
                }
            }
        }
        /// <summary>
        /// These initializers set every property to None before any constructor body runs; the JSON
        /// constructor then overwrites only what it finds or defaults.
        /// </summary>
        public IStrictOption<String> Id { get; set; } = StrictOption.None<String>();
        public IStrictOption<String> Type { get; set; } = StrictOption.None<String>();

        public IStrictOption<IOperationClient> Operation { get; set; } = StrictOption.None<IOperationClient>();
        public IStrictOption<IBoundaryNodeClient> BoundaryNode { get; set; } = StrictOption.None<IBoundaryNodeClient>();
        public IStrictOption<bool> UsePQCurve { get; set; } = StrictOption.None<bool>();
        public IStrictOption<String> UseGasRatio { get; set; } = StrictOption.None<String>();
        public IStrictOption<String> UseWaterRatio { get; set; } = StrictOption.None<String>();
        public IStrictOption<bool> IsSurfaceCondition { get; set; } = StrictOption.None<bool>();
        public IStrictOption<double> Temperature { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> Pressure { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> GasFlowRate { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> LiquidFlowRate { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> MassFlowRate { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> GOR { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> OGR { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> GLR { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> LGR { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> Watercut { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> GWR { get; set; } = StrictOption.None<double>();
        public IStrictOption<double> WGR { get; set; } = StrictOption.None<double>();
        public IStrictOption<String> FlowRateType { get; set; } = StrictOption.None<String>();
        public IStrictOption<bool> IsBottomCompletion { get; set; } = StrictOption.None<bool>();
        public IStrictOption<String> CompletionName { get; set; } = StrictOption.None<String>();
        
    }
}
