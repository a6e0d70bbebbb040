/*
 * Turns one simulation result's JSON into a typed result: the variable it reports, the entity and
 * case it belongs to, its raw values and the name of the node that produced it. The constructor
 * only checks and stores the service, JSON and status, and nothing is parsed until Initialize
 * runs. Initialize first classifies the variable id by prefix to decide how the VariableInfo is
 * obtained. It then builds web API links for the involved entity and case through the service's
 * type store. Problems with those links are reported on the status object, and the affected link
 * becomes None.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Resources.Variables;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
	public class Result : IResult
    {
        /// <summary>
        /// Reference to the pipesim web service so that we can hang onto a reference to the cases.
        /// </summary>
        protected readonly IPipesimWebService _pipesimWebService;

        /// <summary>
        /// Reference to the underlying Json resource.
        /// </summary>
        protected readonly IJsonMapFacade _json;

        /// <summary>
        /// Reference to the status object.
        /// </summary>
        protected readonly IStatus _status;

        /// <summary>
        /// A result can be a sensitivity result.
        /// </summary>
        private bool _isSensitivityResult;

        /// <summary>
        /// A result can be a custom variable result.
        /// </summary>
        private bool _isCustomVariableResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="Result"/> class.
        /// </summary>
        /// <param name="pipesimWebService">Pipesim web service</param>
        /// <param name="json">Json that represents one result.</param>
        /// <param name="status">Status object.</param>
        public Result(IPipesimWebService pipesimWebService, IJsonMapFacade json, IStatus status)
        {
            Preconditions.ArgumentNotNull(pipesimWebService, "pipesimWebService");
            Preconditions.ArgumentNotNull(json, "json");
            Preconditions.ArgumentNotNull(status, "status");

            _pipesimWebService = pipesimWebService;
            _json = json;
            _status = status;
        }

        /// <summary>
        /// Call this after construction. It fills Variable, InvolvedEntity, Case, ResultValues and
        /// NodeName in that order, and it is virtual, so a derived class can override it.
        /// </summary>
        public virtual void Initialize()
        {
            var variableId = string.Empty;
            var type = string.Empty;

            // When there is no Variable token both values stay empty, so the id matches no prefix
            // below and falls through to a lookup by the empty id.
            GetVariableIdAndType(out variableId, out type);

            // The flags are plain prefix tests on the id. For example, "SensitivityVariables/x"
            // sets only the sensitivity flag, and "CalculatedVariables/x" sets only the custom
            // flag.
            _isSensitivityResult = variableId.StartsWith("SensitivityVariables");
            _isCustomVariableResult = variableId.StartsWith("CalculatedVariables");
            var dynamicVariable = variableId.StartsWith("Dynamic");

            // Sensitivity, calculated and "WellCurvePerformancePwi" ids get a VariableInfo built
            // from the id alone. A "WellCurvePerformancePwi" id takes this path while leaving both
            // flags false.
            if (_isCustomVariableResult || _isSensitivityResult || variableId.StartsWith("WellCurvePerformancePwi"))
            {
                SetVariableFromCustomOrSensitivity(variableId);
            }
            else if (dynamicVariable)
            {
                SetDynamicVariable();
            }
            else
            {
                // Any other id is looked up in the variables response from the service. When that
                // response is None, an error is signalled and Variable is not assigned.
                var response = _pipesimWebService.Variables(_status);

                if (response.IsSome)
                {
                    var variablesResponse = response.Value;
                    Variable = variablesResponse.GetVariableById(variableId);
                }
                else
                {
                    _status.SignalError("Variables not found");
                }
            }

            InvolvedEntity = GetInvolvedEntity();
            Case = GetCaseEntity();
            ResultValues = LoadResultValues();
            NodeName = GetNodeName();
        }

        private void SetVariableFromCustomOrSensitivity(string id)
        {
            Variable = StrictOption.Some<IVariableInfo>(new VariableInfo(id));
        }

        private IStrictOption<IWebApiLink> GetCaseEntity()
        {
            if (!_json.TokenExists("Case"))
            {
                return StrictOption.None<IWebApiLink>();
            }

            var casejson = _json.Get("Case");

            if (casejson == null)
            {
                _status.SignalWarning("Case not found");
                return StrictOption.None<IWebApiLink>();
            }

            var id = casejson.Get<string>("@id");

            if (string.IsNullOrEmpty(id))
            {
                _status.SignalError("id not found");
                return StrictOption.None<IWebApiLink>();
            }

            var type = casejson.Get<string>("@type");

            if (string.IsNullOrEmpty(type))
            {
                _status.SignalError("type not found");
                return StrictOption.None<IWebApiLink>();
            }

            // Type names in the "stingray:" form are rewritten to the "metadata#" form before the
            // type store lookup, so "stingray:Case" becomes "metadata#Case". Replace changes every
            // occurrence, not only a leading one.
            type = type.Replace("stingray:", "metadata#");

            var typeUri = new Uri(type, UriKind.Relative);
            var webApiType = _pipesimWebService.Metadata.TypeStore.GetWebApiType(typeUri);

            return StrictOption.Some<WebApiLink>(new WebApiLink(_pipesimWebService, new Uri(id, UriKind.Relative), webApiType));
        }

        /// <summary>
        /// Unlike the case, the involved entity is required: every missing piece, including the
        /// token itself, is signalled as an error and returns None.
        /// </summary>
        private IStrictOption<IWebApiLink> GetInvolvedEntity()
        {
            if (!_json.TokenExists("InvolvedEntity"))
            {
                _status.SignalError("InvolvedEntity not found");
                return StrictOption.None<IWebApiLink>();
            }

            var involvedEntityJson = _json.Get("InvolvedEntity");

            if (involvedEntityJson == null)
            { 
                _status.SignalError("InvolvedEntity not found");
                return StrictOption.None<IWebApiLink>();
            }

            var id = involvedEntityJson.Get<string>("@id");

            if (string.IsNullOrEmpty(id))
            {
                _status.SignalError("id not found");
                return StrictOption.None<IWebApiLink>();
            }

            var type = involvedEntityJson.Get<string>("@type");

            if (string.IsNullOrEmpty(type))
            {
                _status.SignalError("type not found");
                return StrictOption.None<IWebApiLink>();
            }

            type = type.Replace("stingray:", "metadata#"); 

            var typeUri = new Uri(type, UriKind.Relative);
            var webApiType = _pipesimWebService.Metadata.TypeStore.GetWebApiType(typeUri);

            return StrictOption.Some<WebApiLink>(new WebApiLink(_pipesimWebService, new Uri(id, UriKind.Relative), webApiType));
        }

        public IStrictOption<IVariableInfo> Variable { get; set; }

        public IStrictOption<IWebApiLink> InvolvedEntity { get; set; }

        public IStrictOption<IWebApiLink> Case { get; set; }

        /// <summary>
        /// Get Variable's Id and Type
        /// </summary>
        private void GetVariableIdAndType(out string variableId, out string type)
        {
            // Both outputs start empty, so callers get empty strings when the token, its value or
            // either field is absent.
            variableId = string.Empty;
            type = string.Empty;

            if (_json.TokenExists("Variable"))
            {
                var variablejson = _json.Get("Variable");

                if (variablejson != null)
                {
                    if (variablejson.TokenExists("@id"))
                    {
                        variableId = variablejson.Get<string>("@id");
                    }

                    if (variablejson.TokenExists("@type"))
                    {
                        type = variablejson.Get<string>("@type");
                    }
                }
            }
        }

        /// <summary>
        /// Dynamic variables give us all the info we need to construct the name so no
        /// need to consult model, as it will be much more efficient to provide it here.
        /// </summary>
        private void SetDynamicVariable()
        {
            // A null Variable value returns early without assigning Variable.
            var variableJson = _json.Get("Variable");

            if (variableJson == null)
            {
                return;
            }

            string variableId;
            string type;

            GetVariableIdAndType(out variableId, out type);

            // The VariableInfo reads its details from the Variable JSON itself, using the service
            // passed alongside it.
            var variable = new VariableInfo(variableJson, _pipesimWebService);
            Variable = StrictOption.Some<IVariableInfo>(variable);
        }

        /// <summary>
        /// Gets the value for the NodeName field if it is present.
        /// </summary>
        private string GetNodeName()
        {
            // NodeName is a plain string, so absence is marked by null rather than None.
            if (!_json.TokenExists("NodeName"))
            {
                return null;
            }

            return _json.Get<string>("NodeName");
        }

        /// <summary>
        /// Return Result Values Formatted with units if any
        /// </summary>
        private IStrictOption<IEnumerable<object>> LoadResultValues()
        {
            // Values are taken as untyped objects straight from the JSON. A missing token gives
            // None, with nothing signalled.
            if (_json.TokenExists("ResultValues"))
            {
                return StrictOption.Some<IEnumerable<object>>(_json.Get<IEnumerable<object>>("ResultValues"));
            }

            return StrictOption.None<IEnumerable<object>>();
        }

        public IStrictOption<IEnumerable<object>> ResultValues { get; set; }

        /// <summary>
        /// Both flags are set only by Initialize and are false before it runs.
        /// </summary>
        public bool IsSensitivityResult
        {
            get { return _isSensitivityResult; }
        }

        public bool IsCustomVariableResult
        {
            get { return _isCustomVariableResult; }
        }

        /// <summary>
        /// Gets or sets which named object yielded this result.
        /// </summary>
        public string NodeName { get; set; }
    }
}
