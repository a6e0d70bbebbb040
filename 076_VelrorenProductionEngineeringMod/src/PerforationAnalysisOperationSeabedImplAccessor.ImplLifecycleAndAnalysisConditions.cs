/*
 * Supplies the Seabed-store accessor for perforation analysis operations. It creates the query
 * processor for this entity type and deletes implementations, and its nested QueryProcessor turns
 * single query criteria into query-tree conditionals. Each Get method reads one criterion's
 * operator and values, builds a predicate against the operation's table or the related perforation
 * tables, and appends any bound value to the shared parameterBindings list. A parameter operand
 * takes its index from parameterBindings.Count before its value is appended, so the order in which
 * these methods run decides which index each value gets. An operator a method does not handle
 * yields null and adds no binding.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using LogicalOperator = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator;

    
    /// <summary>
    /// <b>PerforationAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplPerforationAnalysisOperation mapped to the Seabed data store.
    /// </summary>
    [global::System.ComponentModel.Description("<b>PerforationAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplPerforationAnalysisOperation mapped to the Seabed data store.")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public partial class PerforationAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplPerforationAnalysisOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem> {

        /// <summary>
        /// Returns a new processor over the given meta model on every call; the nested
        /// QueryProcessor supplies the root entity type and the per-criterion conditionals for this
        /// entity.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) { return (new QueryProcessor(metaModel)); }

        /// <summary>
        /// The &amp;&amp; chain short-circuits left to right: an impl that is not IsGood returns
        /// false without reaching the store, and base.DeleteImpl runs only after the Seabed impl's
        /// own Delete returns true. The cast throws InvalidCastException when impl is not a
        /// PerforationAnalysisOperationSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplPerforationAnalysisOperation impl) { return impl.IsGood && ((PerforationAnalysisOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl); }

        /// <summary>
        /// Static, so one data model type built from the perforation analysis operation entity type
        /// name is shared by every accessor instance.
        /// </summary>
        private static StringDataModelType s_perforationAnalysisOperationType = new StringDataModelType(ModelMetadata.EntityTypeNames.PerforationAnalysisOperation);
		
		#region InnerClasses

        [ExcludeFromCodeCoverage()]
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor {
            
            public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
                : base(metaModel) {
            }
            
            /// <summary>
            /// Makes this processor treat the perforation analysis operation as the query root, in
            /// place of whatever root the single-branch-operation base processor returns.
            /// </summary>
            protected override string RootEntityTypeName {
                get {
                    return ModelMetadata.EntityTypeNames.PerforationAnalysisOperation;
                }
            }
            
            /// <summary>
            /// Builds the condition for the AnalysisDate criterion against the operation's own
            /// table, adding at most one value to parameterBindings.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAnalysisDate(PerforationAnalysisOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional expr = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference primaryTableRef = base.GetSimpleTableReference(ModelMetadataExtensions.TableName_PerforationAnalysisOperation, base.Model.GetEntity(ModelMetadata.EntityTypeNames.PerforationAnalysisOperation));
                // The null tests need no value, so this branch builds a one-operand predicate and
                // leaves parameterBindings untouched.
                if (((criteria.AnalysisDate.Operator == PredicateOperator.IS_NULL) 
                            || (criteria.AnalysisDate.Operator == PredicateOperator.IS_NOT_NULL))) {
                    expr = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(primaryTableRef.QueryEntity.GetAttribute(ModelMetadataExtensions.AttributeName_PerforationAnalysisOperation_AnalysisDate), primaryTableRef), criteria.AnalysisDate.Operator);
                    return expr;
                }
                else if (((criteria.AnalysisDate.Operator != PredicateOperator.BETWEEN) 
                            && (criteria.AnalysisDate.Operator != PredicateOperator.NOT_BETWEEN))) {
                    // The parameter index is read before the matching Add below, so operand and
                    // value line up: with 3 bindings already present, the operand points at index
                    // 3 and the date is appended at index 3.
                    expr = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(primaryTableRef.QueryEntity.GetAttribute(ModelMetadataExtensions.AttributeName_PerforationAnalysisOperation_AnalysisDate), primaryTableRef), criteria.AnalysisDate.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, ModelMetadataExtensions.ParameterValueMemberName_DateTime));
                    // A set of values, such as for an IN-style operator, is bound as one DateTime
                    // array value; otherwise the single constraint value is bound. The cast throws
                    // if the set holds another element type.
                    if ((criteria.AnalysisDate.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((DateTime[])(criteria.AnalysisDate.SetConstraintValues)))));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AnalysisDate.SingletonConstraintValue)));
                    }
                    return expr;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, which this method does not build, so
                // it returns the still-null expr and binds nothing.
                return expr;
            }
            
            /// <summary>
            /// Builds the condition linking the operation to a perforation. It draws on three table
            /// references: the operation's own table, the perforation's domain-information table
            /// and the perforation's RM-information table.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAssociatedPerforation(PerforationAnalysisOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition thisOperand = base.Model.GetEntity(ModelMetadata.EntityTypeNames.PerforationAnalysisOperation);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition relationalOperand = base.Model.GetEntity(ModelMetadata.EntityTypeNames.Perforation);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table1Ref = base.GetSimpleTableReference(ModelMetadataExtensions.TableName_PerforationAnalysisOperation, thisOperand);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference primaryTableRef = base.GetSimpleTableReference(ModelMetadataExtensions.TableName_Perforation_DomainInformation, relationalOperand);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rmInformationRef = base.GetSimpleTableReference(ModelMetadataExtensions.TableName_Perforation_RMInformation, relationalOperand);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model = base.Model;
                // For IS_NULL the result is the constant predicate 1 = 1, which holds for every
                // row and binds no parameter, so the criterion does not narrow the query.
                if ((criteria.AssociatedPerforation.Operator == PredicateOperator.IS_NULL)) {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, ModelMetadataExtensions.ParameterValueMemberName_IdValue)), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, ModelMetadataExtensions.ParameterValueMemberName_IdValue)));
                }
                else if ((criteria.AssociatedPerforation.Operator == PredicateOperator.IS_NOT_NULL)) {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, ModelMetadataExtensions.ParameterValueMemberName_IdValue)), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, ModelMetadataExtensions.ParameterValueMemberName_IdValue)));
                }
                else if ((criteria.AssociatedPerforation.Operator == PredicateOperator.EQUAL_TO)) {
                    // Three predicates joined by AND: the perforation's EntityId in the
                    // domain-information table equals the bound parameter; the perforation's
                    // CoreModelChildProperty equals this operation's CoreModelChildProperty, which
                    // joins the two tables; and the perforation's RPInfo equals a fixed string
                    // constant.
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional expr = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(relationalOperand.GetAttribute(ModelMetadataExtensions.AttributeName_Perforation_EntityId), primaryTableRef), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ModelMetadataExtensions.ParameterValueMemberName_IdValue, 0)), LogicalOperator.AND, AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(relationalOperand.GetAttribute(ModelMetadataExtensions.AttributeName_Perforation_CoreModelChildProperty), primaryTableRef), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(thisOperand.GetAttribute(ModelMetadataExtensions.AttributeName_PerforationAnalysisOperation_CoreModelChildProperty), table1Ref)), LogicalOperator.AND, AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(relationalOperand.GetAttribute(ModelMetadataExtensions.AttributeName_Perforation_RPInfo), primaryTableRef), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(System.Convert.ToString(2240), QueryDataTypes.VARCHAR, ModelMetadataExtensions.ParameterValueMemberName_ConstString)))));
                    // Binds the Id of the single requested perforation at the index the parameter
                    // operand above took from parameterBindings.Count. It throws if
                    // SingletonConstraintValue is null.
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AssociatedPerforation.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, ModelMetadataExtensions.ParameterValueMemberName_IdValue)));
                    return expr;
                }
                else if ((criteria.AssociatedPerforation.Operator == PredicateOperator.NOT_EQUAL_TO)) {
                    // Same three-part shape as the EQUAL_TO case, with two differences: the
                    // EntityId test uses NOT_EQUAL_TO, and every perforation attribute is read
                    // through the RM-information table reference instead of the domain-information
                    // one.
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional expr = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(relationalOperand.GetAttribute(ModelMetadataExtensions.AttributeName_Perforation_EntityId), rmInformationRef), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ModelMetadataExtensions.ParameterValueMemberName_IdValue, 0)), LogicalOperator.AND, AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(relationalOperand.GetAttribute(ModelMetadataExtensions.AttributeName_Perforation_CoreModelChildProperty), rmInformationRef), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(thisOperand.GetAttribute(ModelMetadataExtensions.AttributeName_PerforationAnalysisOperation_CoreModelChildProperty), table1Ref)), LogicalOperator.AND, AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(relationalOperand.GetAttribute(ModelMetadataExtensions.AttributeName_Perforation_RPInfo), rmInformationRef), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(System.Convert.ToString(2240), QueryDataTypes.VARCHAR, ModelMetadataExtensions.ParameterValueMemberName_ConstString)))));
                    // As in the EQUAL_TO case, the perforation Id is appended right after its
                    // operand took the current binding count, which keeps the two in step.
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AssociatedPerforation.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, ModelMetadataExtensions.ParameterValueMemberName_IdValue)));
                    return expr;
                }
                // Any other operator, including set or range operators, gives no condition and
                // adds no binding.
                return null;
            }
            
            /// <summary>
            /// Builds the condition for the BoreholeFluidDensity criterion on the operation's own
            /// table, following the same steps as GetAnalysisDate but with the DOUBLE data type and
            /// double values.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetBoreholeFluidDensity(PerforationAnalysisOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional expr = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference primaryTableRef = base.GetSimpleTableReference(ModelMetadataExtensions.TableName_PerforationAnalysisOperation, base.Model.GetEntity(ModelMetadata.EntityTypeNames.PerforationAnalysisOperation));
                // IS_NULL and IS_NOT_NULL become a one-operand predicate on the density column and
                // consume no parameter index.
                if (((criteria.BoreholeFluidDensity.Operator == PredicateOperator.IS_NULL) 
                            || (criteria.BoreholeFluidDensity.Operator == PredicateOperator.IS_NOT_NULL))) {
                    expr = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(primaryTableRef.QueryEntity.GetAttribute(ModelMetadataExtensions.AttributeName_PerforationAnalysisOperation_BoreholeFluidDensity), primaryTableRef), criteria.BoreholeFluidDensity.Operator);
                    return expr;
                }
                else if (((criteria.BoreholeFluidDensity.Operator != PredicateOperator.BETWEEN) 
                            && (criteria.BoreholeFluidDensity.Operator != PredicateOperator.NOT_BETWEEN))) {
                    // The operand's index is the binding count before the Add that follows; with
                    // an empty list, the operand refers to index 0 and the density value becomes
                    // element 0.
                    expr = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(primaryTableRef.QueryEntity.GetAttribute(ModelMetadataExtensions.AttributeName_PerforationAnalysisOperation_BoreholeFluidDensity), primaryTableRef), criteria.BoreholeFluidDensity.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ModelMetadataExtensions.ParameterValueMemberName_DoubleValue));
                    // A value set is bound as one double array value; otherwise the singleton
                    // double is bound. The cast throws if the set holds another element type.
                    if ((criteria.BoreholeFluidDensity.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])(criteria.BoreholeFluidDensity.SetConstraintValues)))));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.BoreholeFluidDensity.SingletonConstraintValue)));
                    }
                    return expr;
                }
                // Reached for BETWEEN and NOT_BETWEEN, for which this method returns null and
                // leaves parameterBindings unchanged.
                return expr;
            }
        }
        #endregion InnerClasses
        
	}
}
