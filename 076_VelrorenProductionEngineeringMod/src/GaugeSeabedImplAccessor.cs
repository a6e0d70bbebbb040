/*
 * Adapts Gauge records in the Seabed data store to IImplGauge objects and to the
 * measurement-point, named-item and model-item impl interfaces, by forwarding each of those
 * interface calls to the gauge members. Finding all gauges and checking a candidate root part both
 * run select queries that are built once and kept in static fields; each is rebuilt only when the
 * store's meta model reference changes. New impls are created as GaugeSeabedImpl, registered in
 * the impl cache and given a facade. The nested QueryProcessor turns gauge query criteria into
 * conditions and positional parameter bindings, always restricting rows to the gauge object type.
 * Removal can be vetoed through the facade accessor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Accessor for gauge impls; the explicit interface members below let callers that only know
    /// the base measurement-point, named-item or model-item interfaces reach gauges through this
    /// one instance.
    /// </summary>
    [Description("<b>GaugeSeabedImplAccessor</b> is the implementation accessor for IImplGauge mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class GaugeSeabedImplAccessor : ImplAccessor<IImplGauge>, IAbstractEntityImplAccessor<IImplMeasurementPoint>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region construction
        
        /// <summary>
        /// Data model type reported by DataModelType and passed to every cache lookup in this
        /// accessor.
        /// </summary>
        private static StringDataModelType s_SdmDataModeType = new StringDataModelType("Gauge");
        
        /// <summary>
        /// Meta model that the cached queries were built against; both GetCachedQuery_FindAllImpl
        /// and GetCachedQuery_IsCompatibleRootPart compare against it and write it after building.
        /// </summary>
        private static IModel s_cachedModelRef_FindAllImpl;
        
        /// <summary>
        /// Static, so one built query is shared by every accessor instance that uses the same meta
        /// model.
        /// </summary>
        private static ISelectQuery s_cachedQuery_FindAllImpl;
        
        /// <summary>
        /// Two-parameter query used by IsCompatibleRootPart: parameter 0 is the object type,
        /// parameter 1 the integer gauge id.
        /// </summary>
        private static ISelectQuery s_cachedQuery_IsCompatibleRootPart;

        /// <summary>
        /// Private; instances are obtained through Create.
        /// </summary>
        private GaugeSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        : base(dataSource, host, associationService)
        {
            // Hooks removal so that the gauge facade can veto it before the impl is removed.
            this.ImplRemoving += OnImplRemoving;
        }

        #endregion

        #region properties
       
        protected override StringDataModelType DataModelType
        {
            get
            {
                return s_SdmDataModeType;
            }
        }
        #endregion
        
        /// <summary>
        /// Gives internal callers access to the base removal check, which is otherwise hidden by
        /// the protected override.
        /// </summary>
        internal bool OnImplRemoving_(IImplGauge impl)
        {
            return base.OnImplRemoving(impl);
        }
        
        internal static GaugeSeabedImplAccessor Create(OdtDataSource odtDataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> domainObjectAssociationService)
        {
            return new GaugeSeabedImplAccessor(odtDataSource, host, domainObjectAssociationService);
        }

        /// <summary>
        /// Returns every cached or stored gauge row: the cached query filters on DC_OBJTYPE_ID
        /// equal to parameter 0, and the single binding supplies "Gauge" for it. ZERO_OR_MORE
        /// allows an empty list when no gauge exists.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            // Reuses the static query unless the data source's meta model differs from the one it
            // was built for.
            ISelectQuery findAllImplCachedQuery = GetCachedQuery_FindAllImpl(this.OdtDataSource.StarfishMetaModel, AbstractImplAccessor.StarfishQueryFactory);
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, findAllImplCachedQuery,
                    new IValueOperand[] { AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractImplAccessor.StarfishQueryFactory.CreateDataValue("Gauge")) },
                    Cardinality.ZERO_OR_MORE);


        }

        /// <summary>
        /// The three GetImpl, HasImpl and MakeNewImpl groups forward to the gauge members; the
        /// returned IImplGauge converts implicitly to the requested base interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId dId)
        {
            return this.GetImpl(dId);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId dId)
        {
            return this.GetImpl(dId);
        }

        IImplMeasurementPoint IAbstractEntityImplAccessor<IImplMeasurementPoint>.GetImpl(DurableId dId)
        {
            return this.GetImpl(dId);
        }

        /// <summary>
        /// Maps a property name to the stored part and attributes behind it. Every known property
        /// lives on the root row, so partName is null and the list holds exactly one attribute.
        /// Most names map to the GaugeImpl constant of the same name, but DisplayName, Measured and
        /// CurrentRateThreshold map to MeasurementPointImpl names and Type maps to GaugeType; for
        /// example, passing GaugeImpl.Xml_Type_PropertyName yields {
        /// GaugeImpl.Xml_GaugeType_PropertyName }. Any other name goes to the base class, which
        /// sets the out values itself.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            
            if (GaugeImpl.Xml_Description_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_Description_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_GaugeId_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_GaugeId_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_IsDeleted_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_IsDeleted_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_IsReadOnly_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_IsReadOnly_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_Name_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_Name_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_SeabedCode_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_SeabedCode_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_TechnicalPn_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_TechnicalPn_PropertyName };
                return true;
            }
            
            // The stored attribute name comes from MeasurementPointImpl, not GaugeImpl.
            if (GaugeImpl.Xml_DisplayName_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { MeasurementPointImpl.Xml_DisplayName_PropertyName };
                return true;
            }
            
            // Type is the one property whose attribute name differs from the property name.
            if (Velroren.Production.Engineering.Model.StandardDomain.GaugeImpl.Xml_Type_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_GaugeType_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_Measured_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { MeasurementPointImpl.Xml_Measured_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_CurrentRateThreshold_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { MeasurementPointImpl.Xml_CurrentRateThreshold_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_CurrentRate_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_CurrentRate_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_TopMeasurement_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_TopMeasurement_PropertyName };
                return true;
            }
            
            if (GaugeImpl.Xml_BottomMeasurement_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { GaugeImpl.Xml_BottomMeasurement_PropertyName };
                return true;
            }
            
            // Unmatched names, inherited ones included, are resolved by the base implementation.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
            
        }

        /// <summary>
        /// Resolves the gauge table reference through the supplied callback and adds no conditions,
        /// joins or attributes to the lists, so the result is always an empty array whatever
        /// partName is.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel,
            IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            
            IEntityDefinition gauge = metaModel.GetEntity(SdmConstants.GAUGE);
            ISimpleTableReference simpleTableReference_Seabed_GG_SdmImplGau = getSimpleTableReference(Resources.SimpleTableReference_Seabed_GG_SdmImplGau, gauge);
            return new string[] { };
        }
        
        bool IAbstractEntityImplAccessor<IImplMeasurementPoint>.HasImpl(DurableId dId)
        {
            return this.HasImpl(dId);
        }
        
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId dId)
        {
            return this.HasImpl(dId);
        }
        
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId dId)
        {
            return this.HasImpl(dId);
        }

        /// <summary>
        /// Cancels removal only when a facade exists and its accessor's OnFacadeDeleting returns
        /// false; with no facade the removal goes ahead. The accessor is fetched and cast before
        /// the null check, so the cast runs even when there is no facade.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplGauge> e)
        {
            Gauge gaugeFacade = this.Host.Admin.ToFacade<Gauge>(e.Impl);
            Accessor<Gauge, IImplGauge> facadeAccessor = (Accessor<Gauge, IImplGauge>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (null != gaugeFacade && !facadeAccessor.OnFacadeDeleting(gaugeFacade))
            {
                e.SetCancelled();
            }
        }
        
        /// <summary>
        /// Creates an impl from name/value init pairs; this overload itself neither registers the
        /// impl in ImplCache nor creates its facade, unlike the rootPart overload.
        /// </summary>
        protected override IImplGauge MakeNewImpl(params object[] initValuePairs)
        {
            return new GaugeSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
            
        }
        
        /// <summary>
        /// The argument is typed IDictionaryObjectEx, so overload resolution picks the rootPart
        /// override below rather than the params object[] overload.
        /// </summary>
        IImplMeasurementPoint IAbstractEntityImplAccessor<IImplMeasurementPoint>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }
        
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }
        
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }
        
        /// <summary>
        /// Wraps an existing root part. Registration comes first, then the facade is requested; its
        /// return value is discarded.
        /// </summary>
        protected override IImplGauge MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplGauge seabedImpl = new GaugeSeabedImpl(this.Cache, this, this.DataSource, ((IDictionaryObject)rootPart));
            this.ImplCache.Register(seabedImpl);
            
            // proof of existence
            this.Host.Admin.ToFacade<Gauge>(seabedImpl);
            return seabedImpl;
        }
        
        /// <summary>
        /// Every query built for this accessor goes through the gauge-specific processor.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new GaugeSeabedImplAccessor.QueryProcessor(metaModel);
        }
        
        /// <summary>
        /// Builds gauge queries on top of the measurement-point processor, adding the gauge-only
        /// criteria and the object type filter.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : MeasurementPointSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Gauge is the only concrete subtype, so no further subtype rows are queried.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {
                    "Gauge"};

            public QueryProcessor(IModel metaModel)
            :
                    base(metaModel)
            {
            }

            protected override string RootEntityTypeName
            {
                get
                {
                    return SdmConstants.GAUGE;
                }
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            #region GetFromCriteria
            
            /// <summary>
            /// Builds the condition for CurrentRateType. IS_NULL and IS_NOT_NULL produce a unary
            /// predicate and bind no value. Other operators, except BETWEEN and NOT_BETWEEN,
            /// produce a binary predicate whose parameter index is parameterBindings.Count taken
            /// before the matching value is appended, so index and position agree: with two
            /// bindings already present the operand gets index 2 and the new value lands at
            /// position 2. BETWEEN and NOT_BETWEEN return null and add no binding.
            /// </summary>
            protected IConditional GetCurrentRateType(GaugeAccessor.QueryCriteria criteria,
                    IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(Resources.SimpleTableReference_Seabed_GG_SdmImplGau,
                        this.Model.GetEntity(SdmConstants.GAUGE));
                
                if (criteria.CurrentRateType.Operator == PredicateOperator.IS_NULL ||
                    criteria.CurrentRateType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(PartNames.Gauge.CURRENT_RATE_TYPE),
                            tableReference),
                    criteria.CurrentRateType.Operator);
                    return conditional;
                }
                
                if (criteria.CurrentRateType.Operator != PredicateOperator.BETWEEN &&
                    criteria.CurrentRateType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(PartNames.Gauge.CURRENT_RATE_TYPE),
                            tableReference), criteria.CurrentRateType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.NVARCHAR, Resources.RootEntityPrimaryKeyField));
                    
                    // A set constraint binds one string array holding each FlowRateType converted
                    // in list order; otherwise the single value is converted and bound.
                    if (criteria.CurrentRateType.SetConstraintValues != null)
                    {
                        string[] vals = new string[criteria.CurrentRateType.SetConstraintValues.Count];
                        // The set values are cast to List<FlowRateType> so that each element can
                        // go through ConvertToString.
                        List<FlowRateType> cvals = (List<FlowRateType>) criteria.CurrentRateType.SetConstraintValues;
                        for (int i = 0; i < criteria.CurrentRateType.SetConstraintValues.Count; ++i)
                        {
                            vals[i] = GaugeSeabedImpl.ConvertToString(cvals[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(vals)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                GaugeSeabedImpl.ConvertToString(criteria.CurrentRateType.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                
                return conditional;
            }
            /// <summary>
            /// Same pattern as GetCurrentRateType, applied to the gauge TYPE attribute with
            /// GaugeType values converted to strings.
            /// </summary>
            protected IConditional GetGaugeType(GaugeAccessor.QueryCriteria criteria,
                    IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(Resources.SimpleTableReference_Seabed_GG_SdmImplGau,
                        this.Model.GetEntity(SdmConstants.GAUGE));
                
                if (criteria.GaugeType.Operator == PredicateOperator.IS_NULL ||
                    criteria.GaugeType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(PartNames.Gauge.TYPE),
                            tableReference),
                    criteria.GaugeType.Operator);
                    return conditional;
                }
                
                if (criteria.GaugeType.Operator != PredicateOperator.BETWEEN &&
                    criteria.GaugeType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(PartNames.Gauge.TYPE),
                            tableReference), criteria.GaugeType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.NVARCHAR, Resources.RootEntityPrimaryKeyField));
                    
                    if (criteria.GaugeType.SetConstraintValues != null)
                    {
                        string[] vals = new string[criteria.GaugeType.SetConstraintValues.Count];
                        List<GaugeType> cvals = (List<GaugeType>) criteria.GaugeType.SetConstraintValues;
                        for (int i = 0; i < criteria.GaugeType.SetConstraintValues.Count; ++i)
                        {
                            vals[i] = GaugeSeabedImpl.ConvertToString(cvals[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(vals)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                GaugeSeabedImpl.ConvertToString(criteria.GaugeType.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                
                return conditional;
            }
            /// <summary>
            /// Same pattern applied to the most recent measurement attribute, but values bind as
            /// DATE and are passed through without string conversion; set values are cast to a
            /// DateTime array.
            /// </summary>
            protected IConditional GetMeasured(GaugeAccessor.QueryCriteria criteria,
                    IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(Resources.SimpleTableReference_Seabed_GG_SdmImplGau,
                        this.Model.GetEntity(SdmConstants.GAUGE));
                
                if (criteria.Measured.Operator == PredicateOperator.IS_NULL ||
                    criteria.Measured.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(PartNames.MeasurementPoint.MOST_RECENT_MEASUREMENT),
                            tableReference),
                    criteria.Measured.Operator);
                    return conditional;
                }
                
                if (criteria.Measured.Operator != PredicateOperator.BETWEEN &&
                    criteria.Measured.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(PartNames.MeasurementPoint.MOST_RECENT_MEASUREMENT),
                            tableReference), criteria.Measured.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.DATE, Resources.MeasuredField));
                    
                    if (criteria.Measured.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                (System.DateTime[]) criteria.Measured.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                criteria.Measured.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                
                return conditional;
            }
            #endregion

            /// <summary>
            /// The key is the single ID attribute of the gauge table reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition gauge = this.Model.GetEntity(SdmConstants.GAUGE);
                return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(
                        gauge.GetAttribute(PartNames.Gauge.ID),
                        this.GetSimpleTableReference(Resources.SimpleTableReference_Seabed_GG_SdmImplGau, gauge))};
            }


            /// <summary>
            /// Adds gauge-specific conditions and their bindings before the base processor adds its
            /// own, so the gauge parameters take the lower indexes. Ordering is accepted only for
            /// Measured; a GaugeType or CurrentRateType ordering other than NONE throws
            /// NotSupportedException. Criteria with a null sub-criterion or null operator add no
            /// condition.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
                    IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                // This local factory is not used below; all conditions come from
                // StarfishQueryFactory.
                IStructuredQueryFactory sqf = new StructuredQueryFactory();
                
                // The cast assumes the caller passes gauge criteria; any other criteria type
                // throws InvalidCastException here.
                GaugeAccessor.QueryCriteria criteria = (GaugeAccessor.QueryCriteria) xcriteria;

                if (criteria.GaugeType != null)
                {
                    if (criteria.GaugeType.Operator != null)
                    {
                        // AddIfNonNull skips the null that the builders return for BETWEEN and
                        // NOT_BETWEEN.
                        AddIfNonNull(conditions,
                            GetGaugeType(criteria, parameterBindings));
                    }
                    if (criteria.GaugeType.Ordering != Ordering.NONE)
                    {
                        throw new NotSupportedException();
                    }
                }
                if (criteria.Measured != null)
                {
                    if (criteria.Measured.Operator != null)
                    {
                        AddIfNonNull(conditions,
                            GetMeasured(criteria, parameterBindings));
                    }
                    // Measured ordering is applied whenever Measured is set, even with a null
                    // operator; AddOrderingIfNotNone receives NONE as well.
                    ISimpleTableReference cttableReference = this.GetSimpleTableReference(Resources.SimpleTableReference_Seabed_GG_SdmImplGau, this.Model.GetEntity(SdmConstants.GAUGE));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(cttableReference.QueryEntity.GetAttribute(PartNames.MeasurementPoint.MOST_RECENT_MEASUREMENT), cttableReference), criteria.Measured.Ordering, criteria.Measured.OrderRank); 
                }
                if (criteria.CurrentRateType != null)
                {
                    if (criteria.CurrentRateType.Operator != null)
                    {
                        AddIfNonNull(conditions,
                            GetCurrentRateType(criteria, parameterBindings));
                    }
                    if (criteria.CurrentRateType.Ordering != Ordering.NONE)
                    {
                        throw new NotSupportedException();
                    }
                }
                

                bool bResult = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                
                // Sets the gauge table reference after the base call, replacing any entry already
                // stored under that key.
                this.TableReferences[Resources.SimpleTableReference_Seabed_GG_SdmImplGau] = 
                    StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(
                    SdmConstants.GAUGE), Resources.SimpleTableReference_Seabed_GG_SdmImplGau);
                

                IEntityDefinition gauge = this.Model.GetEntity(SdmConstants.GAUGE);
                ISimpleTableReference simpleTableReference_Seabed_GG_SdmImplGau = this.GetSimpleTableReference(Resources.SimpleTableReference_Seabed_GG_SdmImplGau, gauge);
                // Restricts rows to the gauge object type. The operand index is again taken from
                // parameterBindings.Count just before the value is appended, so this filter always
                // uses the last binding.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        gauge.GetAttribute( PartNames.DomainObject.OBJTYPEID), simpleTableReference_Seabed_GG_SdmImplGau),
                            PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                QueryDataTypes.VARCHAR, Resources.RootEntityPrimaryKeyField)));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        SdmConstants.GAUGE)));
                
                return bResult;
            }
            
        }
        
        /// <summary>
        /// Returns the cached find-all query when it exists and was built for this same meta model
        /// instance (reference comparison); otherwise builds it and records the model. It selects
        /// four attributes and compares DC_OBJTYPE_ID with parameter 0, which the caller must bind.
        /// </summary>
        private static ISelectQuery GetCachedQuery_FindAllImpl(IModel metaModel, IStructuredQueryFactory qf)
        {
            if (null != s_cachedQuery_FindAllImpl && metaModel == s_cachedModelRef_FindAllImpl)
            {
                return s_cachedQuery_FindAllImpl;
            }
            
            IEntityDefinition gauge = metaModel.GetEntity(SdmConstants.GAUGE);
            ISimpleTableReference simpleTableReference_Seabed_GG_SdmImplGau = qf.CreateSimpleTableReference(
                    gauge, Resources.SimpleTableReference_Seabed_GG_SdmImplGau);
            IAttributeExpression attributeExpression_Seabed_GG_SdmImplGau = qf.CreateAttributeExpression(
                    false, false, new IOperand[] {
                    qf.CreateAttributeOperand( gauge.GetAttribute("Id"), simpleTableReference_Seabed_GG_SdmImplGau),
                    qf.CreateAttributeOperand( gauge.GetAttribute("ID"), simpleTableReference_Seabed_GG_SdmImplGau),
                    qf.CreateAttributeOperand( gauge.GetAttribute("DC_CON_ID"), simpleTableReference_Seabed_GG_SdmImplGau),
                    qf.CreateAttributeOperand( gauge.GetAttribute("ASSET_ID"), simpleTableReference_Seabed_GG_SdmImplGau)});
            s_cachedQuery_FindAllImpl = qf.CreateSelectQuery(attributeExpression_Seabed_GG_SdmImplGau,
                    simpleTableReference_Seabed_GG_SdmImplGau,
                    qf.CreateBinaryPredicate( qf.CreateAttributeOperand(
                            gauge.GetAttribute("DC_OBJTYPE_ID"),
                            simpleTableReference_Seabed_GG_SdmImplGau),
                            PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0,
                            QueryDataTypes.VARCHAR, "SeabedQuery")));
            s_cachedModelRef_FindAllImpl = metaModel;
            return s_cachedQuery_FindAllImpl;
        }
        
        /// <summary>
        /// Same caching scheme as GetCachedQuery_FindAllImpl and the same model field, so a build
        /// in either method updates the model reference both checks use. The built query ANDs the
        /// object type check (parameter 0, VARCHAR) with an ID match (parameter 1, INTEGER).
        /// </summary>
        private static ISelectQuery GetCachedQuery_IsCompatibleRootPart(IModel metaModel, IStructuredQueryFactory qf)
        {
            if (null != s_cachedQuery_IsCompatibleRootPart && metaModel == s_cachedModelRef_FindAllImpl)
            {
                return s_cachedQuery_IsCompatibleRootPart;
            }
            
            IEntityDefinition gauge = metaModel.GetEntity(SdmConstants.GAUGE);
            ISimpleTableReference simpleTableReference_Seabed_GG_SdmImplGau = qf.CreateSimpleTableReference(
                    gauge, Resources.SimpleTableReference_Seabed_GG_SdmImplGau);
            IAttributeExpression attributeExpression_Seabed_GG_SdmImplGau = qf.CreateAttributeExpression(
                    false, false, new IOperand[] {
                    qf.CreateAttributeOperand( gauge.GetAttribute("ID"), simpleTableReference_Seabed_GG_SdmImplGau)});
            s_cachedQuery_IsCompatibleRootPart = qf.CreateSelectQuery(attributeExpression_Seabed_GG_SdmImplGau,
                    simpleTableReference_Seabed_GG_SdmImplGau,
                    qf.CreateBinaryConditional(qf.CreateBinaryPredicate( qf.CreateAttributeOperand(
                                gauge.GetAttribute("DC_OBJTYPE_ID"),
                                simpleTableReference_Seabed_GG_SdmImplGau),
                                PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0,
                                QueryDataTypes.VARCHAR, "SdmImplGauQuery")),
                                LogicalOperator.AND,
                                qf.CreateBinaryPredicate( qf.CreateAttributeOperand(
                                gauge.GetAttribute("ID"),
                                simpleTableReference_Seabed_GG_SdmImplGau),
                                PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(1,
                                QueryDataTypes.INTEGER, "SdmImplGauQuery"))));
            s_cachedModelRef_FindAllImpl = metaModel;
            return s_cachedQuery_IsCompatibleRootPart;
        }

        /// <summary>
        /// Deletes in order and short-circuits: an impl that is not IsGood is left alone, and if
        /// its own Delete fails the base deletion is skipped. The cast requires an impl created by
        /// this accessor as GaugeSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplGauge impl)
        {
            return impl.IsGood && ((GaugeSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// A root part is compatible only if the base check passes and the two-parameter query,
        /// bound to "Gauge" and to the part's integer gauge id, finds that same object. ZERO_OR_ONE
        /// allows an empty result, in which case Contains returns false.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj))
            {
                // Uses the cached query when the meta model is unchanged; otherwise it is rebuilt.
                ISelectQuery query = GetCachedQuery_IsCompatibleRootPart(this.OdtDataSource.StarfishMetaModel, AbstractImplAccessor.StarfishQueryFactory);
                IList<IDictionaryObjectEx> foundObjects = OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query,
                        new IValueOperand[] { 
                            AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractImplAccessor.StarfishQueryFactory.CreateDataValue("Gauge")),
                            AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractImplAccessor.StarfishQueryFactory.CreateDataValue(
                                    obj.GetInt(GaugeImpl.Xml_GaugeId_PropertyName), QueryDataTypes.INTEGER, "SdmImplGauQuery"))
                        },
                        Cardinality.ZERO_OR_ONE);
                return foundObjects.Contains(obj);
            }
            else 
            {
                return false;
            }
        }
    }
}
