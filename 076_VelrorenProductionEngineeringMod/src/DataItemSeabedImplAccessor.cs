/*
 * Resolves and maintains DataItem objects in the Seabed data source by handing each request to the
 * accessor of one of three concrete subtypes: tabular, binary or scalar. A dictionary built on
 * first use maps each subtype's type name to an accessor list obtained from Host.Admin. GetImpl,
 * HasImpl, MakeNewImpl and CreateImpl find that list from a durable id or a root-part type, try
 * the accessors in order and return the first non-null or true answer. Creating a DataItem from
 * init values is refused. For queries, each supported property name maps to a single root-part
 * attribute.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

/// <content annotationtype="3" dataclassification="0" />
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>DataItemSeabedImplAccessor</b> is the implementation accessor for IImplDataItem mapped to the Seabed data store.
    /// </summary>
    /// <content annotationtype="3" dataclassification="0" />
    [Description("<b>DataItemSeabedImplAccessor</b> is the implementation accessor for IImplDataItem mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class DataItemSeabedImplAccessor : ImplAccessor<IImplDataItem>, IAbstractEntityImplAccessor<IImplDataItem>
    {
        // Meta-type info

        private static readonly StringDataModelType DATAMODELTYPE = new StringDataModelType(ODM_GENERIC.DataItem);

        /// <summary>
        /// Cache from concrete type name to accessor list. It stays null until
        /// ConcreteTypedMappings is first read. After that it is never replaced, because
        /// CompareExchange only writes when the field still holds null.
        /// </summary>
        private Dictionary<String, IList<IAbstractEntityImplAccessor<IImplDataItem>>> ms_ConcTypedMappings;

        /// <content annotationtype="3" dataclassification="0" />
        ///<summary>
        /// Do not call this method. This method is accessible through the object host.
        ///</summary>
        ///<param name="dataSource">
        ///
        /// If Seabed, should be a SeabedDataSet object.
        ///</param> 
        ///<param name="host">
        ///Domain object host instance.
        ///</param>
        /// <content annotationtype="3" dataclassification="0" />
        private DataItemSeabedImplAccessor(OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
        }

        /// <summary>
        /// The meta-type corresponding to the accessor.
        /// </summary>
        /// <content annotationtype="3" dataclassification="0" />
        protected override StringDataModelType DataModelType { get { return DATAMODELTYPE; } }

        #region Additional properties

        /// <content annotationtype="3" dataclassification="0" />
        internal bool BaseOnImplRemoving(IImplDataItem impl)
        {
            // Calling through base runs the ImplAccessor version of OnImplRemoving directly,
            // skipping any override. Internal callers get that base behaviour through a
            // non-virtual entry point.
            return base.OnImplRemoving(impl);
        }

        /// <content annotationtype="3" dataclassification="0" />
        internal static DataItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // The constructor is private, so code outside the class can only get an instance here.
            // The three arguments pass straight to the base constructor unchanged.
            return new DataItemSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion

        // implementations for concrete subclasses

        private Dictionary<String, IList<IAbstractEntityImplAccessor<IImplDataItem>>> ConcreteTypedMappings
        {
            get
            {
                // There is no lock here. If two threads both see null, each builds a dictionary,
                // but CompareExchange stores only the first. The second is discarded, and both
                // threads return the stored instance.
                if (ms_ConcTypedMappings == null)
                {
                    Interlocked.CompareExchange(ref ms_ConcTypedMappings, MakeConcreteTypedDictionary(), null);
                }
                return ms_ConcTypedMappings;
            }
        }

        /// <summary>
        /// Returns a mapping that maps each type name in the specialization hierarchy of DataItem
        /// to a list of Accessors. This collection represents the most-derived,
        /// to the least-derived accessors in inverse order of precedence.
        /// </summary>
        /// <content annotationtype="3" dataclassification="0" />
        private Dictionary<String, IList<IAbstractEntityImplAccessor<IImplDataItem>>> MakeConcreteTypedDictionary()
        {
            // Each key gets a one-element array, so every lookup yields exactly one candidate
            // accessor. The accessors are requested with this accessor's own DataSource, so they
            // work against the same Seabed source. A cast fails with InvalidCastException if
            // Host.Admin returns an accessor that does not implement
            // IAbstractEntityImplAccessor<IImplDataItem>. The same three names appear in
            // IsCompatibleRootPart and in QueryProcessor's subtype array, so these sets have to
            // change together.
            Dictionary<String, IList<IAbstractEntityImplAccessor<IImplDataItem>>> mappings
                = new Dictionary<String, IList<IAbstractEntityImplAccessor<IImplDataItem>>>();
            mappings.Add(ODM_GENERIC.TableDataItem, new IAbstractEntityImplAccessor<IImplDataItem>[] { (IAbstractEntityImplAccessor<IImplDataItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplTabularDataItem)) });
            mappings.Add(ODM_GENERIC.BinaryDataItem, new IAbstractEntityImplAccessor<IImplDataItem>[] { (IAbstractEntityImplAccessor<IImplDataItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplBinaryDataItem)) });
            mappings.Add(ODM_GENERIC.ScalarDataItem, new IAbstractEntityImplAccessor<IImplDataItem>[] { (IAbstractEntityImplAccessor<IImplDataItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplScalarDataItem)) });

            return mappings;
        }

        /// <summary>
        /// Returns a list of Accessors that represents the most-derived,
        /// to the least-derived accessors in inverse order of precedence for the specified type name.
        /// </summary>
        /// <content annotationtype="3" dataclassification="0" />
        private IList<IAbstractEntityImplAccessor<IImplDataItem>> GetConcreteAccessorList(String typeName)
        {
            IList<IAbstractEntityImplAccessor<IImplDataItem>> accs;
            // The dictionary indexer throws KeyNotFoundException for any name outside the three
            // concrete subtypes, including the DataItem name itself. Callers therefore never
            // receive null from this lookup.
            accs = ConcreteTypedMappings[typeName];
            return accs;
        }

        #region IAbstractImplAccessor Members

        /// <content annotationtype="3" dataclassification="0" />
        IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.GetImpl(DurableId DurableId)
        {
            // Forwards to the public override, so interface callers and class callers get the same
            // subtype dispatch.
            return GetImpl(DurableId);
        }

        /// <content annotationtype="3" dataclassification="0" />
        protected override bool GetPartAndAttributeForProperty(string propertyName,
            out string partName,
            out IList<string> attributeNames)
        {
            // Each recognized property sits directly on the root part, so partName is null, and it
            // maps to one attribute of the same name. Ten names are recognized. For example,
            // DataItem_Name yields (null, [DataItem_Name], true).
            if (ODM_GENERIC.DataItem_Id == propertyName)
            {
                // System Generated
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_Id };
                return true;
            }
            if (ODM_GENERIC.DataItem_Name == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_Name };
                return true;
            }
            if (ODM_GENERIC.DataItem_InsertDate == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_InsertDate };
                return true;
            }
            if (ODM_GENERIC.DataItem_InsertUser == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_InsertUser };
                return true;
            }
            if (ODM_GENERIC.DataItem_UpdateDate == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_UpdateDate };
                return true;
            }
            if (ODM_GENERIC.DataItem_UpdateUser == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_UpdateUser };
                return true;
            }
            if (ODM_GENERIC.DataItem_Index == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_Index };
                return true;
            }
            if (ODM_GENERIC.DataItem_Description == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_Description };
                return true;
            }
            if (ODM_GENERIC.DataItem_ItemType == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_ItemType };
                return true;
            }
            if (ODM_GENERIC.DataItem_Ident == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ODM_GENERIC.DataItem_Ident };
                return true;
            }

            // NotSupported
            partName = String.Empty;
            // An unrecognized name returns false with an empty part name and an empty list, rather
            // than null out values.
            attributeNames = new List<String>();
            return false;
        }

        /// <content annotationtype="3" dataclassification="0" />
        protected override string[] GetPartConditionsAndParameters(string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            // Resolves the DataItem root entity and its table reference under the root alias. None
            // of the list arguments is written to, and every part name gets an empty instruction
            // array.
            IEntityDefinition rootDef = metaModel.GetEntity(ODM_GENERIC.DataItem);
            ISimpleTableReference rootTableReference = getSimpleTableReference(iR_ROOT_ALIAS, rootDef);
            string[] extraInstructions = new string[0]; // use if you happen to 'pre-process' something

            return extraInstructions;
        }

        /// <content annotationtype="3" dataclassification="0" />
        bool IAbstractEntityImplAccessor<IImplDataItem>.HasImpl(DurableId durableId)
        {
            // Forwards to the public HasImpl override so the interface uses the same subtype
            // dispatch.
            return HasImpl(durableId);
        }

        /// <content annotationtype="3" dataclassification="0" />
        protected override IImplDataItem MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IList<IAbstractEntityImplAccessor<IImplDataItem>> accessorList;
            // Dispatches on the root part's type name, so the type must be one of the three
            // concrete subtypes or the lookup throws. Each candidate is checked with
            // IsCompatibleRootPart, and the first non-null impl is returned. Null means no
            // accessor accepted the root part. For a ScalarDataItem root part the list holds only
            // the scalar accessor, so the result is whatever that accessor builds.
            accessorList = GetConcreteAccessorList(rootPart.Type.ToString());
            for (int accIdx = 0; accIdx < accessorList.Count; accIdx++)
            {
                IAbstractEntityImplAccessor<IImplDataItem> acc = accessorList[accIdx];
                if (acc.IsCompatibleRootPart(rootPart))
                {
                    IImplDataItem instance = acc.MakeNewImpl(rootPart);
                    if (instance != null)
                    {
                        return instance;
                    }
                }
            }
            return null;
        }

        /// <content annotationtype="3" dataclassification="0" />
        IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The override above is protected; this explicit member is how interface callers reach
            // it.
            return this.MakeNewImpl(rootPart);
        }

        /// <content annotationtype="3" dataclassification="0" />
        protected override IImplDataItem MakeNewImpl(object[] initValuePairs)
        {
            // DataItem is only a supertype here, so building one from init value pairs always
            // throws. Callers have to go through a concrete subtype's accessor.
            throw new NotSupportedException("DataItem instances are not concrete; instead instantiate one of " +
                                            "TabularDataItem, BinaryDataItem," +
                                            " or ScalarDataItem.");
        }

        /// <content annotationtype="3" dataclassification="0" />
        public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
        {
            IList<IAbstractEntityImplAccessor<IImplDataItem>> accessorList;
            // Uses the same dispatch as MakeNewImpl but calls each subtype accessor's CreateImpl,
            // which returns the wider IDomainObjectImpl.
            accessorList = GetConcreteAccessorList(rootPart.Type.ToString());
            for (int accIdx = 0; accIdx < accessorList.Count; accIdx++)
            {
                IAbstractEntityImplAccessor<IImplDataItem> acc = accessorList[accIdx];
                if (acc.IsCompatibleRootPart(rootPart))
                {
                    IDomainObjectImpl instance = acc.CreateImpl(rootPart);
                    if (instance != null)
                    {
                        return instance;
                    }
                }
            }
            return null;
        }

        /// <content annotationtype="3" dataclassification="0" />
        public override bool DeleteImpl(IImplDataItem impl)
        {
            // The short-circuit order matters. An impl that is not IsGood is left alone and false
            // is returned. Delete runs on the Seabed impl next, and base.DeleteImpl runs only when
            // Delete reports success. The cast throws InvalidCastException when impl is not a
            // DataItemSeabedImpl.
            return impl.IsGood
                && ((DataItemSeabedImpl)impl).Delete()
                && base.DeleteImpl(impl);
        }

        /// <content annotationtype="3" dataclassification="0" />
        public override IImplDataItem GetImpl(DurableId DurableId)
        {
            // The type name comes from the durable id rather than a root part, so an id whose type
            // is not a concrete subtype throws at the lookup. Accessors are asked in list order,
            // and the first non-null impl wins. Null means none of them found the id.
            IList<IAbstractEntityImplAccessor<IImplDataItem>> accessorList = GetConcreteAccessorList(ObjectId.TypeNameOf(DurableId));
            for (int accIdx = 0; accIdx < accessorList.Count; accIdx++)
            {
                IAbstractEntityImplAccessor<IImplDataItem> acc = accessorList[accIdx];
                IImplDataItem instance = acc.GetImpl(DurableId);
                if (instance != null)
                {
                    return instance;
                }
            }
            return null;
        }

        /// <content annotationtype="3" dataclassification="0" />
        public override bool HasImpl(DurableId DurableId)
        {
            // Returns true as soon as one subtype accessor has the id. It returns false only after
            // every accessor in the list has answered no.
            IList<IAbstractEntityImplAccessor<IImplDataItem>> accessorList = GetConcreteAccessorList(ObjectId.TypeNameOf(DurableId));
            for (int accIdx = 0; accIdx < accessorList.Count; accIdx++)
            {
                IAbstractEntityImplAccessor<IImplDataItem> acc = accessorList[accIdx];
                if (acc.HasImpl(DurableId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <content annotationtype="3" dataclassification="0" />
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            // Accepts exactly the three concrete subtype names. A root part typed as DataItem
            // itself, or as any other type, yields false.
            if (ODM_GENERIC.TableDataItem == obj.Type.ToString())
            {
                return true;
            }
            if (ODM_GENERIC.BinaryDataItem == obj.Type.ToString())
            {
                return true;
            }
            if (ODM_GENERIC.ScalarDataItem == obj.Type.ToString())
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
