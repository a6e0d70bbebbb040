/*
 * Maps GLResponseOperation implementation objects onto the Seabed store. It creates, caches, looks
 * up and deletes them, and turns query criteria for them into SQL conditions. The nested
 * QueryProcessor handles each criterion that is present. It adds a condition and a matching value
 * to a shared parameter list, so each parameter operand's index equals the position of its value
 * in that list. It handles ordering requests, then hands over to the single-branch base processor
 * for inherited criteria. The accessor is built only through Create, which subscribes a removal
 * handler that can cancel a deletion while a facade refuses it. Explicit interface implementations
 * let callers that hold the model-item, operation or single-branch operation views reach the same
 * GetImpl, HasImpl and MakeNewImpl logic.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>GLResponseOperationSeabedImplAccessor</b> is the implementation accessor
    /// for IImplGLResponseOperation mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [System.ComponentModel.Description("<b>GLResponseOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLResponseOperation mapped to the Seabed data store.")]
    public class GLResponseOperationSeabedImplAccessor :
            ImplAccessor<IImplGLResponseOperation>
        , IAbstractEntityImplAccessor<IImplSingleBranchOperation>
        , IAbstractEntityImplAccessor<IImplOperation>
        , IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// One static instance is shared by every accessor of this type and returned from the
        /// DataModelType override, so all of them report the same data-model type string.
        /// </summary>
        private static readonly StringDataModelType TypeConceptType
                                                    = new StringDataModelType("GLResponseOperation");
        /// <summary>Query handler for an <code>GLResponseOperationSeabedImplAccessor</code></summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The array is static and GetConcreteSubtypeNames returns it itself rather than a
            /// copy, so every QueryProcessor instance hands out this same single-entry array.
            /// </summary>
            static readonly string[] ms_ConcreteSubtypeNames = new string[]
                {
                    "GLResponseOperation",
                };

            /// <summary>
            /// Only forwards the metamodel to the base processor; the instance keeps no fields of
            /// its own.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel) { }

            /// <summary>
            /// The same entity name is the sole concrete subtype and the key used for every
            /// table-reference lookup in this class, so the three must agree.
            /// </summary>
            protected override string RootEntityTypeName { get { return "GLResponseOperation"; } }

            protected override string[] GetConcreteSubtypeNames() { return ms_ConcreteSubtypeNames; }
            /// <summary>
            /// Builds the condition for the DesignSpacingType criterion, which is stored as text.
            /// There are three cases. IS_NULL and IS_NOT_NULL give a one-operand predicate and add
            /// no binding. BETWEEN and NOT_BETWEEN give null and add nothing. Any other operator
            /// gives a binary predicate against an NVARCHAR parameter, and exactly one value entry
            /// is appended to parameterBindings, either the whole set or the single value, each
            /// converted to its string form.
            /// </summary>
            protected IConditional GetDesignSpacingType(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null for BETWEEN and NOT_BETWEEN; MakeQueryFromCriteria passes the result
                // through AddIfNonNull, so such a criterion contributes neither a condition nor a
                // binding.
                IConditional result = null;
                // The attribute looked up below must exist under this exact name on the metamodel
                // entity, or GetAttribute has nothing to return for the operand.
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                // Null tests compare the column with no value, so the binding list is left
                // untouched and the next parameter keeps the current index.
                if (criteria.DesignSpacingType.Operator == PredicateOperator.IS_NULL ||
                    criteria.DesignSpacingType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("DesignSpacingType"), structuredTableReference), criteria.DesignSpacingType.Operator);
                }
                else if (criteria.DesignSpacingType.Operator != PredicateOperator.BETWEEN &&
                         criteria.DesignSpacingType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before the matching
                    // Add below, so it names the slot the value is about to fill. For example,
                    // with two bindings already present the operand gets index 2 and the value
                    // lands at position 2. Swapping these two steps would shift the index by one.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("DesignSpacingType"), structuredTableReference),
                                                                       criteria.DesignSpacingType.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "QueryParameter_vixen1040055881s_({DesignSpacingType})"));
                    // A non-null SetConstraintValues means a set comparison; otherwise
                    // SingletonConstraintValue supplies the one value.
                    if (criteria.DesignSpacingType.SetConstraintValues != null)
                    {
                        // The array has one slot per set member, and each enum value is replaced
                        // by the string that GLResponseOperationSeabedImpl.ConvertToString gives
                        // for it.
                        string[] v = new string[criteria.DesignSpacingType.SetConstraintValues.Count];
                        // This cast succeeds only when the runtime collection is a
                        // List<DesignSpacingType>; any other IList implementation throws
                        // InvalidCastException here.
                        var r = (List<DesignSpacingType>)criteria.DesignSpacingType.SetConstraintValues;
                        for (int i = 0; i < criteria.DesignSpacingType.SetConstraintValues.Count; ++i)
                        {
                            v[i] = GLResponseOperationSeabedImpl.ConvertToString(r[i]);
                        }
                        // The whole converted array goes in as one binding, so a set of three
                        // values still takes a single parameter index.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(v)));
                    }
                    else
                    {
                        // The single enum value goes through the same ConvertToString as the set
                        // members, so both forms compare against the column in the same text
                        // representation.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLResponseOperationSeabedImpl.ConvertToString(criteria.DesignSpacingType.SingletonConstraintValue))));
                    }
                }
                return result;
            }

            /// <summary>
            /// Same three-way split as the text-valued builder, but the column is DOUBLE and the
            /// values need no conversion. Null tests add no binding, BETWEEN and NOT_BETWEEN return
            /// null, and other operators bind one value entry whose index equals the binding count
            /// before the Add.
            /// </summary>
            protected IConditional GetGasSpecificGravity(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NULL ||
                    criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("GasSpecificGravity"), structuredTableReference), criteria.GasSpecificGravity.Operator);
                }
                else if (criteria.GasSpecificGravity.Operator != PredicateOperator.BETWEEN &&
                         criteria.GasSpecificGravity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index is taken from parameterBindings.Count before the Add in the branch
                    // below, pairing this operand with the value appended next.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("GasSpecificGravity"), structuredTableReference),
                                                                       criteria.GasSpecificGravity.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter_vixen1479285421s_({GasSpecificGravity})"));
                    if (criteria.GasSpecificGravity.SetConstraintValues != null)
                    {
                        // The set is cast straight to double[]. The collection must be that array
                        // type at run time; a List<double> would throw InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasSpecificGravity.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double is bound as it stands, taking the slot whose index the
                        // operand above already recorded.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasSpecificGravity.SingletonConstraintValue)));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the LiquidProdRate condition with the same steps as the other double-valued
            /// criteria. A change to the shared pattern has to be repeated in each of these
            /// builders to keep them consistent.
            /// </summary>
            protected IConditional GetLiquidProdRate(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.LiquidProdRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.LiquidProdRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("LiquidProdRate"), structuredTableReference), criteria.LiquidProdRate.Operator);
                }
                else if (criteria.LiquidProdRate.Operator != PredicateOperator.BETWEEN &&
                         criteria.LiquidProdRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Example: with an empty binding list and a comparison operator other than the
                    // four tested above, the operand gets index 0, and the single value is then
                    // added at position 0.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("LiquidProdRate"), structuredTableReference),
                                                                       criteria.LiquidProdRate.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter_vixen675300292s_({LiquidProdRate})"));
                    if (criteria.LiquidProdRate.SetConstraintValues != null)
                    {
                        // A set of rates becomes one binding holding the whole double[] array; the
                        // array must already be double[] at run time.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidProdRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidProdRate.SingletonConstraintValue)));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the MaxInjectonTVD condition as a DOUBLE comparison. The attribute string
            /// "MaxInjectonTVD" must match the metamodel name exactly; the property mapping further
            /// down uses the same spelling.
            /// </summary>
            protected IConditional GetMaxInjectonTVD(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.MaxInjectonTVD.Operator == PredicateOperator.IS_NULL ||
                    criteria.MaxInjectonTVD.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("MaxInjectonTVD"), structuredTableReference), criteria.MaxInjectonTVD.Operator);
                }
                else if (criteria.MaxInjectonTVD.Operator != PredicateOperator.BETWEEN &&
                         criteria.MaxInjectonTVD.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is fixed here from the current binding count, before
                    // either branch below appends the value.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("MaxInjectonTVD"), structuredTableReference),
                                                                       criteria.MaxInjectonTVD.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter_vixen1417684202s_({MaxInjectonTVD})"));
                    if (criteria.MaxInjectonTVD.SetConstraintValues != null)
                    {
                        // The set form requires a double[] at run time; the singleton form below
                        // binds one double.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxInjectonTVD.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxInjectonTVD.SingletonConstraintValue)));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the MinValveInjectionDP condition as a DOUBLE comparison. It uses the same
            /// null-test, range-skip and single-binding rules as the other numeric builders.
            /// </summary>
            protected IConditional GetMinValveInjectionDP(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.MinValveInjectionDP.Operator == PredicateOperator.IS_NULL ||
                    criteria.MinValveInjectionDP.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("MinValveInjectionDP"), structuredTableReference), criteria.MinValveInjectionDP.Operator);
                }
                else if (criteria.MinValveInjectionDP.Operator != PredicateOperator.BETWEEN &&
                         criteria.MinValveInjectionDP.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Only reached for operators other than IS_NULL, IS_NOT_NULL, BETWEEN and
                    // NOT_BETWEEN, so exactly one value entry follows.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("MinValveInjectionDP"), structuredTableReference),
                                                                       criteria.MinValveInjectionDP.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter_vixen1899565694s_({MinValveInjectionDP})"));
                    if (criteria.MinValveInjectionDP.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MinValveInjectionDP.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MinValveInjectionDP.SingletonConstraintValue)));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the OperatingInjPressure condition as a DOUBLE comparison. Null tests add no
            /// parameter, and the range operators yield null.
            /// </summary>
            protected IConditional GetOperatingInjPressure(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.OperatingInjPressure.Operator == PredicateOperator.IS_NULL ||
                    criteria.OperatingInjPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("OperatingInjPressure"), structuredTableReference), criteria.OperatingInjPressure.Operator);
                }
                else if (criteria.OperatingInjPressure.Operator != PredicateOperator.BETWEEN &&
                         criteria.OperatingInjPressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Index equals parameterBindings.Count now; the Add in either branch below
                    // makes the list one longer, so the next criterion gets the following index.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("OperatingInjPressure"), structuredTableReference),
                                                                       criteria.OperatingInjPressure.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter_vixen311472926s_({OperatingInjPressure})"));
                    if (criteria.OperatingInjPressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OperatingInjPressure.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingInjPressure.SingletonConstraintValue)));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the OutletPressure condition, the first criterion MakeQueryFromCriteria
            /// checks. When present with a value operator, its parameter therefore takes the lowest
            /// index this processor assigns.
            /// </summary>
            protected IConditional GetOutletPressure(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.OutletPressure.Operator == PredicateOperator.IS_NULL ||
                    criteria.OutletPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("OutletPressure"), structuredTableReference), criteria.OutletPressure.Operator);
                }
                else if (criteria.OutletPressure.Operator != PredicateOperator.BETWEEN &&
                         criteria.OutletPressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // For example, if OutletPressure is the only criterion with a value operator,
                    // the operand gets index 0 and its value is the first binding.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("OutletPressure"), structuredTableReference),
                                                                       criteria.OutletPressure.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter_vixen2110065771s_({OutletPressure})"));
                    if (criteria.OutletPressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OutletPressure.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OutletPressure.SingletonConstraintValue)));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the PressureGradientType condition. Like DesignSpacingType it is compared as
            /// NVARCHAR text, with every value converted by
            /// GLResponseOperationSeabedImpl.ConvertToString before binding.
            /// </summary>
            protected IConditional GetPressureGradientType(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.PressureGradientType.Operator == PredicateOperator.IS_NULL ||
                    criteria.PressureGradientType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("PressureGradientType"), structuredTableReference), criteria.PressureGradientType.Operator);
                }
                else if (criteria.PressureGradientType.Operator != PredicateOperator.BETWEEN &&
                         criteria.PressureGradientType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Index from the current binding count, set before the converted value or
                    // values are appended below.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("PressureGradientType"), structuredTableReference),
                                                                       criteria.PressureGradientType.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "QueryParameter_vixen821527659s_({PressureGradientType})"));
                    if (criteria.PressureGradientType.SetConstraintValues != null)
                    {
                        // One string slot per set member, filled in list order so the converted
                        // array keeps the caller's sequence.
                        string[] v = new string[criteria.PressureGradientType.SetConstraintValues.Count];
                        // Requires the runtime collection to be a List<PressureGradientType>;
                        // another IList implementation throws InvalidCastException.
                        var r = (List<PressureGradientType>)criteria.PressureGradientType.SetConstraintValues;
                        for (int i = 0; i < criteria.PressureGradientType.SetConstraintValues.Count; ++i)
                        {
                            v[i] = GLResponseOperationSeabedImpl.ConvertToString(r[i]);
                        }
                        // The converted string array is a single binding entry regardless of how
                        // many members the set has.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(v)));
                    }
                    else
                    {
                        // The single enum value is converted with the same function as set members
                        // before binding.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLResponseOperationSeabedImpl.ConvertToString(criteria.PressureGradientType.SingletonConstraintValue))));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the SolutionPointType condition as an NVARCHAR comparison on the converted
            /// enum text. It follows the same rules as the other enum-valued builders.
            /// </summary>
            protected IConditional GetSolutionPointType(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.SolutionPointType.Operator == PredicateOperator.IS_NULL ||
                    criteria.SolutionPointType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("SolutionPointType"), structuredTableReference), criteria.SolutionPointType.Operator);
                }
                else if (criteria.SolutionPointType.Operator != PredicateOperator.BETWEEN &&
                         criteria.SolutionPointType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand's index comes from the binding count before the Add in the
                    // branch below.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("SolutionPointType"), structuredTableReference),
                                                                       criteria.SolutionPointType.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "QueryParameter_vixen-73014152s_({SolutionPointType})"));
                    if (criteria.SolutionPointType.SetConstraintValues != null)
                    {
                        // Array sized to the set; each member is converted to its string form in
                        // order.
                        string[] v = new string[criteria.SolutionPointType.SetConstraintValues.Count];
                        // The cast needs a List<SolutionPointType> at run time or it throws
                        // InvalidCastException.
                        var r = (List<SolutionPointType>)criteria.SolutionPointType.SetConstraintValues;
                        for (int i = 0; i < criteria.SolutionPointType.SetConstraintValues.Count; ++i)
                        {
                            v[i] = GLResponseOperationSeabedImpl.ConvertToString(r[i]);
                        }
                        // All converted members go in as one binding entry.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(v)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLResponseOperationSeabedImpl.ConvertToString(criteria.SolutionPointType.SingletonConstraintValue))));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the SurfaceGasTemperature condition as a DOUBLE comparison, with the same
            /// null-test and range-operator handling as the other numeric builders.
            /// </summary>
            protected IConditional GetSurfaceGasTemperature(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NULL ||
                    criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("SurfaceGasTemperature"), structuredTableReference), criteria.SurfaceGasTemperature.Operator);
                }
                else if (criteria.SurfaceGasTemperature.Operator != PredicateOperator.BETWEEN &&
                         criteria.SurfaceGasTemperature.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Parameter index is read before the value is appended, keeping operand and
                    // binding paired.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("SurfaceGasTemperature"), structuredTableReference),
                                                                       criteria.SurfaceGasTemperature.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter_vixen1205590663s_({SurfaceGasTemperature})"));
                    if (criteria.SurfaceGasTemperature.SetConstraintValues != null)
                    {
                        // The set must be a double[] at run time for this cast to succeed.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SurfaceGasTemperature.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SurfaceGasTemperature.SingletonConstraintValue)));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the TargetInjectionRate condition as a DOUBLE comparison, binding either the
            /// whole double[] set or one double.
            /// </summary>
            protected IConditional GetTargetInjectionRate(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("TargetInjectionRate"), structuredTableReference), criteria.TargetInjectionRate.Operator);
                }
                else if (criteria.TargetInjectionRate.Operator != PredicateOperator.BETWEEN &&
                         criteria.TargetInjectionRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Index equals the binding count at this point; the value added next occupies
                    // that position.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("TargetInjectionRate"), structuredTableReference),
                                                                       criteria.TargetInjectionRate.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter_vixen114036101s_({TargetInjectionRate})"));
                    if (criteria.TargetInjectionRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TargetInjectionRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TargetInjectionRate.SingletonConstraintValue)));
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds the UseBracketingOption condition. The flag is compared as an INTEGER column,
            /// so each bool is passed through OperationSeabedImpl.ConvertToInt32Internal before
            /// binding, both in set form and in single-value form.
            /// </summary>
            protected IConditional GetUseBracketingOption(GLResponseOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference structuredTableReference = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                if (criteria.UseBracketingOption.Operator == PredicateOperator.IS_NULL ||
                    criteria.UseBracketingOption.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("UseBracketingOption"), structuredTableReference), criteria.UseBracketingOption.Operator);
                }
                else if (criteria.UseBracketingOption.Operator != PredicateOperator.BETWEEN &&
                         criteria.UseBracketingOption.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter type is INTEGER rather than a boolean type, matching the
                    // converted int values bound below.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference.QueryEntity.GetAttribute("UseBracketingOption"), structuredTableReference),
                                                                       criteria.UseBracketingOption.Operator,
                                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "QueryParameter_vixen-1082339955s_({UseBracketingOption})"));
                    if (criteria.UseBracketingOption.SetConstraintValues != null)
                    {
                        // One int slot per bool in the set, filled in list order.
                        int[] v = new int[criteria.UseBracketingOption.SetConstraintValues.Count];
                        // Requires a List<bool> at run time; another IList implementation throws
                        // InvalidCastException.
                        var r = (List<bool>)criteria.UseBracketingOption.SetConstraintValues;
                        for (int i = 0; i < criteria.UseBracketingOption.SetConstraintValues.Count; ++i)
                        {
                            // Each flag gets the same conversion as the single-value branch, so
                            // both forms compare against the column alike.
                            v[i] = OperationSeabedImpl.ConvertToInt32Internal(r[i]);
                        }
                        // The int array is one binding entry covering the whole set.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(v)));
                    }
                    else
                    {
                        // The single flag is converted to int and bound at the index the operand
                        // above recorded.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.UseBracketingOption.SingletonConstraintValue))));
                    }
                }
                return result;
            }

            /// <summary>
            /// Get list of operands that should appear first in the SELECT clause
            /// of the query that will provide result rows to be mapped to a group of
            /// <code>LoadIds()</code>-created Id objects as specified by the conditions of a
            /// load-Id <code>QueryCriteria</code>. An important constraint is that the parameter
            /// operands extracted from the value descriptors in the metamodel for the query
            /// criteria must follow exactly those first select operands, according to how the
            /// QueryCriteria object appeared in the Model Definition Language code generating
            /// the query. (LoadIds is an "internal" load method not exposed for public use.)
            /// </summary>
            /// <returns>operands to place at the start of a SELECT clause</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The entity is looked up once and used both for the Id attribute and for the
                // table reference, so both operands point at the same definition.
                IEntityDefinition structuredEntity = Model.GetEntity("GLResponseOperation");
                // Returns exactly one operand, the Id attribute. Result rows therefore begin with
                // a single key column, and the load-Id parameters follow directly after it.
                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(structuredEntity.GetAttribute("Id"), GetSimpleTableReference("GLResponseOperation", structuredEntity)),
                };
            }

            ///<summary>
            /// A typical query loads all mapped members of a structured data domain
            /// entity type class such as <code>GLResponseOperationDomObject</code>
            /// that are mapped to a given kind of data source, such as an ODT database.
            /// Every mapped member of such an entity type also acts as a query criterion.
            /// However, not all query criteria are mapped to the same data source.
            /// So a criterion that is not mapped is bypassed while testing if criteria are met.
            /// 
            /// A criterion can be\:
            /// - (1) a constraint on the value of an attribute
            /// - (2) a constraint on the reference target of an n-1 or 1-1 reference
            /// - (3) a constraint on whether part of an entity is absent or present
            /// - (4) a constraint on the set of stored data objects that a 1-n reference can point to via its opposing n-1 reference
            /// - (5) an ordering on the results by a mapped attribute
            /// The first three kinds of constraint are the only ones which get translated into the CONDITIONS placed
            /// in the SQL SELECT statement such as \:
            /// SELECT WHERE { conditions separated by Boolean operators AND, OR, NOT }
            /// </summary>
            /// <param name="xcriteria">
            /// the <code>GLResponseOperationAccessor.QueryCriteria</code> object containing the constraints for a query
            /// </param>
            /// <param name="conditions">
            /// a source list of query criteria of type <code>IConditional</code> that will later be assembled with Boolean operators to construct
            /// the overall restriction predicate in the SQL statement.
            /// </param>
            /// <param name="parameterBindings">
            /// a destination list of operands of type <code>IValueOperand</code> for query parameters corresponding to a
            /// list of condition built from all the <code>QueryCriteria</code> that are specific constraint values.
            /// </param>
            /// <returns>
            /// true if something was added to
            /// the list of conditions to be assembled to form the final restriction predicate for the the SQL query
            /// </returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory odtQueryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                // The cast needs the concrete GLResponseOperationAccessor.QueryCriteria type; any
                // other AbstractQueryCriteria subtype throws InvalidCastException here.
                GLResponseOperationAccessor.QueryCriteria criteria = (GLResponseOperationAccessor.QueryCriteria)xcriteria;
                // This initial true never reaches the caller; it is overwritten with the base
                // processor's return value before the method returns.
                bool result = true;
                IEntityDefinition structuredEntity;
                ISimpleTableReference structuredTableReference;

                // Criteria are handled in a fixed order. A criterion builder takes its parameter
                // index from the running binding count, so this order decides which index each
                // criterion's value gets. A criterion object may be present with a null Operator,
                // which adds no condition but can still request ordering.
                if (criteria.OutletPressure != null)
                {
                    // Without an operator no builder runs, so no condition or binding is added for
                    // this criterion.
                    if (criteria.OutletPressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOutletPressure(criteria, parameterBindings));
                    }
                    // The table reference is fetched again for the ordering operand. Ordering is
                    // requested even when no condition was added, using this criterion's Ordering
                    // and OrderRank.
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("OutletPressure"), structuredTableReference2), criteria.OutletPressure.Ordering, criteria.OutletPressure.OrderRank);
                }
                // SolutionPointType can be filtered on, but any ordering other than Ordering.None
                // is rejected.
                if (criteria.SolutionPointType != null)
                {
                    if (criteria.SolutionPointType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSolutionPointType(criteria, parameterBindings));
                    }
                    // The enum-valued criteria have no ordering path here, so any ordering request
                    // on them throws NotSupportedException.
                    if (criteria.SolutionPointType.Ordering != Ordering.None)
                    {
                        // Thrown after this criterion's condition and binding may already have
                        // been added, since the condition step comes first.
                        throw new NotSupportedException();
                    }
                }
                // OperatingInjPressure is numeric, so both filtering and ordering are supported.
                if (criteria.OperatingInjPressure != null)
                {
                    if (criteria.OperatingInjPressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOperatingInjPressure(criteria, parameterBindings));
                    }
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    // AddOrderingIfNotNone receives the criterion's Ordering and OrderRank
                    // together; the rank lets several ordered criteria be arranged relative to
                    // each other.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("OperatingInjPressure"), structuredTableReference2), criteria.OperatingInjPressure.Ordering, criteria.OperatingInjPressure.OrderRank);
                }
                // SurfaceGasTemperature follows the numeric pattern of a condition first, then an
                // ordering request.
                if (criteria.SurfaceGasTemperature != null)
                {
                    if (criteria.SurfaceGasTemperature.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSurfaceGasTemperature(criteria, parameterBindings));
                    }
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("SurfaceGasTemperature"), structuredTableReference2), criteria.SurfaceGasTemperature.Ordering, criteria.SurfaceGasTemperature.OrderRank);
                }
                // TargetInjectionRate follows the same numeric pattern.
                if (criteria.TargetInjectionRate != null)
                {
                    if (criteria.TargetInjectionRate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetTargetInjectionRate(criteria, parameterBindings));
                    }
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("TargetInjectionRate"), structuredTableReference2), criteria.TargetInjectionRate.Ordering, criteria.TargetInjectionRate.OrderRank);
                }
                // GasSpecificGravity follows the same numeric pattern.
                if (criteria.GasSpecificGravity != null)
                {
                    if (criteria.GasSpecificGravity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetGasSpecificGravity(criteria, parameterBindings));
                    }
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("GasSpecificGravity"), structuredTableReference2), criteria.GasSpecificGravity.Ordering, criteria.GasSpecificGravity.OrderRank);
                }
                // PressureGradientType is an enum criterion; filtering is supported but ordering
                // throws.
                if (criteria.PressureGradientType != null)
                {
                    if (criteria.PressureGradientType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPressureGradientType(criteria, parameterBindings));
                    }
                    // Any ordering other than Ordering.None on this enum criterion throws
                    // NotSupportedException.
                    if (criteria.PressureGradientType.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // MaxInjectonTVD follows the numeric pattern; the attribute name used for ordering
                // must match the one used in its builder.
                if (criteria.MaxInjectonTVD != null)
                {
                    if (criteria.MaxInjectonTVD.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMaxInjectonTVD(criteria, parameterBindings));
                    }
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("MaxInjectonTVD"), structuredTableReference2), criteria.MaxInjectonTVD.Ordering, criteria.MaxInjectonTVD.OrderRank);
                }
                // UseBracketingOption, though converted from bool for filtering, still supports
                // ordering on its stored integer column.
                if (criteria.UseBracketingOption != null)
                {
                    if (criteria.UseBracketingOption.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseBracketingOption(criteria, parameterBindings));
                    }
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("UseBracketingOption"), structuredTableReference2), criteria.UseBracketingOption.Ordering, criteria.UseBracketingOption.OrderRank);
                }
                // MinValveInjectionDP follows the numeric pattern.
                if (criteria.MinValveInjectionDP != null)
                {
                    if (criteria.MinValveInjectionDP.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMinValveInjectionDP(criteria, parameterBindings));
                    }
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("MinValveInjectionDP"), structuredTableReference2), criteria.MinValveInjectionDP.Ordering, criteria.MinValveInjectionDP.OrderRank);
                }
                // LiquidProdRate follows the numeric pattern.
                if (criteria.LiquidProdRate != null)
                {
                    if (criteria.LiquidProdRate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetLiquidProdRate(criteria, parameterBindings));
                    }
                    ISimpleTableReference structuredTableReference2 = GetSimpleTableReference("GLResponseOperation", Model.GetEntity("GLResponseOperation"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(structuredTableReference2.QueryEntity.GetAttribute("LiquidProdRate"), structuredTableReference2), criteria.LiquidProdRate.Ordering, criteria.LiquidProdRate.OrderRank);
                }
                // DesignSpacingType is the last criterion this processor checks itself, so when
                // present with a value operator its parameter gets the highest index of this
                // entity's own criteria.
                if (criteria.DesignSpacingType != null)
                {
                    if (criteria.DesignSpacingType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDesignSpacingType(criteria, parameterBindings));
                    }
                    // As for the other enum criteria, any ordering other than Ordering.None throws
                    // NotSupportedException.
                    if (criteria.DesignSpacingType.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // The base processor handles criteria inherited from single-branch operations. Its
                // bindings are appended after this entity's, so its parameter numbering continues
                // from the current count. For example, with three bindings already present, its
                // first parameter would get index 3.
                result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base call, the TableReferences entry keyed by the entity name is
                // replaced with a new simple table reference built from the metamodel entity under
                // the same alias.
                TableReferences["GLResponseOperation"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("GLResponseOperation"), "GLResponseOperation");
                structuredEntity = Model.GetEntity("GLResponseOperation");
                structuredTableReference = GetSimpleTableReference("GLResponseOperation", structuredEntity);
                return result;
            }
        }
        /// <summary>
        /// The constructor is private, so instances come only from Create. It wires the removal
        /// handler before the accessor can be used.
        /// </summary>
        private GLResponseOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // The method group resolves to the overload whose signature matches the event's
            // delegate type, which is the private sender/event-args handler rather than the
            // internal bool overload.
            this.ImplRemoving += OnImplRemoving;
        }
        /// <summary>
        /// Returns the shared static type descriptor, so every instance reports the same data-model
        /// type.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return TypeConceptType; } }
        /// <summary>
        /// This bool overload only forwards to the base class; it is separate from the event
        /// handler that can cancel a removal.
        /// </summary>
        internal bool OnImplRemoving(IImplGLResponseOperation impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// The only way outside this class to obtain an instance; each call returns a new accessor
        /// bound to the given data source, host and association service.
        /// </summary>
        internal static GLResponseOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new GLResponseOperationSeabedImplAccessor(dataSource, host, associationService);
        }
        /// <summary>
        /// Explicit implementation for the model-item view. It returns the same impl the
        /// class-level GetImpl finds, converted to the base interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Same delegation for callers that hold the operation view.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        /// <summary>
        /// Same delegation for the single-branch operation view.
        /// </summary>
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// Maps a property name to storage with no part and a single attribute of the same name.
        /// "((root))" maps to the Id attribute, and any name not listed falls through to the base
        /// class for inherited properties.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Example: "OutletPressure" yields a null partName and the attribute list
            // ["OutletPressure"], and returns true. Every other entry below follows this shape.
            if ("OutletPressure" == propertyName)
            {
                // A null part name means the attribute lives on the entity's own table rather than
                // in a separate part.
                partName     = null;
                attributeNames = new string[] { "OutletPressure" };
                return true;
            }
            else
            if ("SolutionPointType" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "SolutionPointType" };
                return true;
            }
            else
            if ("OperatingInjPressure" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "OperatingInjPressure" };
                return true;
            }
            else
            if ("SurfaceGasTemperature" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "SurfaceGasTemperature" };
                return true;
            }
            else
            if ("TargetInjectionRate" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "TargetInjectionRate" };
                return true;
            }
            else
            if ("GasSpecificGravity" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "GasSpecificGravity" };
                return true;
            }
            else
            if ("PressureGradientType" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "PressureGradientType" };
                return true;
            }
            else
            if ("MaxInjectonTVD" == propertyName)
            {
                // The string must match the metamodel attribute name used by the MaxInjectonTVD
                // builder exactly, or the mapping points at a different attribute.
                partName     = null;
                attributeNames = new string[] { "MaxInjectonTVD" };
                return true;
            }
            else
            if ("UseBracketingOption" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "UseBracketingOption" };
                return true;
            }
            else
            if ("MinValveInjectionDP" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "MinValveInjectionDP" };
                return true;
            }
            else
            if ("LiquidProdRate" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "LiquidProdRate" };
                return true;
            }
            else
            if ("DesignSpacingType" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "DesignSpacingType" };
                return true;
            }
            else
            if ("Distributions" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "Distributions" };
                return true;
            }
            else
            if ("((root))" == propertyName)
            {
                partName     = null;
                attributeNames = new string[] { "Id" };
                return true;
            }
            // Names not matched above are resolved by the base accessor, which may map them to
            // part tables or report failure.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        protected override string[] GetPartConditionsAndParameters
                                                 (string                                partName
                                                 ,IModel                                metaModel
                                                 ,IStructuredQueryFactory               queryFactory
                                                 ,ImplAccessor<IImplGLResponseOperation>.GetSimpleTableReference getSimpleTableReference
                                                 ,IDictionary<string,ISimpleTableReference>   tableReferences
                                                 ,IList<IValueOperand>                  parameterBindings
                                                 ,IList<IConditional>                   conditions
                                                 ,IList<IJoinedTableReference>          joins
                                                 ,IList<string>                         otherAttributes)
        {
            var structuredEntity = metaModel.GetEntity("GLResponseOperation");
            var structuredTableReference = getSimpleTableReference("GLResponseOperation", structuredEntity);
            if (string.IsNullOrEmpty(partName))
            {
                return new string[]{};
            }
            // Both the empty-part case and every other part name return an empty array, and none
            // of the passed lists are modified.
            return new string[]{};
        }

        /// <summary>
        /// Existence checks through any of the three base-interface views all use the same
        /// class-level HasImpl.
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

        /// <summary>
        /// Guarded handler for ImplRemoving event of impl accessor
        /// </summary>
        /// <param name="s">sender</param>
        /// <param name="e">event args</param>
        private void OnImplRemoving(object s, ImplDeletingEventArgs<IImplGLResponseOperation> e)
        {
            GLResponseOperation facade = this.Host.Admin.ToFacade<GLResponseOperation>(e.Impl);
            // The cast requires the host to return an Accessor for this facade and impl type;
            // another accessor type throws InvalidCastException.
            var accessor = (Accessor<GLResponseOperation, IImplGLResponseOperation>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            // With no facade there is nothing to consult, so the removal goes ahead uncancelled.
            if (null != facade && !accessor.OnFacadeDeleting(facade))
                e.SetCancelled();
        }

        /// <summary>
        /// Builds an impl from a stored root part, registers it in the impl cache, and asks the
        /// host for its facade before returning it.
        /// </summary>
        protected override IImplGLResponseOperation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // rootPart goes through DataObject to IDictionaryObject. It must be a DataObject at
            // run time, or the first cast throws InvalidCastException.
            IImplGLResponseOperation result = new GLResponseOperationSeabedImpl(base.Cache,this,this.DataSource,(IDictionaryObject)(DataObject)rootPart);
            // Registration comes before the facade request, so the impl is already cached when the
            // host builds or finds its facade.
            base.ImplCache.Register(result);
            // The facade returned here is not used; only the call itself is made at this point.
            this.Host.Admin.ToFacade<GLResponseOperation>(result);
            return result;
        }

        /// <summary>
        /// Interface-typed creation delegates to the class-level MakeNewImpl, so the cache
        /// registration and facade step happen here too.
        /// </summary>
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Same delegation for the operation view.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Unlike the root-part overload, this one builds the impl from initial value pairs and
        /// neither registers it in the impl cache nor requests a facade.
        /// </summary>
        protected override IImplGLResponseOperation MakeNewImpl(object[] initValuePairs)
        {
            return new GLResponseOperationSeabedImpl(base.Cache,this,this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Same delegation for the model-item view.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        ///<summary>
        /// Creates a new query processor object for use with GLResponseOperationSeabedImplAccessor
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // A new processor is created on each call and given the metamodel passed in.
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Delete the Seabed resources backing the given impl
        /// </summary>
        public override bool DeleteImpl(IImplGLResponseOperation impl)
        {
            // The && chain stops at the first false. An impl that is not IsGood is never deleted.
            // The Seabed delete runs before the base delete, and the base delete happens only if
            // the Seabed delete returned true. The cast needs a GLResponseOperationSeabedImpl at
            // run time.
            return impl.IsGood && ((GLResponseOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
    }
}
