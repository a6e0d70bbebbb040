/*
 * Maps single point calibration objects onto the Seabed data store. MakeNewImpl wraps a root
 * DataObject in a SinglePointCalibrationSeabedImpl, registers it in ImplCache and hands it to the
 * host's facade binding. Two static builders construct select queries against the meta model once
 * and then reuse them while the same meta model instance is passed in. IsCompatibleRootPart runs
 * the narrower query to check that a root part is found in the data source cache. DeleteImpl runs
 * the impl's own Delete before the base deletion, and PrimeRelationship sends named child
 * calibration point relationships to forward priming, passing any other name to the base class.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    
    /// <summary>
    ///  <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for 
    /// IImplSinglePointCalibration mapped to the Seabed data store.
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Data model type name
        /// <summary>
        /// Data model type name
        /// </summary>
        private static StringDataModelType s_dataModelType = new StringDataModelType(SinglePointCalibration.SinglePointCalibrationType);
        #endregion
        #region MakeNewImpl
        /// <summary>
        /// Creates a new implementation instance
        /// </summary>
        /// <param name="rootPart">Root part</param>
        /// <returns>instance</returns>
        protected override IImplSinglePointCalibration MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The cast requires rootPart to be a DataObject at run time; any other
            // IDictionaryObjectEx implementation throws InvalidCastException here, before anything
            // is registered.
            IImplSinglePointCalibration impl = new SinglePointCalibrationSeabedImpl(Cache, this, this.DataSource, (DataObject)rootPart);
            // Registering before the facade call and the return means the impl can already be
            // found through ImplCache by the time any other code sees it.
            this.ImplCache.Register(impl);
            // The impl is passed to the host admin's ToFacade for the SinglePointCalibration
            // facade type before the caller gets it back; the value returned by ToFacade is
            // discarded, so only the impl itself is returned.
            this.Host.Admin.ToFacade<SinglePointCalibration>(impl);
            return impl;
        }
        #endregion
        #region QueryProcessorProperty
        /// <summary>
        /// Meta model query processor instance
        /// </summary>
        /// <param name="metaModel">Meta model</param>
        /// <returns>AbstractQueryProcessor instance</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(Infrastructure.Toolkit.Query.IModel metaModel)
        {
            // Returning the nested QueryProcessor makes queries built by the base accessor use
            // SinglePointCalibration as their root entity type rather than the black oil
            // calibration root of the inherited processor.
            return new QueryProcessor(metaModel);
        }
        #endregion
        #region Data query
        /// <summary>
        /// Reusable select query against the meta model for SinglePointCalibration RootEntityType
        /// </summary>
        /// <param name="metaModel">Meta model</param>
        /// <param name="queryFactory">Query factory</param>
        /// <returns>ISelectQuery instance</returns>
        private static Infrastructure.Toolkit.Query.ISelectQuery getSelectQueryAgainst_SinglePointCalibrationMetaModel(Infrastructure.Toolkit.Query.IModel metaModel, Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // The cached query is reused only if it has been built and the incoming meta model is
            // the very same instance as the one stored in khss15t6; the comparison is by
            // reference, so an equal but distinct model instance causes a full rebuild.
            if (null != i5rzmewr8sgorh8cngy && object.ReferenceEquals(metaModel, khss15t6))
            {
                return i5rzmewr8sgorh8cngy;
            }

            // Every attribute below is resolved from this one entity definition, looked up by the
            // SinglePointCalibration type name in the given meta model.
            Infrastructure.Toolkit.Query.IEntityDefinition entity0 = metaModel.GetEntity(SinglePointCalibration.SinglePointCalibrationType);
            // All attribute operands in the projection and in the filter are bound to this single
            // table reference, so the query reads from one table with no joins.
            Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference0 = queryFactory.CreateSimpleTableReference(entity0, "SinglePointCalibration");
            // The projection lists 21 attributes, from BUG_ID through UNIQ_ID, so the full query
            // returns every column the impl reads; adding a property to the entity means adding an
            // operand here as well.
            Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression0 = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.BUG_ID), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.ACT_IND), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.BUSN_UNIT_CD), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.CREAT_SOFTWR_APPL_ID), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.CREAT_USER_NM), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.DESCRIPTION), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.LAST_UPDT_SOFTWR_APPL_ID), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.LAST_UPDT_TMS), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.LAST_UPDT_USER_NM), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.NAME), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.OWNER_GROUP), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.PRODNET_CORP_OBJID), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.PROJ_CORP_OBJID), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.SUBASSET_CORP_OBJID), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.SYS_CORP_OBJID), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.SYSTEM_OBJID), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.UOM_CD), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.EXP_PVT_CORR_FACT), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.EXP_VOL_CORR_FACT), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.RUN_TIME_ACTIVE_IND), simpleTableReference0), queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.UNIQ_ID), simpleTableReference0));
            // The filter compares ACT_IND with parameter 0, typed VARCHAR, so whoever runs this
            // query must bind a value at position 0; the built query is stored in
            // i5rzmewr8sgorh8cngy and later calls reuse it.
            i5rzmewr8sgorh8cngy =
            queryFactory.CreateSelectQuery(attributeExpression0, simpleTableReference0, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.ACT_IND), simpleTableReference0), Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, null)));
            // The model is recorded only after the query has been built, so if a lookup above
            // throws, the cache check on the next call still fails and the query is rebuilt. The
            // same khss15t6 field is also compared and written by the partial builder below.
            khss15t6 = metaModel;
            return i5rzmewr8sgorh8cngy;
        }
        /// <summary>
        /// Reusable select query against the meta model for SinglePointCalibration RootEntityType, partially retrieving the dependents
        /// </summary>
        /// <param name="metaModel">Meta model</param>
        /// <param name="queryFactory">Query factory</param>
        /// <returns>ISelectQuery instance</returns>
        private static Infrastructure.Toolkit.Query.ISelectQuery getSelectQueryAgainst_SinglePointCalibrationMetaModel_partial(Infrastructure.Toolkit.Query.IModel metaModel, Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // Same reuse rule as the full query: the cache in tzw29mne6ae0dxr__q8 counts only
            // while the meta model is the same instance as the one held in khss15t6.
            if (null != tzw29mne6ae0dxr__q8 && object.ReferenceEquals(metaModel, khss15t6))
            {
                return tzw29mne6ae0dxr__q8;
            }

            Infrastructure.Toolkit.Query.IEntityDefinition entity0 = metaModel.GetEntity(SinglePointCalibration.SinglePointCalibrationType);
            Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference0 = queryFactory.CreateSimpleTableReference(entity0, "SinglePointCalibration");
            // Only UNIQ_ID is projected, which is enough to identify a row without loading its
            // other properties.
            Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression0 = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.UNIQ_ID), simpleTableReference0));
            // The filter is ACT_IND equal to parameter 0 (VARCHAR) AND UNIQ_ID equal to parameter
            // 1 (INTEGER). IsCompatibleRootPart must supply its value operands in exactly this
            // order, the type name first and the id second.
            tzw29mne6ae0dxr__q8 =
            queryFactory.CreateSelectQuery(attributeExpression0, simpleTableReference0, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.ACT_IND), simpleTableReference0), Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, null)), Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity0.GetAttribute(SinglePointCalibration.UNIQ_ID), simpleTableReference0), Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, null))));
            // This writes the same model field the full query builder uses, so building either
            // query records the model that both cache checks compare against.
            khss15t6 = metaModel;
            return tzw29mne6ae0dxr__q8;
        }
        #endregion
        #region DeleteImpl
        /// <summary>
        /// Marks object deleted with a check for acyclic dependent object correctness against the database
        /// <return>True if successful, False otherwise.</return>
        /// </summary>
        public override bool DeleteImpl(IImplSinglePointCalibration impl)
        {
            // Short-circuit evaluation sets the order. An impl whose IsGood is false returns false
            // without any delete call, and if the impl's own Delete returns false, base.DeleteImpl
            // never runs and the method returns false.
            return impl.IsGood && ((SinglePointCalibrationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        #endregion
        #region IsCompatibleRootPart
        /// <summary>
        /// Determines if the given IDictionaryObjectEx instance compatibility against the database
        /// </summary>
        /// <param name="obj">IDictionaryObjectEx part</param>
        /// <returns>true if compatible; false, otherwise</returns>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            // Base rejection returns false at once, so no query is built or run for parts that
            // fail the inherited check.
            if (!base.IsCompatibleRootPart(obj))
            {
                return false;
            }

            // The query is taken from the data source's StarfishMetaModel, so it is built on the
            // first call and reused while that model instance stays the same.
            Infrastructure.Toolkit.Query.ISelectQuery query = getSelectQueryAgainst_SinglePointCalibrationMetaModel_partial(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            // Parameter 0 receives the SinglePointCalibration type name and parameter 1 receives
            // the part's UNIQ_ID as an INTEGER. For a part with UNIQ_ID 42, the cache is asked for
            // at most one object matching the type name and id 42, with ZERO_OR_ONE cardinality.
            // The result is true only if that collection contains obj itself; an empty result
            // gives false.
            return this.OdtDataSource.Cache.FindObject(this.DataModelType, this.OdtDataSource, query, new Infrastructure.Toolkit.Query.IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SinglePointCalibration.SinglePointCalibrationType)), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj.GetInt(SinglePointCalibration.UNIQ_ID), Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, null)) }, Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE).Contains(obj);
        }
        #endregion
        #region PrimeRelationship
        /// <summary>
        /// Retrieves the root part. If not already loaded, null and IDictionaryObjectEx parts are returned
        /// </summary>
        /// <param name="objects">IDictionaryObjectEx parts</param>
        /// <param name="relationshipName">Relationship name</param>
        /// <param name="propertyNames">Loaded properties</param>
        /// <returns>instance</returns>
        public override System.Collections.Generic.ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplSinglePointCalibration> objects, String relationshipName, String[] propertyNames)
        {
            // Relationship names are matched as exact, case-sensitive strings. A null name matches
            // none of the cases and goes to the base call at the end.
            switch (relationshipName)
            {
                // All nine cases prime IImplCalibrationPoint children by CalibrationPointType and
                // differ only in the CalibrationPoint attribute passed as the foreign role, which
                // decides which column links the children to each calibration in objects.
                case "ChildCalibrationPoint":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.BUG_ID /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointAtPress":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.ACT_IND /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointAtTemp":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.BUSN_UNIT_CD /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointCreatedUsing":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.CREAT_SOFTWR_APPL_ID /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointCreator":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.CREAT_USER_NM /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointIsCorrectedForWt":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.DESCRIPTION /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointLastUpdateServer":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.LAST_UPDT_SOFTWR_APPL_ID /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointLastUpdater":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.LAST_UPDT_TMS /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointName":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.LAST_UPDT_USER_NM /* Foreign role */,
                                                                                       propertyNames);

                case "ChildCalibrationPointOwner":
                    return base.PrimeSimpleForwardRelationship<IImplCalibrationPoint>(objects,
                                                                                       CalibrationPoint.CalibrationPointType /* Type property */,
                                                                                       CalibrationPoint.NAME /* Foreign role */,
                                                                                       propertyNames);
            }

            // Any relationship name not listed above, including null, is handled by the inherited
            // PrimeRelationship with the same objects and property names.
            return base.PrimeRelationship(objects, relationshipName, propertyNames);
        }
        #endregion
        #region QueryProcessor
        /// <summary>
        /// Query processor for the SinglePointCalibration root entity type
        /// </summary>
        internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Creates the query processor
            /// </summary>
            /// <param name="metaModel">Meta model</param>
            public QueryProcessor(Infrastructure.Toolkit.Query.IModel metaModel) : base(metaModel)
            {
            }

            /// <summary>
            /// Root entity type name
            /// </summary>
            protected override string RootEntityTypeName
            {
                // Overriding this name is what makes the inherited black oil calibration processor
                // build its queries from the SinglePointCalibration entity type instead.
                get { return SinglePointCalibration.SinglePointCalibrationType; }
            }
        }
        #endregion
    }
}
