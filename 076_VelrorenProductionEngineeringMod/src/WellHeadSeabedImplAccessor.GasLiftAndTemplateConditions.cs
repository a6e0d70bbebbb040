// !!! Auto-generated. Do not modify.

// Disable "missing XML comment" warning for this file. Make the missing comments, if needed.
#pragma warning disable 1591
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  #region Using Directives
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;

  using JetBrains.Annotations;

  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  #endregion	
  public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
  {
#region WellHeadSeabedImplAccessor.QueryProcessor

    internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor  // StarfishWellHeadImplAccessor::APPLICATION
    {
      #region Operand Creator Methods

      /// <summary>Get the operand for the 'GasLiftInputOption' attribute</summary>
      /// <remarks>Note that this is an ordinal attribute and therefore can be subject to a QueryApplicationCriteria value.</remarks>
      protected IConditional GetGasLiftInputOption(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional predicate = null;

        ISimpleTableReference qSimpleTableReference = GetSimpleTableReference("WellHeadSeabed", Model.GetEntity(StandardDomain.StarfishSeabed.Entities.WellHeadSeabedEntity.QualifiedName));
        if (criteria.GasLiftInputOption.Operator == PredicateOperator.IS_NULL ||
            criteria.GasLiftInputOption.Operator == PredicateOperator.IS_NOT_NULL)
        {
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NVARCHAR3Entity.NVARCHAR3SchemaEntity.Attributes.TextValue_qname), qSimpleTableReference),
                criteria.GasLiftInputOption.Operator);
          return predicate;
        }
        else if (criteria.GasLiftInputOption.Operator != PredicateOperator.BETWEEN &&
                 criteria.GasLiftInputOption.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // NOTE: There are no "ORDINAL" attributes of type List.  In a List, the values in the
          // List are the ORDERS and so this is treated as type "specific".
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NVARCHAR3Entity.NVARCHAR3SchemaEntity.Attributes.TextValue_qname), qSimpleTableReference),
                criteria.GasLiftInputOption.Operator,
                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "constraints.constraint.0.bindings.lowerlimit"));
          // The parameter operand above took its index from parameterBindings.Count before
          // anything was added, so the one value appended in either branch below lands at exactly
          // that index. For example, with two bindings already present the operand refers to index
          // 2, and the new value becomes element 2. Adding the value before creating the operand
          // would shift that index by one.
          if (criteria.GasLiftInputOption.SetConstraintValues != null)
          {
            // A non-null set takes precedence over the singleton: every element is converted and
            // the whole array is bound as one data value behind the single parameter. A set whose
            // Count is 0 still takes this branch and binds an empty array.
            String[] constraintValues = new String[criteria.GasLiftInputOption.SetConstraintValues.Count];
            for (int i = 0; i < criteria.GasLiftInputOption.SetConstraintValues.Count; i++)
            {
              // WellHeadSeabedImpl.ConvertToString produces the String elements that go with the
              // NVARCHAR type declared for this parameter operand.
              constraintValues[i] = WellHeadSeabedImpl.ConvertToString(criteria.GasLiftInputOption.SetConstraintValues[i]);
            }
            // A single binding is added for the whole array, not one per element, so a list of any
            // length uses only one parameter slot.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
          }
          else
          {
            // With no set, the SingletonConstraintValue is converted with the same helper and
            // bound as a scalar at the index reserved above.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(WellHeadSeabedImpl.ConvertToString(criteria.GasLiftInputOption.SingletonConstraintValue))));
          }
          // On this path exactly one binding has been appended, which keeps parameterBindings in
          // step with the parameter index used in the predicate.
          return predicate;
        }

        // This is reached only for BETWEEN and NOT_BETWEEN. The predicate is still null here and
        // no binding was added, so the caller receives null.
        return predicate;
      }

      /// <summary>Get the operand for the 'GasSpecificGravity' attribute</summary>
      /// <remarks>Note that this is an ordinal attribute and therefore can be subject to a QueryApplicationCriteria value.</remarks>
      protected IConditional GetGasSpecificGravity(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // Null until a branch below fills it. The flow matches the text attribute above, but with
        // floating-point values.
        IConditional predicate = null;

        // Each call resolves the WellHeadSeabed table reference again by alias and entity. The
        // DoubleValue attribute of the NDOUBLE schema entity is then read from that reference's
        // QueryEntity.
        ISimpleTableReference qSimpleTableReference = GetSimpleTableReference("WellHeadSeabed", Model.GetEntity(StandardDomain.StarfishSeabed.Entities.WellHeadSeabedEntity.QualifiedName));
        // Null tests compare only presence, so no value is bound and the parameter count stays as
        // it was.
        if (criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NULL ||
            criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NOT_NULL)
        {
          // The predicate is unary, pairing the attribute operand with the operator from the
          // criteria unchanged.
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NDOUBLEEntity.NDOUBLESchemaEntity.Attributes.DoubleValue_qname), qSimpleTableReference),
                criteria.GasSpecificGravity.Operator);
          // Returning early skips the binding logic entirely for null checks.
          return predicate;
        }
        else if (criteria.GasSpecificGravity.Operator != PredicateOperator.BETWEEN &&
                 criteria.GasSpecificGravity.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // NOTE: There are no "ORDINAL" attributes of type List.  In a List, the values in the
          // List are the ORDERS and so this is treated as type "specific".
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NDOUBLEEntity.NDOUBLESchemaEntity.Attributes.DoubleValue_qname), qSimpleTableReference),
                criteria.GasSpecificGravity.Operator,
                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "constraints.constraint.0.bindings.lowerlimit"));
          // The operand just built declares QueryDataTypes.DOUBLE at index
          // parameterBindings.Count. For example, a set {0.65, 0.7} yields a Double array of
          // length 2, bound as one value at that index.
          if (criteria.GasSpecificGravity.SetConstraintValues != null)
          {
            // The array is sized from the set's Count, so it holds exactly as many entries as the
            // criteria supplied.
            Double[] constraintValues = new Double[criteria.GasSpecificGravity.SetConstraintValues.Count];
            for (int i = 0; i < criteria.GasSpecificGravity.SetConstraintValues.Count; i++)
            {
              // Set elements are assigned to the Double array as they are. Unlike the text and
              // integer attributes, no conversion helper is called.
              constraintValues[i] = criteria.GasSpecificGravity.SetConstraintValues[i];
            }
            // The whole Double array fills the one parameter slot reserved above.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
          }
          else
          {
            // The singleton value is bound directly, again without conversion.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.GasSpecificGravity.SingletonConstraintValue)));
          }
          return predicate;
        }

        // Only BETWEEN or NOT_BETWEEN reach this line, and they return null with parameterBindings
        // untouched.
        return predicate;
      }

      /// <summary>Get the operand for the 'IsBuiltinTemplate' attribute</summary>
      /// <remarks>Note that this is an ordinal attribute and therefore can be subject to a QueryApplicationCriteria value.</remarks>
      protected IConditional GetIsBuiltinTemplate(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // Null unless a branch below assigns it. This method and the three after it all target the
        // Value attribute of the NINTEGERBOOLEAN schema entity.
        IConditional predicate = null;

        // The same WellHeadSeabed alias and entity are used as for the other attributes, so every
        // predicate built here is tied to that table reference.
        ISimpleTableReference qSimpleTableReference = GetSimpleTableReference("WellHeadSeabed", Model.GetEntity(StandardDomain.StarfishSeabed.Entities.WellHeadSeabedEntity.QualifiedName));
        // IS_NULL and IS_NOT_NULL need no operand value, so they are handled before any binding is
        // added.
        if (criteria.IsBuiltinTemplate.Operator == PredicateOperator.IS_NULL ||
            criteria.IsBuiltinTemplate.Operator == PredicateOperator.IS_NOT_NULL)
        {
          // The column is the NINTEGERBOOLEAN Value attribute, and the operator is passed through.
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NINTEGERBOOLEANEntity.NINTEGERBOOLEANSchemaEntity.Attributes.Value_qname), qSimpleTableReference),
                criteria.IsBuiltinTemplate.Operator);
          return predicate;
        }
        else if (criteria.IsBuiltinTemplate.Operator != PredicateOperator.BETWEEN &&
                 criteria.IsBuiltinTemplate.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // NOTE: There are no "ORDINAL" attributes of type List.  In a List, the values in the
          // List are the ORDERS and so this is treated as type "specific".
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NINTEGERBOOLEANEntity.NINTEGERBOOLEANSchemaEntity.Attributes.Value_qname), qSimpleTableReference),
                criteria.IsBuiltinTemplate.Operator,
                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "constraints.constraint.0.bindings.lowerlimit"));
          // The parameter is declared as QueryDataTypes.INTEGER, so every value bound below is
          // first turned into an Int32.
          if (criteria.IsBuiltinTemplate.SetConstraintValues != null)
          {
            // The Int32 array has one entry per set element, in the same order as the set.
            Int32[] constraintValues = new Int32[criteria.IsBuiltinTemplate.SetConstraintValues.Count];
            for (int i = 0; i < criteria.IsBuiltinTemplate.SetConstraintValues.Count; i++)
            {
              // NamedItemSeabedImpl.ConvertToInt32Internal maps each set element to the Int32
              // stored in the array. The same helper is used for the singleton case, so both paths
              // bind values of the same type.
              constraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsBuiltinTemplate.SetConstraintValues[i]);
            }
            // One binding holds the full array at the index taken from parameterBindings.Count
            // before this Add.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
          }
          else
          {
            // Without a set, the singleton goes through the same conversion and is bound as one
            // Int32.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsBuiltinTemplate.SingletonConstraintValue))));
          }
          // Exactly one binding was appended on this path.
          return predicate;
        }

        // Only BETWEEN or NOT_BETWEEN get here, and they return null with no binding added.
        return predicate;
      }

      /// <summary>Get the operand for the 'IsInjectionThroughOuterTubing' attribute</summary>
      /// <remarks>Note that this is an ordinal attribute and therefore can be subject to a QueryApplicationCriteria value.</remarks>
      protected IConditional GetIsInjectionThroughOuterTubing(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // Starts null. Like IsBuiltinTemplate, this reads the NINTEGERBOOLEAN Value attribute with
        // INTEGER parameters.
        IConditional predicate = null;

        // The table reference is looked up per call with the WellHeadSeabed alias and entity.
        ISimpleTableReference qSimpleTableReference = GetSimpleTableReference("WellHeadSeabed", Model.GetEntity(StandardDomain.StarfishSeabed.Entities.WellHeadSeabedEntity.QualifiedName));
        // Null checks skip binding, so the caller's parameter list length is unchanged.
        if (criteria.IsInjectionThroughOuterTubing.Operator == PredicateOperator.IS_NULL ||
            criteria.IsInjectionThroughOuterTubing.Operator == PredicateOperator.IS_NOT_NULL)
        {
          // Builds a unary predicate from the attribute operand and the unchanged operator.
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NINTEGERBOOLEANEntity.NINTEGERBOOLEANSchemaEntity.Attributes.Value_qname), qSimpleTableReference),
                criteria.IsInjectionThroughOuterTubing.Operator);
          return predicate;
        }
        else if (criteria.IsInjectionThroughOuterTubing.Operator != PredicateOperator.BETWEEN &&
                 criteria.IsInjectionThroughOuterTubing.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // NOTE: There are no "ORDINAL" attributes of type List.  In a List, the values in the
          // List are the ORDERS and so this is treated as type "specific".
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NINTEGERBOOLEANEntity.NINTEGERBOOLEANSchemaEntity.Attributes.Value_qname), qSimpleTableReference),
                criteria.IsInjectionThroughOuterTubing.Operator,
                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "constraints.constraint.0.bindings.lowerlimit"));
          // A non-null set, including an empty one, is bound as a single Int32 array. Otherwise
          // the singleton is used.
          if (criteria.IsInjectionThroughOuterTubing.SetConstraintValues != null)
          {
            Int32[] constraintValues = new Int32[criteria.IsInjectionThroughOuterTubing.SetConstraintValues.Count];
            for (int i = 0; i < criteria.IsInjectionThroughOuterTubing.SetConstraintValues.Count; i++)
            {
              // Each element is converted with NamedItemSeabedImpl.ConvertToInt32Internal to match
              // the INTEGER parameter.
              constraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsInjectionThroughOuterTubing.SetConstraintValues[i]);
            }
            // The array occupies the single slot whose index was read from parameterBindings.Count
            // when the operand was created.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
          }
          else
          {
            // The singleton value is converted and bound as a scalar Int32.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsInjectionThroughOuterTubing.SingletonConstraintValue))));
          }
          return predicate;
        }

        // BETWEEN and NOT_BETWEEN fall through to this line with a null predicate and no binding.
        return predicate;
      }

      /// <summary>Get the operand for the 'IsMultiPointing' attribute</summary>
      /// <remarks>Note that this is an ordinal attribute and therefore can be subject to a QueryApplicationCriteria value.</remarks>
      protected IConditional GetIsMultiPointing(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // Null until assigned. This uses the same Value attribute and INTEGER typing as the other
        // flag-like attributes in this class.
        IConditional predicate = null;

        // The WellHeadSeabed table reference is resolved here. The attribute operand below must be
        // created against this same reference.
        ISimpleTableReference qSimpleTableReference = GetSimpleTableReference("WellHeadSeabed", Model.GetEntity(StandardDomain.StarfishSeabed.Entities.WellHeadSeabedEntity.QualifiedName));
        // With a presence test there is nothing to bind, so this branch leaves parameterBindings
        // as it is.
        if (criteria.IsMultiPointing.Operator == PredicateOperator.IS_NULL ||
            criteria.IsMultiPointing.Operator == PredicateOperator.IS_NOT_NULL)
        {
          // The unary predicate carries the criteria's operator directly.
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NINTEGERBOOLEANEntity.NINTEGERBOOLEANSchemaEntity.Attributes.Value_qname), qSimpleTableReference),
                criteria.IsMultiPointing.Operator);
          return predicate;
        }
        else if (criteria.IsMultiPointing.Operator != PredicateOperator.BETWEEN &&
                 criteria.IsMultiPointing.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // NOTE: There are no "ORDINAL" attributes of type List.  In a List, the values in the
          // List are the ORDERS and so this is treated as type "specific".
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NINTEGERBOOLEANEntity.NINTEGERBOOLEANSchemaEntity.Attributes.Value_qname), qSimpleTableReference),
                criteria.IsMultiPointing.Operator,
                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "constraints.constraint.0.bindings.lowerlimit"));
          // The set, when present, replaces the singleton. Its elements are converted one by one
          // and bound together as one value.
          if (criteria.IsMultiPointing.SetConstraintValues != null)
          {
            Int32[] constraintValues = new Int32[criteria.IsMultiPointing.SetConstraintValues.Count];
            for (int i = 0; i < criteria.IsMultiPointing.SetConstraintValues.Count; i++)
            {
              // The same Int32 conversion as the singleton path keeps both paths consistent with
              // the INTEGER parameter type.
              constraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsMultiPointing.SetConstraintValues[i]);
            }
            // A single Add for the array keeps one parameter slot per predicate.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
          }
          else
          {
            // With no set, one converted Int32 is bound at the reserved index.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsMultiPointing.SingletonConstraintValue))));
          }
          return predicate;
        }

        // Reached only for BETWEEN or NOT_BETWEEN, which return null and add nothing.
        return predicate;
      }

      /// <summary>Get the operand for the 'IsTemplate' attribute</summary>
      /// <remarks>Note that this is an ordinal attribute and therefore can be subject to a QueryApplicationCriteria value.</remarks>
      protected IConditional GetIsTemplate(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // Null unless one of the branches below builds a predicate.
        IConditional predicate = null;

        // Same table alias and entity as every other method here. The Value attribute of the
        // NINTEGERBOOLEAN schema entity is taken from this reference.
        ISimpleTableReference qSimpleTableReference = GetSimpleTableReference("WellHeadSeabed", Model.GetEntity(StandardDomain.StarfishSeabed.Entities.WellHeadSeabedEntity.QualifiedName));
        // Null tests are answered before any parameter work, so no binding is added.
        if (criteria.IsTemplate.Operator == PredicateOperator.IS_NULL ||
            criteria.IsTemplate.Operator == PredicateOperator.IS_NOT_NULL)
        {
          // The result is a unary predicate of the Value attribute operand and the given operator.
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NINTEGERBOOLEANEntity.NINTEGERBOOLEANSchemaEntity.Attributes.Value_qname), qSimpleTableReference),
                criteria.IsTemplate.Operator);
          return predicate;
        }
        else if (criteria.IsTemplate.Operator != PredicateOperator.BETWEEN &&
                 criteria.IsTemplate.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // NOTE: There are no "ORDINAL" attributes of type List.  In a List, the values in the
          // List are the ORDERS and so this is treated as type "specific".
          predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(qSimpleTableReference.QueryEntity.GetAttribute(StandardDomain.StarfishSeabed.Entities.NINTEGERBOOLEANEntity.NINTEGERBOOLEANSchemaEntity.Attributes.Value_qname), qSimpleTableReference),
                criteria.IsTemplate.Operator,
                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "constraints.constraint.0.bindings.lowerlimit"));
          // The parameter index was fixed from parameterBindings.Count before this point, so the
          // value added next must be the only one added on this path.
          if (criteria.IsTemplate.SetConstraintValues != null)
          {
            Int32[] constraintValues = new Int32[criteria.IsTemplate.SetConstraintValues.Count];
            for (int i = 0; i < criteria.IsTemplate.SetConstraintValues.Count; i++)
            {
              // Set elements pass through NamedItemSeabedImpl.ConvertToInt32Internal before being
              // stored in the Int32 array.
              constraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsTemplate.SetConstraintValues[i]);
            }
            // The entire converted array is bound once, filling the reserved index.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
          }
          else
          {
            // A lone SingletonConstraintValue is converted the same way and bound as one Int32.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsTemplate.SingletonConstraintValue))));
          }
          return predicate;
        }

        // BETWEEN and NOT_BETWEEN end here with a null predicate and an unchanged
        // parameterBindings list.
        return predicate;
      }
      #endregion
    }
#endregion
  }
}
#pragma warning restore 1591
