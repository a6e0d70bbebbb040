/*
 * Builds query conditions over six attributes of the fluid link entity for the nested
 * QueryProcessor, and supplies that entity's primary key operand. Each Get method reads one
 * criterion from FluidLinkAccessor.QueryCriteria, resolves the "BASE_TABLE" reference to the
 * entity, and picks a predicate shape from the criterion's operator. Null tests give a unary
 * predicate with no value. Other operators give a binary predicate against a positional parameter,
 * and the method appends that parameter's value to the caller's parameterBindings list. Because
 * the parameter index is taken from the list's current length, the order in which a caller invokes
 * these methods on one list fixes which slot each predicate reads.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Collections.Generic;

    [Description("<b>FluidLinkSeabedImplAccessor</b> is the implementation accessor for IImplFluidLink mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class FluidLinkSeabedImplAccessor:ImplAccessor<IImplFluidLink>
        , IAbstractEntityImplAccessor<IImplFluidLink>
        , IAbstractEntityImplAccessor<IImplEquipment>
        , IAbstractEntityImplAccessor<IImplNamedItem>
        , IAbstractEntityImplAccessor<IImplModelItem>
    {
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
        
            /// <summary>
            /// Builds the condition for criteria.UseFluidOverrides on the UseFluidOverridesPD
            /// attribute. A non-null binary result leaves exactly one new entry at the end of
            /// parameterBindings. The caller must pass the same list to every condition it
            /// combines, or the indices stop matching their values.
            /// </summary>
            protected IConditional GetUseFluidOverrides(
                FluidLinkAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // The result stays null unless one of the two operator groups below matches. The
                // caller then gets null and parameterBindings is left unchanged.
                IConditional conditional = null;
    
                // The "BASE_TABLE" alias and the fluid link entity are the same pair that
                // GetPrimaryKeyAttributes uses, so attribute operands from this class name one
                // table reference.
                ISimpleTableReference reference = GetSimpleTableReference(
                        "BASE_TABLE",
                        Model.GetEntity(FluidLinkSeabedImpl.EntityName));
    
                // IS_NULL and IS_NOT_NULL compare against no value. This branch returns before
                // touching parameterBindings, so the list's count is the same after the call as
                // before.
                if (
                      (criteria.UseFluidOverrides.Operator == PredicateOperator.IS_NULL) ||
                      (criteria.UseFluidOverrides.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.UseFluidOverridesPD),
                                reference),
                            criteria.UseFluidOverrides.Operator);
            
                    return conditional;
                }
    
                // All remaining operators except the two range forms are built as a comparison
                // against a single parameter.
                if (
                        (criteria.UseFluidOverrides.Operator != PredicateOperator.BETWEEN) &&
                        (criteria.UseFluidOverrides.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // parameterBindings.Count is read before the value is added, so the parameter
                    // index equals the slot the value will occupy. For example, with three
                    // bindings already present the operand gets index 3 and the Add below stores
                    // the value at index 3. Adding first would leave the operand pointing one past
                    // its value.
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.UseFluidOverridesPD),
                                reference),
                            criteria.UseFluidOverrides.Operator,
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.INTEGER,
                                FluidLinkSeabedImpl.UseFluidOverridesVP));
    
                    // A non-null set takes precedence over SingletonConstraintValue. The whole set
                    // is bound as one array value in one slot, so this predicate uses one binding
                    // either way.
                    if (criteria.UseFluidOverrides.SetConstraintValues != null)
                    {
                        // The array is sized from the set's count. An empty set still produces an
                        // empty array that is bound as the value.
                        int[] arrayValues = new int[criteria.UseFluidOverrides.SetConstraintValues.Count];
                        // The cast requires the object behind SetConstraintValues to actually be a
                        // List<bool>. Any other IList implementation makes it throw
                        // InvalidCastException before anything is added to parameterBindings.
                        var setConstraintValues = (System.Collections.Generic.List<bool>)
                            criteria.UseFluidOverrides.SetConstraintValues;
            
                        for (int index = 0; index < criteria.UseFluidOverrides.SetConstraintValues.Count; index++)
                        {
                            // Each bool goes through NamedItemSeabedImpl.ConvertToInt32Internal,
                            // so the bound values match the QueryDataTypes.INTEGER declared on the
                            // parameter operand.
                            arrayValues[index] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[index]);
                        }
            
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    arrayValues)));
                    }
                    else
                    {
                        // Without a set, the single bool is converted the same way and bound as
                        // one scalar int.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    NamedItemSeabedImpl.ConvertToInt32Internal(
                                        criteria.UseFluidOverrides.SingletonConstraintValue))));
                    }
            
                    // Returned after exactly one Add, keeping the operand index and the binding
                    // count in step.
                    return conditional;
                }
    
                // Only BETWEEN and NOT_BETWEEN reach this point, and they return null.
                return conditional;
            }
    
            /// <summary>
            /// Follows the same scheme for criteria.UseGasRatio, except that the values are
            /// GasOilRatioType items bound as strings.
            /// </summary>
            protected IConditional GetUseGasRatio(
                FluidLinkAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
    
                ISimpleTableReference reference = GetSimpleTableReference(
                        "BASE_TABLE",
                        Model.GetEntity(FluidLinkSeabedImpl.EntityName));
    
                // Null tests on UseGasRatioPD need no parameter and leave parameterBindings
                // unchanged.
                if (
                      (criteria.UseGasRatio.Operator == PredicateOperator.IS_NULL) ||
                      (criteria.UseGasRatio.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.UseGasRatioPD),
                                reference),
                            criteria.UseGasRatio.Operator);
            
                    return conditional;
                }
    
                if (
                        (criteria.UseGasRatio.Operator != PredicateOperator.BETWEEN) &&
                        (criteria.UseGasRatio.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter is declared NVARCHAR because the enum values are bound in
                    // their string form, not as numbers.
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.UseGasRatioPD),
                                reference),
                            criteria.UseGasRatio.Operator,
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.NVARCHAR,
                                FluidLinkSeabedImpl.UseGasRatioVP));
    
                    if (criteria.UseGasRatio.SetConstraintValues != null)
                    {
                        string[] arrayValues = new string[criteria.UseGasRatio.SetConstraintValues.Count];
                        // The object behind the set must be a List<GasOilRatioType>, or the cast
                        // throws InvalidCastException.
                        var setConstraintValues = (System.Collections.Generic.List<GasOilRatioType>)
                            criteria.UseGasRatio.SetConstraintValues;
            
                        for (int index = 0; index < criteria.UseGasRatio.SetConstraintValues.Count; index++)
                        {
                            // FluidLinkSeabedImpl.ConvertToString turns each item into the string
                            // stored in the array. The string's position matches the item's
                            // position in the set.
                            arrayValues[index] = FluidLinkSeabedImpl.ConvertToString(setConstraintValues[index]);
                        }
            
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    arrayValues)));
                    }
                    else
                    {
                        // The single GasOilRatioType value goes through the same ConvertToString
                        // call, so set and singleton queries compare the same string forms.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    FluidLinkSeabedImpl.ConvertToString(
                                        criteria.UseGasRatio.SingletonConstraintValue))));
                    }
            
                    return conditional;
                }
    
                // Reached only for the two range operators, and returns null with no binding
                // added.
                return conditional;
            }
    
            /// <summary>
            /// Handles criteria.UseTestData the same way as UseFluidOverrides. Bool values are
            /// converted to int and bound against an INTEGER parameter on UseTestDataPD.
            /// </summary>
            protected IConditional GetUseTestData(
                FluidLinkAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
    
                ISimpleTableReference reference = GetSimpleTableReference(
                        "BASE_TABLE",
                        Model.GetEntity(FluidLinkSeabedImpl.EntityName));
    
                // The unary null-test predicate on UseTestDataPD returns before any binding is
                // made.
                if (
                      (criteria.UseTestData.Operator == PredicateOperator.IS_NULL) ||
                      (criteria.UseTestData.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.UseTestDataPD),
                                reference),
                            criteria.UseTestData.Operator);

                    return conditional;
                }
    
                if (
                        (criteria.UseTestData.Operator != PredicateOperator.BETWEEN) &&
                        (criteria.UseTestData.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index comes from parameterBindings.Count before the Add in
                    // either branch below.
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.UseTestDataPD),
                                reference),
                            criteria.UseTestData.Operator,
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.INTEGER,
                                FluidLinkSeabedImpl.UseTestDataVP));
    
                    if (criteria.UseTestData.SetConstraintValues != null)
                    {
                        int[] arrayValues = new int[criteria.UseTestData.SetConstraintValues.Count];
                        // The cast to List<bool> throws InvalidCastException if the set is held in
                        // any other collection type.
                        var setConstraintValues = (System.Collections.Generic.List<bool>)
                            criteria.UseTestData.SetConstraintValues;
            
                        for (int index = 0; index < criteria.UseTestData.SetConstraintValues.Count; index++)
                        {
                            // Uses NamedItemSeabedImpl.ConvertToInt32Internal per item, the same
                            // conversion as the singleton branch, so both forms compare identical
                            // integer encodings.
                            arrayValues[index] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[index]);
                        }
            
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    arrayValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    NamedItemSeabedImpl.ConvertToInt32Internal(
                                        criteria.UseTestData.SingletonConstraintValue))));
                    }
            
                    return conditional;
                }
    
                // BETWEEN and NOT_BETWEEN fall through to here and get null.
                return conditional;
            }
    
            /// <summary>
            /// Handles criteria.UseWaterRatio like UseGasRatio, but the values are
            /// GasWaterRatioType items bound as strings against UseWaterRatioPD.
            /// </summary>
            protected IConditional GetUseWaterRatio(
                FluidLinkAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
    
                ISimpleTableReference reference = GetSimpleTableReference(
                        "BASE_TABLE",
                        Model.GetEntity(FluidLinkSeabedImpl.EntityName));
    
                // The null-test branch on UseWaterRatioPD adds nothing to parameterBindings.
                if (
                      (criteria.UseWaterRatio.Operator == PredicateOperator.IS_NULL) ||
                      (criteria.UseWaterRatio.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.UseWaterRatioPD),
                                reference),
                            criteria.UseWaterRatio.Operator);
            
                    return conditional;
                }
    
                if (
                        (criteria.UseWaterRatio.Operator != PredicateOperator.BETWEEN) &&
                        (criteria.UseWaterRatio.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // NVARCHAR matches the string conversion applied to every GasWaterRatioType
                    // value below.
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.UseWaterRatioPD),
                                reference),
                            criteria.UseWaterRatio.Operator,
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.NVARCHAR,
                                FluidLinkSeabedImpl.UseWaterRatioVP));
    
                    if (criteria.UseWaterRatio.SetConstraintValues != null)
                    {
                        string[] arrayValues = new string[criteria.UseWaterRatio.SetConstraintValues.Count];
                        // The set must be a List<GasWaterRatioType> at run time, or the cast
                        // throws InvalidCastException.
                        var setConstraintValues = (System.Collections.Generic.List<GasWaterRatioType>)
                            criteria.UseWaterRatio.SetConstraintValues;
            
                        for (int index = 0; index < criteria.UseWaterRatio.SetConstraintValues.Count; index++)
                        {
                            // ConvertToString is resolved for GasWaterRatioType here, not for
                            // GasOilRatioType as in GetUseGasRatio.
                            arrayValues[index] = FluidLinkSeabedImpl.ConvertToString(setConstraintValues[index]);
                        }
            
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    arrayValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    FluidLinkSeabedImpl.ConvertToString(
                                        criteria.UseWaterRatio.SingletonConstraintValue))));
                    }
            
                    return conditional;
                }
    
                // Null result for the two range operators, with the binding list unchanged.
                return conditional;
            }
    
            /// <summary>
            /// Builds the condition for criteria.WaterCut. Double values pass through without
            /// conversion, against a DOUBLE parameter on WaterCutPD.
            /// </summary>
            protected IConditional GetWaterCut(
                FluidLinkAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
    
                ISimpleTableReference reference = GetSimpleTableReference(
                        "BASE_TABLE",
                        Model.GetEntity(FluidLinkSeabedImpl.EntityName));
    
                // Null tests on WaterCutPD return at once, with no parameter.
                if (
                      (criteria.WaterCut.Operator == PredicateOperator.IS_NULL) ||
                      (criteria.WaterCut.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.WaterCutPD),
                                reference),
                            criteria.WaterCut.Operator);

                    return conditional;
                }
    
                if (
                        (criteria.WaterCut.Operator != PredicateOperator.BETWEEN) &&
                        (criteria.WaterCut.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is the current binding count, and exactly one value is
                    // appended below to fill it.
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.WaterCutPD),
                                reference),
                            criteria.WaterCut.Operator,
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.DOUBLE,
                                FluidLinkSeabedImpl.WaterCutVP));
    
                    // The set is bound directly as the array value, with no per-item loop.
                    if (criteria.WaterCut.SetConstraintValues != null)
                    {
                        // The cast requires the object behind the set to be a double[]. A
                        // List<double> or another IList would throw InvalidCastException here.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    (System.Double[])criteria.WaterCut.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton double is bound unchanged as the scalar value.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.WaterCut.SingletonConstraintValue)));
                    }
            
                    return conditional;
                }
    
                // Only BETWEEN and NOT_BETWEEN end here, returning null.
                return conditional;
            }
    
            /// <summary>
            /// Builds the condition for criteria.WGR with the same steps as GetWaterCut, against
            /// WGRPD and a DOUBLE parameter.
            /// </summary>
            protected IConditional GetWGR(
                FluidLinkAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
    
                ISimpleTableReference reference = GetSimpleTableReference(
                        "BASE_TABLE",
                        Model.GetEntity(FluidLinkSeabedImpl.EntityName));
    
                // IS_NULL and IS_NOT_NULL on WGRPD return a unary predicate and add no binding.
                if (
                      (criteria.WGR.Operator == PredicateOperator.IS_NULL) ||
                      (criteria.WGR.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.WGRPD),
                                reference),
                            criteria.WGR.Operator);
            
                    return conditional;
                }
    
                if (
                        (criteria.WGR.Operator != PredicateOperator.BETWEEN) &&
                        (criteria.WGR.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter operand takes index parameterBindings.Count, which the Add in
                    // whichever branch runs then fills.
                    conditional =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                reference.QueryEntity.GetAttribute(FluidLinkSeabedImpl.WGRPD),
                                reference),
                            criteria.WGR.Operator,
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.DOUBLE,
                                FluidLinkSeabedImpl.WGRVP));
    
                    if (criteria.WGR.SetConstraintValues != null)
                    {
                        // The set must be a double[] for this cast to succeed. It is bound whole
                        // as one array value.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    (System.Double[])criteria.WGR.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton double is bound without conversion.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.WGR.SingletonConstraintValue)));
                    }
            
                    return conditional;
                }
    
                // Null is returned for the range operators, and parameterBindings is untouched.
                return conditional;
            }
    
        
            /// <summary>
            /// Returns a one-element array holding the "_ObjectUUID" attribute of the fluid link
            /// entity as the key operand. The trailing comma in the initializer adds no second
            /// element.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The entity definition is fetched once and used both to find the attribute and to
                // build the "BASE_TABLE" reference, so the two match.
                IEntityDefinition definition = Model.GetEntity(FluidLinkSeabedImpl.EntityName);
                return new IOperand[]
                {
                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        definition.GetAttribute("_ObjectUUID"),
                        GetSimpleTableReference("BASE_TABLE", definition)),
                
                };
            }
        }
    }
}
