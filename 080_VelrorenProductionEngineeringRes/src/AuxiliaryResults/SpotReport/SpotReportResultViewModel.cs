/*
 * Presents one spot report for a single profile index as a list of labelled values, with a display
 * name made of the report object's name and the case name. The report type picks which engine
 * codes are listed. Each code is normalised, looked up in the variable map, read from the result
 * profile at _profileIndex, and for two codes turned into flow-regime text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
    internal class SpotReportResultViewModel : AuxilaryViewModel
    {
        protected SpotReportObject _reportObject;
        protected PlotParser _parser;
        protected SpotReportType _spotReportType;
        protected int _profileIndex;

        public SpotReportResultViewModel(ResultProfile resultProfile, IAuxiliaryReportObject reportObject, PlotParser parser, int profileIndex, SpotReportType type) :
            base(resultProfile, reportObject)
        {
            // The report object must be a SpotReportObject, because its Name is read below.
            _reportObject = reportObject as SpotReportObject;

            _parser = parser;
            Properties = new List<SpotReportVariableViewModel>();
            _profileIndex = profileIndex;
            _spotReportType = type;

            // For SpotReportPump the list stays empty here. CreateProperties and AddProperty are
            // protected, so they can be called afterwards.
            if (type != SpotReportType.SpotReportPump)
            {
                CreateProperties();
            }


            var name = new StringBuilder();
            name.Append(_reportObject.Name);
            name.Append(System.Environment.NewLine);
            name.Append("Case: " + resultProfile.Name);
            Name = name.ToString();
        }

        /// <summary>
        /// Unlike AddProperty, this does not normalise the code or check the map first, and it
        /// ignores the success flag from TryGetValueAt.
        /// </summary>
        protected double GetDoubleValue(string engineCode)
        {
            var variable = SpotReportResultHelper.EngineCodeToVariableMap[engineCode];
            double value;
            resultProfile.TryGetValueAt(variable.VariableKey, _profileIndex, out value);
            return value;
        }

        public string Name
        {
            get; private set;
        }

        public List<SpotReportVariableViewModel> Properties
        {
            get; private set;
        }

        protected void CreateProperties()
        {
            // A report type with no code list gives an empty Properties list.
            if (!SpotReportResultHelper.SpotReportVariableCodes.ContainsKey(_spotReportType))
            {
                return;
            }

            var variableList = SpotReportResultHelper.SpotReportVariableCodes[_spotReportType];
            foreach (var variable in variableList)
            {
                AddProperty(variable);
            }
        }

        protected SpotReportVariableViewModel AddProperty(string engineCode)
        {
            var property = new SpotReportVariableViewModel();
            // Normalising makes lookups ignore spaces and case, so "m 24" becomes "M24".
            engineCode = engineCode.Replace(" ", "").ToUpper();
           
            // An unknown code still returns a registered property, but it is not added to
            // Properties and has no label or value.
            if (!SpotReportResultHelper.EngineCodeToVariableMap.ContainsKey(engineCode))
            {
                return RegisterContent(property);
            }

            var variable = SpotReportResultHelper.EngineCodeToVariableMap[engineCode];


            double value = resultProfile.GetValueAt(variable.VariableKey, _profileIndex);
            // F8 and M24 values are truncated to int, so 3.0 becomes 3, and converted to regime
            // text. Every other code keeps its double value.
            switch (engineCode.ToUpper())
            {
                case "F8":
                    int intValue = (int)value;
                    property.Value = intValue.ConvertFlowRegimeNumberGLToString();
                    break;
                case "M24":
                    int intValue1 = (int)value;
                    property.Value = intValue1.ConvertFlowRegimeNumberOWToString();
                    break;
                default:
                    property.Value = value;
                    break;
            }

            // The label comes from resource strings keyed by the variable key, not from the engine
            // code.
            property.Label = CoreResourceStrings.ResourceManager.GetString(variable.VariableKey);
                
            property.Measurement = variable.Measurement;
            Properties.Add(RegisterContent(property));
            return property;
        }
    }
}
