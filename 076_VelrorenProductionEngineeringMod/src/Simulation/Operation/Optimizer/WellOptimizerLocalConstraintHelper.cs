/*
 * Turns the local constraint items of a well optimizer operation into LocalConstraint records for
 * the engine. AddLocalConstraints finds the item for one network node and, if the node is a
 * WellHead, appends gas-lift, pump, choke and general well bounds to the well's local_constraints
 * list, in that order. AddLocalConstraintsFlowlineSink instead lazily yields records for a map of
 * engine uids to durable ids. Each bound is emitted only when its value is not NaN. Most values
 * pass through ToEngineValue, which looks up a unit converter by quantity name.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.EngineService;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
  /// <summary>
  /// Stateless helper: the only inputs are the arguments, and the only output is the records added
  /// to OptimizedWellData.local_constraints or the yielded sequence.
  /// </summary>
  public static class WellOptimizerLocalConstraintHelper
  {
    /// <summary>
    /// The uid is written into every record this call creates, so it must be the engine-side id of
    /// the same node that item refers to.
    /// </summary>
    public static void AddLocalConstraints(WellOptimizerOperation operation, OptimizedWellData optimizedWellData, NamedItem item, int uid)
    {
      // Only the first item whose boundary node is good and is this exact object is used; later
      // duplicates for the same node are ignored. If none matches, nothing is added.
      LocalConstraintItem localConstraintItem = operation.LocalConstraints.FirstOrDefault(c => ((DomainObjectBase) c.BoundaryNode).IsGood && c.BoundaryNode == item);
      if (localConstraintItem == null)
        return;
      // For a node that is not a WellHead, wh is null and every helper below returns at once
      // through IsConstraintForWellHead, so such nodes get no well-level constraints here.
      WellHead wh = item as WellHead;
      // The call order fixes the order of records in local_constraints: gas-lift, then pump, then
      // choke, then general well bounds.
      AddGasliftConstraints(operation, optimizedWellData, uid, wh, localConstraintItem);
      AddPumpConstraints(operation, optimizedWellData, uid, wh, localConstraintItem);
      AddChokeConstraints(operation, optimizedWellData, uid, wh, localConstraintItem);
      AddWellConstraints(optimizedWellData, uid, wh, localConstraintItem);
    }

    /// <summary>
    /// An iterator: nothing runs until the result is enumerated, and operation.LocalConstraints is
    /// read at that time. The map key becomes the uid of every record for that entry, and the value
    /// picks the constraint item. For example, a flowline entry with only MaxLiquidRate and MaxEvr
    /// set yields two Max records with the same uid.
    /// </summary>
    public static IEnumerable<LocalConstraint> AddLocalConstraintsFlowlineSink(WellOptimizerOperation operation, Dictionary<int, DurableId> flowlinesSinksMap, bool isFlowline)
    {
      foreach (KeyValuePair<int, DurableId> kvp in flowlinesSinksMap)
      {
        // Matching here is by DurableId and, unlike AddLocalConstraints, does not check IsGood.
        // The hard cast throws InvalidCastException if a boundary node is not an
        // OdtDomainObjectBase.
        LocalConstraintItem constraint = operation.LocalConstraints.FirstOrDefault(c => ((OdtDomainObjectBase) c.BoundaryNode).DurableId == kvp.Value);
        // Flowline items are used even when their node is inactive; for sinks (isFlowline false)
        // the boundary node must be active. Entries without a matching item are skipped.
        if (!(constraint == null) && (isFlowline || constraint.BoundaryNode.IsActive))
        {
          if (DataHelper.IsNotNaN(constraint.MaxLiquidRate))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.LiquidRateConstraint,
              value = ToEngineValue(nameof (LocalConstraintItem.MaxLiquidRate), constraint.MaxLiquidRate)
            };
          if (DataHelper.IsNotNaN(constraint.MaxWaterRate))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.WaterRateConstraint,
              value = ToEngineValue(nameof (LocalConstraintItem.MaxWaterRate), constraint.MaxWaterRate)
            };
          if (DataHelper.IsNotNaN(constraint.MaxOilRate))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.OilRateConstraint,
              value = ToEngineValue(nameof (LocalConstraintItem.MaxOilRate), constraint.MaxOilRate)
            };
          if (DataHelper.IsNotNaN(constraint.MaxTotalGasRate))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.TotalGasRateConstraint,
              value = ToEngineValue(nameof (LocalConstraintItem.MaxTotalGasRate), constraint.MaxTotalGasRate)
            };
          // Both a minimum and a maximum total gas rate can be emitted for the same uid, giving
          // the engine a range.
          if (DataHelper.IsNotNaN(constraint.MinTotalGasRate))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Min,
              uid = kvp.Key,
              variable = ConstraintVariableType.TotalGasRateConstraint,
              value = ToEngineValue(nameof (LocalConstraintItem.MinTotalGasRate), constraint.MinTotalGasRate)
            };
          if (DataHelper.IsNotNaN(constraint.MaxGor))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.TotalGORConstraint,
              value = ToEngineValue(nameof (LocalConstraintItem.MaxGor), constraint.MaxGor)
            };
          // Erosional velocity ratio and velocity limits are only emitted for flowlines, never for
          // sinks. MaxEvr is passed as is, without unit conversion.
          if (isFlowline && DataHelper.IsNotNaN(constraint.MaxEvr))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.ErosionalVelocityRatioConstraint,
              value = constraint.MaxEvr
            };
          if (isFlowline && DataHelper.IsNotNaN(constraint.MaxVelocity))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.VelocityConstraint,
              value = ToEngineValue(nameof (LocalConstraintItem.MaxVelocity), constraint.MaxVelocity)
            };
          // The quantity name here is a literal string rather than nameof, so it must match the
          // key the converter factory expects.
          if (DataHelper.IsNotNaN(constraint.MaxCo2))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.CO2Constraint,
              value = ToEngineValue("Maxc02", constraint.MaxCo2)
            };
          if (DataHelper.IsNotNaN(constraint.MaxH2s))
            yield return new LocalConstraint()
            {
              relation = ConstraintRelation.Max,
              uid = kvp.Key,
              variable = ConstraintVariableType.H2SConstraint,
              value = ToEngineValue("Maxc02", constraint.MaxH2s)
            };
        }
      }
    }

    /// <summary>
    /// Returns true only when both arguments are non-null and the item's boundary node has the same
    /// DurableId as the well head. Every Add* helper uses it as a guard.
    /// </summary>
    private static bool IsConstraintForWellHead(WellHead wellHead, LocalConstraintItem constraintItem)
    {
      if (wellHead == null) return false;
      if (constraintItem == null)
        return false;
      if (((OdtDomainObjectBase) constraintItem.BoundaryNode).DurableId !=
          ((OdtDomainObjectBase) wellHead).DurableId)
        return false;

      return true;
    }

    /// <summary>
    /// Adds up to ten general well bounds. Unlike the gas-lift, pump and choke helpers, it does not
    /// depend on any optimization switch on the operation, so these bounds apply whatever the
    /// optimizer varies.
    /// </summary>
    private static void AddWellConstraints(OptimizedWellData optimizedWellData, int uid,
      WellHead wellHead, LocalConstraintItem constraintItem)
    {
      if (!IsConstraintForWellHead(wellHead, constraintItem))
        return;
      if (DataHelper.IsNotNaN(constraintItem.MinLiquidRate))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Min,
          uid = uid,
          variable = ConstraintVariableType.LiquidRateConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MinLiquidRate), constraintItem.MinLiquidRate)
        });
      if (DataHelper.IsNotNaN(constraintItem.MaxLiquidRate))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = ConstraintVariableType.LiquidRateConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MaxLiquidRate), constraintItem.MaxLiquidRate)
        });
      if (DataHelper.IsNotNaN(constraintItem.MinTotalGasRate))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Min,
          uid = uid,
          variable = ConstraintVariableType.TotalGasRateConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MinTotalGasRate), constraintItem.MinTotalGasRate)
        });
      if (DataHelper.IsNotNaN(constraintItem.MaxTotalGasRate))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = ConstraintVariableType.TotalGasRateConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MaxTotalGasRate), constraintItem.MaxTotalGasRate)
        });
      if (DataHelper.IsNotNaN(constraintItem.MaxWaterRate))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = ConstraintVariableType.WaterRateConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MaxWaterRate), constraintItem.MaxWaterRate)
        });
      if (DataHelper.IsNotNaN(constraintItem.MaxWellheadTemperature))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = ConstraintVariableType.WellheadTemperatureConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MaxWellheadTemperature), constraintItem.MaxWellheadTemperature)
        });
      if (DataHelper.IsNotNaN(constraintItem.MaxDrawdownPressure))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = ConstraintVariableType.DrawdownPressureDropConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MaxDrawdownPressure), constraintItem.MaxDrawdownPressure)
        });
      // A bubble point value becomes a Min record on the bubble point margin variable.
      if (DataHelper.IsNotNaN(constraintItem.MinBubblePointPressure))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Min,
          uid = uid,
          variable = ConstraintVariableType.BubblePointMarginConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MinBubblePointPressure), constraintItem.MinBubblePointPressure)
        });
      // As in the flowline path, the erosional velocity ratio bypasses ToEngineValue and goes to
      // the engine unconverted.
      if (DataHelper.IsNotNaN(constraintItem.MaxEvr))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = ConstraintVariableType.ErosionalVelocityRatioConstraint,
          value = constraintItem.MaxEvr
        });
      // The early return only skips the final velocity bound; all earlier bounds have already been
      // added by this point.
      if (!DataHelper.IsNotNaN(constraintItem.MaxVelocity))
        return;
      optimizedWellData.local_constraints.Add(new LocalConstraint()
      {
        relation = ConstraintRelation.Max,
        uid = uid,
        variable = ConstraintVariableType.VelocityConstraint,
        value = ToEngineValue(nameof (LocalConstraintItem.MaxVelocity), constraintItem.MaxVelocity)
      });
    }

    /// <summary>
    /// Gas-lift records are added only when the item is marked as gas lift and the operation has
    /// its GasliftRate switch on.
    /// </summary>
    private static void AddGasliftConstraints(WellOptimizerOperation operation,
      OptimizedWellData optimizedWellData, int uid, WellHead wellHead,
      LocalConstraintItem constraintItem)
    {
      if (!IsConstraintForWellHead(wellHead, constraintItem))
        return;
      
      bool isGasliftOptimized = constraintItem.IsGaslift && operation.GasliftRate;
      if (!isGasliftOptimized)
        return;

      // The stable flow record carries no value, so its value field keeps the LocalConstraint
      // default.
      if (constraintItem.ForceStableFlow)
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Equality,
          uid = uid,
          variable = ConstraintVariableType.StableFlowConstraint
        });
      // The Alhanati record is added only for wells not using a gas-lift valve. The casing head
      // pressure bound below needs UseGasliftValve, so a single well never gets both.
      if (constraintItem.AlhanatiCheck && !wellHead.UseGasliftValve)
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          value = 1.0,
          relation = ConstraintRelation.Equality,
          uid = uid,
          variable = ConstraintVariableType.AlhanatiConstraint
        });
      // The quantity names here are literal strings that match the property names, so they give
      // the same keys nameof would.
      if (DataHelper.IsNotNaN(constraintItem.MinGasliftRate))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Min,
          uid = uid,
          variable = ConstraintVariableType.GasLiftRateConstraint,
          value = ToEngineValue("MinGasliftRate", constraintItem.MinGasliftRate)
        });
      if (DataHelper.IsNotNaN(constraintItem.MaxGasliftRate))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = ConstraintVariableType.GasLiftRateConstraint,
          value = ToEngineValue("MaxGasliftRate", constraintItem.MaxGasliftRate)
        });
      // The casing head pressure bound needs both a non-NaN MaxChpForGasInjection and a well head
      // that uses a gas-lift valve. Otherwise the method ends here.
      if (!DataHelper.IsNotNaN(constraintItem.MaxChpForGasInjection) || !wellHead.UseGasliftValve)
        return;
      optimizedWellData.local_constraints.Add(new LocalConstraint()
      {
        relation = ConstraintRelation.Max,
        uid = uid,
        variable = ConstraintVariableType.CasingHeadPressureConstraint,
        value = ToEngineValue("MaxChpForGasInjection", constraintItem.MaxChpForGasInjection)
      });
    }

    /// <summary>
    /// Pump bounds are added only when the item's pump kind matches an enabled operation switch:
    /// IsEsp with ESPFrequency, or IsPcp with PCPSpeed.
    /// </summary>
    private static void AddPumpConstraints(WellOptimizerOperation operation,
      OptimizedWellData optimizedWellData, int uid, WellHead wellHead, LocalConstraintItem constraintItem)
    {
      if (!IsConstraintForWellHead(wellHead, constraintItem))
        return;

      bool isPumpOptimized = (constraintItem.IsEsp && operation.ESPFrequency) ||
                          (constraintItem.IsPcp && operation.PCPSpeed);
      if (!isPumpOptimized)
        return;

      // When IsEsp is true it wins, even if IsPcp is also set. For example, IsEsp false, IsPcp
      // true and PCPSpeed on give PCPPowerConstraint for both power bounds.
      ConstraintVariableType variableType = constraintItem.IsEsp
                                                       ? ConstraintVariableType.ESPPowerConstraint
                                                       : ConstraintVariableType.PCPPowerConstraint;
      if (DataHelper.IsNotNaN(constraintItem.MinPower))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Min,
          uid = uid,
          variable = variableType,
          value = ToEngineValue(nameof (LocalConstraintItem.MinPower), constraintItem.MinPower)
        });
      if (DataHelper.IsNotNaN(constraintItem.MaxPower))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = variableType,
          value = ToEngineValue(nameof (LocalConstraintItem.MaxPower), constraintItem.MaxPower)
        });
      // The frequency and speed bounds test only the item's IsEsp or IsPcp flag, not the operation
      // switch. An item flagged for both kinds can therefore get frequency and speed records once
      // either switch passes the guard above.
      if (constraintItem.IsEsp && DataHelper.IsNotNaN(constraintItem.MinFrequency))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Min,
          uid = uid,
          variable = ConstraintVariableType.ESPSpeedConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MinFrequency), constraintItem.MinFrequency)
        });
      if (constraintItem.IsEsp && DataHelper.IsNotNaN(constraintItem.MaxFrequency))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Max,
          uid = uid,
          variable = ConstraintVariableType.ESPSpeedConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MaxFrequency), constraintItem.MaxFrequency)
        });
      if (constraintItem.IsPcp && DataHelper.IsNotNaN(constraintItem.MinSpeed))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Min,
          uid = uid,
          variable = ConstraintVariableType.PCPSpeedConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MinSpeed), constraintItem.MinSpeed)
        });
      // Combines the pump-kind test and the NaN test for the last PCP speed bound into one early
      // return.
      if (!constraintItem.IsPcp || !DataHelper.IsNotNaN(constraintItem.MaxSpeed))
        return;
      optimizedWellData.local_constraints.Add(new LocalConstraint()
      {
        relation = ConstraintRelation.Max,
        uid = uid,
        variable = ConstraintVariableType.PCPSpeedConstraint,
        value = ToEngineValue(nameof (LocalConstraintItem.MaxSpeed), constraintItem.MaxSpeed)
      });
    }

    /// <summary>
    /// Bean size bounds are added only when the item is marked as a choke and the operation's
    /// ChokeBeanSize switch is on. Either bound may be missing on its own.
    /// </summary>
    private static void AddChokeConstraints(WellOptimizerOperation operation,
      OptimizedWellData optimizedWellData, int uid, WellHead wellHead,
      LocalConstraintItem constraintItem)
    {
      if (!IsConstraintForWellHead(wellHead, constraintItem))
        return;
      
      bool isChokeOptimized = constraintItem.IsChoke && operation.ChokeBeanSize;
      if (!isChokeOptimized)
        return;

      if (DataHelper.IsNotNaN(constraintItem.MinBeanSize))
        optimizedWellData.local_constraints.Add(new LocalConstraint()
        {
          relation = ConstraintRelation.Min,
          uid = uid,
          variable = ConstraintVariableType.ChokeBeanConstraint,
          value = ToEngineValue(nameof (LocalConstraintItem.MinBeanSize), constraintItem.MinBeanSize)
        });
      if (!DataHelper.IsNotNaN(constraintItem.MaxBeanSize))
        return;
      optimizedWellData.local_constraints.Add(new LocalConstraint()
      {
        relation = ConstraintRelation.Max,
        uid = uid,
        variable = ConstraintVariableType.ChokeBeanConstraint,
        value = ToEngineValue(nameof (LocalConstraintItem.MaxBeanSize), constraintItem.MaxBeanSize)
      });
    }

    /// <summary>
    /// NaN is returned unchanged without looking up a converter. Otherwise the converter for
    /// quantityName is fetched on each call and applied, so an unknown name behaves however the
    /// factory handles it.
    /// </summary>
    private static double ToEngineValue(string quantityName, double value)
    {
      if (DataHelper.IsNaN(value))
        return value;
      return ModelUnitConverterFactory.ToEngineConverter(quantityName).Invoke(value);
    }
  }
}
