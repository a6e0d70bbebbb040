/*
 * Collects the inputs of a simulation run and turns them into a JSON body. Callers fill it through
 * the Set methods: output variables and boundary pairs are appended to internal collections, the
 * sensitivity list is replaced, and parallelism, the dup string and the output flags are stored.
 * Reading RequestContent calls the private Encoded properties, which turn each item into plain
 * dictionaries, and adds only the keys that have values. The same object can be read more than
 * once, and each read reflects every Set call made before it.
 */
using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Velroren.Production.Common.Radix;
using System.Linq;
using JetBrains.Annotations;

// ReSharper disable CheckNamespace

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{
	internal class SimulationRequest : ISimulationRequest
    {
        /// <summary>
        /// numCores becomes the Parallelism value. Passing int.MaxValue, unless SetParallelism
        /// changes it later, leaves the Parallelism key out of the body.
        /// </summary>
        public SimulationRequest(int numCores) 
        {
            _parallelism = numCores;
        }

        public Type Type => typeof (ISimulationRequest);

        public HttpContent RequestContent
        {
            get 
            {
                // EncodedVariables and EncodedBoundaryConditions always return a sequence, so
                // Variables and BoundaryConditions are always sent, possibly as empty arrays.
                // SensitivityPairs is null, and so left out, until SetSensitivityVariables is
                // called.
                var variables = EncodedVariables    ;
                var boundaries = EncodedBoundaryConditions;
                var sensitivityPairs = EncodedSensitivityPairs;
                var parallelism = Parallelism;
                
                var content = new Dictionary<string, object>();
                if (variables != null)
                {
                    content.Add("Variables", variables);
                }
                if (boundaries != null)
                {
                    content.Add("BoundaryConditions", boundaries);
                }
                if (sensitivityPairs != null)
                {
                    content.Add("SensitivityPairs", sensitivityPairs);
                }
                // int.MaxValue marks parallelism as unset; any other value, such as 4, is sent as
                // "Parallelism": 4.
                if (parallelism != int.MaxValue)
                {
                    content.Add("Parallelism", parallelism);
                }
                // DupString is sent only when it is neither null nor empty. The two output flags
                // are sent only when true, so false is never written and the key is simply absent.
                if (!string.IsNullOrEmpty(_dupString))
                {
                    content.Add("DupString", _dupString);
                }
                if (GenerateOutput)
                {
                    content.Add("GenerateOutputFile", true);
                }
                if (GenerateDynamicResults)
                {
                    content.Add("GenerateDynamicResults", true);
                }

                var jsonString = JsonConvert.SerializeObject(content);
                var httpContent = new StringContent(
                    jsonString);
                // Replaces the StringContent default of text/plain, so the body is labelled
                // application/json.
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                return httpContent;
            }
        }

        private int Parallelism => _parallelism;

        private bool GenerateOutput { get; set; }
        private bool GenerateDynamicResults { get; set; }

	    private IEnumerable<object> EncodedVariables
	    {
	        get
	        {
                return _outputVariables.Select(outputVariable => new Dictionary<string, object>
                {
                    { "@id", outputVariable.Id }
                }).Cast<object>();
	        }
	    }

	    private IEnumerable<object> EncodedSensitivityPairs
	    {
	        get
	        {
	            if (_sensitivityVariables == null)
	            {
	                return null;
	            }

                var result = new List<Dictionary<string, object>>();
                foreach (var sensitivityVariable in _sensitivityVariables)
                {
                    var sensitivityDictionary = new Dictionary<string, object>();
                    // The type is copied as given; when the option is empty the @type key is
                    // absent.
                    if (sensitivityVariable.Type.IsSome)
                    {
                        sensitivityDictionary["@type"] = sensitivityVariable.Type.Value;
                    }
                    if (sensitivityVariable.Variable.IsSome)
                    {
                        string variableId;
                        string variableType;
                        // The reference is rebuilt from the @id and @type entries of the
                        // variable's map. A missing entry leaves that value null in the output.
                        sensitivityVariable.Variable.Value.TryGetValue("@id", out variableId);
                        sensitivityVariable.Variable.Value.TryGetValue("@type", out variableType);
                        sensitivityDictionary["Variable"] = new Dictionary<string, string>()
                        {
                            { "@type",  variableType },
                            { "@id",  variableId}
                        };
                    }
                    if (sensitivityVariable.Values.IsSome)
                    {
                        sensitivityDictionary["Values"] = sensitivityVariable.Values.Value;
                    }
                    result.Add(sensitivityDictionary);
                }
                return result;
	        }
	    }
	    
	    /// <summary>
	    /// Each boundary pair becomes one dictionary, in list order, with one key per optional
	    /// field that holds a value. A pair with no values still adds an empty object, so the
	    /// output has as many entries as SetBoundaryConditions received.
	    /// </summary>
	    private IEnumerable<object> EncodedBoundaryConditions
	    {
	        get
	        {
	            var boundaryPairsDictionary = new List<Dictionary<string, object>>();
	            foreach (var val in _boundaryPairs)
	            {
	                var boundaryDictionary = new Dictionary<string, object>();
	                if (val.Id.IsSome)
	                {
	                    boundaryDictionary["@id"] = val.Id.Value;
	                }
                    if (val.Type.IsSome)
                    {
                        boundaryDictionary["@type"] = val.Type.Value;
                    }
                    if (val.UsePQCurve.IsSome)
	                {
                        boundaryDictionary["UsePQCurve"] = val.UsePQCurve.Value;
	                }
                    if (val.UseGasRatio.IsSome)
	                {
                        boundaryDictionary["UseGasRatio"] = val.UseGasRatio.Value;
	                }
                    if (val.UseWaterRatio.IsSome)
	                {
                        boundaryDictionary["UseWaterRatio"] = val.UseWaterRatio.Value;
	                }
                    if (val.IsSurfaceCondition.IsSome)
	                {
                        boundaryDictionary["IsSurfaceCondition"] = val.IsSurfaceCondition.Value;
	                }
                    if (val.Temperature.IsSome)
	                {
                        boundaryDictionary["Temperature"] = val.Temperature.Value;
	                }
                    if (val.Pressure.IsSome)
	                {
                        boundaryDictionary["Pressure"] = val.Pressure.Value;
	                }
                    if (val.LiquidFlowRate.IsSome)
	                {
                        boundaryDictionary["LiquidFlowRate"] = val.LiquidFlowRate.Value;
	                }
                    if (val.MassFlowRate.IsSome)
	                {
                        boundaryDictionary["MassFlowRate"] = val.MassFlowRate.Value;
	                }
                    if (val.GasFlowRate.IsSome)
	                {
                        boundaryDictionary["GasFlowRate"] = val.GasFlowRate.Value;
	                }
                    if (val.GOR.IsSome)
	                {
                        boundaryDictionary["GOR"] = val.GOR.Value;
	                }
                    if (val.OGR.IsSome)
	                {
                        boundaryDictionary["OGR"] = val.OGR.Value;
	                }
                    if (val.LGR.IsSome)
	                {
                        boundaryDictionary["LGR"] = val.LGR.Value;
	                }
                    if (val.Watercut.IsSome)
	                {
                        boundaryDictionary["Watercut"] = val.Watercut.Value;
	                }
                    if (val.WGR.IsSome)
	                {
                        boundaryDictionary["WGR"] = val.WGR.Value;
	                }
                    if (val.FlowRateType.IsSome)
	                {
                        boundaryDictionary["FlowRateType"] = val.FlowRateType.Value;
	                }
                    if (val.IsBottomCompletion.IsSome)
	                {
                        boundaryDictionary["IsBottomCompletion"] = val.IsBottomCompletion.Value;
	                }
                    if (val.CompletionName.IsSome)
	                {
                        boundaryDictionary["CompletionName"] = val.CompletionName.Value;
	                }
                    // BoundaryNode is written as an @id and @type reference only when both parts
                    // are present. If either is missing, the whole key is dropped rather than sent
                    // half filled; Operation below follows the same rule.
                    if (val.BoundaryNode.IsSome)
	                {
	                    var nodeIdOption = val.BoundaryNode.Value.Id;
	                    var nodeTypeOption = val.BoundaryNode.Value.Type;
	                    if (nodeIdOption.IsSome && nodeTypeOption.IsSome)
	                    {
                            boundaryDictionary["BoundaryNode"] = new Dictionary<string, string>
	                        {
	                            {"@id", val.BoundaryNode.Value.Id.Value},
	                            {"@type", val.BoundaryNode.Value.Type.Value}
	                        };
	                    }
	                }
                    if (val.Operation.IsSome)
	                {
	                    var opIdOption = val.Operation.Value.Id;
	                    var opTypeOption = val.Operation.Value.Type;
	                    if (opIdOption.IsSome && opTypeOption.IsSome)
	                    {
                            boundaryDictionary["Operation"] = new Dictionary<string, string>
	                        {
	                            {"@id", val.Operation.Value.Id.Value},
	                            {"@type", val.Operation.Value.Type.Value}
	                        };
	                    }
	                }

	                boundaryPairsDictionary.Add(boundaryDictionary);
	            }
	            return boundaryPairsDictionary;
	        }
	    }

        /// <summary>
        /// Adds to a HashSet, so repeated calls accumulate and a variable already present, by its
        /// equality, is sent once. A null sequence throws when enumerated.
        /// </summary>
        public void SetOutputVariables(IEnumerable<IVariableInfo> outputVariables)
        {
            foreach (var outputVariable in outputVariables)
            {
                _outputVariables.Add(outputVariable);
            }
        }

        /// <summary>
        /// Appends in order. Repeated calls accumulate and duplicates are kept.
        /// </summary>
        public void SetBoundaryConditions(IEnumerable<IBoundaryPair> boundaryPairs)
        {
            foreach (var boundaryPair in boundaryPairs)
            {
                _boundaryPairs.Add(boundaryPair);
            }
        }

        /// <summary>
        /// Replaces any earlier sensitivity list rather than adding to it. Even an empty sequence
        /// makes the body carry an empty SensitivityPairs array.
        /// </summary>
        public void SetSensitivityVariables(IEnumerable<ISensitivity> sensitivityVariables)
        {
            _sensitivityVariables = new List<ISensitivity>();
            foreach (var sensVar in sensitivityVariables)
            {
                _sensitivityVariables.Add(sensVar);
            }
        }

        public void SetParallelism(int parallelism)
        {
            _parallelism = parallelism;
        }

        public void SetDupString(string dupString)
        {
            _dupString = dupString;
        }

        public void SetGenerateOutput(bool generateOutput)
        {
            GenerateOutput = generateOutput;
        }

        public void SetGenerateDynamicResults(bool generateDynamic)
        {
            GenerateDynamicResults = generateDynamic;
        }

	    readonly HashSet<IVariableInfo> _outputVariables = new HashSet<IVariableInfo>();
	    readonly ICollection<IBoundaryPair> _boundaryPairs = new List<IBoundaryPair>();

	    /// <summary>
	    /// Stays null until SetSensitivityVariables runs; EncodedSensitivityPairs uses that null to
	    /// leave the key out.
	    /// </summary>
	    private ICollection<ISensitivity> _sensitivityVariables;
	    /// <summary>
	    /// Starts as numCores from the constructor and is replaced by SetParallelism; int.MaxValue
	    /// means unset.
	    /// </summary>
	    private int _parallelism;
	    private string _dupString;
	}
}
