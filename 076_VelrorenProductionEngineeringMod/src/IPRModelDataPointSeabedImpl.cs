/*
 * Keeps one IPR data point's bottom hole pressure and gas, oil and water flow rates as attributes
 * of a dictionary-backed root part, and links the point to a multipoint IPR completion model
 * through a stored integer model id. The double properties read through GetRootPart() and write
 * through GetRootPart(EntityCreateOption.Create). The completion model is loaded lazily by a
 * select query, built once per metamodel, that looks up the stored id, and is held in a
 * CacheReference that is cleared on uncache or when the linked model is deleted. Deletion checks
 * the accessor's removal constraints before the base checks run, and versioning copies root
 * attributes into a new object made through the facade accessor.
 */
using System;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// This class implements operations and properties of the IPR Model Data Point entity for the PipeSim product.
    /// </summary>
    /// <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl"/>
    /// <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.IImplIPRModelDataPoint"/>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class IPRModelDataPointSeabedImpl : ModelItemSeabedImpl, IImplIPRModelDataPoint
    {
    #region constructors

        /// <summary>
        /// Builds the object from an array of initial values; the array is handled by the base
        /// constructor.
        /// </summary>
        internal IPRModelDataPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Builds the object around an existing root dictionary object supplied by the caller.
        /// </summary>
        internal IPRModelDataPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

    #endregion constructors

    #region Properties

        /// <summary>
        /// Gets or sets the production bottom hole flowing pressure.
        /// </summary>
        /// <value>
        /// The <see cref="double"/>.
        /// </value>
        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Unit.PartTypeAttribute"/>
        /// <remarks>
        /// Mandatory attribute.
        /// </remarks>
        [UnitMeasurement("Pressure")]
        public double BottomHoleFlowingPressure
        {
            get
            {
                // Reads without the Create option, so a read never asks for a root part to be
                // made.
                return GetDouble(GetRootPart(), Constants.BOTTOMHOLEFLOWINGPRESSURE_ATTRIBUTE);
            }
            set
            {
                // Asks for the root part with the Create option, so the first write can make the
                // root part before the pressure is stored.
                PutDouble(GetRootPart(EntityCreateOption.Create), Constants.BOTTOMHOLEFLOWINGPRESSURE_ATTRIBUTE, value, false);
            }
        }

        /// <summary>
        /// Gets and sets the completion model.
        /// </summary>
        /// <value>
        /// The <see cref="IImplMultiPointIPRModel"/>.
        /// </value>
        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Unit.PartTypeAttribute"/>
        /// <remarks>
        /// Mandatory.
        /// </remarks>        
        [Cached]
        public IImplMultiPointIPRModel CompletionModel
        {
            // Passes GetCompletionModel to the cache as the loader, so the query runs only when no
            // value is held.
            get { return completionModelCache.Get(GetCompletionModel); }
            set
            {
                // A null value always goes through, so setting null re-clears the link even when
                // none exists. A non-null value goes through only when it differs from the current
                // model, and reading CompletionModel for that test can itself run the lookup
                // query.
                if (value == null || value != this.CompletionModel)
                {
                    // The previous model is captured before the cache is cleared, because it is
                    // notified below once the stored id has changed.
                    IImplMultiPointIPRModel completionModelValuePre = this.CompletionModel;
                    // Registers the static deletion handler for the new model, so that its
                    // deletion clears this object's cached reference.
                    SubscribeToObjectDeleted(value, this, OnObjectDeletedDispatched);
                    // Clears the cached reference before the stored id changes, so the cache
                    // cannot hand out the old model during the update.
                    completionModelCache.Uncache();
                    // The id is stored only for a non-null model that is IsGood and has a root
                    // part. The casts assume the value is a MultiPointIPRModelSeabedImpl, and any
                    // other implementation throws InvalidCastException here.
                    if (value != null && value.IsGood && ((MultiPointIPRModelSeabedImpl)value).GetRootPart() != null)
                    {
                        // Copies the model's own IPR model id from its root part into this point's
                        // completion id column, which is the value GetCompletionModel later looks
                        // up.
                        PutColumn(GetRootPart(EntityCreateOption.Create), Constants.IPRMODEL_COMPLETION_ID_ATTRIBUTE, ((MultiPointIPRModelSeabedImpl)value).GetRootPart().GetInt(Constants.ATTR_IPR_MODEL_ID));
                    }
                    else
                    {
                        // A null, not-good or rootless model is stored as a null column, so a
                        // later reload through GetCompletionModel finds no id to look up.
                        PutColumn(GetRootPart(EntityCreateOption.Create), Constants.IPRMODEL_COMPLETION_ID_ATTRIBUTE, null);
                    }

                    // The old model drops its cached inflow data and raises a collection change,
                    // so its relation collections no longer list this point.
                    if (null != completionModelValuePre)
                    {
                        ((MultiPointIPRModelSeabedImpl)completionModelValuePre).UncacheInflowData(false);
                        ((MultiPointIPRModelSeabedImpl)completionModelValuePre).RaiseCollectionChanged(Constants.PIPESIM_FEATURE_RELATION_COLLECTIONS_KEY_NAME);
                    }
                    // The new model is refreshed the same way, so its relation collections pick up
                    // this point.
                    if (null != value)
                    {
                        ((MultiPointIPRModelSeabedImpl)value).UncacheInflowData(false);
                        ((MultiPointIPRModelSeabedImpl)value).RaiseCollectionChanged(Constants.PIPESIM_FEATURE_RELATION_COLLECTIONS_KEY_NAME);
                    }
                    // Puts the new value straight into the cache, so the next read does not run
                    // the query again.
                    completionModelCache.Update(value);

                }
            }
        }

        /// <summary>
        /// Gets or sets the production gas flow rate.
        /// </summary>
        /// <value>
        /// The <see cref="double"/>.
        /// </value>
        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Unit.PartTypeAttribute"/>
        /// <remarks>
        /// Optional attribute, defaults to null.
        /// </remarks>
        [UnitMeasurement("Gas_Flowrate")]
        public double GasFlowRate
        {
            get
            {
                // Same read pattern as BottomHoleFlowingPressure, for the gas flow rate attribute.
                return GetDouble(GetRootPart(), Constants.GAS_FLOW_RATE_ATTRIBUTE);
            }
            set
            {
                // Creates the root part on first write, as the other double setters do.
                PutDouble(GetRootPart(EntityCreateOption.Create), Constants.GAS_FLOW_RATE_ATTRIBUTE, value, false);
            }
        }

        /// <summary>
        /// Gets the Type of the domain interface.
        /// </summary>
        /// <seealso cref="IDomainObjectImpl"/>
        public override Type InterfaceType { get { return (typeof(IImplIPRModelDataPoint)); } }

        /// <summary>
        /// Gets or sets the production oil flow rate.
        /// </summary>
        /// <value>
        /// The <see cref="double"/>.
        /// </value>
        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Unit.PartTypeAttribute"/>
        /// <remarks>
        /// Optional attribute, defaults to null.
        /// </remarks>
        [UnitMeasurement("Liquid_Flowrate")]
        public double OilFlowRate
        {
            get
            {
                // Reads the oil flow rate attribute without creating a root part.
                return GetDouble(GetRootPart(), Constants.OIL_FLOW_RATE_ATTRIBUTE);
            }
            set
            {
                // Writes the oil flow rate, creating the root part if needed.
                PutDouble(GetRootPart(EntityCreateOption.Create), Constants.OIL_FLOW_RATE_ATTRIBUTE, value, false);
            }
        }

        /// <summary>
        /// Gets the definition of the IPRModelDataPoint root part.
        /// </summary>
        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType"/>
        public override IDataModelType RootModelType
        {
            // Each read builds a new StringDataModelType that names the IPR model data point
            // entity.
            get { return (new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(Constants.IPRMODELDATAPOINT_ENTITY)); }
        }

        /// <summary>
        /// Gets or sets the production water flow rate.
        /// </summary>
        /// <value>
        /// The <see cref="double"/>.
        /// </value>
        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Unit.PartTypeAttribute"/>
        /// <remarks>
        /// Optional attribute, defaults to null.
        /// </remarks>
        [UnitMeasurement("Liquid_Flowrate")]
        public double WaterFlowRate
        {
            get
            {
                // Reads the water flow rate attribute without creating a root part.
                return GetDouble(GetRootPart(), Constants.WATER_FLOW_RATE_ATTRIBUTE);
            }
            set
            {
                // Writes the water flow rate, creating the root part if needed.
                PutDouble(GetRootPart(EntityCreateOption.Create), Constants.WATER_FLOW_RATE_ATTRIBUTE, value, false);
            }
        }

    #endregion Properties

    #region EventHandlers

        /// <summary>
        /// The handler is static, so it finds the instance through e.TargetObject, which is the
        /// object passed as the target when subscribing, and casts it back to this class.
        /// </summary>
        private static void OnObjectDeletedDispatched(Object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((IPRModelDataPointSeabedImpl)e.TargetObject).OnCompletionModelDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// The EventArgs parameter is not read; the static dispatcher passes null.
        /// </summary>
        private void OnCompletionModelDeleted(object deletedObject, EventArgs e)
        {
            // The cast assumes the deleted object implements IDictionaryObjectEx; any other type
            // throws InvalidCastException.
            IDictionaryObjectEx other = (IDictionaryObjectEx)deletedObject;
            // Bit-flag test: the reference is dropped only when the Deleted flag is set, whatever
            // other flags are set. For example, a state of Deleted combined with another flag
            // still masks to Deleted and clears the cache.
            if ((other.State & ModelObjectState.Deleted) == (ModelObjectState.Deleted))
                UncacheReferences(true);
        }

    #endregion EventHandlers

    #region Operations

        /// <summary>
        /// Determines whether this instance can delete.
        /// </summary>
        /// <param name="exceptions">The exception list.</param>
        /// <returns>
        /// True if the current instance can be deleted else false.
        /// </returns>
        internal override Boolean CanDelete(DomainObjectCollection<AbstractDOGObject> exceptions)
        {
            // The accessor's removal constraints act as a veto that is checked first; the base
            // checks, which fill the exceptions collection, run only when this check passes.
            if (!((IPRModelDataPointSeabedImplAccessor)GetImplAccessor<IImplIPRModelDataPoint>(base.DataSource)).CheckImplRemovalConstraints(this))
            {
                return false;
            }

            return base.CanDelete(exceptions);
        }

        /// <summary>
        /// Deletes this instance from the cache.
        /// </summary>
        /// <returns>
        /// True if the current instance is deleted else false.
        /// </returns>
        /// <seealso cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.Delete"/>
        internal override Boolean Delete()
        {
            // A fresh exceptions collection is filled by CanDelete and then handed to base.Delete,
            // so both steps work on the same list.
            DomainObjectCollection<AbstractDOGObject> deleteExceptionsColl = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            // When any check refuses, Delete returns false before the base deletion runs.
            if (!CanDelete(deleteExceptionsColl))
                return false;

            return base.Delete(deleteExceptionsColl);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="other">The <see cref="T:IImplIPRModelDataPoint"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <seealso cref="T:IImplModelItem"/>
        /// <seealso cref="M:Equals(IImplModelItem)"/>
        /// <returns>
        /// True if the specified <see cref="T:IImplModelItem"/> is equal to the current <see cref="T:IImplModelItem"/>.</returns>
        Boolean IEquatable<IImplIPRModelDataPoint>.Equals(IImplIPRModelDataPoint other)
        {
            // Forwards the typed IEquatable call to the class's general Equals.
            return Equals(other);
        }

        private IImplMultiPointIPRModel GetCompletionModel()
        {
            IImplMultiPointIPRModel completionModel = null;
            // DBNull.Value is the no-id marker. When there is no root part it stays in place, the
            // query is skipped and null is returned.
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart();
            if (rootPart != null)
            {
                obj = rootPart.Get(Constants.IPRMODEL_COMPLETION_ID_ATTRIBUTE);
            }
            // The stored completion id is read without creating a root part; only a value other
            // than DBNull leads to a query.
            if (obj != DBNull.Value)
            {
                ISelectQuery selectQuery = null;
                // Gets the shared query for the current metamodel; it is built only on the first
                // call or after the metamodel object changes.
                selectQuery = GetCompletionModelQuery(base.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (completionModel == null)
                {
                    // Binds the stored id as an INTEGER value for the IPR model id parameter and
                    // runs the query against the query's table, returning the matching multipoint
                    // IPR model.
                    completionModel = QueryEntity<IImplMultiPointIPRModel>(
                        selectQuery.TableReference as ISimpleTableReference, selectQuery, new IValueOperand[]
                        {
                             StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, Constants.IPR_MODEL_ID_PARAMETER))
                        });
                }
            }
            // Subscription is requested on every load, including when completionModel is null, so
            // a loaded model always has the deletion handler attached.
            SubscribeToObjectDeleted(completionModel, this, OnObjectDeletedDispatched);
            return completionModel;
        }

    #endregion Operations

    #region Queries

        /// <summary>
        /// The query is kept in static fields and reused only while the same IModel instance is
        /// passed, compared by reference. A different metamodel causes a rebuild that replaces the
        /// stored query.
        /// </summary>
        private static ISelectQuery GetCompletionModelQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (completionModelQuery != null && metaModel == completionModelQueryModel)
            {
                return completionModelQuery;
            }
            // Looks up the multipoint IPR model entity and references its table under a fixed
            // alias; the query selects that table's star id, folder and IPR model id columns.
            IEntityDefinition entityDefinition = metaModel.GetEntity(Constants.MULTIPOINTIPRMODEL_ENTITY);
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, Constants.MULTIPOINTIPRMODEL_ENTITY_ALIAS);
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false,
                new IOperand[]
                    {
                         queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(Constants.STAR_ID_ATTRIBUTE),
                                                             tableReference),
                         queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(Constants.STAR_FOLDER_ATTRIBUTE),
                                                             tableReference),
                         queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(Constants.ATTR_IPR_MODEL_ID),
                                                             tableReference)
                    });
            // The WHERE clause compares the entity's IPR model id with integer parameter 0, named
            // by the IPR model id parameter constant; GetCompletionModel supplies that parameter's
            // value.
            completionModelQuery = queryFactory.CreateSelectQuery(expression, tableReference,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(Constants.ATTR_IPR_MODEL_ID),
                                                        tableReference), PredicateOperator.EQUAL_TO,
                    (queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, Constants.IPR_MODEL_ID_PARAMETER, 0)
                     as IOperand)), null);
            // The metamodel is recorded only after the query is built, so the reuse test pairs
            // each query with the model it was built from.
            completionModelQueryModel = metaModel;
            return completionModelQuery;
        }

        /// <summary>
        /// Static and built lazily, so every instance shares one map after the first call.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>>
            partToAttributePropertyPairsMap;

        /// <summary>
        /// Shared query reused by every instance whose data source has the same metamodel.
        /// </summary>
        private static ISelectQuery completionModelQuery;

        /// <summary>
        /// Metamodel the shared query was built from, checked by reference before reuse.
        /// </summary>
        private static IModel completionModelQueryModel;

        /// <summary>
        /// Per-instance cache of the resolved completion model; it is filled by the getter or the
        /// setter and cleared by UncacheReferences.
        /// </summary>
        private CacheReference<IImplMultiPointIPRModel> completionModelCache = new CacheReference<IImplMultiPointIPRModel>();

        #endregion
        /// <summary>
        /// Gets the part name to map of attribute and property name.
        /// </summary>
        /// <returns></returns>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built on the first call only; later calls return the same static map.
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new
                    Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> dictionary;
                // Capacity 10 matches the ten entries added below.
                dictionary = new Dictionary<string, IList<string>>(10);
                // The first five entries map each attribute to the same name as its property name.
                dictionary.Add(Constants.GAS_FLOW_RATE_ATTRIBUTE, new string[]
                {
                    Constants.GAS_FLOW_RATE_ATTRIBUTE
                });
                dictionary.Add(Constants.OIL_FLOW_RATE_ATTRIBUTE, new string[]
                {
                    Constants.OIL_FLOW_RATE_ATTRIBUTE
                });
                dictionary.Add(Constants.WATER_FLOW_RATE_ATTRIBUTE, new string[]
                {
                    Constants.WATER_FLOW_RATE_ATTRIBUTE
                });
                dictionary.Add(Constants.BOTTOMHOLEFLOWINGPRESSURE_ATTRIBUTE, new string[]
                {
                    Constants.BOTTOMHOLEFLOWINGPRESSURE_ATTRIBUTE
                });
                dictionary.Add(Constants.ATTR_IPR_MODEL_ID, new string[]
                {
                    Constants.ATTR_IPR_MODEL_ID
                });
                // From here the attributes map to separate property-name constants, and the
                // completion id attribute maps to the data point's completion id name.
                dictionary.Add(Constants.ATTR_IPR_COMMENT, new string[]
                {
                    Constants.IPR_COMMENT_PROPERTY
                });
                dictionary.Add(Constants.ATTR_IPR_FLOW_RATE_TYPE, new string[]
                {
                    Constants.IPR_FLOW_RATE_TYPE_PROPERTY
                });
                dictionary.Add(Constants.ATTR_IPR_LAST_APPLIED_TIME, new string[]
                {
                    Constants.IPR_LAST_APPLIED_TIME_PROPERTY
                });
                dictionary.Add(Constants.ATTR_IPR_APPLY_TO_NODAL, new string[]
                {
                    Constants.IPR_APPLY_TO_NODAL_PROPERTY
                });
                dictionary.Add(Constants.IPRMODEL_COMPLETION_ID_ATTRIBUTE, new string[]
                {
                    Constants.IPRMODELDATAPOINT_COMPLETION_ID_ATTRIBUTE
                });
                // All ten entries sit under a single part key in the outer map.
                partToAttributePropertyPairsMap.Add(string.Empty, dictionary);
            }
            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Raises the uncache event.
        /// </summary>
        protected override void OnUncache()
        {
            // The base uncache runs first, then the completion model reference is dropped, so the
            // next read queries again.
            base.OnUncache();

            UncacheReferences(false);
        }

        /// <summary>
        /// Sets the part with the specified part name.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="part">The dictionary object.</param>
        /// <returns></returns>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Reports that no part was set for any name, because this entity's data lives only in
            // its root part.
            return false;
        }

        internal void UncacheReferences(Boolean isDeleted)
        {
            // Only the completion model cache is cleared; the next CompletionModel read re-runs
            // GetCompletionModel.
            completionModelCache.Uncache();
        }
        #region IVersionableImpl Members

        /// <summary>
        /// This method is used to execute visitor on the fields (part, attributes and super type attributes) of the impl object.
        /// It uses the visitor to execute on the fields and then updates the implVersion with the new results.
        /// </summary>
        /// <param name="visitor">Domain object visitor containing the new operations to be performed.</param>
        /// <param name="implVersion">Pivot implementation that should be updated by using the visitor.</param>
        /// <param name="cloningContext">Cloning context</param>
        /// <param name="destinationDataSource">Destination Data Source</param>
        /// <returns>Returns implVersion with the update fields..</returns>
        /// <seealso cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl.ExecuteOnDomainObjectFields"/>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            // The cast throws for a non-null implVersion of another type; a null implVersion
            // passes the cast and leads to a null result.
            IPRModelDataPointSeabedImpl ImplVersionIPRModelDataPoint = (IPRModelDataPointSeabedImpl)implVersion;
            if (ImplVersionIPRModelDataPoint == null)
                return null;

            #region part=completionModel, AttributeName=IPRMODELDATAPOINT_COMPLETION_ID_ATTRIBUTE, parttype=1, isOptional=False, isAssociation=True

            // The link is handled only when this object has a completion model; otherwise the
            // target's link is left as it was.
            if (this.CompletionModel != null)
            {
                // The cloning rule for the completion id attribute comes from the target version
                // and the cloning context.
                ChasingTechnique technique = implVersion.GetCloningRule(Constants.IPRMODELDATAPOINT_COMPLETION_ID_ATTRIBUTE, cloningContext);
                if (technique == ChasingTechnique.Clone)
                {
                    // Clone: the visitor makes or finds a copy of the model in the destination
                    // data source, and the copy is assigned at once.
                    MultiPointIPRModelSeabedImpl localValue = ((MultiPointIPRModelSeabedImpl)CompletionModel);
                    ImplVersionIPRModelDataPoint.CompletionModel   = (IImplMultiPointIPRModel)visitor.Execute(localValue, destinationDataSource);
                }  
                else if (technique == ChasingTechnique.Decloning)
                {
                    // Decloning: the visitor resolves the model in the destination and assigns it
                    // through the callback, which may run after this method returns.
                    MultiPointIPRModelSeabedImpl localValue = ((MultiPointIPRModelSeabedImpl)CompletionModel);
                    visitor.Resolve(localValue, destinationDataSource,
                      obj =>
                            ImplVersionIPRModelDataPoint.CompletionModel  = (MultiPointIPRModelSeabedImpl)obj);
                }
                else if (technique == ChasingTechnique.Ignore)
                    ImplVersionIPRModelDataPoint.CompletionModel = null;
            }

            #endregion
                
            // Any technique other than Clone, Decloning or Ignore leaves the target's completion
            // model unchanged.
            return ImplVersionIPRModelDataPoint;
        }

        /// <summary>
        /// Makes the new version.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="versionInfo">The version info.</param>
        /// <param name="destinationDataSource">Destination Data Source</param>
        /// <returns></returns>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            IPRModelDataPointSeabedImpl newVersion = null;
            // Makes the new object through the facade accessor with no initial values in the
            // destination data source, then converts the facade back to its implementation.
            IDomainObject newVersionFacade =
                ((IPRModelDataPointAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(
                    destinationDataSource, new object[] { }, true);
            newVersion = (IPRModelDataPointSeabedImpl)Accessor.Host.Admin.ToImpl<IImplIPRModelDataPoint>(newVersionFacade);

            // Attributes are copied only when this object has a root part; otherwise the new
            // version gets no root part and no version info.
            if (GetRootPart() != null)
            {
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.Create);
                // Version info is written before the copied values, on a root part created for the
                // new version.
                newRootPart.Set(Constants.VERSION_INFO_ATTRIBUTE, versionInfo);
                // Copies the raw stored values, including liquid flow rate, water cut and gas oil
                // ratio, which have no property here. The completion id is not copied, so the new
                // version starts with no completion model link.
                newRootPart.Set(Constants.BOTTOMHOLEFLOWINGPRESSURE_ATTRIBUTE, GetRootPart().Get(Constants.BOTTOMHOLEFLOWINGPRESSURE_ATTRIBUTE));
                newRootPart.Set(Constants.GAS_FLOW_RATE_ATTRIBUTE, GetRootPart().Get(Constants.GAS_FLOW_RATE_ATTRIBUTE));
                newRootPart.Set(Constants.OIL_FLOW_RATE_ATTRIBUTE, GetRootPart().Get(Constants.OIL_FLOW_RATE_ATTRIBUTE));
                newRootPart.Set(Constants.WATER_FLOW_RATE_ATTRIBUTE, GetRootPart().Get(Constants.WATER_FLOW_RATE_ATTRIBUTE));
                newRootPart.Set(Constants.LIQUID_FLOW_RATE_ATTRIBUTE, GetRootPart().Get(Constants.LIQUID_FLOW_RATE_ATTRIBUTE));
                newRootPart.Set(Constants.WATER_CUT_ATTRIBUTE, GetRootPart().Get(Constants.WATER_CUT_ATTRIBUTE));
                newRootPart.Set(Constants.ATTR_IPR_FLOW_RATE_TYPE, GetRootPart().Get(Constants.ATTR_IPR_FLOW_RATE_TYPE));
                newRootPart.Set(Constants.ATTR_IPR_COMMENT, GetRootPart().Get(Constants.ATTR_IPR_COMMENT));
                newRootPart.Set(Constants.GAS_OIL_RATIO_ATTRIBUTE, GetRootPart().Get(Constants.GAS_OIL_RATIO_ATTRIBUTE));
            }

            // Returns the new implementation even when nothing was copied.
            return newVersion;
        }

        #endregion
    }
}
