/*
 * Connects NodalAnalysisLimits implementation objects to the seabed data store. A static Create
 * method builds the accessor, and the constructor subscribes a removal handler. That handler lets
 * the facade layer cancel a removal by returning false from OnFacadeDeleting. Property names are
 * mapped one-to-one to stored attribute names. New implementation objects are built either from
 * initial value pairs or from an existing root data part. Queries go to the nested QueryProcessor,
 * and the explicit ModelItem interface members forward to the typed members.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /// <summary>
   /// <b>NodalAnalysisLimitsSeabedImplAccessor</b> is the implementation accessor for IImplNodalAnalysisLimits mapped to the Seabed data store.
   /// </summary>
   [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
   public partial class NodalAnalysisLimitsSeabedImplAccessor : ImplAccessor<IImplNodalAnalysisLimits>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Private constructor

      /// <summary>
      /// The constructor is private, so instances come only from Create. The ImplRemoving
      /// subscription is made here, so every accessor instance runs the facade veto check.
      /// </summary>
      private NodalAnalysisLimitsSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
         : base(dataSource, host, associationService)
      {
         this.ImplRemoving += Seabed_ImplRemoving;
      }

      #endregion // Private constructor

      /// <summary>
      /// Static factory that passes its arguments straight to the private constructor.
      /// </summary>
      internal static NodalAnalysisLimitsSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new NodalAnalysisLimitsSeabedImplAccessor(dataSource, host, associationService);
      }

      /// <summary>
      /// Short-circuits in order. A non-good impl returns false without touching the store, and the
      /// base delete runs only if the seabed Delete returned true. The impl must be a
      /// NodalAnalysisLimitsSeabedImpl, or the cast throws.
      /// </summary>
      public override bool DeleteImpl(IImplNodalAnalysisLimits impl)
      {
         return impl.IsGood && ((NodalAnalysisLimitsSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
      }

      #region Overriden AccessorBase methods

      /// <summary>
      /// Returns a static data model type keyed by the NodalAnalysisLimits entity name.
      /// </summary>
      protected override StringDataModelType DataModelType
      {
         get { return InTypeSystem; }
      }

      /// <summary>
      /// Gives the seabed impl internal access to the protected OnImplRemoving step and returns its
      /// result unchanged.
      /// </summary>
      internal bool InvokeOnImplRemoving(IImplNodalAnalysisLimits impl)
      {
         return OnImplRemoving(impl);
      }

      /// <summary>
      /// Runs on each ImplRemoving event and cancels the removal only when a facade exists and its
      /// accessor's OnFacadeDeleting returns false.
      /// </summary>
      private void Seabed_ImplRemoving(object sender, ImplDeletingEventArgs<IImplNodalAnalysisLimits> domainObjectEventArgs)
      {
         // A null facade skips the veto, so the removal goes ahead.
         var domainObject = Host.Admin.ToFacade<NodalAnalysisLimits>(domainObjectEventArgs.Impl);
         var accessor = (Accessor<NodalAnalysisLimits, IImplNodalAnalysisLimits>)Host.Admin.GetFacadeAccessor(domainObjectEventArgs.Impl);
         if (domainObject != null && !accessor.OnFacadeDeleting(domainObject))
         {
            domainObjectEventArgs.SetCancelled();
         }
      }

      /// <summary>
      /// Created once per type and shared by all instances through DataModelType.
      /// </summary>
      private static readonly StringDataModelType InTypeSystem =
         new StringDataModelType(NodalAnalysisLimitsAccessor.ENTITY_NAME);

      /// <summary>
      /// Maps fourteen property names, each to its single stored attribute. A null part name means
      /// the attribute lives on the main row. The comparison is an exact, case-sensitive string
      /// match, and names not listed here fall through to the base mapping.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName,
                                                                    out IList<string> attributeNames)
      {
         if (NodalAnalysisLimitsAccessor.LIMITINFLOW_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.LIMITINFLOW_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.LIMITOUTFLOW_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.LIMITOUTFLOW_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.MAXFLOWRATETYPE_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.MAXFLOWRATETYPE_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.MAXGASRATE_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.MAXGASRATE_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.MAXLIQUIDRATE_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.MAXLIQUIDRATE_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.MAXMASSRATE_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.MAXMASSRATE_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.MAXOUTFLOWPRESSURE_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.MAXOUTFLOWPRESSURE_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.INFLOWPOINTS_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.INFLOWPOINTS_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.OUTFLOWPOINTS_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.OUTFLOWPOINTS_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.ID_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.ID_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.EXTRA1_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.EXTRA1_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.EXTRA2_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.EXTRA2_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.EXTRA3_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.EXTRA3_ATTRIBUTE_NAME
                                 };
            return true;
         }
         if (NodalAnalysisLimitsAccessor.EXTRA4_PROPERTY_NAME == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                 {
                                    NodalAnalysisLimitsAccessor.EXTRA4_ATTRIBUTE_NAME
                                 };
            return true;
         }

         // Properties not handled above, such as inherited ones, are resolved by the base
         // accessor.
         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
      }

      /// <summary>
      /// Adds no joins, conditions or parameters for any part name.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel,
                                                                        IStructuredQueryFactory queryFactory,
                                                                        GetSimpleTableReference getSimpleTableReference,
                                                                        IDictionary<string, ISimpleTableReference> tableReferences,
                                                                        IList<IValueOperand> parameterBindings,
                                                                        IList<IConditional> conditions,
                                                                        IList<IJoinedTableReference> joins,
                                                                        IList<string> otherAttributes)
      {
         var entity = metaModel.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME);
         var tableReference = getSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, entity);

         // Returns an empty array, so no extra attributes are reported for any part.
         return new string[0];
      }

      #endregion // Overriden AccessorBase methods

      #region Overriden ImplAccessor methods

      /// <summary>
      /// Builds the impl from initial value pairs; unlike the root-part overload, this one does not
      /// register it in ImplCache or create a facade.
      /// </summary>
      protected override IImplNodalAnalysisLimits MakeNewImpl(object[] initValuePairs)
      {
         return new NodalAnalysisLimitsSeabedImpl(Cache, this, DataSource, initValuePairs);
      }

      /// <summary>
      /// Wraps an existing root data part. The part must be a DataObject, because it is cast
      /// through DataObject before being used as an IDictionaryObject.
      /// </summary>
      protected override IImplNodalAnalysisLimits MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         IImplNodalAnalysisLimits newImpl = new NodalAnalysisLimitsSeabedImpl(Cache, this, DataSource, (IDictionaryObject)(DataObject)rootPart);
         // Registers the impl in ImplCache before the facade is requested.
         ImplCache.Register(newImpl);
         // Called only for its side effect; the facade it returns is not used.
         Host.Admin.ToFacade<NodalAnalysisLimits>(newImpl);
         return newImpl;
      }

      /// <summary>
      /// Each call returns a new QueryProcessor for the given meta model.
      /// </summary>
      protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
      {
         return new QueryProcessor(metaModel);
      }

      #endregion // Overriden ImplAccessor methods

      /// <summary>
      /// Explicit ModelItem interface member that forwards to the typed GetImpl lookup.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId res)
      {
         return GetImpl(res);
      }

      /// <summary>
      /// Forwards to the typed HasImpl check.
      /// </summary>
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId xiId)
      {
         return (HasImpl(xiId));
      }

      /// <summary>
      /// Forwards to the root-part MakeNewImpl, so impls created through the interface are also
      /// registered and given a facade.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return MakeNewImpl(rootPart);
      }
   }
}
