/*
 * Gives data access to single-point calibration records stored under the entity
 * "SinglePointCalibrationSeabedImpl", building on the generic ImplAccessor base. Callers get
 * instances only through the internal Create factory. The constructor subscribes a removal
 * handler, so each removal is first offered to the facade layer, which can cancel it. FindAllImpl
 * asks the data source cache for stored objects of this entity. GetPartAndAttributeForProperty and
 * GetPartConditionsAndParameters supply the property-to-attribute mapping and part conditions the
 * base uses when building queries, and MakeNewImpl creates new implementation objects tied to this
 * accessor's cache and data source. Explicit interface members let the same accessor serve callers
 * that expect black-oil calibration or model item implementations.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using System.Transactions;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    
    
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem> {
        
        #region Attributes

        /// <summary>
        /// These fields are static, so every instance of this accessor shares them, whatever data
        /// source or host it was created with.
        /// </summary>
        private static IModel mOdtMetaModel;
        private static ISelectQuery mQuery;
        private static ISelectQuery mReadQuery;

        #endregion

        #region Private Constructors

        /// <summary>
        /// Private so that instances come only from Create. The data source is passed to the base
        /// as an IStructuredDataSource.
        /// </summary>
        private SinglePointCalibrationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : 
                base(((IStructuredDataSource)(dataSource)), host, associationService) {
            // Hooking the handler here means it is attached for the accessor's whole lifetime,
            // before any impl can be removed through it.
            this.ImplRemoving += new System.EventHandler<ImplDeletingEventArgs<IImplSinglePointCalibration>>(this.OnImplRemovingHandler);
        }
        #endregion

        #region Properties

        /// <summary>
        /// FindAllImpl passes this value to Cache.FindObject as the data model type, so it decides
        /// which cached model the lookup runs against.
        /// </summary>
        protected override StringDataModelType DataModelType {
            get {
                return s_dataModelType;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Forwards to the class's own HasImpl and GetImpl. Because GetImpl's result is returned as
        /// IImplBlackOilCalibration without a cast, the single-point calibration impl type must
        /// convert implicitly to that interface, so no wrapping is needed.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplBlackOilCalibration>.HasImpl(DurableId id) {
            return this.HasImpl(id);
        }
        IImplBlackOilCalibration IAbstractEntityImplAccessor<IImplBlackOilCalibration>.GetImpl(DurableId id) {
            return this.GetImpl(id);
        }
        IImplBlackOilCalibration IAbstractEntityImplAccessor<IImplBlackOilCalibration>.MakeNewImpl(IDictionaryObjectEx initValues) {
            return this.MakeNewImpl(initValues);
        }
        /// <summary>
        /// The same forwarding as above, exposing this accessor to callers that work with model
        /// items in general.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) {
            return this.HasImpl(id);
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) {
            return this.GetImpl(id);
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx initValues) {
            return this.MakeNewImpl(initValues);
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// This is the only way to construct the accessor from outside the class, since the
        /// constructor is private.
        /// </summary>
        internal static SinglePointCalibrationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
            return new SinglePointCalibrationSeabedImplAccessor(dataSource, host, associationService);
        }
        /// <summary>
        /// Gives other types in the assembly access to the protected OnImplRemoving check. The
        /// returned value is whatever that base method decides.
        /// </summary>
        internal bool ConfirmImplRemoving(IImplSinglePointCalibration impl) {
            return this.OnImplRemoving(impl);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds the meta-model query fresh on each call rather than caching it in the static
        /// fields.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl() {
            ISelectQuery specificQuery = getSelectQueryAgainst_SinglePointCalibrationMetaModel(this.OdtDataSource.StarfishMetaModel, AbstractImplAccessor.StarfishQueryFactory);
            // The single bound parameter is the entity name, so the query matches only objects of
            // this entity. Because the cardinality is ZERO_OR_MORE, an empty list is an acceptable
            // result rather than an error.
            return this.OdtDataSource.Cache.FindObject(this.DataModelType, this.OdtDataSource, specificQuery, new IValueOperand[] {
                        AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(AbstractImplAccessor.StarfishQueryFactory.CreateDataValue("SinglePointCalibrationSeabedImpl"))}, Cardinality.ZERO_OR_MORE);
        }
        /// <summary>
        /// Each recognised property maps to no part (partName null) and a one-element attribute
        /// list holding the same name, and the method returns true. For example, "Description"
        /// yields partName null, attributeNames ["Description"] and true. The comparisons use
        /// string ==, which is ordinal and case-sensitive, so "description" matches nothing here
        /// and falls through to the base.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
            if ("GroupType" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "GroupType"};
                return true;
            }
            if ("Field" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Field"};
                return true;
            }
            if ("CalibrationClass" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "CalibrationClass"};
                return true;
            }
            if ("UserEntityName" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "UserEntityName"};
                return true;
            }
            if ("UserModel" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "UserModel"};
                return true;
            }
            if ("CalibrationReference" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "CalibrationReference"};
                return true;
            }
            if ("Description" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Description"};
                return true;
            }
            if ("ModelSetToUse" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "ModelSetToUse"};
                return true;
            }
            if ("DateCalibrated" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "DateCalibrated"};
                return true;
            }
            if ("DateApplicable" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "DateApplicable"};
                return true;
            }
            if ("Group" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Group"};
                return true;
            }
            if ("BasicData" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "BasicData"};
                return true;
            }
            if ("Dirty" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Dirty"};
                return true;
            }
            if ("Removing" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Removing"};
                return true;
            }
            if ("DataMonitor1" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "DataMonitor1"};
                return true;
            }
            if ("SharedManager" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "SharedManager"};
                return true;
            }
            if ("StarfishCreationData" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "StarfishCreationData"};
                return true;
            }
            if ("StarfishID" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "StarfishID"};
                return true;
            }
            if ("FluidModelAccessor" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "FluidModelAccessor"};
                return true;
            }
            if ("_BasicData" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "_BasicData"};
                return true;
            }
            if ("_AssociationService" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "_AssociationService"};
                return true;
            }
            if ("DataSource" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "DataSource"};
                return true;
            }
            if ("mPropertiesExtension" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "mPropertiesExtension"};
                return true;
            }
            if ("Host" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Host"};
                return true;
            }
            if ("AccessorId" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "AccessorId"};
                return true;
            }
            if ("Content" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Content"};
                return true;
            }
            if ("PropertiesExtension" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "PropertiesExtension"};
                return true;
            }
            if ("BasicDataCommitted" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "BasicDataCommitted"};
                return true;
            }
            if ("DataValue" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "DataValue"};
                return true;
            }
            if ("StarfishProperties" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "StarfishProperties"};
                return true;
            }
            if ("GroupCollectionType" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "GroupCollectionType"};
                return true;
            }
            if ("Id" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Id"};
                return true;
            }
            if ("Name" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "Name"};
                return true;
            }
            if ("ModelItemType" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "ModelItemType"};
                return true;
            }
            if ("ModelItemCollectionType" == propertyName) {
                partName = null;
                attributeNames = new string[] {
                        "ModelItemCollectionType"};
                return true;
            }
            // Names not listed above, and null, are left for the base implementation to resolve or
            // reject.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Looks up this entity's definition and requests a table reference for "BLACKOILCLASS"
        /// through the supplied delegate. It adds nothing to the parameter, condition, join or
        /// attribute lists and returns an empty array, so this entity contributes no extra
        /// part-specific conditions to the query.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplSinglePointCalibration>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
            IEntityDefinition entity = metaModel.GetEntity("SinglePointCalibrationSeabedImpl");
            ISimpleTableReference tableReference = getSimpleTableReference("BLACKOILCLASS", entity);
            return new string[0];
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on every ImplRemoving event raised by this accessor. Removal is cancelled only when
        /// a facade exists for the impl and the facade's accessor refuses deletion. When ToFacade
        /// yields null, the event is left untouched and removal proceeds.
        /// </summary>
        private void OnImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplSinglePointCalibration> eventArgs) {
            // Allow the facade to remove relationships and other facade-specific clean-up.
            SinglePointCalibration sinpipecalibrationseabed = this.Host.Admin.ToFacade<SinglePointCalibration>(eventArgs.Impl);
            // The cast is unchecked, so a facade accessor of any other type throws
            // InvalidCastException here, before the null check on the facade runs.
            Accessor<SinglePointCalibration, IImplSinglePointCalibration> theAccessor = ((Accessor<SinglePointCalibration, IImplSinglePointCalibration>)(this.Host.Admin.GetFacadeAccessor(eventArgs.Impl)));
            // The && short-circuits, so OnFacadeDeleting is called only when a facade was found.
            if (((sinpipecalibrationseabed != null) 
                        && (theAccessor.OnFacadeDeleting(sinpipecalibrationseabed) == false))) {
                // Marking the event cancelled is the only way this handler signals a refusal. It
                // never throws to stop the removal.
                eventArgs.SetCancelled();
            }
        }
        /// <summary>
        /// Each new impl gets this accessor's cache, the accessor itself and its data source, so it
        /// reads and writes through the same data source and cache as this accessor. initValuePairs
        /// is passed on unchanged.
        /// </summary>
        protected override IImplSinglePointCalibration MakeNewImpl(params object[] initValuePairs) {
            return new SinglePointCalibrationSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }
        #endregion
    }
}
