/*
 * Connects the SteamFluid entity to the Seabed data store: a private constructor reached through
 * Create builds the accessor, which makes, finds, checks and deletes SteamFluid impls, maps facade
 * property names to stored attribute names, and supplies a nested query processor aimed at the
 * SteamFluid table. Impls made from a root part are registered in the impl cache and passed to the
 * host's ToFacade at once. Deletion goes through DeleteImpl, which stops at the first failing
 * step, while the constructor's subscription to ImplRemoving lets the facade accessor cancel a
 * removal. The explicit members for the fluid, named item and model item interfaces forward to the
 * typed methods, so callers holding those broader interfaces get the same objects.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

    /// <summary>
    /// <b>SteamFluidSeabedImplAccessor</b> is the implementation accessor for IImplSteamFluid
    /// mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>SteamFluidSeabedImplAccessor</b> is the implementation accessor for IImplSteamFluid mapped to the Seabed data store.")]
    public class SteamFluidSeabedImplAccessor : ImplAccessor<IImplSteamFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Shared by every instance; "SteamFluid" is the same string the query code passes to
        /// GetEntity and uses as the table reference key.
        /// </summary>
        private static StringDataModelType s_DataModelType = new StringDataModelType("SteamFluid");
        /// <summary>
        /// Private so instances come only from Create; the data source, host and association
        /// service go to the base accessor, and HandleImplRemoving and MakeNewImpl later read them
        /// back through Host and DataSource.
        /// </summary>
        private SteamFluidSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            // Attaching the handler in the constructor, before any other call can reach the
            // accessor, means every ImplRemoving event raised for this accessor reaches the facade
            // check in HandleImplRemoving.
            this.ImplRemoving += new System.EventHandler<ImplDeletingEventArgs<IImplSteamFluid>>(this.HandleImplRemoving);
        }

        /// <summary>final public Entity DataModelType (readonly implied)</summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return SteamFluidSeabedImplAccessor.s_DataModelType;
            }
        }

        /// <summary>
        /// Lets other code in the assembly reach the protected base OnImplRemoving, passing its
        /// bool result back unchanged.
        /// </summary>
        internal bool InvokeOnImplRemoving(IImplSteamFluid impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// The single way to build the accessor from outside; it takes the same three arguments as
        /// the private constructor.
        /// </summary>
        internal static SteamFluidSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new SteamFluidSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>final public Entity GetImpl(DurableId objId)</summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId objId)
        {
            // Returns the object the typed GetImpl finds, seen as a model item; since
            // IImplSteamFluid is accepted as this return type, nothing is converted.
            return GetImpl(objId);
        }

        /// <summary>final public Entity GetImpl(DurableId objId)</summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId objId)
        {
            return GetImpl(objId);
        }

        /// <summary>final public Entity GetImpl(DurableId objId)</summary>
        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.GetImpl(DurableId objId)
        {
            return GetImpl(objId);
        }

        /// <summary>final protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList&lt;string&gt; attributeNames)</summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Maps a facade property to a stored attribute with partName null, so every listed
            // property lives on the root record. Most names map to themselves, but PKID maps to
            // Id, CreatorName to Creator, ModifierName to Modifier and TypeName to DataModelType.
            // For example "PKID" gives partName null and attributeNames {"Id"} and returns true.
            // The comparisons are ordinal and case-sensitive, so "pkid" matches none of them.
            if ("Id" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Id" };
                return true;
            }
            if ("OwningModel" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "OwningModel" };
                return true;
            }
            if ("Type" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Type" };
                return true;
            }
            if ("LocalId" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "LocalId" };
                return true;
            }
            if ("OwningProject" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "OwningProject" };
                return true;
            }
            if ("GlobalId" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "GlobalId" };
                return true;
            }
            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Name" };
                return true;
            }
            if ("PKID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Id" };
                return true;
            }
            if ("CreatorName" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Creator" };
                return true;
            }
            if ("ModifierName" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Modifier" };
                return true;
            }
            if ("TypeName" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "DataModelType" };
                return true;
            }
            if ("CreationTime" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "CreationTime" };
                return true;
            }
            if ("CreatorSID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "CreatorSID" };
                return true;
            }
            if ("ModifiedTime" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "ModifiedTime" };
                return true;
            }
            if ("ModifierSID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "ModifierSID" };
                return true;
            }
            if ("NameChangeEvent" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "NameChangeEvent" };
                return true;
            }
            if ("FluidParent" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "FluidParent" };
                return true;
            }
            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Description" };
                return true;
            }
            if ("IsReadOnly" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "IsReadOnly" };
                return true;
            }
            // Any name not listed, including null, goes to the base mapping, which then sets both
            // outputs and the result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>final protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor&lt;IImplSteamFluid&gt;.GetSimpleTableReference getSimpleTableReference, IDictionary&lt;string,ISimpleTableReference&gt; tableReferences, IList&lt;IValueOperand&gt; parameterBindings, IList&lt;IConditional&gt; conditions, IList&lt;IJoinedTableReference&gt; joins, IList&lt;string&gt; otherAttributes)</summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplSteamFluid>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entityDef = metaModel.GetEntity("SteamFluid");
            ISimpleTableReference tableRef = getSimpleTableReference("SteamFluid", entityDef);
            System.String.IsNullOrEmpty(partName);
            // No part of SteamFluid adds condition parameter names here, so the result is an empty
            // array whatever partName is.
            return new string[0];
        }

        /// <summary>final public Entity HasImpl(DurableId objId)</summary>
        bool IAbstractEntityImplAccessor<IImplFluid>.HasImpl(DurableId objId)
        {
            // Answers the same as the typed HasImpl; the three interface forms differ only in
            // which interface the caller holds.
            return HasImpl(objId);
        }

        /// <summary>final public Entity HasImpl(DurableId objId)</summary>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId objId)
        {
            return HasImpl(objId);
        }

        /// <summary>final public Entity HasImpl(DurableId objId)</summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId objId)
        {
            return HasImpl(objId);
        }

        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplSteamFluid> e)
        {
            // Turns the impl being removed into its facade and asks the host for that impl's
            // facade accessor; the cast throws if the host returns an accessor of another type.
            SteamFluid facade = this.Host.Admin.ToFacade<SteamFluid>(e.Impl);
            Accessor<SteamFluid,IImplSteamFluid> accessor = (Accessor<SteamFluid,IImplSteamFluid>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            // A null facade cannot cancel, so the removal goes on; otherwise a false from
            // OnFacadeDeleting marks the event cancelled.
            if (null != facade && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }

        /// <summary>final protected Entity MakeNewImpl(IDictionaryObjectEx rootPart)</summary>
        protected override IImplSteamFluid MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Builds the impl over the given root part, sharing the base cache, this accessor and
            // its data source.
            IImplSteamFluid impl = new SteamFluidSeabedImpl(base.Cache, this, this.DataSource, (IDictionaryObject)rootPart);
            // Registered in the impl cache before ToFacade is called, so the impl is already in
            // the cache while the facade call runs.
            base.ImplCache.Register(impl);
            // The returned facade is not kept; the call is made for its effect on the host.
            this.Host.Admin.ToFacade<SteamFluid>(impl);
            return impl;
        }

        /// <summary>final public Entity MakeNewImpl(IDictionaryObjectEx rootPart)</summary>
        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Same impl as the typed root-part MakeNewImpl, including its cache registration and
            // facade call.
            return MakeNewImpl(rootPart);
        }

        /// <summary>final public Entity MakeNewImpl(IDictionaryObjectEx rootPart)</summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>final protected Entity MakeNewImpl(object[] initValuePairs)</summary>
        protected override IImplSteamFluid MakeNewImpl(object[] initValuePairs)
        {
            // Unlike the root-part overload, this impl is neither registered in the impl cache nor
            // passed to ToFacade here; the init values go straight to the impl constructor.
            return new SteamFluidSeabedImpl(base.Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>final public Entity MakeNewImpl(IDictionaryObjectEx rootPart)</summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>final protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)</summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Each call makes a new processor bound to the given meta model.
            return new SteamFluidSeabedImplAccessor.QueryProcessor(metaModel);
        }

        /// <summary>final public override bool DeleteImpl(IImplSteamFluid impl)</summary>
        public override bool DeleteImpl(IImplSteamFluid impl)
        {
            // Order matters because of short-circuiting: an impl whose IsGood is false is left
            // untouched, the impl's own Delete runs before the base step, and when either fails
            // the later step is skipped and false is returned. The cast throws if impl is not a
            // SteamFluidSeabedImpl.
            return impl.IsGood && ((SteamFluidSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Extends the fluid query processor with the SteamFluid root entity, its single concrete
        /// subtype name and its key attribute.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Static and returned as is by GetConcreteSubtypeNames, so every caller gets the same
            /// one-element array.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]{"SteamFluid"};

            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            /// <summary>final protected string RootEntityTypeName (abstract)</summary>
            protected override string RootEntityTypeName
            {
                get
                {
                    // Same entity name as the accessor's data model type, so queries start from
                    // the SteamFluid entity.
                    return "SteamFluid";
                }
            }

            /// <summary>final protected override string[] GetConcreteSubtypeNames()</summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>final public override IOperand[] GetPrimaryKeyAttributes()</summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is the single Id attribute of the SteamFluid entity, bound to the
                // SteamFluid table reference so it refers to the table the queries use.
                IEntityDefinition entity = base.Model.GetEntity("SteamFluid");
                return new IOperand[]{Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), base.GetSimpleTableReference("SteamFluid", entity))};
            }

            /// <summary>final public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList&lt;IConditional&gt; conditions, IList&lt;IValueOperand&gt; parameterBindings)</summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                // Throws InvalidCastException when the criteria object is not a
                // SteamFluidAccessor.QueryCriteria.
                SteamFluidAccessor.QueryCriteria criteria = (SteamFluidAccessor.QueryCriteria)xcriteria;
                System.Boolean handled = true;
                // The fluid base adds its conditions and parameter bindings first, and its handled
                // flag is the value this method returns.
                handled = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Stores the SteamFluid table reference after the base call, replacing any entry
                // under that key, so later lookups get a reference built from the current meta
                // model.
                base.TableReferences["SteamFluid"] = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(base.Model.GetEntity("SteamFluid"), "SteamFluid");
                IEntityDefinition entity = base.Model.GetEntity("SteamFluid");
                ISimpleTableReference tableRef = base.GetSimpleTableReference("SteamFluid", entity);
                return handled;
            }
        }
    }
}
