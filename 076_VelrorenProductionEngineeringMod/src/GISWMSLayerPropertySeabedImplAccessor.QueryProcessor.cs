/*
 * Turns a criteria object with five text-valued fields (URL, CRS, Layers, ServerVersion, Format)
 * into query conditions, ordering terms and positional parameter values against one entity table
 * under one alias. MakeQueryFromCriteria visits each field that is set, calls the matching Get
 * method to build its predicate, and then registers ordering on the same attribute. Each Get
 * method resolves the table reference and emits either a null test or a binary predicate; the
 * predicate's parameter operand takes its index from the current count of parameterBindings, and
 * the matching value is appended right after. Because of that rule, conditions and bindings are
 * produced in lockstep and in a fixed field order. After its own fields, the method delegates to
 * the base processor and then replaces the alias's table reference entry.
 */
using JetBrains.Annotations;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    using Operand = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand;


    /// <summary>
    /// <b>QueryProcessor</b> is the concrete query processor for GISWMSLayerProperty class.
    /// </summary>
    /// <remarks>
    /// This provides the capability for interpreting the query criteria and returning
    /// the qualifying set of identifiers.
    /// </remarks>
    public partial class GISWMSLayerPropertySeabedImplAccessor
    {
        /// <summary>
        /// <b>QueryProcessor</b> class provides the capability for interpreting the query criteria and returning the qualifying set.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {   
            /// <summary>
            /// Adds no state of its own; every entity and table lookup below goes through members
            /// inherited from the base processor.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel) 
            {  
            }

            /// <summary>
            /// The same key 6852 feeds every GetEntity call in this class and the subtype list, so
            /// all conditions, orderings and keys here resolve against a single entity.
            /// </summary>
            protected override string RootEntityTypeName 
            { 
                get 
                {
                    return CNV_U.A(6852); 
                } 
            }

            /// <summary>
            /// Returns the shared static array, so callers get the same instance each time; it
            /// holds only the root entity type name.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames; 
            }

            #region QueryConditions
            
            /// <summary>
            /// Builds the CRS predicate. Callers must ensure criteria.CRS and its Operator are
            /// non-null, which MakeQueryFromCriteria checks first. Returns a null test with no
            /// binding, a binary predicate with exactly one value appended to parameterBindings, or
            /// null for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetCRS(GISWMSLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                
                // grab the right table reference for this part
                ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                // A null test compares the column alone, so no parameter operand is created and
                // parameterBindings is left untouched; returning here keeps later parameter
                // indices aligned with the list.
                if (criteria.CRS.Operator == PredicateOperator.IS_NULL || criteria.CRS.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(28663)), tableRef), criteria.CRS.Operator);
                    return condition;
                }


                // Every remaining operator takes one parameter, holding either a single value or a
                // whole set of values.
                if (criteria.CRS.Operator != PredicateOperator.BETWEEN && criteria.CRS.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    
                    // Case-insensitive matching uppercases both sides: the column through an UPPER
                    // scalar function in the query, and the values in C# before they are bound.
                    if (criteria.CRS.IsCaseInsensitive)
                    {
                        // The parameter index is parameterBindings.Count read before the Add
                        // below, so it names the slot that Add fills. Example: with two bindings
                        // already present, the operand gets index 2 and the value lands at index
                        // 2. Adding first would shift the operand's index by one.
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(28663)), tableRef)), criteria.CRS.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                        
                        // A non-null set takes precedence over the singleton value and is bound as
                        // one array value under the single parameter.
                        if (criteria.CRS.SetConstraintValues != null)
                        {
                            // Values are copied into a new array before uppercasing, so the
                            // criteria's own collection is not modified; the array length matches
                            // the set's Count.
                            string[] tempUpper = new string[criteria.CRS.SetConstraintValues.Count];
                            criteria.CRS.SetConstraintValues.CopyTo(tempUpper, 0);
                            for (int i = 0; i < tempUpper.Length; i++)
                            {
                                // ToUpper() without arguments is culture-sensitive, and a null
                                // element in the set throws here.
                                tempUpper[i] = tempUpper[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempUpper)));
                        }
                        else
                    {
                            // Singleton path; SingletonConstraintValue must be non-null, or
                            // ToUpper throws.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.CRS.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive path compares the raw column, using the same
                        // index-before-Add rule for the parameter.
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(28663)), tableRef), criteria.CRS.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                        
                        if (criteria.CRS.SetConstraintValues != null)
                        {
                            // The cast requires SetConstraintValues to actually be a string[]; any
                            // other collection type throws InvalidCastException.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.CRS.SetConstraintValues)));
                        }
                        else
                        {
                            // The singleton value is bound unchanged.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.CRS.SingletonConstraintValue)));
                        }
                    }
                    // Exactly one binding was appended on either branch, matching the single
                    // parameter operand in the condition.
                    return condition;
                }
                // Reached only for BETWEEN and NOT_BETWEEN; condition is still null and
                // parameterBindings is unchanged.
                return condition;
            }
            

            /// <summary>
            /// Builds the Format predicate. Unlike the other fields, it has no case-insensitive
            /// branch, and every value is turned into its stored string form through
            /// GISWMSLayerPropertySeabedImpl.ConvertToString before binding. The null-test, index
            /// and return rules match GetCRS.
            /// </summary>
            protected IConditional GetFormat(GISWMSLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                
                // grab the right table reference for this part
                ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                // The null test needs no conversion and binds nothing.
                if (criteria.Format.Operator == PredicateOperator.IS_NULL || criteria.Format.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(29433)), tableRef), criteria.Format.Operator);
                    return condition;
                }


                // The parameter stays typed NVARCHAR because the converted string, not the
                // MapServiceFormat value, is what gets bound.
                if (criteria.Format.Operator != PredicateOperator.BETWEEN && criteria.Format.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is the binding count before the Add in either branch
                    // below.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(29433)), tableRef), criteria.Format.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                    
                    if (criteria.Format.SetConstraintValues != null)
                    {
                        // The output array is sized from the set's Count, and the loop fills each
                        // position by index.
                        string[] tempString = new string[criteria.Format.SetConstraintValues.Count];
                        // The cast requires SetConstraintValues to be a List<MapServiceFormat>;
                        // another collection type throws InvalidCastException.
                        List<MapServiceFormat> tempMapServiceFormat = (List<MapServiceFormat>)criteria.Format.SetConstraintValues;
					    for(int i = 0; i < criteria.Format.SetConstraintValues.Count; i++)
						{
							// Each format value becomes its string form, so the bound array is
							// parallel to the input list.
							tempString[i] =  GISWMSLayerPropertySeabedImpl.ConvertToString(tempMapServiceFormat[i]);
						}
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempString)));
                    }
                    else
                    {
                        
							// The singleton is converted the same way, keeping single and set
							// comparisons in one representation.
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GISWMSLayerPropertySeabedImpl.ConvertToString(criteria.Format.SingletonConstraintValue))));
                        
                    }
                    // One binding was added for the one parameter operand.
                    return condition;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, returning null with nothing bound.
                return condition;
            }
            

            /// <summary>
            /// Builds the Layers predicate over the attribute keyed 125. It has the same structure
            /// and rules as GetCRS: a null test binds nothing, other non-range operators bind
            /// exactly one value at index parameterBindings.Count, and range operators return null.
            /// </summary>
            protected IConditional GetLayers(GISWMSLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                
                // grab the right table reference for this part
                ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                // The null test returns before any parameter is created.
                if (criteria.Layers.Operator == PredicateOperator.IS_NULL || criteria.Layers.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(125)), tableRef), criteria.Layers.Operator);
                    return condition;
                }


                if (criteria.Layers.Operator != PredicateOperator.BETWEEN && criteria.Layers.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    
                    // Case-insensitive: UPPER on the column plus uppercased values.
                    if (criteria.Layers.IsCaseInsensitive)
                    {
                        // The operand index is read before the Add that follows, so the two must
                        // stay in this order.
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(125)), tableRef)), criteria.Layers.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                        
                        if (criteria.Layers.SetConstraintValues != null)
                        {
                            // Values are copied before uppercasing so the caller's set is not
                            // altered; a null element throws at ToUpper.
                            string[] tempUpper = new string[criteria.Layers.SetConstraintValues.Count];
                            criteria.Layers.SetConstraintValues.CopyTo(tempUpper, 0);
                            for (int i = 0; i < tempUpper.Length; i++)
                            {
                                tempUpper[i] = tempUpper[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempUpper)));
                        }
                        else
                    {
                            // SingletonConstraintValue must be non-null here.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Layers.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(125)), tableRef), criteria.Layers.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                        
                        if (criteria.Layers.SetConstraintValues != null)
                        {
                            // The set must really be a string[] for this cast to succeed.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Layers.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Layers.SingletonConstraintValue)));
                        }
                    }
                    return condition;
                }
                // Only BETWEEN and NOT_BETWEEN end here, with a null result.
                return condition;
            }
            

            /// <summary>
            /// Builds the ServerVersion predicate over the attribute keyed 30237, following the
            /// same branches and index-before-Add binding rule as GetCRS.
            /// </summary>
            protected IConditional GetServerVersion(GISWMSLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                
                // grab the right table reference for this part
                ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                // The null test binds nothing.
                if (criteria.ServerVersion.Operator == PredicateOperator.IS_NULL || criteria.ServerVersion.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(30237)), tableRef), criteria.ServerVersion.Operator);
                    return condition;
                }


                if (criteria.ServerVersion.Operator != PredicateOperator.BETWEEN && criteria.ServerVersion.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    
                    // Case-insensitive comparison uppercases the column in the query and the
                    // values before binding.
                    if (criteria.ServerVersion.IsCaseInsensitive)
                    {
                        // The operand index equals the binding count just before the Add below.
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(30237)), tableRef)), criteria.ServerVersion.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                        
                        if (criteria.ServerVersion.SetConstraintValues != null)
                        {
                            // Copy-then-uppercase leaves the criteria's set unchanged.
                            string[] tempUpper = new string[criteria.ServerVersion.SetConstraintValues.Count];
                            criteria.ServerVersion.SetConstraintValues.CopyTo(tempUpper, 0);
                            for (int i = 0; i < tempUpper.Length; i++)
                            {
                                tempUpper[i] = tempUpper[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempUpper)));
                        }
                        else
                    {
                            // A null SingletonConstraintValue would throw at ToUpper.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ServerVersion.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(30237)), tableRef), criteria.ServerVersion.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                        
                        if (criteria.ServerVersion.SetConstraintValues != null)
                        {
                            // The cast succeeds only when the set is a string[].
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.ServerVersion.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ServerVersion.SingletonConstraintValue)));
                        }
                    }
                    return condition;
                }
                // Reached for BETWEEN and NOT_BETWEEN, returning null.
                return condition;
            }
            

            /// <summary>
            /// Builds the URL predicate over the attribute keyed 29148, with the same structure as
            /// GetCRS: a null test, a single-parameter binary predicate (case-folded or not), or
            /// null for range operators.
            /// </summary>
            protected IConditional GetURL(GISWMSLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                
                // grab the right table reference for this part
                ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                // The null test returns early with no binding.
                if (criteria.URL.Operator == PredicateOperator.IS_NULL || criteria.URL.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(29148)), tableRef), criteria.URL.Operator);
                    return condition;
                }


                if (criteria.URL.Operator != PredicateOperator.BETWEEN && criteria.URL.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    
                    // Case-insensitive branch wraps the column in UPPER.
                    if (criteria.URL.IsCaseInsensitive)
                    {
                        // The index is taken from parameterBindings.Count before the matching Add.
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(29148)), tableRef)), criteria.URL.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                        
                        if (criteria.URL.SetConstraintValues != null)
                        {
                            // The set is copied and each copy is uppercased; the original is left
                            // as is.
                            string[] tempUpper = new string[criteria.URL.SetConstraintValues.Count];
                            criteria.URL.SetConstraintValues.CopyTo(tempUpper, 0);
                            for (int i = 0; i < tempUpper.Length; i++)
                            {
                                tempUpper[i] = tempUpper[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempUpper)));
                        }
                        else
                    {
                            // The singleton is uppercased and must be non-null.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.URL.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(29148)), tableRef), criteria.URL.Operator,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CNV_U.A(56119)));
                        
                        if (criteria.URL.SetConstraintValues != null)
                        {
                            // The set must be a string[] for this cast.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.URL.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.URL.SingletonConstraintValue)));
                        }
                    }
                    return condition;
                }
                // Only range operators reach this line, with condition still null.
                return condition;
            }
            
            #endregion QueryConditions

            /// <summary>
            /// Gets the primary key attribute.
            /// </summary>
            /// <returns>Return the object's array of primary key attributes.</returns>
            public override Operand[] GetPrimaryKeyAttributes()
            {
                // The key is a single attribute (key 44384) resolved under the same alias 42432 as
                // the conditions, so key columns and filters refer to one table reference.
                IEntityDefinition entity = this.Model.GetEntity(CNV_U.A(6852));
                return new Operand[] { AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(CNV_U.A(44384)), GetSimpleTableReference(CNV_U.A(42432), entity)) };
            }
            
            /// <summary>
            /// Make query from criteria.
            /// </summary>
            /// <param name="xcriteria">General class type of query criteria to be parsed.</param>
            /// <param name="conditions">The conditions.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>
            /// False if the query cannot be made for some reason.
            /// </returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

                // Throws InvalidCastException if xcriteria is any other criteria type.
                GISWMSLayerPropertyAccessor.QueryCriteria criteria = (GISWMSLayerPropertyAccessor.QueryCriteria)xcriteria;

                bool success = true;


                // Fields are visited in the fixed order URL, CRS, Layers, ServerVersion, Format.
                // Since each Get call appends its binding at the end of parameterBindings, this
                // order fixes the parameter indices. Example: with an empty list and only URL and
                // Layers carrying non-equality-null operators, URL binds index 0 and Layers binds
                // index 1.
                if (criteria.URL != null)
                {
                    // A field with no operator adds no condition but can still contribute ordering
                    // below.
                    if (criteria.URL.Operator != null)
                    {
                        // The Get result can be null for BETWEEN or NOT_BETWEEN, so it goes
                        // through AddIfNonNull rather than straight into conditions.
                        AddIfNonNull(conditions, this.GetURL(criteria, parameterBindings));
                    }
                    
                    // grab the right table reference for this part
                    ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                    // Ordering is registered whether or not a condition was built, using the
                    // field's Ordering and OrderRank on the same attribute the condition uses.
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(29148)), tableRef), criteria.URL.Ordering, criteria.URL.OrderRank);
                }

                // CRS is handled second, so its binding, if any, follows URL's.
                if (criteria.CRS != null)
                {
                    if (criteria.CRS.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetCRS(criteria, parameterBindings));
                    }
                    
                    // grab the right table reference for this part
                    ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                    // CRS ordering uses attribute 28663, the same one its condition compares.
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(28663)), tableRef), criteria.CRS.Ordering, criteria.CRS.OrderRank);
                }

                // Layers is handled third in the binding order.
                if (criteria.Layers != null)
                {
                    if (criteria.Layers.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetLayers(criteria, parameterBindings));
                    }
                    
                    // grab the right table reference for this part
                    ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(125)), tableRef), criteria.Layers.Ordering, criteria.Layers.OrderRank);
                }

                // ServerVersion is handled fourth in the binding order.
                if (criteria.ServerVersion != null)
                {
                    if (criteria.ServerVersion.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetServerVersion(criteria, parameterBindings));
                    }
                    
                    // grab the right table reference for this part
                    ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), this.Model.GetEntity(CNV_U.A(6852)));

                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(CNV_U.A(30237)), tableRef), criteria.ServerVersion.Ordering, criteria.ServerVersion.OrderRank);
                }

                // Format is handled last and is the only field that supports filtering but not
                // ordering.
                if (criteria.Format != null)
                {
                    if (criteria.Format.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetFormat(criteria, parameterBindings));
                    }
                    // Any ordering other than Unspecified throws NotSupportedException; by this
                    // point the Format condition and binding have already been appended.
                    if (criteria.Format.Ordering != Ordering.Unspecified) { throw new NotSupportedException(); };
                }
                
                // The base processor runs after this type's fields, so whatever it appends lands
                // after these conditions and bindings; its return value overwrites the initial
                // true.
                success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base call, the alias entry in TableReferences is overwritten with a
                // newly created simple table reference for the root entity under that alias.
                this.TableReferences[CNV_U.A(42432)] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(CNV_U.A(6852)), CNV_U.A(42432));


                {
                    IEntityDefinition entity = this.Model.GetEntity(CNV_U.A(6852));
                    ISimpleTableReference tableRef = this.GetSimpleTableReference(CNV_U.A(42432), entity);
                }

                
                // The result comes only from the base call; this method's own steps either
                // complete or throw.
                return success;
            }



            #region StaticFields
            /// <summary>
            /// Shared by all instances and returned directly by GetConcreteSubtypeNames; it holds
            /// just the root entity type name.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { CNV_U.A(6852) };
            #endregion // StaticFields
        }
    }
}
