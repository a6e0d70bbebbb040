/*
 * Connects the gas lift valve entity to the Seabed data store. A nested query processor turns the
 * valve's query criteria into conditions, orderings and positional parameter values, and the outer
 * accessor creates, registers and deletes valve implementation objects. MakeQueryFromCriteria
 * walks seven attribute criteria in a fixed order and calls one builder per attribute. Each
 * builder gives its condition the current size of the shared parameterBindings list as its
 * parameter index and then appends the value, so conditions and bindings must be built in the same
 * order. On the accessor side, a removal handler lets the facade accessor veto deletion, and eight
 * property names are mapped straight onto same-named stored attributes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;



/// <summary>
/// <list type="bullet">
/// <item>  For Emacs:
/// <description><code>
/// ;;; Local Variables: ***
/// ;;; compile-command:  "cscomp" ***
/// ;;; End: ***
/// </code></description>
/// </item>
/// </list>
/// </summary>



namespace Velroren.Production.Engineering.Model.StandardDomain
{
//=========================================================================
//========== BELOW THIS POINT ARE IMPLEMENTATION ACCESSOR CLASSES =========

    [Description("<b>VpcGasLiftValveSeabedImplAccessor</b> is the implementation accessor for IImplVpcGasLiftValve mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class VpcGasLiftValveSeabedImplAccessor : ImplAccessor<IImplVpcGasLiftValve>, IAbstractEntityImplAccessor<IImplModelItem>
    {

        /// <summary>
        /// Support for QueryProcessor subclasses defined within this ImplAccessor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Constructor.
            /// </summary>            
            public QueryProcessor(IModel metaModel) : base(metaModel) { }

            

            /// <summary>
            /// Names the entity this processor queries, which the base processor uses as the root
            /// of the query it builds.
            /// </summary>
            protected override string RootEntityTypeName { get { return __EntityLabels_.VpcGasLiftValve; } }
            

            /// <summary>
            /// Builds the condition for the floating-point BellowArea criterion, or returns null
            /// when the operator is BETWEEN or NOT_BETWEEN, since neither branch handles range
            /// operators. The caller only reaches this after checking that the criterion and its
            /// operator are non-null.
            /// </summary>
            protected IConditional GetBellowArea(VpcGasLiftValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two branches below assigns it, and that null is
                // what reaches the caller for the range operators.
                IConditional titleQueryTerm = null;
                // Every builder resolves the table reference through the same alias constant, so
                // all conditions refer to the same instance of the valve table.
                ISimpleTableReference tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));

                // ATTENTION-----------------------
                // Cut/copy/paste from other ImplAccessors can introduce wrong operators 'BETWEEN' for string attributes or 'LIKE' for bigng attributes or 'IS_NOT_NULL' for mandatory attributes. Check that the right operator is used.
                if (criteria.BellowArea.Operator == PredicateOperator.IS_NULL || criteria.BellowArea.Operator == PredicateOperator.IS_NOT_NULL) {
                     // IS_NULL and IS_NOT_NULL are unary tests on the column, so no parameter
                     // operand is created and nothing is appended to parameterBindings.
                     titleQueryTerm = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.BellowArea), tableReference), criteria.BellowArea.Operator);
                    // Returning here keeps parameterBindings unchanged, so the next builder's
                    // parameter index is still the current count.
                    return titleQueryTerm;
                    
                } else if (criteria.BellowArea.Operator != PredicateOperator.BETWEEN && criteria.BellowArea.Operator != PredicateOperator.NOT_BETWEEN) {

                    // The parameter index is taken from parameterBindings.Count before the value
                    // is added below. For example, with two bindings already present, this
                    // condition refers to index 2 and the value is then appended at position 2.
                    // Reversing these steps would shift every later index by one.
                    titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.BellowArea), tableReference), criteria.BellowArea.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "353c201a-cd53-4b6a-b2c9-f8e353f6587c"));
                    // A non-null set of values (for operators such as IN) is bound as one double
                    // array. Otherwise the single value is cast to double, so the singleton value
                    // must be a boxed double, or the cast fails.
                    if (criteria.BellowArea.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BellowArea.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double)criteria.BellowArea.SingletonConstraintValue)));
                    // Exactly one value has been appended at this point, matching the single
                    // parameter operand in the condition.
                    return titleQueryTerm;
                }
                else
                    return titleQueryTerm;
            }

	        
            /// <summary>
            /// Tells the base processor which concrete entity types the query may return. Here the
            /// list holds only the valve entity itself.
            /// </summary>
            override protected string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            

            /// <summary>
            /// Builds the condition for the string Manufacturer criterion. It follows the same
            /// three cases as the numeric builders, and adds an optional case-insensitive
            /// comparison. It returns null for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetManufacturer(VpcGasLiftValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional titleQueryTerm = null;
                // Same shared alias as the other builders, so the comparison targets the one valve
                // table reference.
                ISimpleTableReference tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));

                // ATTENTION-----------------------
                // Cut/copy/paste from other ImplAccessors can introduce wrong operators 'BETWEEN' for string attributes or 'LIKE' for bigng attributes or 'IS_NOT_NULL' for mandatory attributes. Check that the right operator is used.
                if (criteria.Manufacturer.Operator == PredicateOperator.IS_NULL || criteria.Manufacturer.Operator == PredicateOperator.IS_NOT_NULL) {
                     // Unary null test: no parameter is bound, so the binding count is left for
                     // the next builder.
                     titleQueryTerm = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Manufacturer), tableReference), criteria.Manufacturer.Operator);
                    return titleQueryTerm;
                    
                } else if (criteria.Manufacturer.Operator != PredicateOperator.BETWEEN && criteria.Manufacturer.Operator != PredicateOperator.NOT_BETWEEN) {

                     // When case-insensitive matching is requested, both sides are upper-cased.
                     // The column is wrapped in an UPPER function and the values are converted
                     // here. For example, a stored "Abc" and a searched "aBC" both compare as
                     // "ABC".
                     if (criteria.Manufacturer.IsCaseInsensitive) {
                         // The parameter index is again the binding count before the add, and the
                         // operand is typed NVARCHAR rather than DOUBLE.
                         titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Manufacturer), tableReference)), criteria.Manufacturer.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "f05fcce4-ad11-43e1-a20c-043ab31f765d"));
                         if (criteria.Manufacturer.SetConstraintValues != null) {
                            // The set values are copied into a new array, so the upper-casing loop
                            // does not change the collection held by the criteria object.
                            var upperCaseValues = new string[criteria.Manufacturer.SetConstraintValues.Count];
                            criteria.Manufacturer.SetConstraintValues.CopyTo(upperCaseValues, 0);
                            // Each element is upper-cased in place in the copy. A null element
                            // would throw here, because ToUpper is called on it directly.
                            for (int i = 0; i < upperCaseValues.Length; i++)
                                upperCaseValues[i] = upperCaseValues[i].ToUpper();
                            // The whole upper-cased set is bound as one string array value at the
                            // index reserved above.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])upperCaseValues)));
                         }
                        else
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)criteria.Manufacturer.SingletonConstraintValue.ToUpper())));
                    }
                     else {
                         // Case-sensitive comparison: the column is compared as stored, and values
                         // are bound unchanged below.
                         titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Manufacturer), tableReference), criteria.Manufacturer.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "f05fcce4-ad11-43e1-a20c-043ab31f765d"));
                         // The set is cast straight to string[], so the criteria's set collection
                         // must actually be a string array for this cast to succeed.
                         if (criteria.Manufacturer.SetConstraintValues != null) 
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Manufacturer.SetConstraintValues)));
                         else 
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)criteria.Manufacturer.SingletonConstraintValue)));
                     }
                    // Either sub-branch appends exactly one binding, keeping the index reserved
                    // above in step with the list.
                    return titleQueryTerm;
                }
                else
                    return titleQueryTerm;
            }

	        
            

            /// <summary>
            /// Builds the PortSize condition in the same way as GetBellowArea: unary null tests
            /// bind nothing, other non-range operators bind one double or double array, and BETWEEN
            /// and NOT_BETWEEN yield null.
            /// </summary>
            protected IConditional GetPortSize(VpcGasLiftValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional titleQueryTerm = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));

                // ATTENTION-----------------------
                // Cut/copy/paste from other ImplAccessors can introduce wrong operators 'BETWEEN' for string attributes or 'LIKE' for bigng attributes or 'IS_NOT_NULL' for mandatory attributes. Check that the right operator is used.
                if (criteria.PortSize.Operator == PredicateOperator.IS_NULL || criteria.PortSize.Operator == PredicateOperator.IS_NOT_NULL) {
                     titleQueryTerm = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.PortSize), tableReference), criteria.PortSize.Operator);
                    return titleQueryTerm;
                    
                } else if (criteria.PortSize.Operator != PredicateOperator.BETWEEN && criteria.PortSize.Operator != PredicateOperator.NOT_BETWEEN) {

                    // The index comes from the binding count before the matching Add below, so
                    // this operand points at the value appended next.
                    titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.PortSize), tableReference), criteria.PortSize.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "353c201a-cd53-4b6a-b2c9-f8e353f6587c"));
                    // The set of values becomes a single double array binding. Otherwise the
                    // singleton must unbox as a double.
                    if (criteria.PortSize.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PortSize.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double)criteria.PortSize.SingletonConstraintValue)));
                    return titleQueryTerm;
                }
                else
                    return titleQueryTerm;
            }

	        
            

            /// <summary>
            /// Builds the Ptro condition with the same numeric pattern: null tests bind nothing,
            /// comparison and set operators bind one double value or array, and range operators
            /// return null.
            /// </summary>
            protected IConditional GetPtro(VpcGasLiftValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional titleQueryTerm = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));

                // ATTENTION-----------------------
                // Cut/copy/paste from other ImplAccessors can introduce wrong operators 'BETWEEN' for string attributes or 'LIKE' for bigng attributes or 'IS_NOT_NULL' for mandatory attributes. Check that the right operator is used.
                if (criteria.Ptro.Operator == PredicateOperator.IS_NULL || criteria.Ptro.Operator == PredicateOperator.IS_NOT_NULL) {
                     titleQueryTerm = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Ptro), tableReference), criteria.Ptro.Operator);
                    return titleQueryTerm;
                    
                } else if (criteria.Ptro.Operator != PredicateOperator.BETWEEN && criteria.Ptro.Operator != PredicateOperator.NOT_BETWEEN) {

                    // The parameter index must be read before the value is appended, keeping
                    // condition and binding positions aligned.
                    titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Ptro), tableReference), criteria.Ptro.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "353c201a-cd53-4b6a-b2c9-f8e353f6587c"));
                    // One binding is appended whichever form the value takes, matching the single
                    // parameter operand.
                    if (criteria.Ptro.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Ptro.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double)criteria.Ptro.SingletonConstraintValue)));
                    return titleQueryTerm;
                }
                else
                    return titleQueryTerm;
            }

	        
            

            /// <summary>
            /// Builds the Series condition with the string pattern used for Manufacturer, including
            /// optional upper-casing of both the column and the bound values. It returns null for
            /// BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetSeries(VpcGasLiftValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional titleQueryTerm = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));

                // ATTENTION-----------------------
                // Cut/copy/paste from other ImplAccessors can introduce wrong operators 'BETWEEN' for string attributes or 'LIKE' for bigng attributes or 'IS_NOT_NULL' for mandatory attributes. Check that the right operator is used.
                if (criteria.Series.Operator == PredicateOperator.IS_NULL || criteria.Series.Operator == PredicateOperator.IS_NOT_NULL) {
                     titleQueryTerm = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Series), tableReference), criteria.Series.Operator);
                    return titleQueryTerm;
                    
                } else if (criteria.Series.Operator != PredicateOperator.BETWEEN && criteria.Series.Operator != PredicateOperator.NOT_BETWEEN) {

                     // Case-insensitive matching upper-cases both the column, through UPPER, and
                     // each bound value, so the comparison ignores case on both sides.
                     if (criteria.Series.IsCaseInsensitive) {
                         titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Series), tableReference)), criteria.Series.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "f05fcce4-ad11-43e1-a20c-043ab31f765d"));
                         if (criteria.Series.SetConstraintValues != null) {
                            // The copy protects the caller's set collection from the upper-casing
                            // loop that follows.
                            var upperCaseValues = new string[criteria.Series.SetConstraintValues.Count];
                            criteria.Series.SetConstraintValues.CopyTo(upperCaseValues, 0);
                            for (int i = 0; i < upperCaseValues.Length; i++)
                                upperCaseValues[i] = upperCaseValues[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])upperCaseValues)));
                         }
                        else
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)criteria.Series.SingletonConstraintValue.ToUpper())));
                    }
                     else {
                         // The case-sensitive branch binds the set or singleton value exactly as
                         // supplied.
                         titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Series), tableReference), criteria.Series.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "f05fcce4-ad11-43e1-a20c-043ab31f765d"));
                         if (criteria.Series.SetConstraintValues != null) 
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Series.SetConstraintValues)));
                         else 
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)criteria.Series.SingletonConstraintValue)));
                     }
                    return titleQueryTerm;
                }
                else
                    return titleQueryTerm;
            }

	        
            

            /// <summary>
            /// Builds the ValveType condition with the same string pattern: unary null tests,
            /// case-sensitive or upper-cased comparisons with one binding, or null for range
            /// operators.
            /// </summary>
            protected IConditional GetValveType(VpcGasLiftValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional titleQueryTerm = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));

                // ATTENTION-----------------------
                // Cut/copy/paste from other ImplAccessors can introduce wrong operators 'BETWEEN' for string attributes or 'LIKE' for bigng attributes or 'IS_NOT_NULL' for mandatory attributes. Check that the right operator is used.
                if (criteria.ValveType.Operator == PredicateOperator.IS_NULL || criteria.ValveType.Operator == PredicateOperator.IS_NOT_NULL) {
                     titleQueryTerm = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.ValveType), tableReference), criteria.ValveType.Operator);
                    return titleQueryTerm;
                    
                } else if (criteria.ValveType.Operator != PredicateOperator.BETWEEN && criteria.ValveType.Operator != PredicateOperator.NOT_BETWEEN) {

                     // The upper-casing is applied to both sides, so stored and searched values
                     // compare ignoring case.
                     if (criteria.ValveType.IsCaseInsensitive) {
                         titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.ValveType), tableReference)), criteria.ValveType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "f05fcce4-ad11-43e1-a20c-043ab31f765d"));
                         if (criteria.ValveType.SetConstraintValues != null) {
                            // Values are copied first so that the criteria's own set stays in its
                            // original case.
                            var upperCaseValues = new string[criteria.ValveType.SetConstraintValues.Count];
                            criteria.ValveType.SetConstraintValues.CopyTo(upperCaseValues, 0);
                            for (int i = 0; i < upperCaseValues.Length; i++)
                                upperCaseValues[i] = upperCaseValues[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])upperCaseValues)));
                         }
                        else
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)criteria.ValveType.SingletonConstraintValue.ToUpper())));
                    }
                     else {
                         // Comparison against the stored column as is, with values bound
                         // unchanged.
                         titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.ValveType), tableReference), criteria.ValveType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "f05fcce4-ad11-43e1-a20c-043ab31f765d"));
                         if (criteria.ValveType.SetConstraintValues != null) 
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.ValveType.SetConstraintValues)));
                         else 
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)criteria.ValveType.SingletonConstraintValue)));
                     }
                    return titleQueryTerm;
                }
                else
                    return titleQueryTerm;
            }

	        
            

            /// <summary>
            /// Builds the VpcRawData condition with the same string pattern as the other text
            /// attributes. The attribute is bound as NVARCHAR, and null is returned for BETWEEN and
            /// NOT_BETWEEN.
            /// </summary>
            protected IConditional GetVpcRawData(VpcGasLiftValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional titleQueryTerm = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));

                // ATTENTION-----------------------
                // Cut/copy/paste from other ImplAccessors can introduce wrong operators 'BETWEEN' for string attributes or 'LIKE' for bigng attributes or 'IS_NOT_NULL' for mandatory attributes. Check that the right operator is used.
                if (criteria.VpcRawData.Operator == PredicateOperator.IS_NULL || criteria.VpcRawData.Operator == PredicateOperator.IS_NOT_NULL) {
                     titleQueryTerm = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.VpcRawData), tableReference), criteria.VpcRawData.Operator);
                    return titleQueryTerm;
                    
                } else if (criteria.VpcRawData.Operator != PredicateOperator.BETWEEN && criteria.VpcRawData.Operator != PredicateOperator.NOT_BETWEEN) {

                     // Case-insensitive matching wraps the column in UPPER and upper-cases the
                     // bound values to match.
                     if (criteria.VpcRawData.IsCaseInsensitive) {
                         titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.VpcRawData), tableReference)), criteria.VpcRawData.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "f05fcce4-ad11-43e1-a20c-043ab31f765d"));
                         if (criteria.VpcRawData.SetConstraintValues != null) {
                            // The set is copied before upper-casing, leaving the criteria's
                            // collection unchanged.
                            var upperCaseValues = new string[criteria.VpcRawData.SetConstraintValues.Count];
                            criteria.VpcRawData.SetConstraintValues.CopyTo(upperCaseValues, 0);
                            for (int i = 0; i < upperCaseValues.Length; i++)
                                upperCaseValues[i] = upperCaseValues[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])upperCaseValues)));
                         }
                        else
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)criteria.VpcRawData.SingletonConstraintValue.ToUpper())));
                    }
                     else {
                         // The case-sensitive path binds the given values directly, one binding
                         // per call.
                         titleQueryTerm = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.VpcRawData), tableReference), criteria.VpcRawData.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "f05fcce4-ad11-43e1-a20c-043ab31f765d"));
                         if (criteria.VpcRawData.SetConstraintValues != null) 
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.VpcRawData.SetConstraintValues)));
                         else 
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)criteria.VpcRawData.SingletonConstraintValue)));
                     }
                    return titleQueryTerm;
                }
                else
                    return titleQueryTerm;
            }

	        
            

            /// <summary>
            /// Reports the key columns to the base processor as a single operand, the ModelItemID
            /// attribute on the shared table alias.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entityDef = Model.GetEntity(__EntityLabels_.VpcGasLiftValve);
                // The same alias constant is used as in the condition builders, so the key operand
                // and the conditions refer to one table instance.
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute(__AttributeLabels_.VpcGasLiftValve.ModelItemID), GetSimpleTableReference(__ConstantLabels_._reference_, entityDef)) };
            }

            /// <summary>
            /// Translates a valve criteria object into conditions, orderings and parameter
            /// bindings. Each of seven attributes is handled in turn, and then the base processor
            /// adds its own part. The criteria argument must be the valve QueryCriteria type, or
            /// the cast below throws.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var joins = new StructuredQueryFactory();
                VpcGasLiftValveAccessor.QueryCriteria criteria = (VpcGasLiftValveAccessor.QueryCriteria)xcriteria;
                // The value set here is always replaced by the base call's result before it is
                // returned.
                Boolean ret = true;

    
    
                
                // A criterion that is present but has no operator adds no condition and no
                // binding, yet its ordering is still applied below, so a criterion can be used
                // purely for sorting.
                if (criteria.Manufacturer != null) {
                    if (criteria.Manufacturer.Operator != null) {
                        // A null result from the builder, as for range operators, is passed on to
                        // AddIfNonNull rather than added directly.
                        AddIfNonNull(conditions, GetManufacturer(criteria, parameterBindings));
                    }
                    
                    // Ordering is registered for every non-null criterion after its condition. Its
                    // direction and priority come from the criterion's Ordering and OrderRank
                    // values.
                    var tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Manufacturer), tableReference), criteria.Manufacturer.Ordering, criteria.Manufacturer.OrderRank);
                }
                
                // Series is processed second. Because parameter indices follow the list size, this
                // fixed order decides which binding position each attribute's value takes.
                if (criteria.Series != null) {
                    if (criteria.Series.Operator != null) {
                        // Any value bound here takes the next free binding position after
                        // Manufacturer's, if Manufacturer bound one.
                        AddIfNonNull(conditions, GetSeries(criteria, parameterBindings));
                    }
                    
                    var tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Series), tableReference), criteria.Series.Ordering, criteria.Series.OrderRank);
                }
                
                // ValveType follows Series. Like every block here, it is skipped entirely when its
                // criterion is null.
                if (criteria.ValveType != null) {
                    if (criteria.ValveType.Operator != null) {
                        AddIfNonNull(conditions, GetValveType(criteria, parameterBindings));
                    }
                    
                    var tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.ValveType), tableReference), criteria.ValveType.Ordering, criteria.ValveType.OrderRank);
                }
                
                // PortSize is the first numeric attribute in the sequence, and it binds double
                // values when it binds any.
                if (criteria.PortSize != null) {
                    if (criteria.PortSize.Operator != null) {
                        AddIfNonNull(conditions, GetPortSize(criteria, parameterBindings));
                    }
                    
                    var tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.PortSize), tableReference), criteria.PortSize.Ordering, criteria.PortSize.OrderRank);
                }
                
                // BellowArea follows PortSize. A BETWEEN operator here produces no condition and
                // no binding, but the ordering is still added.
                if (criteria.BellowArea != null) {
                    if (criteria.BellowArea.Operator != null) {
                        AddIfNonNull(conditions, GetBellowArea(criteria, parameterBindings));
                    }
                    
                    var tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.BellowArea), tableReference), criteria.BellowArea.Ordering, criteria.BellowArea.OrderRank);
                }
                
                // Ptro is handled like the other numeric attributes, with condition first and
                // ordering second.
                if (criteria.Ptro != null) {
                    if (criteria.Ptro.Operator != null) {
                        AddIfNonNull(conditions, GetPtro(criteria, parameterBindings));
                    }
                    
                    var tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.Ptro), tableReference), criteria.Ptro.Ordering, criteria.Ptro.OrderRank);
                }
                
                // VpcRawData is processed last among the valve's own attributes, so its binding,
                // if any, follows all the others.
                if (criteria.VpcRawData != null) {
                    if (criteria.VpcRawData.Operator != null) {
                        AddIfNonNull(conditions, GetVpcRawData(criteria, parameterBindings));
                    }
                    
                    var tableReference = GetSimpleTableReference(__ConstantLabels_._reference_, Model.GetEntity(__EntityLabels_.VpcGasLiftValve));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(__AttributeLabels_.VpcGasLiftValve.VpcRawData), tableReference), criteria.VpcRawData.Ordering, criteria.VpcRawData.OrderRank);
                }
                
                // The base processor runs after the valve attributes, so any bindings it adds come
                // after theirs in parameterBindings. Its result becomes this method's return
                // value.
                ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // The alias entry in TableReferences is replaced with a newly created simple table
                // reference for the valve entity once the base processing has finished.
                TableReferences[__ConstantLabels_._reference_] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(__EntityLabels_.VpcGasLiftValve), __ConstantLabels_._reference_);
                
                var entityDef = Model.GetEntity(__EntityLabels_.VpcGasLiftValve);
                ISimpleTableReference tableReference2 = GetSimpleTableReference(__ConstantLabels_._reference_, entityDef);

                // Returns the base processor's result, because the local attribute blocks never
                // change it.
                return ret;
            }

            /// <summary>
            /// Holds one entry, the valve entity's own label, so the processor treats that single
            /// type as the concrete result type.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { __EntityLabels_.VpcGasLiftValve };
        }

//=========================================================================
//============== DEFINITION OF SPECIFIC INSTANCE VARIABLES ================

        private static StringDataModelType ms_DataModelType = new StringDataModelType(__EntityLabels_.VpcGasLiftValve);
        
        /// <summary>
        /// Runs before an implementation is removed. It maps the implementation to its facade and
        /// accessor, and cancels the removal when the accessor's OnFacadeDeleting returns false.
        /// </summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplVpcGasLiftValve> e)
        {
            var facade = Host.Admin.ToFacade<VpcGasLiftValve>(e.Impl);
            // The accessor is looked up and cast before the facade null check, so this cast runs
            // even when no facade exists.
            Accessor<VpcGasLiftValve, IImplVpcGasLiftValve> xaccessor = (Accessor<VpcGasLiftValve, IImplVpcGasLiftValve>)Host.Admin.GetFacadeAccessor(e.Impl);
            // With no facade there is nobody to ask, so removal goes ahead without consulting the
            // accessor.
            if (null != facade)
                if (!xaccessor.OnFacadeDeleting(facade))
                    e.SetCancelled();
        }
        
        /// <summary>
        /// Private so that instances come only from Create. The base constructor receives the data
        /// source, host and association service unchanged.
        /// </summary>
        private VpcGasLiftValveSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            // The removal handler is subscribed here, so every instance gets the facade veto check
            // from construction onward.
            ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplVpcGasLiftValve>>(HandleImplRemoving);
        }

        /// <summary>
        /// Returns one shared static model type built from the valve entity label, the same object
        /// for every instance.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }
        
        /// <summary>
        /// Lets code outside this class reach the base removal logic directly, bypassing any
        /// override on this class.
        /// </summary>
        internal bool BaseOnImplRemoving(IImplVpcGasLiftValve impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// The only way to construct the accessor from outside, since the constructor is private.
        /// </summary>
        internal static VpcGasLiftValveSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new VpcGasLiftValveSeabedImplAccessor(dataSource, host, associationService);
        }
        
        /// <summary>
        /// Serves the untyped interface by forwarding to the typed GetImpl. The valve
        /// implementation is returned as the more general model item implementation.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

	    

        /// <summary>
        /// Maps a property name to its storage location. Each of the eight valve attributes maps to
        /// a null part name and a one-element list holding the same attribute label. Any other name
        /// is passed to the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // The label constant is compared with ==, which for strings is an ordinal value
            // comparison, so matching is exact and case-sensitive.
            if (__AttributeLabels_.VpcGasLiftValve.ModelItemID == propertyName)
            {
                // A null part name places the attribute in the entity's primary part rather than
                // in a named part.
                partName = null;
                attributeNames = new string[] { __AttributeLabels_.VpcGasLiftValve.ModelItemID };
                return true;
            }

            if (__AttributeLabels_.VpcGasLiftValve.Series == propertyName)
            {
                partName = null;
                attributeNames = new string[] { __AttributeLabels_.VpcGasLiftValve.Series };
                return true;
            }

            if (__AttributeLabels_.VpcGasLiftValve.PortSize == propertyName)
            {
                partName = null;
                attributeNames = new string[] { __AttributeLabels_.VpcGasLiftValve.PortSize };
                return true;
            }

            if (__AttributeLabels_.VpcGasLiftValve.BellowArea == propertyName)
            {
                partName = null;
                attributeNames = new string[] { __AttributeLabels_.VpcGasLiftValve.BellowArea };
                return true;
            }

            if (__AttributeLabels_.VpcGasLiftValve.Ptro == propertyName)
            {
                partName = null;
                attributeNames = new string[] { __AttributeLabels_.VpcGasLiftValve.Ptro };
                return true;
            }

            if (__AttributeLabels_.VpcGasLiftValve.VpcRawData == propertyName)
            {
                partName = null;
                attributeNames = new string[] { __AttributeLabels_.VpcGasLiftValve.VpcRawData };
                return true;
            }

            if (__AttributeLabels_.VpcGasLiftValve.Manufacturer == propertyName)
            {
                partName = null;
                attributeNames = new string[] { __AttributeLabels_.VpcGasLiftValve.Manufacturer };
                return true;
            }

            if (__AttributeLabels_.VpcGasLiftValve.ValveType == propertyName)
            {
                partName = null;
                attributeNames = new string[] { __AttributeLabels_.VpcGasLiftValve.ValveType };
                return true;
            }

            // Names not listed above, such as attributes of parent entities, are resolved by the
            // base mapping along with its outputs.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Contributes no extra conditions, joins, bindings or attribute names for any part. The
        /// method only resolves the table reference and then returns an empty array.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // The entity is looked up from the supplied metaModel rather than from a stored model,
            // so it matches whatever model the caller uses.
            IEntityDefinition modelItemEntityDef = metaModel.GetEntity(__EntityLabels_.VpcGasLiftValve);
            ISimpleTableReference tableReference = getSimpleTableReference(__ConstantLabels_._reference_, modelItemEntityDef);

            bool isPrimaryPart = string.IsNullOrEmpty(partName);
            // An empty array, not null, so callers can iterate the result without a null check.
            return new string[0];
        }


//=========================================================================
//========================= MISC & BOILERPLATE CODE =======================

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId) { return HasImpl(durableId); }
        
        /// <summary>
        /// Creates an implementation from initial value pairs. Unlike the root-part overload, it
        /// does not register the result in ImplCache or create a facade.
        /// </summary>
        protected override IImplVpcGasLiftValve MakeNewImpl(object[] initValuePairs)
        {
            return new VpcGasLiftValveSeabedImpl(Cache, this, DataSource, initValuePairs);
            
        }
        
        /// <summary>
        /// Creates an implementation over an existing data object. The root part must be a
        /// DataObject, or the cast throws.
        /// </summary>
        protected override IImplVpcGasLiftValve MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var impl = new VpcGasLiftValveSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);

            // Registration in ImplCache happens before the facade call, so the implementation is
            // already cached when its facade is requested.
            ImplCache.Register(impl);
            // The returned facade is discarded, and the call is made only for its effect on the
            // host.
            Host.Admin.ToFacade<VpcGasLiftValve>(impl);

            return impl;
        }

        /// <summary>
        /// Serves the untyped interface by forwarding to the typed overload, so the caching and
        /// facade steps still apply.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        
        /// <summary>
        /// Each call builds a new QueryProcessor bound to the given model, so processor state such
        /// as table references is not shared between queries.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes in two stages. The implementation's own Delete runs first, and then the base
        /// deletion runs.
        /// </summary>
        public override bool DeleteImpl(IImplVpcGasLiftValve impl)
        {
            // Short-circuit evaluation stops early: an implementation that is not good returns
            // false without calling Delete, and a failed Delete skips the base deletion, so
            // base.DeleteImpl runs only after both succeed.
            return (impl.IsGood && ((VpcGasLiftValveSeabedImpl)impl).Delete()
                 && base.DeleteImpl(impl));
        }

    } // End of VpcGasLiftValveSeabedImplAccessor class definition.

}
