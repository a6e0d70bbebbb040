namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.ServiceModel;
  using System.Net.Sockets;
  using Newtonsoft.Json;
  using Velroren.Production.Common.Diagnostics;
  using Velroren.Production.Engineering.EngineService;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Common.Radix;
  using System.Collections.Generic;
  using System.IO.Compression;
  using System.Collections;
  using System.Transactions;
  using System.Linq;
  using Velroren.Production.Engineering.EngineService.Client;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Engineering.Model.Infrastructure;

  /// <summary><para>
  /// <b>DistributedCompletionModelSeabedImplAccessor</b> 
  /// is the implementation accessor 
  /// for IImplDistributedCompletionModel mapped to 
  /// the Seabed data store.</para></summary>
  public partial class DistributedCompletionModelSeabedImplAccessor : ImplAccessor<IImplDistributedCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
    {
      protected IConditional GetLocationYPos(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional conditional = null;
        ISimpleTableReference reference = GetSimpleTableReference("I_COMP_MODEL_DATA", Model.GetEntity("DistributedCompletionModel"));
        if (criteria.LocationYPos.Operator == PredicateOperator.IS_NULL || criteria.LocationYPos.Operator == PredicateOperator.IS_NOT_NULL)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("LOCATION_Y_POS"), reference), criteria.LocationYPos.Operator);
          return conditional;
        }
        else if (criteria.LocationYPos.Operator != PredicateOperator.BETWEEN && criteria.LocationYPos.Operator != PredicateOperator.NOT_BETWEEN)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("LOCATION_Y_POS"), reference), criteria.LocationYPos.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "LOCATION_Y_POS"));
          if(criteria.LocationYPos.SetConstraintValues != null)
          {
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.LocationYPos.SetConstraintValues)));
          }
          else
          {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.LocationYPos.SingletonConstraintValue)));
          }
          return conditional;
        }
        return conditional;
      }

      protected IConditional GetLocationZPos(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional conditional = null;
        ISimpleTableReference reference = GetSimpleTableReference("I_COMP_MODEL_DATA", Model.GetEntity("DistributedCompletionModel"));
        if (criteria.LocationZPos.Operator == PredicateOperator.IS_NULL || criteria.LocationZPos.Operator == PredicateOperator.IS_NOT_NULL)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("LOCATION_Z_POS"), reference), criteria.LocationZPos.Operator);
          return conditional;
        }
        else if (criteria.LocationZPos.Operator != PredicateOperator.BETWEEN && criteria.LocationZPos.Operator != PredicateOperator.NOT_BETWEEN)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("LOCATION_Z_POS"), reference), criteria.LocationZPos.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "LOCATION_Z_POS"));
          if(criteria.LocationZPos.SetConstraintValues != null)
          {
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.LocationZPos.SetConstraintValues)));
          }
          else
          {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.LocationZPos.SingletonConstraintValue)));
          }
          return conditional;
        }
        return conditional;
      }

      protected IConditional GetObsoleteCompactedZoneDiameter(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional conditional = null;
        ISimpleTableReference reference = GetSimpleTableReference("I_COMP_MODEL_DATA", Model.GetEntity("DistributedCompletionModel"));
        if (criteria.ObsoleteCompactedZoneDiameter.Operator == PredicateOperator.IS_NULL || criteria.ObsoleteCompactedZoneDiameter.Operator == PredicateOperator.IS_NOT_NULL)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("OB_COMP_ZONE_DIA"), reference), criteria.ObsoleteCompactedZoneDiameter.Operator);
          return conditional;
        }
        else if (criteria.ObsoleteCompactedZoneDiameter.Operator != PredicateOperator.BETWEEN && criteria.ObsoleteCompactedZoneDiameter.Operator != PredicateOperator.NOT_BETWEEN)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("OB_COMP_ZONE_DIA"), reference), criteria.ObsoleteCompactedZoneDiameter.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OB_COMP_ZONE_DIA"));
          if(criteria.ObsoleteCompactedZoneDiameter.SetConstraintValues != null)
          {
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.ObsoleteCompactedZoneDiameter.SetConstraintValues)));
          }
          else
          {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ObsoleteCompactedZoneDiameter.SingletonConstraintValue)));
          }
          return conditional;
        }
        return conditional;
      }

      protected IConditional GetObsoleteDamagedZoneDiameter(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional conditional = null;
        ISimpleTableReference reference = GetSimpleTableReference("I_COMP_MODEL_DATA", Model.GetEntity("DistributedCompletionModel"));
        if (criteria.ObsoleteDamagedZoneDiameter.Operator == PredicateOperator.IS_NULL || criteria.ObsoleteDamagedZoneDiameter.Operator == PredicateOperator.IS_NOT_NULL)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("OB_DMGED_ZONE_DIA"), reference), criteria.ObsoleteDamagedZoneDiameter.Operator);
          return conditional;
        }
        else if (criteria.ObsoleteDamagedZoneDiameter.Operator != PredicateOperator.BETWEEN && criteria.ObsoleteDamagedZoneDiameter.Operator != PredicateOperator.NOT_BETWEEN)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("OB_DMGED_ZONE_DIA"), reference), criteria.ObsoleteDamagedZoneDiameter.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OB_DMGED_ZONE_DIA"));
          if(criteria.ObsoleteDamagedZoneDiameter.SetConstraintValues != null)
          {
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.ObsoleteDamagedZoneDiameter.SetConstraintValues)));
          }
          else
          {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ObsoleteDamagedZoneDiameter.SingletonConstraintValue)));
          }
          return conditional;
        }
        return conditional;
      }

      protected IConditional GetPartialPenetrationSkin(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional conditional = null;
        ISimpleTableReference reference = GetSimpleTableReference("I_COMP_MODEL_DATA", Model.GetEntity("DistributedCompletionModel"));
        if (criteria.PartialPenetrationSkin.Operator == PredicateOperator.IS_NULL || criteria.PartialPenetrationSkin.Operator == PredicateOperator.IS_NOT_NULL)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("PC_PART_PEN_SKIN_FACT"), reference), criteria.PartialPenetrationSkin.Operator);
          return conditional;
        }
        else if (criteria.PartialPenetrationSkin.Operator != PredicateOperator.BETWEEN && criteria.PartialPenetrationSkin.Operator != PredicateOperator.NOT_BETWEEN)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("PC_PART_PEN_SKIN_FACT"), reference), criteria.PartialPenetrationSkin.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "PC_PART_PEN_SKIN_FACT"));
          if(criteria.PartialPenetrationSkin.SetConstraintValues != null)
          {
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.PartialPenetrationSkin.SetConstraintValues)));
          }
          else
          {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PartialPenetrationSkin.SingletonConstraintValue)));
          }
          return conditional;
        }
        return conditional;
      }

      protected IConditional GetPerforationDiameter(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional conditional = null;
        ISimpleTableReference reference = GetSimpleTableReference("I_COMP_MODEL_DATA", Model.GetEntity("DistributedCompletionModel"));
        if (criteria.PerforationDiameter.Operator == PredicateOperator.IS_NULL || criteria.PerforationDiameter.Operator == PredicateOperator.IS_NOT_NULL)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("PERF_DIA"), reference), criteria.PerforationDiameter.Operator);
          return conditional;
        }
        else if (criteria.PerforationDiameter.Operator != PredicateOperator.BETWEEN && criteria.PerforationDiameter.Operator != PredicateOperator.NOT_BETWEEN)
        {
          conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("PERF_DIA"), reference), criteria.PerforationDiameter.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "PERF_DIA"));
          if(criteria.PerforationDiameter.SetConstraintValues != null)
          {
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.PerforationDiameter.SetConstraintValues)));
          }
          else
          {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PerforationDiameter.SingletonConstraintValue)));
          }
          return conditional;
        }
        return conditional;
      }
    }
  }
}
