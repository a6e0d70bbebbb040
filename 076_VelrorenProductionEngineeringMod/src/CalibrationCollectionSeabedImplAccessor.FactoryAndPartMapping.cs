/*
 * Maps a calibration collection onto the Seabed store. Create is the only way to obtain an
 * accessor, because the constructor is private, and that constructor subscribes
 * CalibrationCollectionSeabed_ImplRemoving to the ImplRemoving event.
 * GetPartAndAttributeForProperty translates property names into storage attribute names and hands
 * any name it does not know to the base class. A new implementation built from a root part is
 * registered in the implementation cache and then given a facade before it is returned. DeleteImpl
 * runs the implementation's own Delete before the base deletion, and a pending removal is
 * cancelled when the facade accessor refuses it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class CalibrationCollectionSeabedImplAccessor :
            ImplAccessor<IImplCalibrationCollection>,
        IAbstractEntityImplAccessor<IImplModelItem> {

        #region Properties
        /// <summary>
        /// Every instance reports the same static data model type, which is built once from the
        /// entity type name.
        /// </summary>
        protected override StringDataModelType DataModelType {
            get {
                return DataModel;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Lets other code in the assembly call the protected base removal hook; the result is the
        /// base result, unchanged.
        /// </summary>
        internal bool OnImplRemoving(IImplCalibrationCollection impl) {
            return base.OnImplRemoving(impl);
        }
        #endregion

        #region static methods
        /// <summary>
        /// The accessor returned here is already listening to its own ImplRemoving event, because
        /// the constructor subscribes the handler.
        /// </summary>
        internal static CalibrationCollectionSeabedImplAccessor Create(
            OdtDataSource dataSource, 
            IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
            return new CalibrationCollectionSeabedImplAccessor(dataSource, host, associationService);
        }
        #endregion

        #region IAbstractEntityImplAccessor<IImplModelItem>
        /// <summary>
        /// Lets callers that only know the model-item interface look up an implementation by
        /// durable id, using the base lookup.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) {
            return base.GetImpl(id);
        }
        #endregion

        #region IAbstractEntityAccessor
        /// <summary>
        /// Each recognised property maps to no part (null) and to exactly one attribute. For
        /// example, "Name" yields a null partName and the Name element, while CreationTime and
        /// Deleted map to the Creator and Deleter attributes. The comparison is ordinal and
        /// case-sensitive, so "name" falls through to the base mapping.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, 
            out IList<string> attributeNames) {
            if ("Id".Equals(propertyName)) {
                partName = null; attributeNames = new string[] { CalibrationCollection.CalibrationCollectionSeabed_Id_DOG_Element };
                return true;
            }
            if ("Name".Equals(propertyName)) {
                partName = null; attributeNames = new string[] { CalibrationCollection.CalibrationCollectionSeabed_Name_DOG_Element };
                return true;
            }
            if ("PointType".Equals(propertyName)) {
                partName = null; attributeNames = new string[] { CalibrationCollection.CalibrationCollectionSeabed_PointType_DOG_Element };
                return true;
            }
            if ("NumPoints".Equals(propertyName)) {
                partName = null; attributeNames = new string[] { CalibrationCollection.CalibrationCollectionSeabed_NumPoints_DOG_Element };
                return true;
            }
            if ("CreationTime".Equals(propertyName)) {
                partName = null; attributeNames = new string[] { CalibrationCollection.Creator };
                return true;
            }
            if ("Deleted".Equals(propertyName)) {
                partName = null; attributeNames = new string[] { CalibrationCollection.Deleter };
                return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Resolves the part0 table reference through the supplied callback and contributes no
        /// condition strings, always returning an empty array.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName,
            IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {

            IEntityDefinition entity = metaModel.GetEntity(CalibrationCollection.EntityTypeName);
            ISimpleTableReference tableRef0 = getSimpleTableReference.Invoke(
                EntityWithPartNames.CalibrationCollection_part0, entity);
            return new string[0];
        }
        #endregion

        /// <summary>
        /// Answers whether an implementation exists for a durable id, using the base check, for
        /// callers that hold the model-item interface.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) {return base.HasImpl(id);
        }
        /// <summary>
        /// Runs before an implementation is removed. It looks up the facade and its accessor, and
        /// it cancels the removal only when a facade exists and that accessor's OnFacadeDeleting
        /// returns false. When there is no facade, the removal goes ahead.
        /// </summary>
        private void CalibrationCollectionSeabed_ImplRemoving(object sender,
            ImplDeletingEventArgs<IImplCalibrationCollection> args) {
            var facade = this.Host.Admin.ToFacade<CalibrationCollection>(args.Impl);
            var accessor = (Accessor<CalibrationCollection, IImplCalibrationCollection>)this.Host.Admin.GetFacadeAccessor(args.Impl);
            if (facade != null && !accessor.OnFacadeDeleting(facade)) {
                args.SetCancelled();
            }
        }

        /// <summary>
        /// The implementation is registered in the cache before the facade is requested; the facade
        /// result is discarded, so the call is kept only for what it does.
        /// </summary>
        protected override IImplCalibrationCollection MakeNewImpl(IDictionaryObjectEx rootPart) {
            var result = new CalibrationCollectionSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
            this.ImplCache.Register(result);
            _ = this.Host.Admin.ToFacade<CalibrationCollection>(result);
            return result;
        }

        /// <summary>
        /// Passes the containing object to the typed MakeNewImpl, so the same cache registration
        /// and facade steps apply here.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx containingObject){
            return this.MakeNewImpl(containingObject);
        }


        #region IAbstractEntityAccessor
        /// <summary>
        /// Makes the query processor.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// The checks run left to right. An implementation that is not good is never touched, and
        /// the base deletion runs only when the Seabed-level Delete returns true.
        /// </summary>
        public override bool DeleteImpl(IImplCalibrationCollection impl) {
            return impl.IsGood && ((CalibrationCollectionSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        #endregion
    }
}
