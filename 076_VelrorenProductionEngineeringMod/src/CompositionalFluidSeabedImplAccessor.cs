/*
 * Serves as the Seabed-backed accessor for IImplCompositionalFluid objects: it builds impl objects
 * from stored parts, maps property names to stored attribute names for queries, and deletes impls.
 * Instances come only from the static Create factory, whose private constructor subscribes to the
 * accessor's own ImplRemoving event so that removal can be cancelled by the matching facade
 * accessor. Creation from a root part builds a CompositionalFluidSeabedImpl, registers it in the
 * ImplCache and makes its CompositionalFluid facade. The explicit IAbstractEntityImplAccessor
 * members for IImplFluid, IImplNamedItem and IImplModelItem forward to the base class or to the
 * protected MakeNewImpl. The static dataModelType, the entity looked up for part conditions and
 * the nested QueryProcessor's root entity name are all built from the same dh17u8.mf5ztghr
 * argument pair.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>CompositionalFluidSeabedImplAccessor</b> is the implementation accessor for IImplCompositionalFluid mapped to the Seabed data store.
    /// </summary>
    /// <remarks>
    /// CompositionalFluidSeabedImplAccessor instances are capable of performing the following functions:
    /// <ul>
    /// <li>Running queries against the data store managed by the data source
    /// <li>Making new implementations in the data source
    /// </ul>
    /// </remarks>
    [Description("<b>CompositionalFluidSeabedImplAccessor</b> is the implementation accessor for IImplCompositionalFluid mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage()]
    public partial class CompositionalFluidSeabedImplAccessor : ImplAccessor<IImplCompositionalFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Private, so code outside the class gets instances only through Create; the three
        /// arguments pass unchanged to the ImplAccessor base constructor.
        /// </summary>
        private CompositionalFluidSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Register for ImplRemoving so the facade accessor can veto the removal.
            this.ImplRemoving += CompositionalFluidSeabedImplAccessor_ImplRemoving;
        }

        /// <summary>
        /// StringDataModelType
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                // Returns the single static dataModelType, so every instance of this accessor
                // reports the same StringDataModelType object.
                return CompositionalFluidSeabedImplAccessor.dataModelType;
            }
        }

        /// <summary>
        /// Lets internal callers reach the protected base OnImplRemoving and hands back its bool
        /// result unchanged.
        /// </summary>
        internal bool CallOnImplRemoving(IImplCompositionalFluid impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Static factory wrapping the private constructor; each call creates a new accessor with
        /// its own ImplRemoving subscription.
        /// </summary>
        internal static CompositionalFluidSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new CompositionalFluidSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Each explicit GetImpl below returns base.GetImpl(id) unchanged, so a lookup made through
        /// the IImplModelItem, IImplNamedItem or IImplFluid view gives the same object as a direct
        /// lookup through this accessor.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return base.GetImpl(id);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return base.GetImpl(id);
        }

        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.GetImpl(DurableId id)
        {
            return base.GetImpl(id);
        }

        /// <summary>
        /// Resolves a property name by comparing it, in order, with a chain of dh17u8.mf5ztghr
        /// results; the first equal value wins and sets partName to null and attributeNames to a
        /// one-element array. For example, if propertyName equals the value for argument 3549, the
        /// method returns true with attributeNames holding that same value. A name that matches
        /// none of the branches goes to the base implementation.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // The comparison uses string equality, so a null propertyName matches none of these
            // branches and reaches the base call.
            if (dh17u8.mf5ztghr("", 3549) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 3549) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 13954) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 13954) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 60515) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 60515) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 43210) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 43210) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 6194) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 6194) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 47026) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 47026) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 47252) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 47252) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 40254) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 40254) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 62345) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 62345) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 20925) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 20925) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 45843) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 45843) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 47620) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 47620) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 12598) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 12598) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 40534) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 40534) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 21381) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 21381) };
                return true;
            }
            // This branch passes a non-empty first argument, but like the branches above it still
            // uses one identical argument pair for both the comparison and the attribute name.
            if (dh17u8.mf5ztghr("̛̰̟̻̝̜̓̀̇", 882) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("̛̰̟̻̝̜̓̀̇", 882) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 45742) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 45742) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 30361) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 30361) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 50052) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 50052) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 9198) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 9198) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 28784) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 28784) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 24364) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 24364) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 36757) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 36757) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 49365) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 49365) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 29499) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 29499) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 17982) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 17982) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 41180) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 41180) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 3012) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 3012) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 39441) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 39441) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 60208) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 60208) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 52606) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 52606) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 23461) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 23461) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 1541) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 1541) };
                return true;
            }
            // Here the attribute name comes from a different argument pair (50336) than the one
            // used for the comparison (938), so the returned attribute name is not built the same
            // way as the matched property name.
            if (dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 50336) };
                return true;
            }
            // As in the branch above, the comparison and the attribute name use different pairs,
            // 25802 for the property and 64642 for the attribute.
            if (dh17u8.mf5ztghr("", 25802) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 64642) };
                return true;
            }
            // Another differing pair: the property is matched with 37841 and the attribute is
            // built from 47889.
            if (dh17u8.mf5ztghr("", 37841) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 47889) };
                return true;
            }
            // Last of the differing pairs: 62186 for the comparison and 19869 for the attribute;
            // from the next branch on, each again reuses its comparison pair for the attribute.
            if (dh17u8.mf5ztghr("", 62186) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 19869) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 40423) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 40423) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 60588) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 60588) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 53507) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 53507) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 20464) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 20464) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 56981) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 56981) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 32088) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 32088) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 37923) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 37923) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 48131) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 48131) };
                return true;
            }
            if (dh17u8.mf5ztghr("", 1732) == propertyName)
            {
                partName = null;
                attributeNames = new[] { dh17u8.mf5ztghr("", 1732) };
                return true;
            }

            // Only reached when no branch above matched; the result and both out values then come
            // entirely from the base class.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Supplies extra conditions for a named part of a query; whatever partName is, it looks up
        /// one entity, resolves its table reference through the callback, and adds nothing to
        /// conditions, joins, parameterBindings or otherAttributes.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplCompositionalFluid>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // Uses argument pair 26709, the same one that builds dataModelType and the
            // QueryProcessor's RootEntityTypeName.
            IEntityDefinition entity = metaModel.GetEntity(dh17u8.mf5ztghr("", 26709));
            // The entity from the meta-model and a name built from pair 1184 go to the
            // getSimpleTableReference callback supplied by the caller.
            ISimpleTableReference tableReference = getSimpleTableReference(dh17u8.mf5ztghr("", 1184), entity);

            // A zero-length array is returned, so the caller receives no part attribute names from
            // this method.
            return new string[0];
        }

        /// <summary>
        /// The three explicit HasImpl members forward to base.HasImpl(id), so existence checks give
        /// the same answer whichever interface view is used.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplFluid>.HasImpl(DurableId id)
        {
            return base.HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return base.HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return base.HasImpl(id);
        }

        /// <summary>
        /// Runs on every ImplRemoving raised by this accessor and sets the event as cancelled when
        /// the facade accessor refuses the deletion.
        /// </summary>
        private void CompositionalFluidSeabedImplAccessor_ImplRemoving(object sender, ImplDeletingEventArgs<IImplCompositionalFluid> e)
        {
            // Gets the CompositionalFluid facade for the impl being removed, through the host's
            // admin service.
            CompositionalFluid fluid = this.Host.Admin.ToFacade<CompositionalFluid>(e.Impl);
            // The explicit cast throws InvalidCastException if the returned accessor is not an
            // Accessor of CompositionalFluid and IImplCompositionalFluid.
            Accessor<CompositionalFluid, IImplCompositionalFluid> accessor = (Accessor<CompositionalFluid, IImplCompositionalFluid>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            // Comparing through object bypasses any == operator that CompositionalFluid might
            // define; a null facade leaves the removal uncancelled and OnFacadeDeleting is not
            // called.
            if ((object)fluid != null && !accessor.OnFacadeDeleting(fluid))
                e.SetCancelled();
        }

        /// <summary>
        /// Builds the impl from an existing root part, registers it in the ImplCache, then asks the
        /// host for its facade; the facade returned by ToFacade is discarded here.
        /// </summary>
        protected override IImplCompositionalFluid MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part is cast to IDictionaryObject; if the object passed does not implement
            // it, the cast throws InvalidCastException before anything is registered.
            IImplCompositionalFluid impl = new CompositionalFluidSeabedImpl(base.Cache, this, this.DataSource, (IDictionaryObject)rootPart);
            base.ImplCache.Register(impl);
            Host.Admin.ToFacade<CompositionalFluid>(impl);
            return impl;
        }

        /// <summary>
        /// The explicit MakeNewImpl members for IImplFluid, IImplNamedItem and IImplModelItem all
        /// route to the protected root-part overload, so they get the same registration and facade
        /// creation.
        /// </summary>
        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Builds a new impl directly from initValuePairs, passing the same cache, accessor and
        /// data source as the root-part overload.
        /// </summary>
        protected override IImplCompositionalFluid MakeNewImpl(object[] initValuePairs)
        {
            return new CompositionalFluidSeabedImpl(base.Cache, this, this.DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Returns a new nested QueryProcessor for the given meta-model on every call.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new CompositionalFluidSeabedImplAccessor.QueryProcessor(metaModel);
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits in order: an impl whose IsGood is false returns
        /// false at once, and base.DeleteImpl runs only when the impl's own Delete returned true.
        /// </summary>
        public override bool DeleteImpl(IImplCompositionalFluid impl)
        {
            // The cast assumes impl is a CompositionalFluidSeabedImpl; any other
            // IImplCompositionalFluid whose IsGood is true throws InvalidCastException here.
            return impl.IsGood && ((CompositionalFluidSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Built once when the class is initialized and shared by all instances through
        /// DataModelType.
        /// </summary>
        private static StringDataModelType dataModelType = new StringDataModelType(dh17u8.mf5ztghr("", 26709));

        /// <summary>
        /// Internal class for building queries against CompositionalFluidSeabedImplAccessor
        /// </summary>
        [ExcludeFromCodeCoverage()]
        internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Gives the root entity name that the QueryProcessor inherited from
            /// FluidSeabedImplAccessor.QueryProcessor uses, built from the same 26709 pair as
            /// dataModelType.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return dh17u8.mf5ztghr("", 26709); }
            }
        }
    }
}
