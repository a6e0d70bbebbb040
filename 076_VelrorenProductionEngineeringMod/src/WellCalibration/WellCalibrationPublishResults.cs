/*
 * Applies stored well calibration results for a named test back onto the model. Publish selects
 * either the normalized or the raw results, then checks that the stored fluid type and the stored
 * list of well and flow line elements match the operation's current model. The element check also
 * fills a shared list of the matched elements that carry flow correlations. That list is read
 * later when the correlation overrides are written and when calibrated values are assigned, so the
 * element check must run first. Any failed check or lookup returns false rather than throwing,
 * except for invalid arguments and a disposed results manager.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    /// <summary>
    /// One instance is tied to one results manager and one operation. Publish stores the chosen
    /// results and transaction in fields that the private helpers read.
    /// </summary>
    public class WellCalibrationPublishResults
    {
        /// <summary>
        /// In order to allow users to import well calibration results
        /// all correlations used in the wellcalibration must be known.
        /// </summary>
        private readonly List<IHeatTransferAndFlowCorrelations> _wellPipelineCorrelations = new List<IHeatTransferAndFlowCorrelations>();

        private readonly IWellCalibrationResultManager _resultsManager;
        private IWellCalibrationResultManager ResultsManager => _resultsManager;

        private readonly WellCalibrationOperation _operation;
        private WellCalibrationOperation Operation => _operation;

        /// <summary>
        /// Set by Publish to either the normalized or the raw results. Every helper except
        /// SetAllWellPipelineCorrelations reads from this field.
        /// </summary>
        private WellCalibrationScalarResults _testResults;
        private WellCalibrationScalarResults TestResults
        {
            get { return _testResults; }
            set { _testResults = value; }
        }

        /// <summary>
        /// Holds the transaction opened in Publish so that it can be committed after both
        /// assignment steps succeed.
        /// </summary>
        private INuTransaction _transaction;

        private INuTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        public WellCalibrationPublishResults(IWellCalibrationResultManager resultsManager, WellCalibrationOperation operation)
        {
            _resultsManager = resultsManager ?? throw new ArgumentNullException(nameof(resultsManager));
            _operation = operation ?? throw new ArgumentNullException(nameof(operation));
        }

        /// <summary>
        /// Returns false when the test has no results or the model does not match them. The outer
        /// transaction is committed only when correlations and parameters have both been applied.
        /// </summary>
        public bool Publish([NotNull] string testName, bool isNormalized = false)
        {
            if (string.IsNullOrEmpty(testName))
            {
                throw new ArgumentException("Test name must not be null or empty.", nameof(testName));
            }

            if (ResultsManager.IsDisposed)
            {
                throw new ObjectDisposedException(nameof(ResultsManager), "The results manager has been disposed.");
            }

            // A missing entry yields null, which is reported as false rather than as an error.
            TestResults = isNormalized ? ResultsManager.GetNormalizedResults(testName) : ResultsManager[testName];

            if (TestResults == null)
            {
                return false;
            }

            // The fluid type is checked before the elements, so a fluid mismatch returns false
            // before the correlation list is touched.
            if (!SinglePhaseFluidTypeMatches())
            {
                return false;
            }

            if (!LiquidAndGasVerticalPipelineElementsMatch())
            {
                return false;
            }

            using (var transaction = Transaction = NuDataManager.NewTransaction())
            {
                // Correlations are always read from the raw results for the test, even when
                // isNormalized selected the normalized set for the parameter values.
                if (!SetAllWellPipelineCorrelations(ResultsManager[testName]))
                {
                    return false;
                }

                if (!AssignCalibratedParameters(isNormalized))
                {
                    return false;
                }

                Transaction.Commit();
            }

            return true;
        }

        /// <summary>
        /// Succeeds only when the stored element ids all resolve and the resolved elements
        /// correspond to the operation's wells and flow lines up to the branch terminator. For
        /// example, three stored ids against those same three model items pass, but three stored
        /// ids against four model items fail.
        /// </summary>
        private bool LiquidAndGasVerticalPipelineElementsMatch()
        {
            WellCalibrationScalarItemResult result =
                TestResults.GetScalarItem(WellCalibrationResultConstants.ApplicationResult);
            if (result == null)
            {
                return false;
            }

            // Empty entries are dropped, so a trailing separator does not produce a blank id.
            string[] guids = result.StringValue.Split(new string[] { WellCalibrationResultConstants.Separator },
                StringSplitOptions.RemoveEmptyEntries);

            List<NamedItem> wellPipelineElements = new List<NamedItem>();
            foreach (string guid in guids)
            {
                DurableId durableId = DurableId.TryParse(guid);
                if (durableId == DurableId.Empty)
                {
                    return false;
                }

                NamedItem item = FacadeAccessor.Resolve<NamedItem>(durableId);
                if (item == null)
                {
                    return false;
                }
                wellPipelineElements.Add(item);
            }

            List<NamedItem> wellAndPipelinesUntilBranchTerminator =
                Operation.GetWellsAndFlowLinesTilBranchTerminator().ToList();

            // Comparing the counts first means that a model with extra elements fails even if
            // every stored id resolves.
            if (wellAndPipelinesUntilBranchTerminator.Count != wellPipelineElements.Count)
            {
                return false;
            }

            foreach (var item in wellAndPipelinesUntilBranchTerminator)
            {
                if (!wellPipelineElements.Contains(item))
                {
                    return false;
                }
            }

            // Only elements that carry flow correlations are collected. Other matched elements
            // count toward the match but receive no overrides.
            _wellPipelineCorrelations.AddRange(wellPipelineElements.OfType<IHeatTransferAndFlowCorrelations>());

            return true;
        }

        private bool SinglePhaseFluidTypeMatches()
        {
            WellCalibrationScalarItemResult fluidTypeScalarItem =
                TestResults.GetScalarItem(WellCalibrationResultConstants.FluidType);

            if (fluidTypeScalarItem == null)
            {
                return false;
            }

            string testFluidType = fluidTypeScalarItem.StringValue;

            // The enum's text form must equal the stored string exactly, because string.Equals
            // here is ordinal and case-sensitive.
            return Operation.Model.FluidType.ToString().Equals(testFluidType);
        }

        /// <summary>
        /// The vertical and horizontal correlations, and the swap angle, are each written
        /// identically onto every collected element in an inner transaction that is committed on
        /// its own.
        /// </summary>
        private bool SetAllWellPipelineCorrelations(WellCalibrationScalarResults wellTestResults)
        {
            (string verticalFlowCorrelationSource, string verticalFlowCorrelationName) =
                GetScalarValueKeyValue(wellTestResults, WellCalibrationResultConstants.VerticalFlowCorrelation);

            (string horizontalFlowCorrelationSource, string horizontalFlowCorrelationName) =
                    GetScalarValueKeyValue(wellTestResults, WellCalibrationResultConstants.HorizontalFlowCorrelation);

            WellCalibrationScalarItemResult swapAngleResult =
                            wellTestResults.GetScalarItem(WellCalibrationResultConstants.SwapAngle);

            double swapAngle = swapAngleResult.DoubleValue;

            using (var transaction = NuDataManager.NewTransaction())
            {
                //Ensure that the master bool options disabling the catalog is turned off.
                transaction.Lock(Operation.Model);
                // Both model-level override options are switched off so that the per-element
                // overrides set below are the ones that apply.
                Operation.Model.SetBoolOption(BoolOptionNames.Model.OverrideFlowCorrelationOption, false);
                Operation.Model.SetBoolOption(BoolOptionNames.Model.OverrideFromCatalogOption, false);

                foreach (var item in _wellPipelineCorrelations)
                {
                    transaction.Lock(new object[] {
                        item.OverrideCorrelation,
                        item.OverrideCorrelation.VerticalFlowCorrelation,
                        item.OverrideCorrelation.HorizontalFlowCorrelation
                    });
                    //Set the override flags on and the correlations as read from the file.
                    item.OverrideCorrelation.IsActive = true;
                    item.OverrideCorrelation.SwapAngle = swapAngle;
                    item.OverrideCorrelation.VerticalFlowCorrelation.CorrelationSource = verticalFlowCorrelationSource;
                    item.OverrideCorrelation.VerticalFlowCorrelation.Correlation = verticalFlowCorrelationName;
                    item.OverrideCorrelation.HorizontalFlowCorrelation.CorrelationSource = horizontalFlowCorrelationSource;
                    item.OverrideCorrelation.HorizontalFlowCorrelation.Correlation = horizontalFlowCorrelationName;
                }
                transaction.Commit();
            }

            return true;
        }

        /// <summary>
        /// The tuple is ordered as (DictionaryKey, StringValue). Callers unpack it as (source,
        /// name).
        /// </summary>
        private (string, string) GetScalarValueKeyValue(WellCalibrationScalarResults wellTestResults, string name)
        {
            WellCalibrationScalarItemResult scalarItem = wellTestResults.GetScalarItem(name);

            string scalarValue = scalarItem.StringValue;
            string scalarKey = scalarItem.DictionaryKey;

            return (scalarKey, scalarValue);
        }

        /// <summary>
        /// For each stored parameter key, this takes the optimized or normalized value, finds the
        /// matching calibration property and its target element, and assigns the value. It stops
        /// with false at the first item it cannot map.
        /// </summary>
        private bool AssignCalibratedParameters(bool normalized)
        {
            IEnumerable<WellCalibrationParameterProperty> wellCalibrationParameters = Operation.WellCalibrationParameterProvider.AllCalibrationParameters().ToList();
            string compareString =
                normalized ? WellCalibrationResultConstants.Normalized : WellCalibrationResultConstants.Optimized;
            IEnumerable<string> availableParameters = TestResults.GetAvailableParameterKeys();

            foreach (string availableParameter in availableParameters)
            {
                WellCalibrationScalarItemResult item =
                    TestResults[availableParameter, compareString];

                if (item == null)
                {
                    return false;
                }

                var keyElements = item.DictionaryKey.Split(
                    new string[] { WellCalibrationResultConstants.Separator },
                    StringSplitOptions.RemoveEmptyEntries);

                // Keys with fewer than two separated parts are skipped without failing, so no
                // value is assigned for them.
                if (keyElements.Length >= 2)
                {
                    // The first provider parameter whose NameWithoutSurface is a suffix of the
                    // available key wins, so provider order decides between overlapping names.
                    var parameterProperty =
                        wellCalibrationParameters.FirstOrDefault(p =>
                            availableParameter.EndsWith(p.WellCalibrationPropertyKey.NameWithoutSurface));

                    if (parameterProperty == null)
                    {
                        return false;
                    }

                    // The second part of the stored key names the well or element that receives
                    // the value.
                    var wellOrElGuid = keyElements[1];
                    var assignmentParameter = parameterProperty.PropertyKey;

                    try
                    {
                        NamedItem wellOrEl;
                        DurableId durableId = DurableId.TryParse(wellOrElGuid);

                        if (durableId == null || durableId.Equals(DurableId.Empty))
                        {
                            //To be backwards compatible with early versions a match of the empty durable guid specified when artificial lift calibration was added
                            //i.e. assignments that cannot be regarded as absolute will be applied to the entire well.
                            wellOrEl = Operation.WellHead;
                        }
                        else
                        {
                            wellOrEl = FacadeAccessor.Resolve<NamedItem>(durableId);
                        }

                        if (wellOrEl == null)
                        {
                            return false;
                        }

                        // The collected correlation elements are passed along so that the assigner
                        // can apply values that depend on flow correlations.
                        IWellCalibrationAssignValueFromResult assigner =
                            WellCalibrationAssignValueFromResult.NewInstance(assignmentParameter, wellOrEl,
                                _wellPipelineCorrelations);
                        if (assigner == null)
                        {
                            return false;
                        }

                        assigner.Assign(item.DoubleValue, assignmentParameter);
                    }
                    catch (Exception e)
                    {
                        // Any exception during parsing, lookup or assignment is logged and
                        // reported as false. Assignments made earlier in the loop are left in the
                        // uncommitted outer transaction.
                        NuLogger.Error(Properties.StandardDomainStrings.WellCalibrationError_badValueParse, e);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
