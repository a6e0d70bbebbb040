/*
 * Builds and removes seabed-backed impls for well optimizer operations, and turns query criteria
 * into where conditions over the "WellOptimizerOperationSeabed" entity. New impls come from one of
 * two MakeNewImpl overloads; only the dictionary overload also registers the impl in ImplCache and
 * asks Host.Admin for its facade. Deletion runs through DeleteImpl, while the deleting handler
 * lets the facade accessor cancel a pending delete. The nested QueryProcessor names the root
 * entity, and each Get… constraint method builds a predicate on one "…Seabed" attribute. Those
 * methods append the matching value to the shared parameterBindings list, so calls must happen in
 * the same order as the bindings they add.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Accessor

    #region Class Definition
    public partial class WellOptimizerOperationSeabedImplAccessor  :  ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>      
    {
        /// <summary>
        /// Looks up the root entity and its "root" table reference through the supplied delegate,
        /// but adds no conditions, joins or bindings to the lists passed in.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName,
                                                                   IModel metaModel,
                                                                   IStructuredQueryFactory queryFactory,
                                                                    GetSimpleTableReference getSimpleTableReference,
                                                                   IDictionary<string, ISimpleTableReference> tableReferences,
                                                                   IList<IValueOperand> parameterBindings,
                                                                   IList<IConditional> conditions,
                                                                   IList<IJoinedTableReference> joins,
                                                                   IList<string> otherAttributes) {
            IEntityDefinition wellOptimizerOperation = metaModel.GetEntity("WellOptimizerOperationSeabed");
            ISimpleTableReference wellOptimizerOperationRef = getSimpleTableReference("root", wellOptimizerOperation);

            // An empty array means this part contributes no extra condition strings.
            return new string[0];
        }

        #region Private Fields

        /// <summary>
        /// Holds the entity name "WellOptimizerOperationSeabed" wrapped as a string data model
        /// type, shared by every instance of this accessor.
        /// </summary>
        private static StringDataModelType UNDERLYING_DATA_MODEL_TYPE = new StringDataModelType("WellOptimizerOperationSeabed");

        #endregion
        #region Public Properties
        #endregion

        #region Constructor

        #endregion
        #region Methods

        #region OnAfterAdopted

        /// <summary>
        /// Explicit implementation so callers that hold the accessor as the IImplOperation base
        /// accessor get the same HasImpl answer as the concrete accessor.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId dId) { return this.HasImpl(dId); }

        /// <summary>
        /// Same forwarding as above for the IImplModelItem view, so all three accessor interfaces
        /// report the same existence result for a DurableId.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId dId) { return this.HasImpl(dId); }

        #endregion

        #region OnImplDeleting

        /// <summary>
        /// Called before Impl deleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ea"></param>
        private void OnImplDeletingHandler_b0(object sender, ImplDeletingEventArgs<IImplWellOptimizerOperation> ea) {
            // Maps the impl about to be deleted to its facade; the null check below means an impl
            // with no facade is deleted without consulting anyone.
            var I = this.Host.Admin.ToFacade<WellOptimizerOperation>(ea.Impl);
            // The cast assumes the facade accessor returned for this impl is typed for
            // WellOptimizerOperation over IImplWellOptimizerOperation.
            var ImplAccessor = (Accessor<WellOptimizerOperation, IImplWellOptimizerOperation>) this.Host.Admin.GetFacadeAccessor(ea.Impl);
            if  (I  != null)       {
                // A false result from the facade accessor vetoes the delete: the event args are
                // marked cancelled and the impl stays.
                if  (! ImplAccessor.OnFacadeDeleting(I))       {
                    ea.SetCancelled();
                }
            }
        }
        #endregion

        /// <summary>
        /// Forwards to the dictionary-based MakeNewImpl, so an impl created through the
        /// IImplOperation view is also registered in the cache and has its facade requested.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx initValueSpecs) {
            return this.MakeNewImpl(initValueSpecs);
        }




        /// <summary>
        /// Generated method. Create a impl from specified initial values
        /// </summary>
        /// <param name="initValuePairs"></param>
        /// <returns></returns>
        protected override IImplWellOptimizerOperation MakeNewImpl(object[] initValuePairs) {
            // Passes the raw initial value pairs straight to the impl constructor; unlike the
            // dictionary overload, this path does not register the impl in ImplCache or request a
            // facade.
            return new Velroren.Production.Engineering.Model.StandardDomain.WellOptimizerOperationSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Forwards for the IImplModelItem view to the same dictionary overload, so all explicit
        /// interface paths end up in one creation routine.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx initValueSpecs) {
            return this.MakeNewImpl(initValueSpecs);
        }


        /// <summary>
        /// Create a impl from the specified root part and register it in the Impl cache.
        /// </summary>
        /// <param name="rootPart">
        /// a <see cref="IDictionaryObjectEx"/> that carries the initial values.
        /// </param>
        /// <returns>a <see cref="IImplWellOptimizerOperation"/></returns>
        protected override IImplWellOptimizerOperation MakeNewImpl(IDictionaryObjectEx rootPart) {
            // The extended dictionary is cast down to IDictionaryObject because that is the type
            // the impl constructor takes.
            IImplWellOptimizerOperation impl = new WellOptimizerOperationSeabedImpl(Cache, this, this.DataSource, (IDictionaryObject) rootPart);

            // Registration happens before the facade is requested, so the impl is already in
            // ImplCache by the time Host.Admin sees it.
            this.ImplCache.Register(impl);
            // The returned facade is discarded; the call is made only for what Host.Admin does
            // when mapping the impl.
            this.Host.Admin.ToFacade<WellOptimizerOperation>(impl);
            return impl;
        }
        /// <summary>
        /// Called from InnerLoadingContext to create appropriate QueryProcessor. It can be overridden to create strongly typed QueryProcessor.
        /// </summary>
        /// <param name="metaModel">The meta model for Starfish</param>
        /// <returns>a <see cref="AbstractQueryProcessor"/>.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
            // Returns the nested seabed QueryProcessor, so queries run through this accessor get
            // the constraint methods below and the seabed root entity name.
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes the specified Impl.
        /// </summary>
        /// <param name="impl"><see cref="IImpl"/> to delete.</param>
        /// <returns><code>true</code>, if the Impl was good and has been deleted.</returns>
        public override bool DeleteImpl(IImplWellOptimizerOperation impl) {
            // Short-circuit order matters: a bad impl is never deleted, and the base delete runs
            // only if the seabed impl's own Delete returned true. If either earlier step fails,
            // the method returns false and skips the later steps.
            return impl.IsGood && ((WellOptimizerOperationSeabedImpl)impl).Delete()  && base.DeleteImpl((IImplWellOptimizerOperation) impl);
        }
        #region Accessor#1

        #endregion
        #endregion

        #endregion

        #endregion

        #region QueryProcessor

        #region Class Definition
        internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor   {
            #region Protected Fields

            #endregion

            #region Private Fields

            #endregion

            #region Static Constructor

            #endregion
            #region Constructor
            /// <summary>
            /// Passes the meta model straight to the base processor; this class adds no state of
            /// its own.
            /// </summary>
            public QueryProcessor(IModel metaModel) :base(metaModel) {
            }


            #endregion
            #region Protected Properties
            /// <summary>
            /// Names the root entity for query building; it matches the entity name each constraint
            /// method passes to GetEntity.
            /// </summary>
            protected override String RootEntityTypeName {
                get { return "WellOptimizerOperationSeabed"; }
            }


            #endregion

            #region Protected Methods

            #region Process Method
            /// <summary>
            /// Generate the where condition (<see cref="IConditional" />) of the specified Constraint.
            /// </summary>
            /// <param name="criteria">
            /// a <see cref="WellOptimizerOperationAccessor.QueryCriteria"/> that carries the retrieval constraint attribute specifications.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings for producing where condition
            /// </param>
            /// <returns>
            /// an <see cref="IConditional"/> that represents where condition for the given constraint.
            /// </returns>
            protected IConditional GetAccelerateBranchConstraints(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, since neither branch
                // below handles those operators.
                IConditional constraints = null;
                // Resolves the "root" table reference so the attribute operand is bound to the
                // same alias the rest of the query uses.
                ISimpleTableReference wellOptimizerOperationRef = this.GetSimpleTableReference("root", this.Model.GetEntity("WellOptimizerOperationSeabed"));



                // Null tests need no value, so a unary predicate is built and nothing is added to
                // parameterBindings.
                if (criteria.AccelerateBranchConstraints.Operator == PredicateOperator.IS_NULL || criteria.AccelerateBranchConstraints.Operator == PredicateOperator.IS_NOT_NULL) {
                    constraints = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationRef.QueryEntity.GetAttribute("AccelerateBranchConstraintsSeabed"), wellOptimizerOperationRef),
                        criteria.AccelerateBranchConstraints.Operator);
                    return constraints;
                }


                // Any other operator except BETWEEN and NOT_BETWEEN becomes a binary predicate
                // compared against one bound parameter.
                if (criteria.AccelerateBranchConstraints.Operator != PredicateOperator.BETWEEN && criteria.AccelerateBranchConstraints.Operator != PredicateOperator.NOT_BETWEEN) {
                    // The parameter index is read before the value is appended. For example, with
                    // 2 bindings already present, the operand refers to index 2 and the value
                    // added below becomes the entry at index 2.
                    constraints =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationRef.QueryEntity.GetAttribute("AccelerateBranchConstraintsSeabed"), wellOptimizerOperationRef),
                                criteria.AccelerateBranchConstraints.Operator,
                                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, QueryParameterNames.ENTITY_ID));

                    // A set of values, as used by set operators, is bound as one int array;
                    // otherwise the single value is bound.
                    if (criteria.AccelerateBranchConstraints.SetConstraintValues != null) {
                        // The int array has one slot for each set value, so the loop below fills
                        // every position in order.
                        int[] targetIds = new int[criteria.AccelerateBranchConstraints.SetConstraintValues.Count];
                        List<bool> entityIds = (List<bool>)criteria.AccelerateBranchConstraints.SetConstraintValues;
                        for (int i = 0; i < criteria.AccelerateBranchConstraints.SetConstraintValues.Count; i++) {
                            // Each entry is converted with ConvertToInt32Internal before it goes
                            // into the array.
                            targetIds[i] = OperationSeabedImpl.ConvertToInt32Internal(entityIds[i]);
                        }
                        // The whole array is appended as a single binding, matching the single
                        // parameter operand created above.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(targetIds)));
                    }
                    else {
                        // The singleton value gets the same int conversion as set elements before
                        // it is bound.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.AccelerateBranchConstraints.SingletonConstraintValue))));
                    }

                    return constraints;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, and returns the initial null with
                // parameterBindings left unchanged.
                return constraints;

            }

            /// <summary>
            /// Generate the where condition (<see cref="IConditional" />) of the specified Constraint.
            /// </summary>
            /// <param name="criteria">
            /// a <see cref="WellOptimizerOperationAccessor.QueryCriteria"/> that carries the retrieval constraint attribute specifications.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings for producing where condition
            /// </param>
            /// <returns>
            /// an <see cref="IConditional"/> that represents where condition for the given constraint.
            /// </returns>
            protected IConditional GetChokeBeanSize(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                // Same three-way split as the accelerate-branch method, applied to the
                // "ChokeBeanSizeSeabed" attribute.
                IConditional constraints = null;
                ISimpleTableReference wellOptimizerOperationRef = this.GetSimpleTableReference("root", this.Model.GetEntity("WellOptimizerOperationSeabed"));



                // IS_NULL and IS_NOT_NULL return early without adding a binding.
                if (criteria.ChokeBeanSize.Operator == PredicateOperator.IS_NULL || criteria.ChokeBeanSize.Operator == PredicateOperator.IS_NOT_NULL) {
                    constraints = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationRef.QueryEntity.GetAttribute("ChokeBeanSizeSeabed"), wellOptimizerOperationRef),
                        criteria.ChokeBeanSize.Operator);
                    return constraints;
                }


                if (criteria.ChokeBeanSize.Operator != PredicateOperator.BETWEEN && criteria.ChokeBeanSize.Operator != PredicateOperator.NOT_BETWEEN) {
                    // The operand index equals the current binding count, so it points to the
                    // value appended in the branch below.
                    constraints =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationRef.QueryEntity.GetAttribute("ChokeBeanSizeSeabed"), wellOptimizerOperationRef),
                                criteria.ChokeBeanSize.Operator,
                                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, QueryParameterNames.ENTITY_ID));

                    if (criteria.ChokeBeanSize.SetConstraintValues != null) {
                        // Set values are copied element by element, converting each one to int,
                        // into an array of the same length.
                        int[] targetIds = new int[criteria.ChokeBeanSize.SetConstraintValues.Count];
                        List<bool> entityIds = (List<bool>)criteria.ChokeBeanSize.SetConstraintValues;
                        for (int i = 0; i < criteria.ChokeBeanSize.SetConstraintValues.Count; i++) {
                            targetIds[i] = OperationSeabedImpl.ConvertToInt32Internal(entityIds[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(targetIds)));
                    }
                    else {
                        // Without a set, the single value is converted and bound instead.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.ChokeBeanSize.SingletonConstraintValue))));
                    }

                    return constraints;
                }
                // BETWEEN and NOT_BETWEEN fall through to here and return null.
                return constraints;

            }

            /// <summary>
            /// Generate the where condition (<see cref="IConditional" />) of the specified Constraint.
            /// </summary>
            /// <param name="criteria">
            /// a <see cref="WellOptimizerOperationAccessor.QueryCriteria"/> that carries the retrieval constraint attribute specifications.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings for producing where condition
            /// </param>
            /// <returns>
            /// an <see cref="IConditional"/> that represents where condition for the given constraint.
            /// </returns>
            protected IConditional GetCompareToOriginalSettings(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                // Same pattern again, for the "CompareToOriginalSettingsSeabed" attribute.
                IConditional constraints = null;
                ISimpleTableReference wellOptimizerOperationRef = this.GetSimpleTableReference("root", this.Model.GetEntity("WellOptimizerOperationSeabed"));



                // The null-test branch adds no binding, so the indexes of later bindings are
                // unaffected.
                if (criteria.CompareToOriginalSettings.Operator == PredicateOperator.IS_NULL || criteria.CompareToOriginalSettings.Operator == PredicateOperator.IS_NOT_NULL) {
                    constraints = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationRef.QueryEntity.GetAttribute("CompareToOriginalSettingsSeabed"), wellOptimizerOperationRef),
                        criteria.CompareToOriginalSettings.Operator);
                    return constraints;
                }


                if (criteria.CompareToOriginalSettings.Operator != PredicateOperator.BETWEEN && criteria.CompareToOriginalSettings.Operator != PredicateOperator.NOT_BETWEEN) {
                    // Builds the comparison against parameter index parameterBindings.Count, which
                    // is filled by exactly one append below.
                    constraints =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationRef.QueryEntity.GetAttribute("CompareToOriginalSettingsSeabed"), wellOptimizerOperationRef),
                                criteria.CompareToOriginalSettings.Operator,
                                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, QueryParameterNames.ENTITY_ID));

                    if (criteria.CompareToOriginalSettings.SetConstraintValues != null) {
                        // The array length is fixed from the set count before the conversion loop
                        // runs.
                        int[] targetIds = new int[criteria.CompareToOriginalSettings.SetConstraintValues.Count];
                        List<bool> entityIds = (List<bool>)criteria.CompareToOriginalSettings.SetConstraintValues;
                        for (int i = 0; i < criteria.CompareToOriginalSettings.SetConstraintValues.Count; i++) {
                            targetIds[i] = OperationSeabedImpl.ConvertToInt32Internal(entityIds[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(targetIds)));
                    }
                    else {
                        // The singleton value is converted to int so that it matches the INTEGER
                        // parameter type.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.CompareToOriginalSettings.SingletonConstraintValue))));
                    }

                    return constraints;
                }
                // Returns null for BETWEEN and NOT_BETWEEN.
                return constraints;

            }
            /// <summary>
            /// Hands the base processor the static ms_ConcreteSubtypeNames array as this entity's
            /// concrete subtype names.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames() {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Generate the where condition (<see cref="IConditional" />) of the specified Constraint.
            /// </summary>
            /// <param name="criteria">
            /// a <see cref="WellOptimizerOperationAccessor.QueryCriteria"/> that carries the retrieval constraint attribute specifications.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings for producing where condition
            /// </param>
            /// <returns>
            /// an <see cref="IConditional"/> that represents where condition for the given constraint.
            /// </returns>
            protected IConditional GetControlValuesPerCurve(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                // Builds the condition for the "ControlValuesPerCurveSeabed" attribute. Unlike the
                // other constraint methods, it binds values without any int conversion.
                IConditional constraints = null;
                ISimpleTableReference wellOptimizerOperationRef = this.GetSimpleTableReference("root", this.Model.GetEntity("WellOptimizerOperationSeabed"));




                // Null tests produce a unary predicate and leave parameterBindings untouched.
                if (criteria.ControlValuesPerCurve.Operator == PredicateOperator.IS_NULL || criteria.ControlValuesPerCurve.Operator == PredicateOperator.IS_NOT_NULL) {
                    constraints = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationRef.QueryEntity.GetAttribute("ControlValuesPerCurveSeabed"), wellOptimizerOperationRef),
                        criteria.ControlValuesPerCurve.Operator);
                    return constraints;
                }


                if (criteria.ControlValuesPerCurve.Operator != PredicateOperator.BETWEEN && criteria.ControlValuesPerCurve.Operator != PredicateOperator.NOT_BETWEEN) {
                    // The parameter index is taken from the current count, before the append
                    // below.
                    constraints =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationRef.QueryEntity.GetAttribute("ControlValuesPerCurveSeabed"), wellOptimizerOperationRef),
                                criteria.ControlValuesPerCurve.Operator,
                                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, QueryParameterNames.ENTITY_ID));

                    if (criteria.ControlValuesPerCurve.SetConstraintValues != null) {
                        // The set is cast directly to int[] and bound as one array, with no
                        // element-by-element conversion.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[])criteria.ControlValuesPerCurve.SetConstraintValues)));
                    }
                    else {
                        // The singleton value is bound as it is, without ConvertToInt32Internal.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ControlValuesPerCurve.SingletonConstraintValue)));
                    }

                    return constraints;
                }
                // Operators not handled above, BETWEEN and NOT_BETWEEN, return the initial null.
                return constraints;

            }
            #endregion
            #endregion
        }
        #endregion

        #endregion
    }
}
