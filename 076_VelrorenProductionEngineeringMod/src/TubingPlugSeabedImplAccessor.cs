/*
 * Maps tubing plug implementation objects onto a Seabed data store, creating, looking up, removing
 * and querying them through the generic ImplAccessor base. The equipment, named item and model
 * item interface views are met by explicit members that forward to the same typed GetImpl, HasImpl
 * and MakeNewImpl, so a caller holding any of those views reaches the same impls. Removal first
 * passes through an ImplRemoving handler, wired in the constructor, which asks the facade accessor
 * and can cancel. DeleteImpl then runs the impl's own Delete before the base removal. Queries are
 * built by the nested QueryProcessor, which extends the equipment query processor with the tubing
 * plug table.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// <b>TubingPlugSeabedImplAccessor</b> is the implementation accessor for
  /// <see cref="IImplTubingPlug"/> mapped to the Seabed data store.
  /// </summary>
  [Description("<b>TubingPlugSeabedImplAccessor</b> is the implementation accessor for IImplTubingPlug mapped to the Seabed data store.")]
  [ExcludeFromCodeCoverage]
  public class TubingPlugSeabedImplAccessor : ImplAccessor<IImplTubingPlug>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    #region Constructors...

      /// <summary>
      /// Private so instances come only from Create; subscribing here means every instance has the
      /// veto handler attached before any removal can reach it.
      /// </summary>
      private TubingPlugSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        : base(dataSource, host, associationService)
      {
        this.ImplRemoving += WellplaceImplRemoving;
      }
    #endregion Constructors...

    #region Properties...

        #region DataModelType
            protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }
        /// <summary>
        /// Static and shared by every instance: it is built once from TubingPlug.TypeName, and
        /// DataModelType returns this same object for all accessors of this class.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType(TubingPlug.TypeName);
        #endregion DataModelType
    #endregion Properties...

    #region Methods...

        #region OnImplRemoving
        /// <summary>
        /// Internal pass-through that lets other code in the assembly run the protected
        /// OnImplRemoving hook for one impl and get its boolean result back.
        /// </summary>
        internal bool CallOnImplRemoving(IImplTubingPlug impl)
        {
            return OnImplRemoving(impl);
        }
        #endregion OnImplRemoving

        internal static TubingPlugSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new TubingPlugSeabedImplAccessor(dataSource, host, associationService);
        }
        /// <summary>
        /// Returns the typed impl from the base lookup, which works because IImplTubingPlug
        /// converts to IImplModelItem; the two explicit GetImpl members below follow the same
        /// pattern.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId surrogateKey)
        {
            return GetImpl(surrogateKey);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId surrogateKey)
        {
            return GetImpl(surrogateKey);
        }
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId surrogateKey)
        {
            return GetImpl(surrogateKey);
        }
        /// <summary>
        /// Each special case tests the name in order and the first match wins, returning true with
        /// a null part name and a one-element attribute list; the surrogate key property maps to an
        /// attribute of the same name. Any name not matched goes to the base implementation, which
        /// then sets both out values and the result.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Check for each property if there's a special case.
            if ("" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }
            if ("" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }
            if (TubingPlug.SurrogateKeyProperty == propertyName)
            {
                partName = null;
                attributeNames = new[] { TubingPlug.SurrogateKeyProperty };
                return true;
            }
            if ("ϣτϙϏϘϞϿϙϏϘ" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }
            if ("" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }
            if ("" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }
            if ("" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }
            if ("" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }
            if ("" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }
            if ("" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "" };
                return true;
            }

            // If none found, pass this to the base.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Resolves the tubing plug entity and its table reference through the supplied delegate.
        /// With no part cases handled, it returns an empty array for every part name and adds no
        /// conditions, joins or bindings itself.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            var tubingPlugTable = metaModel.GetEntity(TubingPlug.TypeName);
            var tubingPlugTableReference = getSimpleTableReference(TubingPlug.TableReference, tubingPlugTable);
            switch (partName) {}

            return new string[0];
        }
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId surrogateKey)
        {
            return HasImpl(surrogateKey);
        }
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId surrogateKey)
        {
            return HasImpl(surrogateKey);
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId surrogateKey)
        {
            return HasImpl(surrogateKey);
        }
        /// <summary>
        /// If the facade exists and OnFacadeDeleting returns false, the event is cancelled and
        /// removal stops before cascades; a null facade lets removal go on. The cast throws if the
        /// host returns an accessor of another non-null type.
        /// </summary>
        private void WellplaceImplRemoving(object sender, ImplDeletingEventArgs<IImplTubingPlug> eventArgs)
        {
            // This is called after base code has done member function but before any cascades. The purpose
            // of this code is to check whether the associated facade object can be deleted - cancel the deletion if not.
            TubingPlug facade = Host.Admin.ToFacade<TubingPlug>(eventArgs.Impl);
            var facadeAccessor = (Accessor<TubingPlug, IImplTubingPlug>)Host.Admin.GetFacadeAccessor(eventArgs.Impl);
            if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
              eventArgs.SetCancelled();
        }

        /// <summary>
        /// Wraps a loaded root data object in a new impl and registers it in ImplCache. It then
        /// calls ToFacade for its effect on the host, discarding the returned facade. The cast to
        /// DataObject throws if rootPart is some other IDictionaryObjectEx.
        /// </summary>
        protected override IImplTubingPlug MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var newImpl = new TubingPlugSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(newImpl);
            Host.Admin.ToFacade<TubingPlug>(newImpl);
            return newImpl;
        }
        /// <summary>
        /// Forwards to the protected typed overload, so the equipment view and the other two views
        /// share the registration and facade steps.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Builds an impl from initial value pairs; unlike the root-part overload it neither
        /// registers the impl in ImplCache nor calls ToFacade.
        /// </summary>
        protected override IImplTubingPlug MakeNewImpl(object[] initValuePairs)
        {
            return new TubingPlugSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Supplies the nested QueryProcessor, so queries from this accessor use the tubing plug
        /// subtype list, root type and key operand.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Each step runs only if the one before returned true, in this order: IsGood, then the
        /// impl's own Delete, then base removal; the first false ends the chain and becomes the
        /// result. The cast throws for an impl that is not a TubingPlugSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplTubingPlug impl)
        {
            return impl.IsGood // Always succeed if already deleted
                && ((TubingPlugSeabedImpl)impl).Delete() // If Delete itself makes the impl instance bad as a result of an unsuccessful cascade, fail.
                    && base.DeleteImpl(impl);
        }

        #endregion Methods...

        #region Nested Types

      /// <summary>
      /// Reuses the equipment processor's criteria handling while narrowing the root entity,
      /// concrete subtypes and primary key to the tubing plug.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
      {
        public QueryProcessor(IModel metaModel)
          : base(metaModel)
        {
        }

        #region Overrides...

        /// <summary>
        /// Hands back the same static array on each call, so queries match only the single tubing
        /// plug concrete type.
        /// </summary>
        protected override string[] GetConcreteSubtypeNames() { return ms_ConcreteSubtypeNames; }
        /// <summary>
        /// Builds exactly one operand for the surrogate key attribute, bound to the tubing plug
        /// table reference, so the primary key is a single column.
        /// </summary>
        public override IOperand[] GetPrimaryKeyAttributes() {
          IEntityDefinition entity = Model.GetEntity(TubingPlug.TypeName);
          return new [] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(TubingPlug.SurrogateKeyProperty), GetSimpleTableReference(TubingPlug.TableReference, entity)) };
        }
        
        protected override string RootEntityTypeName { get { return TubingPlug.TypeName; } }

        /// <summary>
        /// The criteria cast runs first, so a criteria object of another type throws before any
        /// base conditions are added. After the base step, the tubing plug table reference is
        /// stored in TableReferences, replacing any earlier entry under that key. The result is the
        /// base result, since no conditions of this type's own are added.
        /// </summary>
        public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
        {
            IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
            var criteria = (TubingPlugAccessor.QueryCriteria)xcriteria;
            var result   = true;

            result &= base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);


            TableReferences[TubingPlug.TableReference] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(TubingPlug.TypeName), TubingPlug.TableReference);

            // Fetch any other seabed specific data here.
            var tubingPlug = Model.GetEntity(TubingPlug.TypeName);
            var tubingPlugReference = GetSimpleTableReference(TubingPlug.TableReference, tubingPlug);

            return result;
        }
        /// <summary>
        /// Single-element array returned by GetConcreteSubtypeNames and shared by all processors of
        /// this class.
        /// </summary>
        private static string[] ms_ConcreteSubtypeNames = new string[] { TubingPlug.TypeName };
        #endregion Overrides...
      }
      #endregion Nested Types
  }

}
