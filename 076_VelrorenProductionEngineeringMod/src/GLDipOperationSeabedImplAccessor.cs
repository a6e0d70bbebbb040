/*
 * Maps GLDipOperation domain objects onto the Seabed data store. The outer accessor creates, looks
 * up and deletes implementation objects, and the nested QueryProcessor turns a
 * GLDipOperationAccessor.QueryCriteria into query conditions, parameter bindings and orderings.
 * For each criterion that is set, MakeQueryFromCriteria calls one per-attribute builder; the
 * builder appends a predicate on alias T and pushes its value onto the shared parameterBindings
 * list, so the index a predicate records must match the slot its value lands in. Criteria
 * inherited from the base type are handled afterwards by the base processor.
 * GetPartAndAttributeForProperty resolves property names to stored attribute names, and an event
 * handler lets the facade accessor veto each removal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.EngineService.Client;
using System.Collections.Immutable;
using System.Transactions;
using System.Web;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// <b>GLDipOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDipOperation mapped to the Seabed data store.
  /// </summary>
  [Description("<b>GLDipOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDipOperation mapped to the Seabed data store.")]
  [ExcludeFromCodeCoverage]
  public class GLDipOperationSeabedImplAccessor : ImplAccessor<IImplGLDipOperation>,
    IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
    IAbstractEntityImplAccessor<IImplOperation>,
    IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// One static value is shared by all instances, and DataModelType returns it to the base
    /// accessor as the model type name GLDipOperation.
    /// </summary>
    private static StringDataModelType s_DataModelType_80 = new StringDataModelType("GLDipOperation");


    protected override StringDataModelType DataModelType
    {
      get
      {
        return s_DataModelType_80;
      }
    }

    /// <summary>
    /// Adds GLDipOperation's own attributes to the single-branch operation query processor; the
    /// base class handles the attributes this type inherits.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
    {
      /// <summary>
      /// GetConcreteSubtypeNames returns this one-element array, and it returns the same array
      /// instance on every call.
      /// </summary>
      private static string[] ms_ConcreteSubtypeNames = { "GLDipOperation" };


      public QueryProcessor(IModel metaModel)
        : base(metaModel)
      {
      }

      /// <summary>
      /// The root entity name given to the base processor matches the entity that every builder
      /// below looks up under alias T.
      /// </summary>
      protected override string RootEntityTypeName
      {
        get
        {
          return "GLDipOperation";
        }
      }

      protected override string[] GetConcreteSubtypeNames()
      {
        return ms_ConcreteSubtypeNames;
      }

      /// <summary>
      /// Builds the filter for the DesignSpacingType column. IS_NULL and IS_NOT_NULL become a unary
      /// predicate with no binding. Every other operator except BETWEEN and NOT_BETWEEN becomes a
      /// binary predicate against an NVARCHAR parameter, with the enum value or values turned into
      /// strings by GLDipOperationSeabedImpl.ConvertToString. For BETWEEN and NOT_BETWEEN neither
      /// branch runs, so the method returns null and parameterBindings is left unchanged, and
      /// AddIfNonNull in MakeQueryFromCriteria then adds nothing.
      /// </summary>
      protected IConditional GetDesignSpacingType(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        // Alias T is the same alias used by every builder and by the primary key, so all
        // conditions in one query refer to a single table reference for the GLDipOperation entity.
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        // Null tests return before any parameter operand is created, so they never take a binding
        // slot and never shift the indices of later parameters.
        if (criteria.DesignSpacingType.Operator == PredicateOperator.IS_NULL ||
            criteria.DesignSpacingType.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("DesignSpacingType"), op), criteria.DesignSpacingType.Operator);
          return result;
        }
        if (criteria.DesignSpacingType.Operator != PredicateOperator.BETWEEN &&
            criteria.DesignSpacingType.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // The parameter index comes from parameterBindings.Count before the value is added
          // below, so it equals the slot the value will occupy. For example, with two bindings
          // already present, the predicate refers to index 2 and the value is then appended at
          // index 2. Creating the operand after the Add would make the index one too high.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("DesignSpacingType"), op), criteria.DesignSpacingType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "p_GetDesignSpacingType"));
          // A non-null set list takes precedence over SingletonConstraintValue, and the whole
          // array is bound as one parameter value.
          if (criteria.DesignSpacingType.SetConstraintValues != null)
          {
            String[] _values_98 = new String[criteria.DesignSpacingType.SetConstraintValues.Count];
            // The cast requires the list to be a List<DesignSpacingType>; any other IList
            // implementation throws InvalidCastException. An empty list gives an empty string
            // array, which is still bound.
            List<DesignSpacingType> _typed_81 = (List<DesignSpacingType>)criteria.DesignSpacingType.SetConstraintValues;
            for (Int32 i = 0; i < criteria.DesignSpacingType.SetConstraintValues.Count; i++)
            {
              // Each element goes through the same string converter used for this column, so the
              // comparison runs against the stored text form of the enum.
              _values_98[i] = GLDipOperationSeabedImpl.ConvertToString(_typed_81[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_values_98)));
          }
          else
          {
            // Single-value operators bind one converted string taken from
            // SingletonConstraintValue.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDipOperationSeabedImpl.ConvertToString(criteria.DesignSpacingType.SingletonConstraintValue))));
          }
          return result;
        }
        // Reached only for BETWEEN and NOT_BETWEEN, with result still null.
        return result;
      }

      /// <summary>
      /// Same three-way shape as the enum builders, but for a DOUBLE column, so values are bound
      /// without any conversion.
      /// </summary>
      protected IConditional GetGasSpecificGravity(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NULL ||
            criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("GasSpecificGravity"), op), criteria.GasSpecificGravity.Operator);
          return result;
        }
        if (criteria.GasSpecificGravity.Operator != PredicateOperator.BETWEEN &&
            criteria.GasSpecificGravity.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // Several DOUBLE builders pass this same parameter name; what differs from call to call
          // is the index, which follows parameterBindings.Count at the moment the predicate is
          // built.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("GasSpecificGravity"), op), criteria.GasSpecificGravity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_OperationSeabedImplAccessor"));
          if (criteria.GasSpecificGravity.SetConstraintValues != null)
          {
            // The cast requires SetConstraintValues to be an actual Double[]; a List<Double> would
            // throw InvalidCastException here. The enum builders, by contrast, expect a List.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.GasSpecificGravity.SetConstraintValues)));
          }
          else
          {
            // A single double is bound as given, with no conversion.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasSpecificGravity.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for LiquidProdRate, with the same DOUBLE pattern as GetGasSpecificGravity: a unary
      /// predicate for null tests, a parameterised comparison for other operators, and null for
      /// BETWEEN and NOT_BETWEEN.
      /// </summary>
      protected IConditional GetLiquidProdRate(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.LiquidProdRate.Operator == PredicateOperator.IS_NULL ||
            criteria.LiquidProdRate.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("LiquidProdRate"), op), criteria.LiquidProdRate.Operator);
          return result;
        }
        if (criteria.LiquidProdRate.Operator != PredicateOperator.BETWEEN &&
            criteria.LiquidProdRate.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("LiquidProdRate"), op), criteria.LiquidProdRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_OperationSeabedImplAccessor"));
          if (criteria.LiquidProdRate.SetConstraintValues != null)
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.LiquidProdRate.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidProdRate.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for MaxInjectonTVD, with the same DOUBLE pattern; set values must be a Double[] for
      /// the cast below to succeed.
      /// </summary>
      protected IConditional GetMaxInjectonTVD(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.MaxInjectonTVD.Operator == PredicateOperator.IS_NULL ||
            criteria.MaxInjectonTVD.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("MaxInjectonTVD"), op), criteria.MaxInjectonTVD.Operator);
          return result;
        }
        if (criteria.MaxInjectonTVD.Operator != PredicateOperator.BETWEEN &&
            criteria.MaxInjectonTVD.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("MaxInjectonTVD"), op), criteria.MaxInjectonTVD.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_OperationSeabedImplAccessor"));
          if (criteria.MaxInjectonTVD.SetConstraintValues != null)
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.MaxInjectonTVD.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxInjectonTVD.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for MinValveInjectionDP, with the same DOUBLE pattern; a value or array is bound
      /// only when a binary predicate is created.
      /// </summary>
      protected IConditional GetMinValveInjectionDP(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.MinValveInjectionDP.Operator == PredicateOperator.IS_NULL ||
            criteria.MinValveInjectionDP.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("MinValveInjectionDP"), op), criteria.MinValveInjectionDP.Operator);
          return result;
        }
        if (criteria.MinValveInjectionDP.Operator != PredicateOperator.BETWEEN &&
            criteria.MinValveInjectionDP.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("MinValveInjectionDP"), op), criteria.MinValveInjectionDP.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_OperationSeabedImplAccessor"));
          if (criteria.MinValveInjectionDP.SetConstraintValues != null)
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.MinValveInjectionDP.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MinValveInjectionDP.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for NitrogenCorrectionType, with the same pattern as GetDesignSpacingType: values
      /// of type NitrogenTemperatureCorrectionType are converted to strings and bound as NVARCHAR.
      /// </summary>
      protected IConditional GetNitrogenCorrectionType(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.NitrogenCorrectionType.Operator == PredicateOperator.IS_NULL ||
            criteria.NitrogenCorrectionType.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("NitrogenCorrectionType"), op), criteria.NitrogenCorrectionType.Operator);
          return result;
        }
        if (criteria.NitrogenCorrectionType.Operator != PredicateOperator.BETWEEN &&
            criteria.NitrogenCorrectionType.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("NitrogenCorrectionType"), op), criteria.NitrogenCorrectionType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "p_GetNitrogenCorrectionType"));
          if (criteria.NitrogenCorrectionType.SetConstraintValues != null)
          {
            String[] _values_99 = new String[criteria.NitrogenCorrectionType.SetConstraintValues.Count];
            // The set must be a List<NitrogenTemperatureCorrectionType>, or the cast throws
            // InvalidCastException.
            List<NitrogenTemperatureCorrectionType> _typed_82 = (List<NitrogenTemperatureCorrectionType>)criteria.NitrogenCorrectionType.SetConstraintValues;
            for (Int32 i = 0; i < criteria.NitrogenCorrectionType.SetConstraintValues.Count; i++)
            {
              _values_99[i] = GLDipOperationSeabedImpl.ConvertToString(_typed_82[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_values_99)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDipOperationSeabedImpl.ConvertToString(criteria.NitrogenCorrectionType.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for OperatingInjPressure, with the same DOUBLE pattern; null tests add no binding.
      /// </summary>
      protected IConditional GetOperatingInjPressure(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.OperatingInjPressure.Operator == PredicateOperator.IS_NULL ||
            criteria.OperatingInjPressure.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("OperatingInjPressure"), op), criteria.OperatingInjPressure.Operator);
          return result;
        }
        if (criteria.OperatingInjPressure.Operator != PredicateOperator.BETWEEN &&
            criteria.OperatingInjPressure.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("OperatingInjPressure"), op), criteria.OperatingInjPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_OperationSeabedImplAccessor"));
          if (criteria.OperatingInjPressure.SetConstraintValues != null)
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.OperatingInjPressure.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingInjPressure.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for OutletPressure, with the same DOUBLE pattern; BETWEEN and NOT_BETWEEN produce
      /// no condition and no binding.
      /// </summary>
      protected IConditional GetOutletPressure(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.OutletPressure.Operator == PredicateOperator.IS_NULL ||
            criteria.OutletPressure.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("OutletPressure"), op), criteria.OutletPressure.Operator);
          return result;
        }
        if (criteria.OutletPressure.Operator != PredicateOperator.BETWEEN &&
            criteria.OutletPressure.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("OutletPressure"), op), criteria.OutletPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_OperationSeabedImplAccessor"));
          if (criteria.OutletPressure.SetConstraintValues != null)
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.OutletPressure.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OutletPressure.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for PressureGradientType, an enum column stored as text, so set and single values
      /// both pass through ConvertToString before binding.
      /// </summary>
      protected IConditional GetPressureGradientType(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.PressureGradientType.Operator == PredicateOperator.IS_NULL ||
            criteria.PressureGradientType.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("PressureGradientType"), op), criteria.PressureGradientType.Operator);
          return result;
        }
        if (criteria.PressureGradientType.Operator != PredicateOperator.BETWEEN &&
            criteria.PressureGradientType.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("PressureGradientType"), op), criteria.PressureGradientType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "p_GetPressureGradientType"));
          if (criteria.PressureGradientType.SetConstraintValues != null)
          {
            String[] _values_100 = new String[criteria.PressureGradientType.SetConstraintValues.Count];
            // The set must be a List<PressureGradientType>, or the cast throws
            // InvalidCastException.
            List<PressureGradientType> _typed_83 = (List<PressureGradientType>)criteria.PressureGradientType.SetConstraintValues;
            for (Int32 i = 0; i < criteria.PressureGradientType.SetConstraintValues.Count; i++)
            {
              _values_100[i] = GLDipOperationSeabedImpl.ConvertToString(_typed_83[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_values_100)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDipOperationSeabedImpl.ConvertToString(criteria.PressureGradientType.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for SolutionPointType, an enum column with the same string-conversion pattern as
      /// the other enum builders.
      /// </summary>
      protected IConditional GetSolutionPointType(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.SolutionPointType.Operator == PredicateOperator.IS_NULL ||
            criteria.SolutionPointType.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("SolutionPointType"), op), criteria.SolutionPointType.Operator);
          return result;
        }
        if (criteria.SolutionPointType.Operator != PredicateOperator.BETWEEN &&
            criteria.SolutionPointType.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("SolutionPointType"), op), criteria.SolutionPointType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "p_GetSolutionPointType"));
          if (criteria.SolutionPointType.SetConstraintValues != null)
          {
            String[] _values_101 = new String[criteria.SolutionPointType.SetConstraintValues.Count];
            // The set must be a List<SolutionPointType>, or the cast throws InvalidCastException.
            List<SolutionPointType> _typed_84 = (List<SolutionPointType>)criteria.SolutionPointType.SetConstraintValues;
            for (Int32 i = 0; i < criteria.SolutionPointType.SetConstraintValues.Count; i++)
            {
              _values_101[i] = GLDipOperationSeabedImpl.ConvertToString(_typed_84[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_values_101)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDipOperationSeabedImpl.ConvertToString(criteria.SolutionPointType.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for SurfaceGasTemperature, with the same DOUBLE pattern.
      /// </summary>
      protected IConditional GetSurfaceGasTemperature(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NULL ||
            criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("SurfaceGasTemperature"), op), criteria.SurfaceGasTemperature.Operator);
          return result;
        }
        if (criteria.SurfaceGasTemperature.Operator != PredicateOperator.BETWEEN &&
            criteria.SurfaceGasTemperature.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("SurfaceGasTemperature"), op), criteria.SurfaceGasTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_OperationSeabedImplAccessor"));
          if (criteria.SurfaceGasTemperature.SetConstraintValues != null)
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.SurfaceGasTemperature.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SurfaceGasTemperature.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for TargetInjectionRate, with the same DOUBLE pattern.
      /// </summary>
      protected IConditional GetTargetInjectionRate(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NULL ||
            criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("TargetInjectionRate"), op), criteria.TargetInjectionRate.Operator);
          return result;
        }
        if (criteria.TargetInjectionRate.Operator != PredicateOperator.BETWEEN &&
            criteria.TargetInjectionRate.Operator != PredicateOperator.NOT_BETWEEN)
        {
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("TargetInjectionRate"), op), criteria.TargetInjectionRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_OperationSeabedImplAccessor"));
          if (criteria.TargetInjectionRate.SetConstraintValues != null)
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.TargetInjectionRate.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TargetInjectionRate.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// Filter for UseBracketingOption, a Boolean criterion compared against an INTEGER column, so
      /// values are converted to Int32 before binding; the null tests and the BETWEEN fallthrough
      /// behave as in the other builders.
      /// </summary>
      protected IConditional GetUseBracketingOption(GLDipOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        ISimpleTableReference op = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
        if (criteria.UseBracketingOption.Operator == PredicateOperator.IS_NULL ||
            criteria.UseBracketingOption.Operator == PredicateOperator.IS_NOT_NULL)
        {
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("UseBracketingOption"), op), criteria.UseBracketingOption.Operator);
          return result;
        }
        if (criteria.UseBracketingOption.Operator != PredicateOperator.BETWEEN &&
            criteria.UseBracketingOption.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // The parameter is typed INTEGER, not Boolean, to match the stored form produced by the
          // conversion below.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(op.QueryEntity.GetAttribute("UseBracketingOption"), op), criteria.UseBracketingOption.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "p_GetUseBracketingOption"));
          if (criteria.UseBracketingOption.SetConstraintValues != null)
          {
            Int32[] _values_102 = new Int32[criteria.UseBracketingOption.SetConstraintValues.Count];
            // The set must be a List<Boolean>, or the cast throws InvalidCastException.
            List<Boolean> _typed_85 = (List<Boolean>)criteria.UseBracketingOption.SetConstraintValues;
            for (Int32 i = 0; i < criteria.UseBracketingOption.SetConstraintValues.Count; i++)
            {
              // The converter comes from OperationSeabedImpl, not from GLDipOperationSeabedImpl,
              // which the enum builders use.
              _values_102[i] = OperationSeabedImpl.ConvertToInt32Internal(_typed_85[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_values_102)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.UseBracketingOption.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }

      /// <summary>
      /// The key is the single Oid attribute on alias T; each call builds and returns a new
      /// one-element array.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
        IEntityDefinition _entity_108 = Model.GetEntity("GLDipOperation");
        return
        new IOperand[]
        {
          StarfishQueryFactory.CreateAttributeOperand(_entity_108.GetAttribute("Oid"), GetSimpleTableReference("T", _entity_108))
        }
        ;
      }

      /// <summary>
      /// Casts the general criteria to GLDipOperationAccessor.QueryCriteria, so a criteria object
      /// of any other type throws InvalidCastException. Each non-null attribute criterion can add a
      /// condition, when its Operator is set, and an ordering. Attributes are visited in a fixed
      /// order, and that order sets the order of the conditions and of the parameter slots.
      /// Enum-typed attributes reject any ordering with NotSupportedException, and by then their
      /// condition and binding are already in the caller's lists.
      /// </summary>
      public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
        IStructuredQueryFactory _sqf_97 = (IStructuredQueryFactory)new StructuredQueryFactory();
        GLDipOperationAccessor.QueryCriteria criteria = (GLDipOperationAccessor.QueryCriteria)xcriteria;
        Boolean _first_103 = true;
        IEntityDefinition _entity_104;
        ISimpleTableReference _table_105;
        // A null criterion means the attribute is neither filtered nor sorted.
        if (criteria.OutletPressure != null)
        {
          // A criterion without an Operator adds no condition but can still request an ordering
          // below.
          if (criteria.OutletPressure.Operator != null)
          {
            AddIfNonNull(conditions, GetOutletPressure(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_106 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          // The ordering is registered even when no filter was added, and OrderRank is passed
          // along with the direction.
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_106.QueryEntity.GetAttribute("OutletPressure"), _ord_tableref_106), criteria.OutletPressure.Ordering, criteria.OutletPressure.OrderRank);
        }
        if (criteria.SolutionPointType != null)
        {
          if (criteria.SolutionPointType.Operator != null)
          {
            AddIfNonNull(conditions, GetSolutionPointType(criteria, parameterBindings));
          }
          // SolutionPointType is one of the four enum-typed attributes, together with
          // PressureGradientType, DesignSpacingType and NitrogenCorrectionType. None of them
          // accepts an ordering, so any Ordering other than None stops the whole query build.
          if (criteria.SolutionPointType.Ordering != Ordering.None)
          {
            throw new NotSupportedException();
          }
        }
        if (criteria.OperatingInjPressure != null)
        {
          if (criteria.OperatingInjPressure.Operator != null)
          {
            AddIfNonNull(conditions, GetOperatingInjPressure(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_107 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_107.QueryEntity.GetAttribute("OperatingInjPressure"), _ord_tableref_107), criteria.OperatingInjPressure.Ordering, criteria.OperatingInjPressure.OrderRank);
        }
        if (criteria.SurfaceGasTemperature != null)
        {
          if (criteria.SurfaceGasTemperature.Operator != null)
          {
            AddIfNonNull(conditions, GetSurfaceGasTemperature(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_108 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_108.QueryEntity.GetAttribute("SurfaceGasTemperature"), _ord_tableref_108), criteria.SurfaceGasTemperature.Ordering, criteria.SurfaceGasTemperature.OrderRank);
        }
        if (criteria.TargetInjectionRate != null)
        {
          if (criteria.TargetInjectionRate.Operator != null)
          {
            AddIfNonNull(conditions, GetTargetInjectionRate(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_109 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_109.QueryEntity.GetAttribute("TargetInjectionRate"), _ord_tableref_109), criteria.TargetInjectionRate.Ordering, criteria.TargetInjectionRate.OrderRank);
        }
        if (criteria.GasSpecificGravity != null)
        {
          if (criteria.GasSpecificGravity.Operator != null)
          {
            AddIfNonNull(conditions, GetGasSpecificGravity(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_110 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_110.QueryEntity.GetAttribute("GasSpecificGravity"), _ord_tableref_110), criteria.GasSpecificGravity.Ordering, criteria.GasSpecificGravity.OrderRank);
        }
        if (criteria.PressureGradientType != null)
        {
          if (criteria.PressureGradientType.Operator != null)
          {
            AddIfNonNull(conditions, GetPressureGradientType(criteria, parameterBindings));
          }
          // Same ordering restriction as SolutionPointType; the condition added just above stays
          // in the list when this throws.
          if (criteria.PressureGradientType.Ordering != Ordering.None)
          {
            throw new NotSupportedException();
          }
        }
        if (criteria.MaxInjectonTVD != null)
        {
          if (criteria.MaxInjectonTVD.Operator != null)
          {
            AddIfNonNull(conditions, GetMaxInjectonTVD(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_111 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_111.QueryEntity.GetAttribute("MaxInjectonTVD"), _ord_tableref_111), criteria.MaxInjectonTVD.Ordering, criteria.MaxInjectonTVD.OrderRank);
        }
        if (criteria.UseBracketingOption != null)
        {
          if (criteria.UseBracketingOption.Operator != null)
          {
            AddIfNonNull(conditions, GetUseBracketingOption(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_112 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          // UseBracketingOption can be sorted even though its filter goes through an integer
          // conversion; the ordering uses the stored attribute directly.
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_112.QueryEntity.GetAttribute("UseBracketingOption"), _ord_tableref_112), criteria.UseBracketingOption.Ordering, criteria.UseBracketingOption.OrderRank);
        }
        if (criteria.MinValveInjectionDP != null)
        {
          if (criteria.MinValveInjectionDP.Operator != null)
          {
            AddIfNonNull(conditions, GetMinValveInjectionDP(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_113 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_113.QueryEntity.GetAttribute("MinValveInjectionDP"), _ord_tableref_113), criteria.MinValveInjectionDP.Ordering, criteria.MinValveInjectionDP.OrderRank);
        }
        if (criteria.LiquidProdRate != null)
        {
          if (criteria.LiquidProdRate.Operator != null)
          {
            AddIfNonNull(conditions, GetLiquidProdRate(criteria, parameterBindings));
          }
          ISimpleTableReference _ord_tableref_114 = GetSimpleTableReference("T", Model.GetEntity("GLDipOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(_ord_tableref_114.QueryEntity.GetAttribute("LiquidProdRate"), _ord_tableref_114), criteria.LiquidProdRate.Ordering, criteria.LiquidProdRate.OrderRank);
        }
        if (criteria.DesignSpacingType != null)
        {
          if (criteria.DesignSpacingType.Operator != null)
          {
            AddIfNonNull(conditions, GetDesignSpacingType(criteria, parameterBindings));
          }
          if (criteria.DesignSpacingType.Ordering != Ordering.None)
          {
            // Same ordering restriction as the other enum-typed attributes.
            throw new NotSupportedException();
          }
        }
        if (criteria.NitrogenCorrectionType != null)
        {
          if (criteria.NitrogenCorrectionType.Operator != null)
          {
            AddIfNonNull(conditions, GetNitrogenCorrectionType(criteria, parameterBindings));
          }
          if (criteria.NitrogenCorrectionType.Ordering != Ordering.None)
          {
            throw new NotSupportedException();
          }
        }
        // Inherited criteria are processed after this type's conditions and bindings. Their
        // parameter indices therefore start from the count left by the attributes above, so adding
        // or reordering attributes here shifts every base index.
        _first_103 = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
        // After the base call, the T entry is replaced with a new reference to the GLDipOperation
        // entity, so the entry left in TableReferences always refers to this entity, whatever the
        // base stored there.
        TableReferences["T"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("GLDipOperation"), "T");
        _entity_104 = Model.GetEntity("GLDipOperation");
        _table_105 = GetSimpleTableReference("T", _entity_104);
        // The value returned is the base processor's result.
        return _first_103;
      }
    }

    /// <summary>
    /// The constructor is private, so instances come only from Create. It subscribes the removal
    /// handler, so every instance runs the facade veto on each ImplRemoving event it raises.
    /// </summary>
    private GLDipOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
      : base(dataSource, host, associationService)
    {
      ImplRemoving += OnImplRemoving;
    }

    /// <summary>
    /// Gives other types in the assembly access to the inherited OnImplRemoving overload that takes
    /// an impl and returns its result; it does not call the private event handler below.
    /// </summary>
    internal Boolean InvokeImplRemoving(IImplGLDipOperation impl)
    {
      return base.OnImplRemoving(impl);
    }

    /// <summary>
    /// Runs when an impl is about to be removed. The handler maps the impl to its facade, then asks
    /// that facade's accessor through OnFacadeDeleting whether the deletion may go ahead; a false
    /// answer cancels the removal through the event arguments.
    /// </summary>
    private void OnImplRemoving(Object sender, ImplDeletingEventArgs<IImplGLDipOperation> e)
    {
      GLDipOperation _facade_115 = Host.Admin.ToFacade<GLDipOperation>(e.Impl);
      // The cast requires the facade accessor to be an Accessor<GLDipOperation,
      // IImplGLDipOperation>; it runs before the facade null check, and any other accessor type
      // throws InvalidCastException.
      Accessor<GLDipOperation, IImplGLDipOperation> _acc_116 = (Accessor<GLDipOperation, IImplGLDipOperation>)Host.Admin.GetFacadeAccessor(e.Impl);
      // When ToFacade returns null, nobody is asked and the removal is not cancelled.
      if (_facade_115 != null && !_acc_116.OnFacadeDeleting(_facade_115))
      {
        e.SetCancelled();
      }
    }

    internal static GLDipOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
      return new GLDipOperationSeabedImplAccessor(dataSource, host, associationService);
    }


    /// <summary>
    /// Wraps a loaded root data object in a new Seabed impl; rootPart must be a DataObject, or the
    /// cast throws. The impl is registered in ImplCache before ToFacade is called on it and before
    /// it is returned.
    /// </summary>
    protected override IImplGLDipOperation MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      IImplGLDipOperation _obj_117 = new GLDipOperationSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
      ImplCache.Register(_obj_117);
      GLDipOperation _accessor_118 = Host.Admin.ToFacade<GLDipOperation>(_obj_117);
      return _obj_117;
    }

    /// <summary>
    /// The explicit interface members let this accessor serve requests made through the
    /// SingleBranchOperation, Operation and ModelItem impl interfaces. Each one forwards to the
    /// GLDipOperation member, which compiles because IImplGLDipOperation converts implicitly to
    /// each of those interfaces.
    /// </summary>
    IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl(rootPart);
    }

    IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl(rootPart);
    }

    /// <summary>
    /// Builds an impl from initValuePairs. Unlike the rootPart overload, this overload does not
    /// register the new impl in ImplCache itself.
    /// </summary>
    protected override IImplGLDipOperation MakeNewImpl(Object[] initValuePairs)
    {
      return new GLDipOperationSeabedImpl(Cache, this, DataSource, initValuePairs);
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl(rootPart);
    }

    /// <summary>
    /// Each call returns a new QueryProcessor bound to the given meta model.
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
    {
      return new QueryProcessor(metaModel);
    }

    /// <summary>
    /// Maps a public property name to its stored attribute names. Every name matched here lives in
    /// the root part, so partName is always null on these branches. Reference properties map to
    /// their key column, so both Parent and ParentOid resolve to ParentOid. Matching uses string
    /// equality, which is ordinal and case-sensitive, so a lower-case name falls through to the
    /// base.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
      if ("OutletPressure" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "OutletPressure" };
        return true;
      }
      if ("SolutionPointType" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "SolutionPointType" };
        return true;
      }
      if ("OperatingInjPressure" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "OperatingInjPressure" };
        return true;
      }
      if ("SurfaceGasTemperature" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "SurfaceGasTemperature" };
        return true;
      }
      if ("TargetInjectionRate" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "TargetInjectionRate" };
        return true;
      }
      if ("GasSpecificGravity" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "GasSpecificGravity" };
        return true;
      }
      if ("PressureGradientType" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "PressureGradientType" };
        return true;
      }
      if ("MaxInjectonTVD" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "MaxInjectonTVD" };
        return true;
      }
      if ("UseBracketingOption" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "UseBracketingOption" };
        return true;
      }
      if ("MinValveInjectionDP" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "MinValveInjectionDP" };
        return true;
      }
      if ("LiquidProdRate" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "LiquidProdRate" };
        return true;
      }
      if ("ProductionDownholeCorrelation" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "ProductionDownholeCorrelation" };
        return true;
      }
      if ("InjectionDownholeCorrelation" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "InjectionDownholeCorrelation" };
        return true;
      }
      if ("DesignSpacingType" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "DesignSpacingType" };
        return true;
      }
      if ("NitrogenCorrectionType" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "NitrogenCorrectionType" };
        return true;
      }
      if ("Parent" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "ParentOid" };
        return true;
      }
      if ("ParentOid" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "ParentOid" };
        return true;
      }
      if ("ParentType" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "ParentType" };
        return true;
      }
      if ("Oid" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "Oid" };
        return true;
      }
      // Design and DesignOid both resolve to the DesignOid column.
      if ("Design" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "DesignOid" };
        return true;
      }
      if ("DesignOid" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "DesignOid" };
        return true;
      }
      // System and SystemOid both resolve to the SystemOid column.
      if ("System" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "SystemOid" };
        return true;
      }
      if ("SystemOid" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "SystemOid" };
        return true;
      }
      if ("Name" == propertyName)
      {
        partName = null;
        attributeNames = new string[] { "Name" };
        return true;
      }
      // Names not listed above are resolved by the base accessor, which sets both out parameters
      // and the result.
      return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    /// <summary>
    /// For any partName this returns an empty array and adds nothing to the condition, join,
    /// binding or attribute lists; the only work done is looking up the entity and its table
    /// reference for alias T.
    /// </summary>
    protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes)
    {
      IEntityDefinition _metaEntity_119 = metaModel.GetEntity("GLDipOperation");
      ISimpleTableReference _attrQueryTable_120 = getSimpleTableReference("T", _metaEntity_119);
      return new String[0];
    }

    /// <summary>
    /// HasImpl and GetImpl are forwarded for each base interface to the typed members, so a lookup
    /// by DurableId gives the same result whichever interface the caller uses.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId id)
    {
      return HasImpl(id);
    }

    bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id)
    {
      return HasImpl(id);
    }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
    {
      return HasImpl(id);
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
    {
      return GetImpl(id);
    }

    IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id)
    {
      return GetImpl(id);
    }

    IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId id)
    {
      return GetImpl(id);
    }

    /// <summary>
    /// Deletion stops at the first failing step. An impl whose IsGood is false returns false at
    /// once; a false result from the Seabed Delete stops before base removal; base.DeleteImpl runs
    /// only when both succeed. The cast requires impl to be a GLDipOperationSeabedImpl, and any
    /// other implementation throws InvalidCastException.
    /// </summary>
    public override bool DeleteImpl(IImplGLDipOperation impl)
    {
      return impl.IsGood && ((GLDipOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
    }
  }
}
