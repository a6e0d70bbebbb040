/*
 * Validates gas-lift dip operations in batches, writing issues into the shared concurrent
 * dictionary supplied by the legacy validation object rather than returning them. Each operation
 * is checked in turn for its name, well VPC, producer, tubing valve top depths when spacing is by
 * valve port depth, outlet pressure and maximum injection TVD. It then checks a list of
 * rule-backed properties chosen from a fixed static set, the fluid type and the solution point
 * type. Issue keys combine the operation with a property name, so TryAdd keeps whichever issue was
 * stored first under a key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
  /// <summary>
  /// Groups validator for the specific operations of type GLDipOperation
  /// </summary>
  /// <remarks>
  /// It overrides the behavior and properties from OperationGroupValidator
  /// </remarks>
  public class GLDipValidator : OperationGroupValidator<GLDipOperation>
  {
    /// <summary>
    /// Fills DipProps with three property names, read from lambda expressions over the passed
    /// operation rather than from its values, and returns at once when the set already has entries,
    /// so only the first call does work.
    /// </summary>
    static void EnsureGLDipInitialization(GLDipOperation dummy)
    {
      if (DipProps.Any())
        return;

      DipProps.Add(((Expression<Func<object>>) (() => dummy.TargetInjectionRate)).GetPropertyName());
      DipProps.Add(((Expression<Func<object>>) (() => dummy.SurfaceGasTemperature)).GetPropertyName());
      DipProps.Add(((Expression<Func<object>>) (() => dummy.MinValveInjectionDP)).GetPropertyName());
    }

    /// <summary>
    /// Static, so one set is shared by every validator instance and call. It holds the property
    /// names checked for every dip operation whatever its solution point type.
    /// </summary>
    static HashSet<string> DipProps { get; } = new HashSet<string>();

    public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
    {
      using (new DurationLogger(true))
      {
        using (FacadeAccessor.StartPriming())
        {
          // Materializes the sequence so a deferred source is enumerated once, inside the priming
          // scope.
          items = items.ToList();

          foreach (var item in items)
          {
            var operation = item.TargetObject as GLDipOperation;
            // Called for every item, but after the first item it only tests that the set is
            // non-empty.
            EnsureGLDipInitialization(operation);
            Validate(operation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
          }
        }
      }
      // Results reach the caller through legacyCruft.Issues; the returned sequence carries none.
      return ValidationIssue.None;
    }

    private static void Validate(GLDipOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
    {
      //validate name is empty
      ValidateNameIsNotEmpty(operation, issues, path);

      ValidationExtensions.ValidateWellVpc(operation, issues);

      //// GAP J7: Flow paths with GL Diagnostics must have well producer specified
      if (operation.Producer == null)
      {
        // The null and inactive checks are exclusive, so at most one producer issue is added per
        // operation.
        issues.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_NoProducer, operation, null, ValidationMessageType.Others, message: CoreResourceStrings.Validation_Operation_NoProducer));
      }
      else if (!operation.Producer.IsActive)
      {
        issues.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_ProducerInactive, operation, null, ValidationMessageType.Others, message: CoreResourceStrings.Validation_Operation_ProducerInactive));
      }

      // Names gathered here are all validated by the single loop further down.
      var propertyList = new List<string>();

      // GAP F7: In GLDip - Method = Valve Port Depth, designer should specify that at least one tubing valve in the string must have a valid Top Depth
      ValidateTubingValvePortDepthAdditions(operation, issues, rules, path);

      // GAP J7: This property is special and carries a validation message, 
      // therefore it needs to always be handled manually 
      string propertyName = ((Expression<Func<object>>)(() => operation.OutletPressure)).GetPropertyName();

      ValidationRule validationRule;
      // The property is checked only when a rule exists for it, and the issue key is the operation
      // plus the property name.
      if (operation.HasValidationRule(propertyName, rules, out validationRule))
      {
        var newPath = GetPath(path, validationRule, propertyName);
        var issue = ((IValidation)operation).ValidatePropertyWithRule(propertyName, validationRule, newPath, operation);
        if (issue != null)
        {
          var key = new ValidationIssueKey(operation, operation, propertyName);
          issues.TryAdd(key, issue);
        }
      }

      if (operation.HasValidationRule(propertyName, rules, out validationRule))
      {
        var newPath = GetPath(path, validationRule, propertyName);
        var issue = ((IValidation)operation).ValidatePropertyWithRule(propertyName, validationRule, newPath, operation);
        if (issue != null)
        {
          var key = new ValidationIssueKey(operation, operation, propertyName);
          issues.TryAdd(key, issue);
        }
      }

      // GAP J7: End

      propertyList.AddRange(DipProps);

      // For black-oil models, gas specific gravity joins the checked properties.
      if (operation.Model.FluidType == FluidMode.fluidBlackOil)
      {
        // assuming that for black oil can be only velocity string diagnostics
        propertyList.Add(((Expression<Func<object>>)(() => operation.GasSpecificGravity)).GetPropertyName());
      }

      // Fluid validation is given the operation's WellHead, not its Producer.
      var wellProducer = operation.WellHead;
      operation.ValidateFluid(issues, path, rootItem, wellProducer);

      // GAP J7: VelocityString validation should always verify
      if (operation.SolutionPointType != SolutionPointType.ReservoirPressure)
      {
        // Each solution point type leaves out one of the next three properties. For example,
        // ReservoirPressure skips LiquidProdRate but still adds OperatingInjPressure and
        // TargetInjectionRate.
        propertyList.Add(((Expression<Func<object>>)(() => operation.LiquidProdRate)).GetPropertyName());
      }

      if (operation.SolutionPointType != SolutionPointType.InjectionPressure)
      {
        propertyList.Add(((Expression<Func<object>>)(() => operation.OperatingInjPressure)).GetPropertyName());
      }

      // TargetInjectionRate is already in the list through DipProps. When it is added again here
      // it is validated twice under the same key, and TryAdd keeps the first issue.
      if(operation.SolutionPointType != SolutionPointType.InjectionRate)
      {
        propertyList.Add(((Expression<Func<object>>)(() => operation.TargetInjectionRate)).GetPropertyName());
      }

      // GAP J7: GLDip now has extended requirements for MaxInjectonTVD
      ValidateMaxInjectionTVD(operation, issues, rules, path);

      foreach (var property in propertyList)
      {
        ValidationRule rule;
        // Properties with no rule in the rule set are skipped silently.
        if (!operation.HasValidationRule(property, rules, out rule)) continue;
        var newPath = GetPath(path, rule, property);
        var issue = ((IValidation)operation).ValidatePropertyWithRule(property, rule, newPath, operation);
        if (issue != null)
        {
          var key = new ValidationIssueKey(operation, operation, property);
          issues.TryAdd(key, issue);
        }
      }

      // Boundary pressure is validated unless the solution point is reservoir pressure.
      SingleBranchOperation.ValidateBC(operation, issues, rules, path, validatePressure: operation.SolutionPointType != SolutionPointType.ReservoirPressure);

      GasliftOperationExtension.ValidateSensitivities(path, issues, rules, operation);
    }

    /// <summary>
    /// Checks MaxInjectonTVD against bounds taken from the well when a rule exists for it, and does
    /// nothing when there is none.
    /// </summary>
    private static void ValidateMaxInjectionTVD(GLDipOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
    {
      string maxInjectonTvdProp = ((Expression<Func<object>>)(() => operation.MaxInjectonTVD)).GetPropertyName();
      ValidationRule maxInjectTvdRule;
      var result = operation.HasValidationRule(maxInjectonTvdProp, rules, out maxInjectTvdRule);
      if (!result)
      {
        return;
      }

      // The bounds are changed on workRule, built from the stored rule, rather than on the stored
      // rule itself.
      ValidationRule workRule = new ValidationRule(maxInjectTvdRule);
      // When the last packer depth is known, the upper bound becomes strict. For example, a packer
      // at 2500 makes 2500 itself invalid, because the inclusive bound is cleared.
      double packerDepthTvd = operation.WellHead.GetLastPackerDepthTVD();
      if (DataHelper.IsNotNaN(packerDepthTvd))
      {
        workRule.LessThan = packerDepthTvd;
        workRule.LessThanOrEqualTo = double.NaN;
      }

      // When wellhead depth is known, the lower bound becomes a strict greater-than. With a
      // wellhead at 0 and a packer at 2500, only values strictly between 0 and 2500 pass.
      if (DataHelper.IsNotNaN(operation.WellHead.WellheadDepth))
      {
        workRule.GreaterThanOrEqualTo = double.NaN;
        workRule.GreaterThan = operation.WellHead.WellheadDepth;
      }

      // The path is built from the rule's display name, using the two-argument GetPath overload.
      var newPath = GetPath(path, maxInjectTvdRule.DisplayPropertyName);
      var issue = ((IValidation)operation).ValidatePropertyWithRule(maxInjectonTvdProp, workRule, newPath, operation);
      if (issue != null)
      {
        var key = new ValidationIssueKey(operation, operation, maxInjectonTvdProp);
        issues.TryAdd(key, issue);
      }
    }

    private static void ValidateTubingValvePortDepthAdditions(GLDipOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
    {
      var theRuleUniqueName = ((Expression<Func<object>>)(() => operation.DesignSpacingType)).GetPropertyName();
      ValidationRule theRule = null;
      // Short-circuit evaluation means the rule lookup happens only when spacing is by valve port
      // depth; otherwise theRule stays null and the method returns.
      bool hasRule = operation.DesignSpacingType == DesignSpacingType.ValvePortDepth &&
        operation.HasValidationRule(theRuleUniqueName, rules, out theRule);
      if (!hasRule || theRule == null)
        return;

      var injectorsProblem = Tubings(operation);

      if (!injectorsProblem)
        return;

      var newPath = GetPath(path, theRule, theRuleUniqueName);

      // Unlike the producer issues, this issue uses the operation itself as its root object and
      // carries the rule.
      var issue = new ValidationIssue(newPath,
          operation,
          theRuleUniqueName,
          operation,
          theRule,
          ValidationMessageType.Others,
          message: CoreResourceStrings.ValveOrPortWithValidTopDepthRequired);

      var key = new ValidationIssueKey(operation, operation, theRuleUniqueName);
      issues.TryAdd(key, issue);
    }

    /// <summary>
    /// Returns true when the well has no non-dummy gas-lift injections, or when any injection is
    /// not at a downhole location or has a NaN top measured depth. Two injectors where only the
    /// second lacks a top depth still give true.
    /// </summary>
    private static bool Tubings(GLDipOperation operation)
    {
      //GAP F7, GLDip - Design Validation for TOP_DEPTH_INVALID
      var injectors = operation.WellHead.GasliftInjectionsNoDummies.ToList();
      bool problem = !injectors.Any();
      if (problem)
        return true;

      // Stops at the first failing injector, since one is enough to report the problem.
      foreach (var injector in injectors)
      {
        var downHole = injector.Location as DownholeLocation;
        if (downHole == null)
        {
          problem = true;
          break;
        }

        if (DataHelper.IsNaN(downHole.TopMeasuredDepth))
        {
          problem = true;
          break;
        }
      }
      return problem;
    }
  }
}
