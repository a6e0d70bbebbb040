using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
  /// <summary>
  /// This class contains the logic for validating GLDiagnosticsOperation.
  /// </summary>
  public class GLDiagnosticsValidator : OperationGroupValidator<GLDiagnosticsOperation>
  {
    public override int MaximumBatchSize => 250;

    /// <summary>
    /// Gets the GLDiagnostics name.
    /// Returns standard name if Name is null or empty.
    /// </summary>
    internal static string GetName(GLDiagnosticsOperation operation)
    {
      if (!string.IsNullOrEmpty(operation.Name))
        return operation.Name;

      return CoreResourceStrings.Validation_GLDiagnostics;
    }

    /// <summary>
    /// Validates Gas Lift Diagnostics properties. It is implemented as a specific
    /// validation method because it needs to be performed in all types of validation:
    /// velocity, insitu, gas-only, custom layer.
    /// </summary>
    /// <param name="items">Operations to be validated.</param>
    /// <param name="legacyCruft">A singleton collection of things that the validator is able to return.</param>
    public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
    {
      using (new DurationLogger(true))
      {
        using (FacadeAccessor.StartPriming())
        {
          items = items.ToList();

          foreach (var item in items)
          {
            var operation = item.TargetObject as GLDiagnosticsOperation;
            Validate(operation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
          }
        }
      }
      return ValidationIssue.None;
    }

    /// <summary>
    /// Validates lift diagnostics properties with validation rule.
    /// </summary>
    /// <param name="operation">The lift diagnostics.</param>
    /// <param name="issues">List of validation issues to be added.</param>
    /// <param name="rules">The rule set.</param>
    /// <param name="path">The path.</param>
    /// <param name="rootItem">The root item.</param>
    private static void Validate(GLDiagnosticsOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
    {
      // validate name is empty
      ValidateNameIsNotEmpty(operation, issues, path);

      //// GAP J7: Flow paths with GL Diagnostics must have well producer specified
      if (operation.Producer == null)
      {
        issues.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_NoProducer, operation, null, ValidationMessageType.Others, message: CoreResourceStrings.Validation_Operation_NoProducer));
      }
      else if (!operation.Producer.IsActive)
      {
        issues.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_ProducerInactive, operation, null, ValidationMessageType.Others, message: CoreResourceStrings.Validation_Operation_ProducerInactive));
      }

      // generic property
      ValidationRule validationRule;
      if (operation.HasValidationRule(nameof(GLDiagnosticsOperation.TargetInjectionRate), rules, out validationRule))
      {
        var parentUniqueName = nameof(GLDiagnosticsOperation.TargetInjectionRate); ;
        var newPath = GetPath(path, validationRule, parentUniqueName);
        var issue = ((IValidation)operation).ValidatePropertyWithRule(parentUniqueName, validationRule, newPath, operation);
        if (issue != null)
        {
          var key = new ValidationIssueKey(operation, operation, parentUniqueName);
          issues.TryAdd(key, issue);
        }
      }

      var propertyList = new List<string>
      {
        "Pressure",
        nameof(GLDiagnosticsOperation.MinValveInjectionDP)
      };

      var diagnosticsType = operation.DiagnosticsType;
      switch (diagnosticsType)
      {
        case GLDiagnosticType.FixedBoth:
          propertyList.Add("OutgoingGLRate");
          propertyList.Add(nameof(GLDiagnosticsOperation.TargetInjectionRate));
          break;
        case GLDiagnosticType.FixedInjection:
          propertyList.Add(nameof(GLDiagnosticsOperation.TargetInjectionRate));
          break;
        case GLDiagnosticType.FixedPressure:
          propertyList.Add("OutgoingGLRate");
          break;
      }

      if (operation.Model.FluidType == FluidMode.fluidBlackOil)
      {
        // assuming that for black oil can be only velocity string diagnostics
        propertyList.Add(nameof(GLDiagnosticsOperation.SurfaceGasTemperature));
      }

      foreach (var property in propertyList)
      {
        ValidationRule rule;
        if (!operation.HasValidationRule(property, rules, out rule)) continue;
        var newPath = GetPath(path, rule, property);
        var issue = ((IValidation)operation).ValidatePropertyWithRule(property, rule, newPath, operation);
        if (issue != null)
        {
          var key = new ValidationIssueKey(operation, operation, property);
          issues.TryAdd(key, issue);
        }
      }

      SingleBranchOperation.ValidateBC(operation, issues, rules, path, validatePressure: true);

      var operationPath = operation.GetValidationPath();
      GasliftOperationExtension.ValidateSensitivities(operationPath, issues, rules, operation);

      var wellProducer = operation.Context as WellHead;
      operation.ValidateFluid(issues, path, rootItem, wellProducer);

      // If tubing lift valves are not defined for the well, validation issue need to be added.
      var producerWell = operation.Producer as WellHead;
      if (producerWell == null)
        return;

      // GAP L7, GL - Simulation: Verify absence of the downhole tubing valves
      var injectors = producerWell.GasliftInjections.Count(g => !g.IsDummy);
      if (injectors < 1)
      {
        issues.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_NumberOfValidValves, operation, null, ValidationMessageType.Others, message: CoreResourceStrings.Validation_Operation_NumberOfValidValves));
      }
    }
  }
}
