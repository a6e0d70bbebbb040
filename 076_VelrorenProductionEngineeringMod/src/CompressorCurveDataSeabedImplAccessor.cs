/*
 * Translates query criteria for compressor curve records (flowrate, head, efficiency, power and a
 * link to a catalog record) into store query predicates, and creates, registers and deletes the
 * impl objects behind them. MakeQueryProcessor hands out the nested QueryProcessor, whose
 * MakeQueryFromCriteria walks each criterion in a fixed order and calls a per-attribute Get method
 * for it. Each Get method builds a predicate and may append a value to the shared
 * parameterBindings list, using that list's current Count as the parameter index, so the order of
 * the calls fixes the parameter positions. The private constructor, reached only through Create,
 * subscribes a handler to ImplRemoving so that a facade accessor can cancel a pending removal.
 */
using System; using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

// This is a generated file. To debug from it, specify a debug assembly folder in the active configuration's build properties
#line 2 "..\..\SourceGen\QueryAccessorGenerator.tt"

#line default
#line hidden
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>CompressorCurveDataSeabedImplAccessor</b> is the implementation accessor for
    /// IImplCompressorCurveData mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>CompressorCurveDataSeabedImplAccessor</b> is the implementation accessor for IImplCompressorCurveData mapped to the Seabed data store.")]
    public partial class CompressorCurveDataSeabedImplAccessor : ImplAccessor<IImplCompressorCurveData>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Private Members

        /// <summary>
        /// Created once per type from _Entity and handed out by the DataModelType property, so all
        /// accessor instances share the same model type object.
        /// </summary>
        private static readonly StringDataModelType s_DataModelType = new StringDataModelType(_Entity);

        #endregion
        #region QueryProcessor

        #region Internal Class

        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Private Static Members

            /// <summary>
            /// Holds only this entity's own name, so GetConcreteSubtypeNames reports no further
            /// subtypes for queries built by this processor.
            /// </summary>
            private static String[] ms_ConcreteSubtypeNames = new String[]
                    {
                        _Entity,
                    };

            /// <summary>
            /// Names this entity as the root type the base processor builds its queries from.
            /// </summary>
            protected override String RootEntityTypeName
            {
                get
                {
                    return _Entity;
                }
            }

            #endregion
            #region Constructors

            /// <summary>
            /// Only passes the meta-model on to the base processor; no state of this class is set
            /// up here.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                :
                    base(metaModel)
            { }

            #endregion
            #region Query Criteria Predicates Manager Methods

            /// <summary>
            /// Builds the predicate for the reference to a catalog record and returns null for any
            /// operator not handled below, including BETWEEN. MakeQueryFromCriteria treats that
            /// null as failure. Null tests add no binding. Every other case reads the integer _DOID
            /// of the referenced impl and binds it as one INTEGER parameter. Example: with two
            /// bindings already in the list, an EQUAL_TO criterion creates a parameter operand with
            /// index 2, and the DOID is then appended at position 2.
            /// </summary>
            protected IConditional GetCompressorCatalogData(CompressorCurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = this.Model.GetEntity(_Entity);
                ISimpleTableReference tableReference = this.GetSimpleTableReference(_TableRefName, entity);

                // Each branch below re-reads criteria.CompressorCatalogData.Operator; only the
                // first branch whose operator matches builds the predicate, and that branch
                // returns at once.
                IModel m = this.Model;
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria QueryOperands=IS_NULL,IS_NOT_NULL,EQUAL_TO,NOT_EQUAL_TO,IN,NOT_IN>>
            
                if (criteria.CompressorCatalogData.Operator == PredicateOperator.IS_NULL)
                {
                    // IS_NULL compares the column only, so parameterBindings is left as it was and
                    // later parameter indices do not shift.
                    IConditional notMemberOfPred06 = StarfishQueryFactory.CreatePredicate (
                            StarfishQueryFactory.CreateAttributeOperand(
                                entity.GetAttribute(_CompressorCatalogData),tableReference   
                            )
                            , PredicateOperator.IS_NULL
                    );
                	
                    return notMemberOfPred06;
                }
                
                
                if (criteria.CompressorCatalogData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // IS_NOT_NULL mirrors the branch above and likewise binds no value.
                    IConditional notMemberOfPred07 = StarfishQueryFactory.CreatePredicate (
                            StarfishQueryFactory.CreateAttributeOperand(
                                entity.GetAttribute(_CompressorCatalogData),tableReference   
                            )
                            , PredicateOperator.IS_NOT_NULL
                    );
                	
                    return notMemberOfPred07;
                }
                
                if (criteria.CompressorCatalogData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is taken from parameterBindings.Count before the
                    // matching Add below, so the operand and its bound value stay at the same
                    // position.
                    IConditional notMemberOfPred08 = StarfishQueryFactory.CreateBinaryPredicate (
                            StarfishQueryFactory.CreateAttributeOperand(
                                entity.GetAttribute(_CompressorCatalogData),tableReference   
                           )
                           , PredicateOperator.EQUAL_TO
                           ,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER,_SingletonConstraintValue,0)
                    );
                	
                    // Turns the facade value into its CompressorCatalogDataSeabedImpl and reads
                    // the integer _DOID from its root part; the query compares the column against
                    // that integer, not against the object.
                    parameterBindings.Add (StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ((CompressorCatalogDataSeabedImpl)ToImpl<CompressorCatalogDataSeabedImpl>(criteria.CompressorCatalogData.SingletonConstraintValue)).GetRootPart().GetInt(_DOID)))); 
                
                    return notMemberOfPred08;
                }
                
                if (criteria.CompressorCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same shape as EQUAL_TO: one INTEGER parameter at the current Count, filled
                    // by the Add that follows.
                    IConditional notMemberOfPred09 = StarfishQueryFactory.CreateBinaryPredicate (
                            StarfishQueryFactory.CreateAttributeOperand(
                                entity.GetAttribute(_CompressorCatalogData),tableReference   
                           )
                           , PredicateOperator.NOT_EQUAL_TO
                           ,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER,_SingletonConstraintValue,0)
                    );
                	
                    parameterBindings.Add (StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ((CompressorCatalogDataSeabedImpl)ToImpl<CompressorCatalogDataSeabedImpl>(criteria.CompressorCatalogData.SingletonConstraintValue)).GetRootPart().GetInt(_DOID)))); 
                
                    return notMemberOfPred09;
                }
                
                if (criteria.CompressorCatalogData.Operator == PredicateOperator.IN)
                {
                    // IN still uses a single parameter operand; when there is a set of values, all
                    // their DOIDs are packed into one array and bound at that one index.
                    IConditional notMemberOfPred10 = StarfishQueryFactory.CreateBinaryPredicate (
                            StarfishQueryFactory.CreateAttributeOperand(
                                entity.GetAttribute(_CompressorCatalogData),tableReference   
                           )
                           , PredicateOperator.IN
                           ,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER,_SingletonConstraintValue,0)
                    );
                	
	                // When set values are present they are used and the singleton value is
	                // ignored. Example: three catalog records give an int array of length 3, yet
	                // parameterBindings grows by only one entry.
	                if (criteria.CompressorCatalogData.SetConstraintValues != null)
	                {
                        // An empty set yields a zero-length array, which is still bound as one
                        // parameter.
                        int [] ids = new int[criteria.CompressorCatalogData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CompressorCatalogData.SetConstraintValues.Count;i++)
	                    {
	                        ids[i] = ((CompressorCatalogDataSeabedImpl)ToImpl<CompressorCatalogDataSeabedImpl>(criteria.CompressorCatalogData.SetConstraintValues[i])).GetRootPart().GetInt(_DOID);
	                    }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
	                }
                    else
                    {
                        // With no set values, IN falls back to the single DOID of
                        // SingletonConstraintValue, so the binding holds a plain integer instead
                        // of an array.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((CompressorCatalogDataSeabedImpl)ToImpl<CompressorCatalogDataSeabedImpl>(criteria.CompressorCatalogData.SingletonConstraintValue)).GetRootPart().GetInt(_DOID)))); 
                    }
	                
                    return notMemberOfPred10;
                }
                
                if (criteria.CompressorCatalogData.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the IN path step for step: one operand, then an array of
                    // DOIDs or the singleton DOID.
                    IConditional notMemberOfPred11 = StarfishQueryFactory.CreateBinaryPredicate (
                            StarfishQueryFactory.CreateAttributeOperand(
                                entity.GetAttribute(_CompressorCatalogData),tableReference   
                           )
                           , PredicateOperator.NOT_IN
                           ,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER,_SingletonConstraintValue,0)
                    );
                	
                	if (criteria.CompressorCatalogData.SetConstraintValues != null)
	                {
                        int [] ids = new int[criteria.CompressorCatalogData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CompressorCatalogData.SetConstraintValues.Count;i++)
	                    {
	                        ids[i] = ((CompressorCatalogDataSeabedImpl)ToImpl<CompressorCatalogDataSeabedImpl>(criteria.CompressorCatalogData.SetConstraintValues[i])).GetRootPart().GetInt(_DOID);
	                    }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
	                }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((CompressorCatalogDataSeabedImpl)ToImpl<CompressorCatalogDataSeabedImpl>(criteria.CompressorCatalogData.SingletonConstraintValue)).GetRootPart().GetInt(_DOID)))); 
                    }
                
                    return notMemberOfPred11;
                }
                
                // Reached for any operator outside the six handled above; the null makes the
                // caller stop building the query and return false.
                return null;
        	#endregion
            }

            /// <summary>
            /// Builds the predicate for the efficiency value. IS_NULL and IS_NOT_NULL compare the
            /// column only and bind nothing. BETWEEN and NOT_BETWEEN match neither region, so the
            /// method returns null for them. Any other operator is passed through unchanged with
            /// one DOUBLE parameter at the current binding index.
            /// </summary>
            protected IConditional GetEfficiency(CompressorCurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(_TableRefName, this.Model.GetEntity(_Entity));
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria QueryOperands={IS_NULL,IS_NOT_NULL} AccessorQuerySearchType=Primitive>>
                // The criterion's own operator is handed to the factory, so both null tests share
                // one branch.
                if (criteria.Efficiency.Operator == PredicateOperator.IS_NULL || criteria.Efficiency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate
                        (
                            StarfishQueryFactory.CreateAttributeOperand
                            (
                                tableReference.QueryEntity.GetAttribute(_Efficiency), tableReference
                            )
                            , criteria.Efficiency.Operator
                        );
                        return condition;
                }
                #endregion
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria AccessorQuerySearchType=Primitive>>
                // EQUAL_TO, IN and any other non-range operator all take this branch; the factory
                // receives the operator as given.
                if (criteria.Efficiency.Operator != PredicateOperator.BETWEEN && criteria.Efficiency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate
                        (
                            StarfishQueryFactory.CreateAttributeOperand
                            (
                                tableReference.QueryEntity.GetAttribute(_Efficiency), tableReference
                            )
                            , criteria.Efficiency.Operator
                            , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE,_ConstraintValue )
                        );
                    // A non-null set wins over the singleton and is bound as a single array value,
                    // so IN over four efficiencies still adds just one binding.
                    if (criteria.Efficiency.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SetConstraintValues.ToArray())));                
                    }
                    else
                    {
                        // With no set, the singleton value is bound as it is.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SingletonConstraintValue)));
                    }
                    return condition;
                }
                #endregion
                // Only reached for BETWEEN or NOT_BETWEEN, with condition still null.
                return condition;
            }

            /// <summary>
            /// Builds the flowrate predicate by the same rules as GetEfficiency: null tests bind
            /// nothing, BETWEEN and NOT_BETWEEN give null, and other operators add one DOUBLE
            /// parameter.
            /// </summary>
            protected IConditional GetFlowrate(CompressorCurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(_TableRefName, this.Model.GetEntity(_Entity));
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria QueryOperands={IS_NULL,IS_NOT_NULL} AccessorQuerySearchType=Primitive>>
                if (criteria.Flowrate.Operator == PredicateOperator.IS_NULL || criteria.Flowrate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate
                        (
                            StarfishQueryFactory.CreateAttributeOperand
                            (
                                tableReference.QueryEntity.GetAttribute(_Flowrate), tableReference
                            )
                            , criteria.Flowrate.Operator
                        );
                        return condition;
                }
                #endregion
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria AccessorQuerySearchType=Primitive>>
                // The parameter index is read before the Add in this branch, which keeps operand
                // and value aligned.
                if (criteria.Flowrate.Operator != PredicateOperator.BETWEEN && criteria.Flowrate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate
                        (
                            StarfishQueryFactory.CreateAttributeOperand
                            (
                                tableReference.QueryEntity.GetAttribute(_Flowrate), tableReference
                            )
                            , criteria.Flowrate.Operator
                            , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE,_ConstraintValue )
                        );
                    // A set of flowrates is bound as one array value; otherwise the singleton
                    // value is bound.
                    if (criteria.Flowrate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Flowrate.SetConstraintValues.ToArray())));                
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Flowrate.SingletonConstraintValue)));
                    }
                    return condition;
                }
                #endregion
                return condition;
            }

            /// <summary>
            /// Builds the head predicate by the same rules as GetEfficiency, reading criteria.Head
            /// instead.
            /// </summary>
            protected IConditional GetHead(CompressorCurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(_TableRefName, this.Model.GetEntity(_Entity));
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria QueryOperands={IS_NULL,IS_NOT_NULL} AccessorQuerySearchType=Primitive>>
                if (criteria.Head.Operator == PredicateOperator.IS_NULL || criteria.Head.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate
                        (
                            StarfishQueryFactory.CreateAttributeOperand
                            (
                                tableReference.QueryEntity.GetAttribute(_Head), tableReference
                            )
                            , criteria.Head.Operator
                        );
                        return condition;
                }
                #endregion
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria AccessorQuerySearchType=Primitive>>
                // Range operators skip this branch, so head criteria using BETWEEN produce no
                // condition here.
                if (criteria.Head.Operator != PredicateOperator.BETWEEN && criteria.Head.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate
                        (
                            StarfishQueryFactory.CreateAttributeOperand
                            (
                                tableReference.QueryEntity.GetAttribute(_Head), tableReference
                            )
                            , criteria.Head.Operator
                            , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE,_ConstraintValue )
                        );
                    if (criteria.Head.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Head.SetConstraintValues.ToArray())));                
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Head.SingletonConstraintValue)));
                    }
                    return condition;
                }
                #endregion
                return condition;
            }

            /// <summary>
            /// Builds the power predicate by the same rules as GetEfficiency, reading
            /// criteria.Power instead.
            /// </summary>
            protected IConditional GetPower(CompressorCurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(_TableRefName, this.Model.GetEntity(_Entity));
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria QueryOperands={IS_NULL,IS_NOT_NULL} AccessorQuerySearchType=Primitive>>
                if (criteria.Power.Operator == PredicateOperator.IS_NULL || criteria.Power.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate
                        (
                            StarfishQueryFactory.CreateAttributeOperand
                            (
                                tableReference.QueryEntity.GetAttribute(_Power), tableReference
                            )
                            , criteria.Power.Operator
                        );
                        return condition;
                }
                #endregion
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria AccessorQuerySearchType=Primitive>>
                // One DOUBLE parameter at the current index; the value bound below is an array or
                // a singleton.
                if (criteria.Power.Operator != PredicateOperator.BETWEEN && criteria.Power.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate
                        (
                            StarfishQueryFactory.CreateAttributeOperand
                            (
                                tableReference.QueryEntity.GetAttribute(_Power), tableReference
                            )
                            , criteria.Power.Operator
                            , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE,_ConstraintValue )
                        );
                    if (criteria.Power.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Power.SetConstraintValues.ToArray())));                
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Power.SingletonConstraintValue)));
                    }
                    return condition;
                }
                #endregion
                return condition;
            }
            #endregion
            #region Convenient Methods

            /// <summary>
            /// Returns the shared static array itself, not a copy, so a caller that changes it
            /// changes it for all processors.
            /// </summary>
            protected override String[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            #endregion
            #region Implementation of (IQueryProcessor<IImplModelItem>) Methods

            /// <summary>
            /// The key is the single _DOID column of this entity, read through the same table
            /// reference name that the predicates use.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {

                var entity = this.Model.GetEntity(_Entity);
                return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand (entity.GetAttribute(_DOID), this.GetSimpleTableReference(_TableRefName, entity)) };
            }


            /// <summary>
            /// This method is meant to be overriden to visit all the available attributes in the Model.
            /// </summary>
        	public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                // Builds conditions in a fixed order: flowrate, head, efficiency, power, then the
                // catalog link, and only after that the inherited criteria through the base.
                // Parameter indices follow this order. Example: starting from an empty list, a
                // Flowrate EQUAL_TO and a Head IN take indices 0 and 1. A catalog criterion that
                // yields no predicate makes the method return false before the base runs, with the
                // earlier conditions already in the list.
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The explicit cast throws InvalidCastException for criteria of any other type.
                CompressorCurveDataAccessor.QueryCriteria criteria = (CompressorCurveDataAccessor.QueryCriteria)xcriteria;
                bool status = true;
                #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria>>

                    // An ordering is registered whenever the criterion object exists, even when
                    // its Operator is null, so a criterion can serve only for sorting.
                    if (criteria.Flowrate != null)
                    {
                        // With a null operator no condition is built and no parameter is bound, so
                        // later indices do not move.
                        if (criteria.Flowrate.Operator != null)
                        {
                            this.AddIfNonNull(conditions, this.GetFlowrate(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReferenceFlowrate = this.GetSimpleTableReference(_TableRefName, this.Model.GetEntity(_Entity));
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceFlowrate.QueryEntity.GetAttribute(_Flowrate), tableReferenceFlowrate),criteria.Flowrate.Ordering,criteria.Flowrate.OrderRank);
                    }

                    // Head is handled after Flowrate, so its parameter, if any, comes after the
                    // flowrate one.
                    if (criteria.Head != null)
                    {
                        if (criteria.Head.Operator != null)
                        {
                            this.AddIfNonNull(conditions, this.GetHead(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReferenceHead = this.GetSimpleTableReference(_TableRefName, this.Model.GetEntity(_Entity));
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceHead.QueryEntity.GetAttribute(_Head), tableReferenceHead),criteria.Head.Ordering,criteria.Head.OrderRank);
                    }

                    // Efficiency is handled after Head and before Power, and its ordering rank
                    // comes from criteria.Efficiency.OrderRank.
                    if (criteria.Efficiency != null)
                    {
                        if (criteria.Efficiency.Operator != null)
                        {
                            this.AddIfNonNull(conditions, this.GetEfficiency(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReferenceEfficiency = this.GetSimpleTableReference(_TableRefName, this.Model.GetEntity(_Entity));
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceEfficiency.QueryEntity.GetAttribute(_Efficiency), tableReferenceEfficiency),criteria.Efficiency.Ordering,criteria.Efficiency.OrderRank);
                    }

                    // Power is the last primitive attribute, so its binding comes after those of
                    // the three attributes above.
                    if (criteria.Power != null)
                    {
                        if (criteria.Power.Operator != null)
                        {
                            this.AddIfNonNull(conditions, this.GetPower(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReferencePower = this.GetSimpleTableReference(_TableRefName, this.Model.GetEntity(_Entity));
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferencePower.QueryEntity.GetAttribute(_Power), tableReferencePower),criteria.Power.Ordering,criteria.Power.OrderRank);
                    }

                    if (criteria.CompressorCatalogData != null)
                    {
                        // Unlike the primitive attributes, this Get method runs even when the
                        // catalog criterion has no operator; a null result, whatever its cause,
                        // ends the method with false.
                        IConditional pred00 = this.GetCompressorCatalogData(criteria, parameterBindings);
                        if (pred00 != null)
                        {
                            this.AddIfNonNull(conditions, pred00);
                        }
                        else
                        {
                        	return false;
                        }
                        // Sorting by the catalog link is not supported, and any requested ordering
                        // throws NotImplementedException after the condition has already been
                        // added.
                        if (criteria.CompressorCatalogData.Ordering != Ordering.NoneSpecified)
                        {
                            throw new NotImplementedException();
                        }
                    }
                
                // The base adds its own conditions and bindings to the same lists, after the ones
                // above, and its result becomes this method's return value.
                status = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Overwrites any entry left under _TableRefName with a new simple table reference
                // for this entity once the base has finished.
                this.TableReferences[_TableRefName] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(_Entity), _TableRefName);
                
                IEntityDefinition entity = this.Model.GetEntity(_Entity);
                ISimpleTableReference tableReference = this.GetSimpleTableReference(_TableRefName, entity);
                #endregion

                return status;
            }
            #endregion
        }

        #endregion

        #endregion
        #region Constructor

        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        private CompressorCurveDataSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) :
            base(dataSource, host, associationService)
        {
            // The delegate type of ImplRemoving decides which of the two OnImplRemoving overloads
            // is bound; it is the (sender, event args) handler further down.
            ImplRemoving += this.OnImplRemoving;
        }

        #endregion
        #region Overrides
        #region Public Methods

        /// <summary>
        /// Returns the shared static model type; no allocation per call.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return s_DataModelType;
            }
        }
		/// <summary>
		/// Hides the base member with a version typed to IImplCompressorCurveData and only forwards
		/// to it.
		/// </summary>
		internal new bool OnImplRemoving(IImplCompressorCurveData i)
		{
			return base.OnImplRemoving(i);
		}
        /// <summary>
        /// Factory for this accessor; it passes the data source, host and association service
        /// straight to the private constructor.
        /// </summary>
        static internal CompressorCurveDataSeabedImplAccessor Create(OdtDataSource ds, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> dos)
        {
			return new CompressorCurveDataSeabedImplAccessor (ds,host,dos);
        }
        
        /// <summary>
        /// Exposes the base lookup by durable id through the model-item interface, returning the
        /// impl typed as IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return base.GetImpl(durableId);
        }
        
        #endregion
        #region Protected Methods

        /// <summary>
        /// Maps a property name to its storage attribute names. Each property matched here reports
        /// a null part name and one attribute and returns true; any other name goes to the base.
        /// Example: _Head yields partName null, attributeNames {_Head}, result true. The mapped
        /// properties 1 to 4 resolve to the attribute names _MappedAttribute1 to _MappedAttribute4.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria>>
            if (propertyName == _Flowrate)
            {
                    partName = null;
                    attributeNames = new String[] {_Flowrate};
                    return true;
            }
            if (propertyName == _Head)
            {
                    partName = null;
                    attributeNames = new String[] {_Head};
                    return true;
            }
            if (propertyName == _Efficiency)
            {
                    partName = null;
                    attributeNames = new String[] {_Efficiency};
                    return true;
            }
            if (propertyName == _Power)
            {
                    partName = null;
                    attributeNames = new String[] {_Power};
                    return true;
            }
            // The _DOID key can also be looked up as a property, and it maps to its own column
            // name.
            if (propertyName == _DOID)
            {
                    partName = null;
                    attributeNames = new String[] {_DOID};
                    return true;
            }
            if (propertyName == _MappedProperty1)
            {
                    partName = null;
                    attributeNames = new String[] {_MappedAttribute1};
                    return true;
            }
            if (propertyName == _MappedProperty2)
            {
                    partName = null;
                    attributeNames = new String[] {_MappedAttribute2};
                    return true;
            }
            if (propertyName == _MappedProperty3)
            {
                    partName = null;
                    attributeNames = new String[] {_MappedAttribute3};
                    return true;
            }
            if (propertyName == _MappedProperty4)
            {
                    partName = null;
                    attributeNames = new String[] {_MappedAttribute4};
                    return true;
            }
            if (propertyName == _MappedProperty5)
            {
                    partName = null;
                    attributeNames = new String[] {_MappedProperty5};
                    return true;
            }
            // Names not matched above are left to the base, which also assigns both out
            // parameters.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
            #endregion
        }
        
        /// <summary>
        /// Resolves this entity's table reference through the callback but adds no conditions,
        /// joins or parameters, and returns an empty array for any partName, null or empty
        /// included.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            #region <<GeneratedRule Entity=CompressorCurveData AttributeContext=ModelItemSeabed QueryCriteria=CompressorCurveDataAccessor.QueryCriteria>>
            IEntityDefinition entity = metaModel.GetEntity(_Entity);
            ISimpleTableReference tableReference = getSimpleTableReference(_TableRefName, entity);
            if (String.IsNullOrEmpty(partName))
            {
            }
            #endregion
            return new string[]{};
        }
        
        /// <summary>
        /// Each call returns a new processor bound to the given meta-model; none is cached here.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new CompressorCurveDataSeabedImplAccessor.QueryProcessor(metaModel);
        }

        /// <summary>
        /// Builds a new impl from initial name/value pairs; unlike the root-part overload, this one
        /// does not register it in ImplCache.
        /// </summary>
        protected override IImplCompressorCurveData MakeNewImpl(object[] initValuePairs)
        {
            return new CompressorCurveDataSeabedImpl (this.Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing root part, registers the impl in ImplCache, then asks Host.Admin for
        /// the facade of that impl. The impl, not the facade, is returned.
        /// </summary>
        protected override IImplCompressorCurveData MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplCompressorCurveData impl = new CompressorCurveDataSeabedImpl (this.Cache, this, this.DataSource, (IDictionaryObject)rootPart);
            this.ImplCache.Register (impl);
            CompressorCurveData facade = Host.Admin.ToFacade<CompressorCurveData> (impl);
            return impl;

        }

        /// <summary>
        /// prefab is already an IDictionaryObjectEx, so this forwards to the protected root-part
        /// overload, which registers the impl.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx prefab)
        {
            return this.MakeNewImpl(prefab);
        }
		/// <summary>
		/// Forwards the durable-id check to the base for callers that hold only the model-item
		/// interface.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return base.HasImpl(durableId);
		}
        #endregion
        #region Public Methods

        /// <summary>
        /// The &amp;&amp; chain short-circuits: an impl that is not IsGood returns false without
        /// any delete. base.DeleteImpl runs only if the impl's own Delete returned true. The cast
        /// throws InvalidCastException for an impl of another class.
        /// </summary>
        public override bool DeleteImpl(IImplCompressorCurveData impl)
        {
            // make sure it's alive and still in the db...
            return impl.IsGood && ((CompressorCurveDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        
        #endregion
        #endregion

        #region Event Handlers for Accessor / ImplCache events

        #region <Entity>Removing event handler for PersistenceRemoving event from the InstanceCache

		#region OnImplRemoving
		/// <summary>
		/// Runs for each pending impl removal. It finds the facade and the facade accessor for the
		/// impl and cancels the removal when the accessor's OnFacadeDeleting returns false. With a
		/// null facade it never cancels. The cast of the accessor happens before the facade is
		/// checked, so an accessor of another type throws even then.
		/// </summary>
		void OnImplRemoving (object sender, ImplDeletingEventArgs<IImplCompressorCurveData> impleDeletingEventArgs)
		{
            CompressorCurveData facade = this.Host.Admin.ToFacade<CompressorCurveData>(impleDeletingEventArgs.Impl);
			Accessor<CompressorCurveData,IImplCompressorCurveData> facadeAccessor = (Accessor<CompressorCurveData,IImplCompressorCurveData>)this.Host.Admin.GetFacadeAccessor(impleDeletingEventArgs.Impl);

			// The && means OnFacadeDeleting is called only for a non-null facade; SetCancelled is
			// the only way this handler stops a removal.
			if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
			{
				impleDeletingEventArgs.SetCancelled();
			}
		}
		#endregion

        #endregion
        #endregion

    }
    #line default
    #line hidden
}
