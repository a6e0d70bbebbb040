/*
 * Builds the system analysis result for a model calibration task and gives its profiles readable
 * tooltips. The constructor passes its arguments to SystemAnalysisResult with
 * ESPSubOperationType.None. It also resolves the ModelCalibrationOperation whose durable id is the
 * task's configuration reference. UpdateToolTip sends profile names without a "-VFC-" or "-HFC-"
 * marker to the base class. For marked names it pulls the vertical and/or horizontal engine
 * correlation name out of the profile name and swaps each one for the display name from the
 * operation's dictionary for that flow type.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
    public class ModelCalibrationResult : SystemAnalysisResult
    {
        private readonly ModelCalibrationOperation _modelCalibrationOperation;

        public ModelCalibrationResult(TaskExecution task, IResultService resultService, IOutputVariableCatalogService outputVariableCatalogService, int maxStreams, DefaultProfilePlot profilePlot) : base(task, resultService, outputVariableCatalogService, maxStreams, profilePlot,ESPSubOperationType.None)
        {
            // Resolved once here and then used by every tooltip call; the operation's dictionaries
            // are queried again on each call.
            _modelCalibrationOperation = FacadeAccessor.Resolve<ModelCalibrationOperation>(new DurableId(task.ConfigurationReference));
        }

        protected override string UpdateToolTip(string profileName)
        {

            // A name with neither marker gets the base tooltip. A name with either marker skips
            // the base tooltip entirely, so its tooltip is built only from the name itself.
            if (!profileName.Contains("-VFC-") && !profileName.Contains("-HFC-"))
                return base.UpdateToolTip(profileName);

            string profileTip = profileName;

            if (profileTip.Contains("-VFC-"))
            {
                var verticalFlowName =  ModelCalibrationCaseNameParser.GetVerticalFlowName(profileName);
                Dictionary<string,string> engineToDisplayDictionary = _modelCalibrationOperation.GetEngineNameToDisplayNameDictionary(FlowCorrelationEntryPointType.VerticalFlow);
                // An unknown engine name returns the tooltip rewritten so far. At this point that
                // is the raw profile name, and the horizontal part is then never processed either.
                if (!engineToDisplayDictionary.ContainsKey(verticalFlowName))
                    return profileTip;

                string verticalCorrelationDisplayName = engineToDisplayDictionary[verticalFlowName];
                // string.Replace changes every occurrence of the engine name in the tooltip, not
                // only the one inside the vertical segment.
                profileTip = profileTip.Replace(verticalFlowName, verticalCorrelationDisplayName);
            }

            if (profileTip.Contains("-HFC-"))
            {
                // Parsing uses the original profileName rather than profileTip, so the vertical
                // replacement above cannot change which horizontal name is found.
                var horizontalFlowName = ModelCalibrationCaseNameParser.GetHorizontalFlowName(profileName);
                Dictionary<string, string> engineToDisplayDictionary = _modelCalibrationOperation.GetEngineNameToDisplayNameDictionary(FlowCorrelationEntryPointType.HorizontalFlow);
                // On a miss here the vertical replacement already made is kept and only the
                // horizontal name stays in engine form.
                if (!engineToDisplayDictionary.ContainsKey(horizontalFlowName))
                    return profileTip;

                string horizontalCorrelationDisplayName = engineToDisplayDictionary[horizontalFlowName];
                profileTip = profileTip.Replace(horizontalFlowName, horizontalCorrelationDisplayName);
            }

            return profileTip;
        }
    }
}
