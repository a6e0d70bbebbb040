/*
 * Connects BinaryDataItem implementation objects to the Seabed data store. New impls are built
 * either from init value pairs or from a root dictionary part; the root-part path also registers
 * the impl in the impl cache and binds a facade. Property and relationship names are translated
 * into stored attribute names, and a nested query processor specialises the unstructured data item
 * processor for BinaryDataItem. Deletion runs the impl's own Delete before the base removal, and a
 * removal event handler lets the facade accessor veto the removal. Explicit interface members let
 * the same accessor serve callers typed against IImplDataItem or IImplUnstructureDataItem by
 * forwarding to the typed methods.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>BinaryDataItemSeabedImplAccessor</b> is the implementation accessor for IImplBinaryDataItem mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class BinaryDataItemSeabedImplAccessor : ImplAccessor<IImplBinaryDataItem>, IAbstractEntityImplAccessor<IImplDataItem>, IAbstractEntityImplAccessor<IImplUnstructureDataItem>
    {
        /// <summary>
        /// Private, so instances come only from Create; the removal handler is attached here so it
        /// is in place before any impl can be removed through this accessor.
        /// </summary>
        private BinaryDataItemSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {

            // Of the two OnImplRemoving overloads, the compiler binds the one whose signature
            // matches the event's delegate type.
            ImplRemoving += OnImplRemoving;

            return;
        }
        
        /// <summary>
        /// Returns one shared static instance, so every accessor reports the same data model type.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DT; }
        }

 

        /// <summary>
        /// Gives code in the same assembly access to the base removal logic; it adds no logic of
        /// its own.
        /// </summary>
        internal bool OnImplRemoving(IImplBinaryDataItem impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// The only way to construct the accessor.
        /// </summary>
        internal static BinaryDataItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new BinaryDataItemSeabedImplAccessor(dataSource, host, associationService);
        }
        
		/// <summary>
		/// Forwards to the typed GetImpl; the result converts to IImplDataItem, so callers of this
		/// interface get the same impl.
		/// </summary>
		IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.GetImpl(DurableId oid)
	    {
	        return GetImpl(oid);
	    }

		IImplUnstructureDataItem IAbstractEntityImplAccessor<IImplUnstructureDataItem>.GetImpl(DurableId oid)
	    {
	        return GetImpl(oid);
	    }

        /// <summary>
        /// Each recognised name maps to the root part (partName null) and exactly one stored
        /// attribute, and returns true; for example Property_Size yields
        /// Attribute_Size__DataItemSize. Names are compared with string equality, so each check
        /// matches only an exact, case-sensitive name.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (BinaryDataItem.Property_Content == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_Content__DataItemContent };
                return true;
            }

            if (BinaryDataItem.Property_ContentChecksum == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_ContentChecksum__DataItemContentChecksum };
                return true;
            }

            if (BinaryDataItem.Property_DataItemId == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_DataItemId__DataItemId };
                return true;
            }

            // The role of the SoftwareVersion association resolves to a key attribute, so
            // filtering on this relationship becomes a filter on that attribute.
            if (BinaryDataItem.Relationship_SoftwareVersionAssoc_Related_BinaryDataItemRole == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_SoftwareVersionToBinaryDataItemAssocDataItemId__BinaryDataItemId };
                return true;
            }

            if (BinaryDataItem.Property_Name == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_Name__DataItemName };
                return true;
            }

            if (BinaryDataItem.Property_Notes == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_Notes__DataItemNotes };
                return true;
            }

            if (BinaryDataItem.Property_NumberOfItems == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_NumberOfItems__NumberOfItems };
                return true;
            }

            if (BinaryDataItem.Property_ExtensionName == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_ExtensionName__BinaryDataItemExtensionName };
                return true;
            }

            if (BinaryDataItem.Property_Size == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_Size__DataItemSize };
                return true;
            }

            if (BinaryDataItem.Property_MimeType == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_MimeType__DataItemMimeType };
                return true;
            }

            if (BinaryDataItem.Property_LockStatus == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_LockStatus__DataItemLockStatus };
                return true;
            }

            if (BinaryDataItem.Property_ReferenceToken == propertyName)
            {
                partName = null;
                attributeNames = new[] { BinaryDataItem.Attribute_ReferenceToken__DataItemReferenceToken };
                return true;
            }

            // Any other name, including null, is left to the base mapping, which then sets the out
            // values and the result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Both branches return an empty array, so this entity adds no extra part conditions
        /// whatever partName is. The entity lookup and table reference call still run before the
        /// branch.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition imdbEntity = metaModel.GetEntity("BinaryDataItem");
            ISimpleTableReference dataitemtableref = getSimpleTableReference(ms_TableNameSeabedDataitem, imdbEntity);

            if(string.IsNullOrEmpty(partName))
            {
                return Array.Empty<string>();
            }
            else
            {
                return Array.Empty<string>();
            }
        }

        /// <summary>
        /// Forwards to the typed HasImpl so both abstract interfaces answer the same way.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplUnstructureDataItem>.HasImpl(DurableId oid)
        {
            return HasImpl(oid);
        }

        bool IAbstractEntityImplAccessor<IImplDataItem>.HasImpl(DurableId oid)
        {
            return HasImpl(oid);
        }

        /// <summary>
        /// Forwards to the root-part overload, so impls made through this interface are also cached
        /// and given a facade.
        /// </summary>
        IImplUnstructureDataItem IAbstractEntityImplAccessor<IImplUnstructureDataItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Unlike the root-part overload, this one neither registers the impl in ImplCache nor
        /// binds a facade.
        /// </summary>
        protected override IImplBinaryDataItem MakeNewImpl(object[] initValuePairs)
        {
            return new BinaryDataItemSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// The cast throws InvalidCastException if rootPart is not an IDictionaryObject. The impl
        /// is registered in ImplCache before ToFacade runs, and the returned facade is not kept
        /// here.
        /// </summary>
        protected override IImplBinaryDataItem MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplBinaryDataItem impl = new BinaryDataItemSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);

            ImplCache.Register(impl);
            Host.Admin.ToFacade<BinaryDataItem>(impl);

            return impl;
        }

        /// <summary>
        /// Each call returns a new processor bound to the given metamodel.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : UnstructureDataItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Passes the metamodel to the unstructured data item processor, which provides the
            /// shared query logic.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Queries are rooted at BinaryDataItem rather than the parent type.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return BinaryDataItem.TypeName; }
            }

            /// <summary>
            /// BinaryDataItem is the only concrete subtype listed, so queries cover that one type.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// The key is a single operand: the DataItemId attribute read from the Seabed dataitem
            /// table reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition imdbEntity = Model.GetEntity("BinaryDataItem");

                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(imdbEntity.GetAttribute(BinaryDataItem.Attribute_DataItemId__DataItemId), GetSimpleTableReference(ms_TableNameSeabedDataitem, imdbEntity))
                };
            }

            /// <summary>
            /// The cast runs before anything else and throws InvalidCastException for criteria of
            /// another type, before any condition is added. The base builds the inherited
            /// conditions, and its result is what gets returned.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                var criteria = (BinaryDataItemAccessor.QueryCriteria)xcriteria;
                bool success = true;

                success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // The indexer assignment replaces any table reference already stored under this
                // name, so the entry always points at a fresh BinaryDataItem reference.
                TableReferences[ms_TableNameSeabedDataitem] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("BinaryDataItem"), ms_TableNameSeabedDataitem);
                IEntityDefinition imdbEntity = Model.GetEntity("BinaryDataItem");
                ISimpleTableReference dataitemtableref = GetSimpleTableReference(ms_TableNameSeabedDataitem, imdbEntity);

                return success;
            }

            /// <summary>
            /// Built once and shared by all processors through GetConcreteSubtypeNames.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]
            {
                BinaryDataItem.TypeName
            };
        }

        /// <summary>
        /// Short-circuit order matters: an impl that is not IsGood is never deleted. If the impl's
        /// own Delete fails, base.DeleteImpl is skipped and the result is false. The cast throws if
        /// impl is not a BinaryDataItemSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplBinaryDataItem impl)
        {
            return impl.IsGood && ((BinaryDataItemSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Removal is cancelled only when a facade exists and its accessor's OnFacadeDeleting
        /// returns false; a null facade never cancels. The accessor cast throws if the registered
        /// accessor has another type.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplBinaryDataItem> eventArgs)
        {
            BinaryDataItem facade = Host.Admin.ToFacade<BinaryDataItem>(eventArgs.Impl);
            var accessor = (Accessor<BinaryDataItem, IImplBinaryDataItem>)Host.Admin.GetFacadeAccessor(eventArgs.Impl);

            if (null != facade && !accessor.OnFacadeDeleting(facade))
            {
                eventArgs.SetCancelled();
            }

            return;
        }

        /// <summary>
        /// Names the data model type after the entity, the same name used in the metamodel lookups.
        /// </summary>
        private static StringDataModelType ms_DT = new StringDataModelType("BinaryDataItem");
    }
}
