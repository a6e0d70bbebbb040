// Written for the build: the validators and scope providers that ValidationService registers and no
// file holds, in the pattern of their neighbours: the scope providers of the VFP tables and well
// calibration operations take the operation as PCP/TubingSection do (GroupValidationScopeProviderBase);
// the Vogel model validates its two inputs as the PI model does; the VFP tables operation checks its
// name and producer as the well curves operation does; user equipment and the user profile are
// validated by their properties' rules (ValidateByRule).
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;

    public class VFPTablesOperationGroupValidationScopeProvider : GroupValidationScopeProviderBase<VFPTablesOperation>
    {
    }

    public class WellCalibrationOperationGroupValidationScopeProvider : GroupValidationScopeProviderBase<WellCalibrationOperation>
    {
    }

    public class VogelModelValidator : CompletionModelValidatorBase<VogelModel>
    {
        protected override void Validate(VogelModel completionModel, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var validationProperties = new List<string> { nameof(VogelModel.AbsoluteOpenFlowPotential), nameof(VogelModel.VogelCoefficient) };
            ValidateProperties(completionModel, issues, rules, rootItem, validationProperties);
        }
    }

    public class VFPTablesOperationValidator : OperationGroupValidator<VFPTablesOperation>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            foreach (ValidationItem item in items.ToList())
            {
                var operation = (VFPTablesOperation)item.TargetObject;
                var rootItem = (ModelItem)item.RootObject;
                string path = item.PathToTargetObject;
                ValidateNameIsNotEmpty(operation, legacyCruft.Issues, path);
                if (operation.Producer == null)
                {
                    legacyCruft.Issues.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_NoProducer, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_NoProducer));
                }
                else if (!operation.Producer.IsActive)
                {
                    legacyCruft.Issues.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_ProducerInactive, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_ProducerInactive));
                }
            }

            return ValidationIssue.None;
        }
    }

    public class UserEquipmentValidator : GroupValidator<UserEquipment>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            foreach (ValidationItem item in items.ToList())
            {
                ValidationExtensions.ValidateByRule((ModelItem)item.TargetObject, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
            }

            return ValidationIssue.None;
        }
    }

    public class UserProfileValidator : GroupValidator<UserProfile>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            foreach (ValidationItem item in items.ToList())
            {
                ValidationExtensions.ValidateByRule((ModelItem)item.TargetObject, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
            }

            return ValidationIssue.None;
        }
    }
}
