/*
 * Adds warnings when an operation uses the Tpa corrosion model with a flow correlation that is not
 * three-phase only. ValidateTpaAndFlowCorrelation is the entry point: for operations that support
 * corrosion, it lets ValidateTpaForOperation produce key and issue pairs and adds them to the
 * shared dictionary. If the model option UseDefaultTransferOptions is set, only the model's
 * default correlation is checked. Otherwise each well and flowline the operation returns is
 * checked. TpaValidationIssueKeyProvider turns a path of display names into a warning keyed by the
 * last path element. ModelHeatTransferAndFlowCorrelations exposes the model's default correlation
 * and heat-transfer options as if they belonged to an entity.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public static class OperationTpaValidator
    {
        /// <summary>
        /// For these operation types the entity name is left out of the path, and checking stops at
        /// the first failing entity.
        /// </summary>
        private static readonly HashSet<Type> NonFirmEntityTypes =
            new HashSet<Type>
            {
                typeof(NetworkSimOperation),
                typeof(WellOptimizerOperation)
            };
        private static readonly IEnumerable<string> DefaultCorrelationPath =
            new[]
            {
                CoreResourceStrings.Validation_SimulationSettings,
                CoreResourceStrings.Validation_SimulationSettings_DefaultFlowCorrelation
            };

        private static readonly IEnumerable<string> FlowCorrelationPath =
            new[]
            {
                CoreResourceStrings.Validation_SimulationSettings,
                CoreResourceStrings.Validation_SimulationSettings_FlowCorrelation
            };

        /// <summary>
        /// Every correlation and heat-transfer getter returns the model defaults, so an instance
        /// stands for the model itself in the entity loop.
        /// </summary>
        private class ModelHeatTransferAndFlowCorrelations : IHeatTransferAndFlowCorrelations
        {
            private Model _model;

            public bool UseDefaultHeatTransfer { get; set; }

            public HeatTransferOptions OverrideTransferOptions
            {
                get { return _model.DefaultHeatTransferOptions; }
                set { }
            }

            public HeatTransferOptions DefaultHeatTransferOptions
            {
                get { return _model.DefaultHeatTransferOptions; }
            }

            public HeatTransferOptions ActiveHeatTransferOptions
            {
                get { return _model.DefaultHeatTransferOptions; }
            }

            public bool UseDefaultCorrelation { get; set; }

            public FlowCorrelation OverrideCorrelation
            {
                get { return _model.DefaultFlowCorrelation; }
                set { }
            }

            public FlowCorrelation DefaultFlowCorrelation
            {
                get { return _model.DefaultFlowCorrelation; }
            }

            public string TypeNameForValidation
            {
                get { return ""; }
            }

            public bool ShouldCheckForTpaValidation
            {
                get { return true; }
            }

            public string Name
            {
                get { return ""; }
                set { }
            }

            public ModelHeatTransferAndFlowCorrelations(Model model)
            {
                _model = model;
            }
        }

        private class TpaValidationIssueKeyProvider
        {
            private readonly Operation _operation;

            public TpaValidationIssueKeyProvider(Operation op)
            {
                _operation = op;
            }

            /// <summary>
            /// The last path element is used as the key's property. Entities whose paths end the
            /// same way therefore share a key, and only the first one is kept by TryAdd.
            /// </summary>
            public KeyValuePair<ValidationIssueKey, ValidationIssue> GetIssue(IEnumerable<string> pathElements)
            {
                var propName = pathElements.Last();
                var issue = CreateTpaValidationIssue(propName, pathElements);
                var key = GetKey(propName);
                return new KeyValuePair<ValidationIssueKey, ValidationIssue>(key, issue);
            }

            private ValidationIssueKey GetKey(string propName)
            {
                var key = new ValidationIssueKey(_operation, _operation, propName);
                // The TpaValidation key type keeps these keys apart from ordinary keys that have
                // the same operation and property.
                key.IssueKeyType = ValidationIssueKey.IssueKeyTypes.TpaValidation;
                return key;
            }

            private ValidationIssue CreateTpaValidationIssue(string propName, IEnumerable<string> pathElements)
            {
                var message = string.Format("{0}{1}", string.Empty,
                    CoreResourceStrings.Validation_Tpa_ThreePhase_Required_Message);
                var issue = new ValidationIssue(OperationTpaValidator.ToString(pathElements),
                    _operation, propName, _operation, null, ValidationMessageType.Others, message);
                // These issues are raised as warnings. RedirectTo points the issue at the
                // operation's model, where the correlation is set.
                issue.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
                issue.RedirectTo = _operation.Model;

                issue.ExtraInfo = ValidationIssueKey.IssueKeyTypes.TpaValidation;
                return issue;
            }
        }

        private static IHeatTransferAndFlowCorrelations _modelHeatAndCorrelationItem;
        public static IHeatTransferAndFlowCorrelations ModelHeatAndCorrelationItem
        {
            get
            {
                // The instance is created on first access from the current model and then reused
                // for every later call.
                return _modelHeatAndCorrelationItem
                       ?? (
                           _modelHeatAndCorrelationItem
                               = new ModelHeatTransferAndFlowCorrelations(Model.GetCurrentModel()));
            }
        }
        public static void ValidateTpaAndFlowCorrelation(
            this Operation operation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            if (!operation.SupportsCorrosion)
            {
                return;
            }
            var validationIssues = ValidateTpaForOperation(operation);
            foreach (var issue in validationIssues)
            {
                issues.TryAdd(issue.Key, issue.Value);
            }
        }

        private static IEnumerable<KeyValuePair<ValidationIssueKey, ValidationIssue>> ValidateTpaForOperation(Operation operation)
        {
            var model = operation.Model;
            // With any corrosion model other than Tpa, the iterator yields nothing.
            if (model.CorrosionModel != CorrosionModel.Tpa)
            {
                yield break;
            }
            var keyProvider = new TpaValidationIssueKeyProvider(operation);
            // The option defaults to true when it is not set, so the default-correlation branch is
            // taken unless the option is explicitly false.
            var modelCorrelationIsValid = model.GetBoolOption(OperationProperty.UseDefaultTransferOptions, true);
            if (modelCorrelationIsValid)
            {
                // Only the model default is checked here. It produces one issue under the default
                // correlation path, or none if it is three-phase only.
                if (model.DefaultFlowCorrelation.IsThreePhaseOnly)
                {
                    yield break;
                }
                yield return keyProvider.GetIssue(DefaultCorrelationPath);
                yield break;
            }

            var nonFirm = NonFirmEntityTypes.Contains(operation.GetType());
            // Entities whose override correlation is three-phase only are skipped. Each of the
            // others produces one issue.
            var wellsAndFlowlines = operation.GetWellsAndFlowlinesForTpaValidation();
            foreach (var entity in wellsAndFlowlines)
            {
                if (entity.OverrideCorrelation.IsThreePhaseOnly)
                {
                    continue;
                }

                // ToList makes a fresh copy, so appending the entity name below never changes the
                // shared static path arrays.
                var path = ((entity is ModelHeatTransferAndFlowCorrelations)
                        ? DefaultCorrelationPath
                        : FlowCorrelationPath).ToList();

                // A named entity of a firm operation gets a final element such as "TypeName:Name".
                // This gives each entity its own key and its own path.
                if (!nonFirm && !string.IsNullOrEmpty(entity.Name))
                {
                    path.Add(entity.TypeNameForValidation + ":" + entity.Name);
                }
                yield return keyProvider.GetIssue(path);

                // Non-firm operations report at most one issue, because their paths carry no
                // entity name and would all share one key.
                if (nonFirm)
                {
                    break;
                }
            }
        }
        private static string ToString(IEnumerable<string> pathElements)
        {
            // The path elements are joined with the resource-defined separator to form the
            // displayed path.
            return string.Join(CoreResourceStrings.Validation_PathSeparator, pathElements);
        }
    }
}
