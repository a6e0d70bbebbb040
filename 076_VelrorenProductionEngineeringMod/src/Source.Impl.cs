/*
 * Connects the Source entity to its stored data: it creates, looks up, queries and deletes Source
 * impls, and makes each one usable through the Equipment, NamedItem and ModelItem accessor
 * interfaces. Instances are built only through the static Create method, and the constructor hooks
 * the removal handler. Property names are mapped to stored attributes, with unknown names passed
 * to the base class. Deletion passes through two checks in turn: the facade's own veto during
 * removal, then the impl's physical delete before the base delete runs. A nested query processor
 * reuses the Equipment query logic but sets Source as its root entity type.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class SourceSeabedImplAccessor : ImplAccessor<IImplSource>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Construction

        /// <summary>
        /// Private, so instances come only from Create; each new accessor subscribes
        /// HandleImplRemoving to its own ImplRemoving event, so every removal through it can be
        /// vetoed.
        /// </summary>
        private SourceSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            this.ImplRemoving += this.HandleImplRemoving;
        }

        #endregion

        /// <summary>
        /// Returns the shared static "Source" type, so every accessor instance reports the same
        /// data model type.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return dataModelType; }
        }

        #region OnXyz Method Declarations
        /// <summary>
        /// Internal pass-through that lets other code in the assembly reach the protected
        /// OnImplRemoving hook and get its boolean result.
        /// </summary>
        internal bool CallOnImplRemoving(IImplSource impl)
        {
            return OnImplRemoving(impl);
        }

        #endregion

        #region Ctor Helper

        /// <summary>
        /// The only way to build this accessor from outside, since the constructor is private; it
        /// passes its three arguments straight to the constructor.
        /// </summary>
        internal static SourceSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new SourceSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion

        #region IEntityImplAccessor

        /// <summary>
        /// The explicit interface GetImpl, HasImpl and MakeNewImpl members all forward to the
        /// IImplSource versions, so one impl answers lookups made as ModelItem, NamedItem or
        /// Equipment.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Maps a facade property name to the attribute that stores it; partName is always null in
        /// the cases below, meaning the attribute sits on the root part, and the method returns
        /// true. Matching is exact and case-sensitive, so "name" is not caught here and goes on to
        /// the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Name" };
                return true;
            }

            if ("Dynamic" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Dynamic" };
                return true;
            }

            // This key is matched and stored under the same string as it stands, like the plain
            // names around it.
            if ("f0000120-1a98-4d8b-a03a-dce050c9159f" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "f0000120-1a98-4d8b-a03a-dce050c9159f" };
                return true;
            }

            if ("Launcher" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Launcher" };
                return true;
            }

            if ("OWCType" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "OWCType" };
                return true;
            }

            if ("OWC" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "OWC" };
                return true;
            }

            if ("RTCase" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "RTCase" };
                return true;
            }

            if ("Readings" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Readings" };
                return true;
            }

            if ("SeabedSlotNumber" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "SeabedSlotNumber" };
                return true;
            }

            if ("Source" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Source" };
                return true;
            }

            if ("TestMethod" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "TestMethod" };
                return true;
            }

            if ("UsesABHeaterTreater" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "UsesABHeaterTreater" };
                return true;
            }

            if ("Laboratory" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Laboratory" };
                return true;
            }

            if ("Remark" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Remark" };
                return true;
            }

            if ("WaterProduction" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "WaterProduction" };
                return true;
            }

            if ("WaterPressure" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "WaterPressure" };
                return true;
            }

            if ("WaterTemperature" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "WaterTemperature" };
                return true;
            }

            if ("WaterPipeline" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "WaterPipeline" };
                return true;
            }

            if ("WeatherConditions" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "WeatherConditions" };
                return true;
            }

            if ("mfpfromText" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "mfpfromText" };
                return true;
            }

            if ("SeabedLatitude" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "SeabedLatitude" };
                return true;
            }

            // Unlike most cases, the stored name differs from the property name: "SeabedLongitude"
            // gives partName null and attributeNames ["SeabedLongitudeAttribute"]. WellFullType,
            // NextInactLaborator and Account follow the same suffix pattern, so renaming either
            // side needs both kept in step.
            if ("SeabedLongitude" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "SeabedLongitudeAttribute" };
                return true;
            }

            if ("WellFullType" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "WellFullTypeAttribute" };
                return true;
            }

            if ("NextInactLaborator" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "NextInactLaboratorAttribute" };
                return true;
            }

            if ("Account" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "AccountAttribute" };
                return true;
            }

            if ("WellFull" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "WellFull" };
                return true;
            }

            if ("Property27" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Property27" };
                return true;
            }

            if ("Property28" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Property28" };
                return true;
            }

            if ("Property29" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Property29" };
                return true;
            }

            if ("Property30" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Property30" };
                return true;
            }

            if ("Property31" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Property31" };
                return true;
            }

            if ("Property32" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Property32" };
                return true;
            }

            if ("Property33" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Property33" };
                return true;
            }

            // Any name not matched above is resolved by the base class, which sets the out values
            // and the return result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        #endregion

        /// <summary>
        /// Looks up the Source entity definition and its SourceTable reference. It then returns an
        /// empty array without adding to the conditions, joins, parameterBindings or
        /// otherAttributes lists, so this part places no extra limit on a query.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(
            string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            IEntityDefinition definition = metaModel.GetEntity("Source");

            ISimpleTableReference table = getSimpleTableReference("SourceTable", definition);

            return new string[0];
        }

        #region IEquipmentImplAccessor Method Implementations
        /// <summary>
        /// The same single HasImpl check serves all three interface views, so the answer never
        /// depends on the view used.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        #endregion

        #region IModelItemImplAccessor Method Implementations
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        #endregion

        #region Delete Handling
        /// <summary>
        /// Runs before an impl is removed. It resolves the facade and its accessor, and if a facade
        /// exists and that accessor's OnFacadeDeleting returns false, it cancels the removal. The
        /// cast to Accessor&lt;Source, IImplSource&gt; throws InvalidCastException if the host
        /// returns another accessor type.
        /// </summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplSource> e)
        {
            Source facade = this.Host.Admin.ToFacade<Source>(e.Impl);
            Accessor<Source, IImplSource> accessor = (Accessor<Source, IImplSource>)this.Host.Admin.GetFacadeAccessor(e.Impl);

            // > If the facade has not been created in the domain object cache,
            // > then it means that we're delete via the impl accessor.
            //
            if (facade != null)
            {
                // Only an explicit false cancels; a true result lets the removal go on.
                if (accessor.OnFacadeDeleting(facade) == false)
                {
                    e.SetCancelled();               // Hey, better cancel!
                    return;
                }
            }
        }
        #endregion

        #region Impl Creation

        /// <summary>
        /// Builds an impl over an existing root part. The cast means a rootPart that is not a
        /// DataObject throws InvalidCastException.
        /// </summary>
        protected override IImplSource MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplSource loc_impl = new SourceSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);

            // The impl is registered before the facade is requested, so the facade is asked for an
            // impl that is already in the cache.
            this.ImplCache.Register(loc_impl);

            // The returned facade is not kept; the call is made so that a facade is requested for
            // the new impl.
            this.Host.Admin.ToFacade<Source>(loc_impl);

            return loc_impl;
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Unlike the rootPart overload, this builds the impl from init values only and neither
        /// registers it in ImplCache nor requests a facade.
        /// </summary>
        protected override IImplSource MakeNewImpl(object[] initValuePairs)
        {
            return new SourceSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        #endregion

        /// <summary>
        /// Uses the nested QueryProcessor, so queries start from the Source entity type.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first false. An impl that is not IsGood is left
        /// untouched, and if the physical Delete fails, base.DeleteImpl is never called. The cast
        /// throws if impl is not a SourceSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplSource impl)
        {
            return impl.IsGood                   // Must ALREADY be good
                && ((SourceSeabedImpl)impl).Delete()        // Must be able to PHYSICALLY delete it too
                //
                // > From here on we can't undelete, so this impl is going to the happy hunting grounds.
                //
                && base.DeleteImpl(impl);        // Must ALSO be able to irreprably delete it now
        }

        /// <summary>
        /// Preloads related objects for a batch of Source impls; only "WellFull" has its own route
        /// here.
        /// </summary>
        public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplSource> objects, string relationshipName, string[] propertyNames)
        {
            // Evaluates as (relationshipName == "WellFull") == true, so this is an exact,
            // case-sensitive match; "wellfull" falls through to the base version.
            if (relationshipName == "WellFull" == true)
            {
                // Primes WellFull as a simple forward relationship to IImplPQCurve objects, using
                // the getter named "PQCurvesSourceGetter".
                return base.PrimeSimpleForwardRelationship<IImplPQCurve>(
                    objects,
                    "WellFull",
                    "PQCurvesSourceGetter",
                    propertyNames);
            }

            // didn't have a Targeted Relationship, use naming convention to determine how to prime the requested relationship
            //
            return base.PrimeRelationship(objects, relationshipName, propertyNames);
        }

        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Adds nothing to the Equipment query processor apart from the root entity name below.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            /// <summary>
            /// Overrides the root type so queries built by this processor target Source rather than
            /// the base entity.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "Source"; }
            }
        }

        #region Constants

        /// <summary>
        /// A single static instance is shared by all accessors and returned by DataModelType.
        /// </summary>
        private static StringDataModelType dataModelType = new StringDataModelType("Source");

        #endregion
    }
}
