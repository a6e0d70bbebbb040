/*
 * Routes storage operations for file-based fluids to the accessors of the two concrete kinds, MFL
 * and PVT. A lazily built dispatch table maps a concrete type name to a list of accessors from
 * Host.Admin. The type name comes from a root part's Type or from a DurableId. GetImpl, HasImpl,
 * MakeNewImpl and CreateImpl walk that list and take the first non-null or true answer. Explicit
 * interface members for the fluid, named-item and model-item levels forward to the same methods,
 * so one instance answers at every level. The nested QueryProcessor adds FluidFileName filtering
 * and ordering before handing the rest of the criteria to the fluid-level processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Infrastructure;
    using Infrastructure.Data;
    using Infrastructure.DictionaryCache;
    using Infrastructure.Hosting;
    using Infrastructure.Hosting.Bridge;
    using Infrastructure.Toolkit.Common;
    using Infrastructure.Toolkit.DataObjectManagement;
    using Infrastructure.Toolkit.Query;
    using Infrastructure.Toolkit.Query.Impl;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// <b>FileBasedFluidSeabedImplAccessor</b> is the implementation accessor for IImplFileBasedFluid mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>FileBasedFluidSeabedImplAccessor</b> is the implementation accessor for IImplFileBasedFluid mapped to the Seabed data store.")]
    public partial class FileBasedFluidSeabedImplAccessor : ImplAccessor<IImplFileBasedFluid>,
        IAbstractEntityImplAccessor<IImplFileBasedFluid>,
        IAbstractEntityImplAccessor<IImplFluid>,
        IAbstractEntityImplAccessor<IImplNamedItem>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {

        /// <summary>
        /// Calls the base removal hook directly. It skips the IsGood check and the impl's own
        /// Delete that DeleteImpl performs before reaching the base class.
        /// </summary>
        internal bool DeleteImplLocal(IImplFileBasedFluid impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// The constructor is private, so code in the assembly obtains instances only through this
        /// factory.
        /// </summary>
        internal static FileBasedFluidSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new FileBasedFluidSeabedImplAccessor(dataSource, host, associationService);
        }

        private FileBasedFluidSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
        }

        /// <summary>
        /// Gets the app schema type key used for this data store implementation of an accessor.
        /// </summary>
        override protected StringDataModelType DataModelType { get { return _modelType; } }

        /// <summary>
        /// Builds the table on first read. CompareExchange stores a new table only while the field
        /// is still null, so every caller gets the same stored instance afterwards.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFileBasedFluid>>> AccessorDispatchTable
        {
            get
            {
                if (_accessorDispatchTable == null)
                {
                    // Two threads can each run CreateDispatchTable and query Host.Admin. Only the
                    // first table to be exchanged in is kept, and the other is discarded.
                    System.Threading.Interlocked.CompareExchange(ref _accessorDispatchTable, CreateDispatchTable(), null);
                }
                return _accessorDispatchTable;
            }
        }
        /// <summary>
        /// Each entry holds a one-element array keyed by a concrete type name. If Host.Admin
        /// returns an accessor that does not implement the IImplFileBasedFluid interface, the cast
        /// throws InvalidCastException while the table is built.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFileBasedFluid>>> CreateDispatchTable()
        {
            var table = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFileBasedFluid>>>();

            table.Add(MFLFluidSeabedImpl.TypeName, new[] { (IAbstractEntityImplAccessor<IImplFileBasedFluid>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplMFLFluid)) });
            table.Add(PVTFluidSeabedImpl.TypeName, new[] { (IAbstractEntityImplAccessor<IImplFileBasedFluid>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPVTFluid)) });
            return table;
        }
        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException for any name other than the two
        /// registered type names. Callers therefore fail on a foreign type rather than getting null
        /// or false back.
        /// </summary>
        private IList<IAbstractEntityImplAccessor<IImplFileBasedFluid>> DispatchTable(string factoryName)
        {
            return AccessorDispatchTable[factoryName];
        }

        #region ImplAccessor<IImplFileBasedFluid> Overrides
        /// <summary>
        /// All four GetImpl interface variants return the same object from the public GetImpl,
        /// upcast to the requested interface level.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }
        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }
        IImplFileBasedFluid IAbstractEntityImplAccessor<IImplFileBasedFluid>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }
        /// <summary>
        /// Maps a domain property to the attribute that stores it. A null part name with true means
        /// the attribute lives on the root part. Most names map to themselves, and a few are
        /// renamed. Any unmatched name falls through to the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (propertyName == "Description")
            {
                partName = null;
                attributeNames = new[] { "Description" };
                return true;
            }
            if (propertyName == "ModifiedIndicator")
            {
                partName = null;
                attributeNames = new[] { "ModifiedIndicator" };
                return true;
            }
            if (propertyName == "Name")
            {
                partName = null;
                attributeNames = new[] { "Name" };
                return true;
            }
            if (propertyName == "InScope")
            {
                partName = null;
                attributeNames = new[] { "InScope" };
                return true;
            }
            if (propertyName == "Owner")
            {
                partName = null;
                attributeNames = new[] { "Owner" };
                return true;
            }
            if (propertyName == "CreatedDate")
            {
                partName = null;
                attributeNames = new[] { "CreatedDate" };
                return true;
            }
            if (propertyName == "CreatedBy")
            {
                partName = null;
                attributeNames = new[] { "CreatedBy" };
                return true;
            }
            if (propertyName == "LastModifiedDate")
            {
                partName = null;
                attributeNames = new[] { "LastModifiedDate" };
                return true;
            }
            if (propertyName == "LastModifiedBy")
            {
                partName = null;
                attributeNames = new[] { "LastModifiedBy" };
                return true;
            }
            if (propertyName == "FluidFileName")
            {
                partName = null;
                attributeNames = new[] { "FluidFileName" };
                return true;
            }
            if (propertyName == "CheckSum")
            {
                partName = null;
                attributeNames = new[] { "CheckSum" };
                return true;
            }
            if (propertyName == "HasBeenReconciled")
            {
                partName = null;
                attributeNames = new[] { "HasBeenReconciled" };
                return true;
            }
            if (propertyName == "NativeName")
            {
                partName = null;
                attributeNames = new[] { "NativeName" };
                return true;
            }
            if (propertyName == "NativeCheckSum")
            {
                partName = null;
                attributeNames = new[] { "NativeCheckSum" };
                return true;
            }
            // The primary-key property is matched against the first name in the accessor's
            // key-name array, not a literal, so it follows whatever that array holds.
            if (propertyName == FileBasedFluidAccessor.FileBasedFluidPKAttributeNames[0])
            {
                partName = null;
                attributeNames = new[] { FileBasedFluidAccessor.FileBasedFluidPKAttributeNames[0] };
                return true;
            }
            // These properties are stored under different attribute names. For example,
            // FileContent is read from FluidFileContent and SourceFilePath from
            // OriginalFluidFilePath.
            if (propertyName == "FileContent")
            {
                partName = null;
                attributeNames = new[] { "FluidFileContent" };
                return true;
            }
            if (propertyName == "NativeFileContent")
            {
                partName = null;
                attributeNames = new[] { "NativeFluidFileContent" };
                return true;
            }
            if (propertyName == "SourceFileName")
            {
                partName = null;
                attributeNames = new[] { "OriginalFluidFileName" };
                return true;
            }
            if (propertyName == "SourceFilePath")
            {
                partName = null;
                attributeNames = new[] { "OriginalFluidFilePath" };
                return true;
            }
            if (propertyName == "FileFormat")
            {
                partName = null;
                attributeNames = new[] { "FileFormat" };
                return true;
            }
            if (propertyName == "ImportedDate")
            {
                partName = null;
                attributeNames = new[] { "ImportedDate" };
                return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Resolves the FileBasedFluid entity and its table reference, then returns an empty array.
        /// Nothing is added to the parameter bindings, conditions, joins or other-attribute lists
        /// passed in.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            var FileBasedFluidEntity = metaModel.GetEntity("FileBasedFluid");
            var FileBasedFluidTable = getSimpleTableReference(FileBasedFluidAccessor.FileBasedFluidTabname, FileBasedFluidEntity);
            return new string[] { };
        }
        /// <summary>
        /// The four HasImpl interface variants all answer from the single public HasImpl.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplFileBasedFluid>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }
        bool IAbstractEntityImplAccessor<IImplFluid>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }
        /// <summary>
        /// The MakeNewImpl interface variants forward to the root-part overload, which picks the
        /// concrete accessor by type.
        /// </summary>
        IImplFileBasedFluid IAbstractEntityImplAccessor<IImplFileBasedFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Creation from initial value pairs always throws. A new fluid has to come from a root
        /// part, whose Type selects the MFL or PVT accessor.
        /// </summary>
        protected override IImplFileBasedFluid MakeNewImpl(object[] initValuePairs)
        {
            throw new System.NotSupportedException("Creating a file based fluid from initial value pairs is not supported.");
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Uses the root part's Type string to pick the accessor list. The first accessor that
        /// accepts the part and returns a non-null impl wins, and null is returned if none does.
        /// For example, a part whose Type equals PVTFluidSeabedImpl.TypeName reaches only the PVT
        /// accessor.
        /// </summary>
        protected override IImplFileBasedFluid MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var accessors = DispatchTable((((IDictionaryObject)rootPart).Type).ToString());
            for (int i = 0; i < accessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplFileBasedFluid> accessor = accessors[i];
                if (accessor.IsCompatibleRootPart(rootPart))
                {
                    var newImpl = accessor.MakeNewImpl(rootPart);
                    if (newImpl != null)
                    {
                        return newImpl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Follows the same dispatch as MakeNewImpl but calls each accessor's CreateImpl and
        /// returns the general domain-object impl.
        /// </summary>
        override public IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
        {
            var accessors = DispatchTable((((IDictionaryObject)rootPart).Type).ToString());
            for (int i = 0; i < accessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplFileBasedFluid> accessor = accessors[i];
                if (accessor.IsCompatibleRootPart(rootPart))
                {
                    var newImpl = accessor.CreateImpl(rootPart);
                    if (newImpl != null)
                    {
                        return newImpl;
                    }
                }
            }
            return null;
        }
        #endregion ImplAccessor<IImplFileBasedFluid> Overrides

        /// <summary>
        /// The &amp;&amp; chain short-circuits in order. An impl that is not good returns false
        /// with nothing deleted. The impl's own Delete runs next, and the base DeleteImpl runs only
        /// if that succeeds. The cast throws for impls that are not FileBasedFluidSeabedImpl.
        /// </summary>
        override public bool DeleteImpl(IImplFileBasedFluid impl)
        {
            return impl.IsGood && ((FileBasedFluidSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// ObjectId.TypeNameOf extracts the concrete type name from the id, so the lookup needs no
        /// stored data. The first accessor returning non-null supplies the result.
        /// </summary>
        override public IImplFileBasedFluid GetImpl(DurableId DurableId)
        {
            var accessors = DispatchTable(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < accessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplFileBasedFluid> accessor = accessors[i];
                var impl = accessor.GetImpl(DurableId);
                if (impl != null)
                {
                    return impl;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true as soon as any accessor in the list reports the id, and false only after
        /// every accessor has answered false.
        /// </summary>
        override public bool HasImpl(DurableId DurableId)
        {
            var accessors = DispatchTable(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < accessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplFileBasedFluid> accessor = accessors[i];
                if (accessor.HasImpl(DurableId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts exactly the two type names that key the dispatch table. A part that passes this
        /// check can therefore be dispatched by MakeNewImpl or CreateImpl without a missing-key
        /// exception.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (MFLFluidSeabedImpl.TypeName == (((IDictionaryObject)obj).Type).ToString())
            {
                return true;
            }
            if (PVTFluidSeabedImpl.TypeName == (((IDictionaryObject)obj).Type).ToString())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This field is per instance and stays null until the first read of AccessorDispatchTable.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFileBasedFluid>>> _accessorDispatchTable;

        /// <summary>
        /// A single static model-type key is shared by all instances and returned by DataModelType.
        /// </summary>
        private static StringDataModelType _modelType = new StringDataModelType("FileBasedFluid");

        /// <summary>
        /// Provides a specialization of the query processor for this data store.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            #region Constructor(s)
            /// <summary>
            /// Extends the fluid-level query processor. Only the FileBasedFluid-specific criteria
            /// are handled here, and everything else goes to the base.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }
            #endregion Constructor(s)

            #region Protected Property Overrideds
            /// <summary>
            /// Names the root entity whose table the base processor queries.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get
                {
                    return "FileBasedFluid";
                }
            }
            #endregion Protected Property Overrideds

            #region Protected Method Overrideds
            /// <summary>
            /// Returns the same static array on every call, so any change a caller makes to it
            /// would be seen by all processors.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the FluidFileName condition in one of three ways. IS_NULL and IS_NOT_NULL
            /// give a unary predicate with no parameter. BETWEEN and NOT_BETWEEN give null and bind
            /// nothing. Every other operator gives a binary predicate against one newly bound
            /// parameter.
            /// </summary>
            protected IConditional GetFluidFileName(FileBasedFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional ret = null;
                var FileBasedFluidTable = GetSimpleTableReference(FileBasedFluidAccessor.FileBasedFluidTabname,
                                                              base.Model.GetEntity("FileBasedFluid"));

                // Null tests need no value, so parameterBindings is left unchanged.
                if (criteria.FluidFileName.Operator == PredicateOperator.IS_NULL || criteria.FluidFileName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(FileBasedFluidTable.QueryEntity.GetAttribute("FluidFileName"), FileBasedFluidTable),
                                                               criteria.FluidFileName.Operator);
                }
                else if (criteria.FluidFileName.Operator != PredicateOperator.BETWEEN && criteria.FluidFileName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand takes parameterBindings.Count before the matching
                    // value is appended just below. Its index therefore points at the value added
                    // in the same branch.
                    if (criteria.FluidFileName.IsCaseInsensitive)
                    {
                        // UPPER is applied to the column, and the bound values are upper-cased
                        // below. For example, a criterion of "Oil.pvt" becomes "OIL.PVT" and
                        // matches a stored "oil.PVT".
                        ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, 
                                                                     StarfishQueryFactory.CreateAttributeOperand(FileBasedFluidTable.QueryEntity.GetAttribute("FluidFileName"), FileBasedFluidTable)),
                                                                     criteria.FluidFileName.Operator,
                                                                     StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, FileBasedFluidAccessor.FileBasedFluidPKAttributeNames[0]));
                        
                        // A set constraint is copied into a new array before upper-casing, so the
                        // caller's criteria values are left unchanged.
                        if (criteria.FluidFileName.SetConstraintValues != null)
                        {
                            var constraintSetToUpper = new string[criteria.FluidFileName.SetConstraintValues.Count];
                            criteria.FluidFileName.SetConstraintValues.CopyTo(constraintSetToUpper, 0);
                            for (int i = 0; i < constraintSetToUpper.Length; i++) {
                                constraintSetToUpper[i] = constraintSetToUpper[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintSetToUpper)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FluidFileName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(FileBasedFluidTable.QueryEntity.GetAttribute("FluidFileName"), FileBasedFluidTable),
                                                                     criteria.FluidFileName.Operator,
                                                                     StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, FileBasedFluidAccessor.FileBasedFluidPKAttributeNames[0]));
                        if (criteria.FluidFileName.SetConstraintValues != null)
                        {
                            // In the case-sensitive path the set is bound directly through a cast
                            // to string[], with no copy. A collection of any other type would
                            // throw InvalidCastException here.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.FluidFileName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FluidFileName.SingletonConstraintValue)));
                        }
                    }

                }
                return ret;
            }

            /// <summary>
            /// Returns a single operand for the FileBasedFluid key column. The key is the first
            /// entry of the accessor's key-name array, taken from the FileBasedFluid table
            /// reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var FileBasedFluidEntity = this.Model.GetEntity("FileBasedFluid");
                return new IOperand[] { 
              StarfishQueryFactory.CreateAttributeOperand(FileBasedFluidEntity.GetAttribute(FileBasedFluidAccessor.FileBasedFluidPKAttributeNames[0]), GetSimpleTableReference(FileBasedFluidAccessor.FileBasedFluidTabname, FileBasedFluidEntity))
                    };
            }

            /// <summary>
            /// The cast throws if the criteria are of any other type. A condition is added only
            /// when FluidFileName has an operator. Ordering is added whenever FluidFileName is
            /// present, even with no operator. The returned value is the base processor's result,
            /// which overwrites the initial true.
            /// </summary>
            override public bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var queryFactory = new StructuredQueryFactory();
                FileBasedFluidAccessor.QueryCriteria criteria = (FileBasedFluidAccessor.QueryCriteria)xcriteria;
                bool ret = true;
                if (criteria.FluidFileName != null)
                {
                    if (criteria.FluidFileName.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFluidFileName(criteria, parameterBindings));
                    }
                    var FileBasedFluidTable = GetSimpleTableReference(FileBasedFluidAccessor.FileBasedFluidTabname,
                                                                  base.Model.GetEntity("FileBasedFluid"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FileBasedFluidTable.QueryEntity.GetAttribute("FluidFileName"), FileBasedFluidTable),
                                         criteria.FluidFileName.Ordering,
                                         criteria.FluidFileName.OrderRank);
                }
                ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                return ret;
            }
            
            #endregion Protected Method Overrideds

            #region Private members

            /// <summary>
            /// Lists MFL before PVT, the same two type names the outer accessor accepts and
            /// dispatches on.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { MFLFluidSeabedImpl.TypeName, PVTFluidSeabedImpl.TypeName };

            #endregion Private Members
        }
    }
}
