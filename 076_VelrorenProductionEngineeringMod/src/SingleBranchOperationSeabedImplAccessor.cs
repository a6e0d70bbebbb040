/*
 * Routes data access for single-branch operation records, which are stored in the ModelItem entity
 * of the Seabed data source, to one concrete accessor per operation subtype. Lookups, existence
 * checks and creation take the subtype name from a root part's Type or from a DurableId, use it as
 * a key into a lazily built table of per-subtype accessors, and return the first non-null answer
 * those accessors give. The nested QueryProcessor turns each supported search criterion into a
 * query conditional, appending bound values to a shared parameter list in a fixed order before
 * passing the remaining criteria to its base processor. Three lists in the class name the same
 * fourteen operation subtypes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SingleBranchOperationSeabedImplAccessor</b> is
    /// the implementation accessor for IImplSingleBranchOperation mapped to the Seabed data store.
    /// </summary>
    [Description("<b>SingleBranchOperationSeabedImplAccessor</b> is the implementation accessor for IImplSingleBranchOperation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class SingleBranchOperationSeabedImplAccessor: ImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Cache from operation type name to the accessors that serve that subtype. It stays null
        /// until AccessorsByType first reads it. After that it is never replaced, because the
        /// CompareExchange only writes while the field is still null.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>>> m_AccessorsByType;

        #region constructors and destructors

        /// <summary>
        /// Private, so instances come only from the static Create method. The three arguments go to
        /// the base accessor unchanged.
        /// </summary>
        private SingleBranchOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
        }

        #endregion

        /// <summary>
        /// Static, so every instance reports the same data model type. Every operation subtype
        /// handled here lives in the one ModelItem entity and is told apart by its Type value.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType(@"ModelItem");

        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Lazy initialisation without a lock. When the field is null, a complete map is built and
        /// stored only if the field is still null at that moment. If two threads race, both may run
        /// CreateAccessorsByType, but the losing thread's map is discarded and both return the
        /// single stored map. Anything CreateAccessorsByType does besides returning the map can
        /// therefore happen more than once.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>>> AccessorsByType
        {
            get
            {
                if (null == m_AccessorsByType)
                {
                    Interlocked.CompareExchange(ref m_AccessorsByType, CreateAccessorsByType(), null); 
                }
                return m_AccessorsByType; 
            }
        }

        /// <summary>
        /// Exposes the protected base OnImplRemoving to other types in the assembly and returns its
        /// result unchanged.
        /// </summary>
        internal bool CallOnImplRemoving(IImplSingleBranchOperation impl)
        {
            return base.OnImplRemoving(impl);
        }
        /// <summary>
        /// Only way to construct this accessor. It passes the data source, host and association
        /// service straight to the private constructor.
        /// </summary>
        internal static SingleBranchOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new SingleBranchOperationSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Builds the dispatch map: each of the fourteen subtype names is keyed to a one-element
        /// array holding the accessor that the host's admin returns for that subtype's impl
        /// interface over this accessor's DataSource. The cast throws InvalidCastException if a
        /// returned accessor does not implement the single-branch interface. Dictionary.Add throws
        /// on a repeated key, so listing a name twice fails on first use. Keys are matched exactly
        /// against Type strings and must stay in step with IsCompatibleRootPart and
        /// ms_ConcreteSubtypeNames.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>>> CreateAccessorsByType()
        {
            Dictionary<string, IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>>> a =
                new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>>>();
            a.Add(@"ESPDesignOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplESPDesignOperation)) });
            a.Add(@"WellCalibrationOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplWellCalibrationOperation)) });
            a.Add(@"NodalAnalysisOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplNodalAnalysisOperation)) });
            a.Add(@"PerforationAnalysisOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPerforationAnalysisOperation)) });
            a.Add(@"PressureTempProfileOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPressureTempProfileOperation)) });
            a.Add(@"SystemAnalysisOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSystemAnalysisOperation)) });
            a.Add(@"VFPTablesOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplVFPTablesOperation)) });
            a.Add(@"GLDiagnosticsOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGLDiagnosticsOperation)) });
            a.Add(@"GLDipOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGLDipOperation)) });
            a.Add(@"GLResponseOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGLResponseOperation)) });
            a.Add(@"GLDesignOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGLDesignOperation)) });
            a.Add(@"WellCurvesOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplWellCurvesOperation)) });
            a.Add(@"DataComparisonOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDataComparisonOperation)) });
            a.Add(@"DataMatchingOperation", new IAbstractEntityImplAccessor<IImplSingleBranchOperation>[] { (IAbstractEntityImplAccessor<IImplSingleBranchOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDataMatchingOperation)) });
            return a;
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for any name that is not in the map,
        /// such as ModelItem itself or a misspelled subtype. As a result, MakeNewImpl, CreateImpl,
        /// GetImpl and HasImpl throw for an unknown type instead of returning null or false.
        /// </summary>
        private IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>> GetAccessors(string typeName) 
        {
            return AccessorsByType[typeName];
        }
        /// <summary>
        /// The three explicit GetImpl implementations all forward to the one public GetImpl. A
        /// request typed as a model item, an operation or a single-branch operation therefore goes
        /// through the same subtype dispatch, and the single-branch result is returned as the wider
        /// interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }
        /// <summary>
        /// Maps each property listed here to the attribute of the same name, with a null part name,
        /// and returns true. For example, "Comment" gives partName null and attributeNames
        /// ["Comment"]. The == tests are ordinal and case-sensitive, so "name" instead of "Name" is
        /// not matched here. Each test returns as soon as it matches, so their order does not
        /// change the result.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (@"DefaultUnits" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"DefaultUnits" }; return true;
            }
            if (@"IsInUse" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"IsInUse" }; return true;
            }
            if (@"Name" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Name" }; return true;
            }
            if (@"EngineVersion" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"EngineVersion" }; return true;
            }
            if (@"CreationDate" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"CreationDate" }; return true;
            }
            if (@"trace" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"trace" }; return true;
            }
            if (@"MutationCount" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"MutationCount" }; return true;
            }
            if (@"Enabled" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Enabled" }; return true;
            }
            if (@"UID" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"UID" }; return true;
            }
            if (@"ΣπσдωΜνςΨ" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"ΣπσдωΜνςΨ" }; return true;
            }
            if (@"CalcVariable" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"CalcVariable" }; return true;
            }
            if (@"Prefix" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Prefix" }; return true;
            }
            if (@"INTERNAL" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"INTERNAL" }; return true;
            }
            if (@"Producer" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Producer" }; return true;
            }
            if (@"Server" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Server" }; return true;
            }
            if (@"Suffix" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Suffix" }; return true;
            }
            if (@"Type" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Type" }; return true;
            }
            if (@"FILE" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"FILE" }; return true;
            }
            if (@"Details" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Details" }; return true;
            }
            if (@"GroupName" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"GroupName" }; return true;
            }
            if (@"Description" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Description" }; return true;
            }
            if (@"Version" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Version" }; return true;
            }
            if (@"Comment" == propertyName)
            {
                partName = null; attributeNames = new string[] { @"Comment" }; return true;
            }

            // Every property not listed above, including differently cased spellings, is resolved
            // by the base accessor, which then sets both out values and the return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Gets the ModelItem entity and a table reference for it under alias ta through the
        /// supplied delegate. It then returns an empty array. Whatever partName is, this method
        /// itself adds nothing to the condition, join, binding or attribute lists it receives.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition a = metaModel .GetEntity(@"ModelItem"); ISimpleTableReference b = getSimpleTableReference.Invoke(@"ta", a);
            return new string[] { };
        }
        /// <summary>
        /// The explicit HasImpl implementations for all three interface views forward to the public
        /// HasImpl, so they share its dispatch and its exception for an unknown type name.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }
        /// <summary>
        /// Picks the accessors registered for the root part's Type. Each accessor that accepts the
        /// part is asked to make an impl, and the first non-null result is returned. The method
        /// returns null when no accessor accepts the part or when every one that does returns null.
        /// Each name currently maps to one accessor, so the loop runs at most once.
        /// </summary>
        protected override IImplSingleBranchOperation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part is read through IDictionaryObject to get its Type. The ToString of
            // that Type is the key, so it must match a map key exactly, for example
            // "GLDipOperation".
            IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>> accessors = GetAccessors(((IDictionaryObject)rootPart).Type.ToString());
            for (int i = 0; i < accessors.Count; ++i)
            {
                IAbstractEntityImplAccessor<IImplSingleBranchOperation> accessor = accessors[i];
                if (accessor.IsCompatibleRootPart(rootPart))
                {
                    IImplSingleBranchOperation implItem = accessor.MakeNewImpl(rootPart);
                    if (implItem != null)
                    {
                        return implItem;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The explicit MakeNewImpl implementations for the three interface views all forward to
        /// the protected override above, so creation through any view uses the same subtype
        /// dispatch.
        /// </summary>
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Creating from initial name/value pairs always throws NotSupportedException. New impls
        /// can only be produced from an existing root part.
        /// </summary>
        protected override IImplSingleBranchOperation MakeNewImpl(object[] initValuePairs)
        {
            throw new NotSupportedException(@"Creating an operation from initial values is not supported.");
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Same dispatch as MakeNewImpl, except that it calls each compatible accessor's CreateImpl
        /// and returns the first non-null IDomainObjectImpl. It returns null when no accessor
        /// accepts the part or all of them return null.
        /// </summary>
        public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
        {
            IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>> accessors = GetAccessors(((IDictionaryObject)rootPart).Type.ToString());
            for (int i = 0; i < accessors.Count; ++i)
            {
                IAbstractEntityImplAccessor<IImplSingleBranchOperation> accessor = accessors[i];
                if (accessor.IsCompatibleRootPart(rootPart))
                {
                    IDomainObjectImpl implItem = accessor.CreateImpl(rootPart);
                    if (implItem != null)
                    {
                        return implItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The &amp;&amp; operators short-circuit in order. If the impl is not IsGood, the method
        /// returns false and nothing is deleted. If the impl's own Delete returns false,
        /// base.DeleteImpl is skipped. The base removal therefore runs only after the impl has
        /// deleted itself. The cast throws InvalidCastException if the impl is not a
        /// SingleBranchOperationSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplSingleBranchOperation impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((SingleBranchOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Takes the subtype name from the DurableId through ObjectId.TypeNameOf instead of from a
        /// root part. Unlike MakeNewImpl, it performs no compatibility check: each registered
        /// accessor is asked in turn, and the first non-null impl is returned. If all of them
        /// return null, the result is null.
        /// </summary>
        public override IImplSingleBranchOperation GetImpl(DurableId DurableId)
        {
            IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>> accessors = GetAccessors(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < accessors.Count; ++i)
            {
                IAbstractEntityImplAccessor<IImplSingleBranchOperation> accessor = accessors[i];
                IImplSingleBranchOperation implItem = accessor.GetImpl(DurableId);
                if (implItem != null)
                {
                    return implItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true as soon as any accessor for the DurableId's type reports the impl, and
        /// false only after every accessor has said no. A type name that is not in the map throws
        /// KeyNotFoundException instead of returning false.
        /// </summary>
        public override bool HasImpl(DurableId DurableId)
        {
            IList<IAbstractEntityImplAccessor<IImplSingleBranchOperation>> accessors = GetAccessors(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < accessors.Count; ++i)
            {
                IAbstractEntityImplAccessor<IImplSingleBranchOperation> accessor = accessors[i];
                if (accessor.HasImpl(DurableId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts exactly the fourteen subtype names that are keys in the accessor map and rejects
        /// everything else, including the ModelItem name itself. Matching is exact and
        /// case-sensitive: "GLDipOperation" returns true, while "GLDIPOperation" returns false. The
        /// tests return on the first match, so their order has no effect on the result.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (@"ESPDesignOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }

            if (@"DataComparisonOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"DataMatchingOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"WellCalibrationOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"NodalAnalysisOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"PerforationAnalysisOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"PressureTempProfileOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"SystemAnalysisOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"VFPTablesOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"GLDiagnosticsOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"GLDipOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"GLResponseOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            if (@"GLDesignOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }
            
            if (@"WellCurvesOperation" == ((IDictionaryObject)obj).Type.ToString())
            {
                return true;
            }

            return false;
        }

        #region Nested types

        /// <summary>
        /// Builds search conditions over the ModelItem entity, which uses alias ta in every helper.
        /// Each Get helper handles one criterion. It creates a condition whose placeholder index is
        /// parameterBindings.Count at that moment and then appends exactly one bound value, so the
        /// placeholder and its value line up. Helpers that hit an IS_NULL or IS_NOT_NULL case add
        /// no binding.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor: OperationSeabedImplAccessor.QueryProcessor
        {

            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Root entity that the base processor queries. It matches the DataModelType used by
            /// the outer accessor.
            /// </summary>
            protected override string RootEntityTypeName { get { return @"ModelItem"; } }

            #region OperationSeabedImplAccessor.QueryProcessor Members


            /// <summary>
            /// Builds the BranchTerminator condition. The operation's ModelItem row is linked to a
            /// row of the "Simulator - Root" entity whose Forward value equals the operation's UID,
            /// whose ClassName is "Server" and whose Model is compared with the bound Id. Aliases
            /// tb and tc both refer to that second entity.
            /// </summary>
            protected IConditional GetBranchTerminator(SingleBranchOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // For IS_NULL and for IS_NOT_NULL, the result is the constant predicate 1 = 1.
                // That predicate is true for every row, so neither operator narrows the result,
                // and no binding is added.
                IEntityDefinition a = Model.GetEntity(@"ModelItem"); IEntityDefinition b = Model.GetEntity(@"Simulator - Root"); ISimpleTableReference c = GetSimpleTableReference(@"ta", a); ISimpleTableReference d = GetSimpleTableReference(@"tb", b); ISimpleTableReference e = GetSimpleTableReference(@"tc", b); if (criteria.BranchTerminator.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")));
                }
                if (criteria.BranchTerminator.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")));
                }
                if (criteria.BranchTerminator.Operator == PredicateOperator.EQUAL_TO)
                {
                    // EQUAL_TO builds tb.Model = ?n AND (tb.Forward = ta.UID AND tb.ClassName =
                    // 'Server'), where n is the current binding count. For example, with two
                    // bindings already in the list, the placeholder is index 2.
                    IConditional i = StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"Model"), d), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0)), LogicalOperator.AND, StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"Forward"),
                        d), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(a .GetAttribute(@"UID"), c)), LogicalOperator.AND, StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"ClassName"),
                        d), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)@"Server", QueryDataTypes.VARCHAR, @"dummyLocalVARCHARParameterTypes")))));
                    // Appends the terminator's Id as an INTEGER value at the index that the
                    // placeholder above reserved. In the example, that is index 2, making the list
                    // three long.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)criteria.BranchTerminator.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")));
                    return i;
                }
                if (criteria.BranchTerminator.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // NOT_EQUAL_TO uses alias tc and negates only the Model comparison. Forward
                    // must still equal the operation's UID, and ClassName must still be "Server".
                    IConditional j = StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"Model"), e), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0)), LogicalOperator.AND, StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"Forward"),
                        e), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(a .GetAttribute(@"UID"), c)), LogicalOperator.AND, StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"ClassName"),
                        e), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)@"Server", QueryDataTypes.VARCHAR, @"dummyLocalVARCHARParameterTypes")))));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)criteria.BranchTerminator.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")));
                    return j;
                }
                // Set operators are rejected with NotSupportedException. Any operator not handled
                // here falls through to null, which MakeQueryFromCriteria turns into a false
                // return.
                if (criteria.BranchTerminator.Operator == PredicateOperator.IN)
                {
                    throw new NotSupportedException();
                }
                if (criteria.BranchTerminator.Operator == PredicateOperator.NOT_IN)
                {
                    throw new NotSupportedException();
                }
                return null;
            }


            /// <summary>
            /// Builds the CalculationVariableType condition against the DefaultUnits column of ta.
            /// Values are converted to strings by SingleBranchOperationSeabedImpl.ConvertToString
            /// before they are bound.
            /// </summary>
            protected IConditional GetCalculationVariableType(SingleBranchOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // IS_NULL and IS_NOT_NULL pass the criterion's operator straight into a unary
                // predicate on DefaultUnits, with no binding.
                IConditional a = null; ISimpleTableReference b = GetSimpleTableReference(@"ta", Model.GetEntity(@"ModelItem")); if (criteria.CalculationVariableType.Operator == PredicateOperator.IS_NULL || criteria.CalculationVariableType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    a = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(b .QueryEntity.GetAttribute(@"DefaultUnits"), b), criteria.CalculationVariableType.Operator);
                    return a;
                }
                // Every other operator except BETWEEN and NOT_BETWEEN gets the same binary shape
                // with one NVARCHAR placeholder, using the criterion's own operator. For BETWEEN
                // and NOT_BETWEEN, the method returns the null it started with and adds no
                // binding.
                if (criteria.CalculationVariableType.Operator != PredicateOperator.BETWEEN && criteria.CalculationVariableType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    a = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b .QueryEntity.GetAttribute(@"DefaultUnits"), b), criteria.CalculationVariableType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"dummyLocalNVARCHARParameterTypes"));
                    if (criteria.CalculationVariableType.SetConstraintValues != null)
                    {

                        // A set of values is converted element by element, in order, into a string
                        // array. The cast requires the set to be a List of CalcVariableType at
                        // runtime; any other IList implementation throws InvalidCastException.
                        String[] stringArray = new string[criteria.CalculationVariableType.SetConstraintValues.Count];
                        var ie = (List<CalcVariableType>)criteria.CalculationVariableType.SetConstraintValues;
                        for(int count=0; count<  criteria.CalculationVariableType.SetConstraintValues.Count; ++count)
                        {


                            stringArray[count] = SingleBranchOperationSeabedImpl.ConvertToString(ie[count]);
                        }

                        // The whole array is bound as one value, so a set of any size uses a
                        // single placeholder index.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(stringArray)));
                    }
                    else
                    {
                        // Without a set, the single constraint value is converted and bound in its
                        // place.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SingleBranchOperationSeabedImpl.ConvertToString(criteria.CalculationVariableType.SingletonConstraintValue))));
                    }
                    return a;
                }
                return a;
            }

            /// <summary>
            /// Builds the CalcVariable condition on the G4 column of ta. The value compared is the
            /// integer UID read from the root part of the referenced calculation variable's Seabed
            /// impl.
            /// </summary>
            protected IConditional GetCalcVariable(SingleBranchOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition a = Model.GetEntity(@"ModelItem"); ISimpleTableReference b = GetSimpleTableReference(@"ta", a); if (criteria.CalcVariable.Operator == PredicateOperator.IS_NULL)
                {
                    // Null checks test the G4 column directly and add no binding.
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"G4"), b), PredicateOperator.IS_NULL);
                }
                if (criteria.CalcVariable.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"G4"), b), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.CalcVariable.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional f = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"G4"), b), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    // The constraint object is converted with ToImpl to its
                    // CalculationVariableSeabedImpl. Its root part is fetched with
                    // CreateDefaultPartForNew, and that part's UID is bound as the comparison
                    // value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<CalculationVariableSeabedImpl>((IDomainObject)criteria.CalcVariable.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    return f;
                }
                if (criteria.CalcVariable.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional g = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"G4"), b), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<CalculationVariableSeabedImpl>((IDomainObject)criteria.CalcVariable.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    return g;
                }
                if (criteria.CalcVariable.Operator == PredicateOperator.IN)
                {
                    // For IN, one placeholder stands for the whole list of values.
                    IConditional h = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"G4"), b), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    if (criteria.CalcVariable.SetConstraintValues != null)
                    {
                        // Each set member is converted to its root part UID, in order. For
                        // example, members whose UIDs are 4, 9 and 12 give one binding that holds
                        // the array [4, 9, 12].
                        Int32[] intArray = new Int32[criteria.CalcVariable.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CalcVariable.SetConstraintValues.Count; ++i)
                        {
                            intArray[i] = ((AbstractDOGObject)ToImpl<CalculationVariableSeabedImpl>((IDomainObject)((IList<CalculationVariable>)criteria.CalcVariable.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));
                        
                    }
                    else
                    {
                        // When no set is supplied, IN uses the single constraint value's UID
                        // instead, so exactly one binding is still appended.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<CalculationVariableSeabedImpl>((IDomainObject)criteria.CalcVariable.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    }
                    return h;
                }
                if (criteria.CalcVariable.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the IN path with the negated operator. It either binds an
                    // array of UIDs or the single value's UID.
                    IConditional k = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"G4"), b), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    if (criteria.CalcVariable.SetConstraintValues != null)
                    {
                        Int32[] intArray = new Int32[criteria.CalcVariable.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CalcVariable.SetConstraintValues.Count; ++i)
                        {
                            intArray[i] = ((AbstractDOGObject)ToImpl<CalculationVariableSeabedImpl>((IDomainObject)((IList<CalculationVariable>)criteria.CalcVariable.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));

                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<CalculationVariableSeabedImpl>((IDomainObject)criteria.CalcVariable.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    }
                    return k;
                }
                // Operators not handled above, such as BETWEEN, give null, which makes
                // MakeQueryFromCriteria return false.
                return null;
            }


            /// <summary>
            /// Returns the shared static array itself, so every caller and every processor instance
            /// sees the same array object.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }


            /// <summary>
            /// Same structure as GetCalcVariable, but against the Sign column. The values bound are
            /// root part UIDs of SpecialSensObjectSeabedImpl objects.
            /// </summary>
            protected IConditional GetGasliftSensitivity(SingleBranchOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition a = Model.GetEntity(@"ModelItem"); ISimpleTableReference b = GetSimpleTableReference(@"ta", a); if (criteria.GasliftSensitivity.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Sign"), b), PredicateOperator.IS_NULL);
                }
                if (criteria.GasliftSensitivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Sign"), b), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.GasliftSensitivity.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional f = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Sign"), b), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.GasliftSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    return f;
                }
                if (criteria.GasliftSensitivity.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional g = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Sign"), b), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.GasliftSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    return g;
                }
                if (criteria.GasliftSensitivity.Operator == PredicateOperator.IN)
                {
                    IConditional h = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Sign"), b), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    if (criteria.GasliftSensitivity.SetConstraintValues != null)
                    {
                        Int32[] intArray = new Int32[criteria.GasliftSensitivity.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.GasliftSensitivity.SetConstraintValues.Count; ++i)
                        {
                            // Set members must be SpecialSensObject items reachable through an
                            // IList of SpecialSensObject, otherwise the cast throws. The UIDs keep
                            // the set's order.
                            intArray[i] = ((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)((IList<SpecialSensObject>)criteria.GasliftSensitivity.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));

                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.GasliftSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    }
                    return h;
                }
                if (criteria.GasliftSensitivity.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional k = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Sign"), b), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    if (criteria.GasliftSensitivity.SetConstraintValues != null)
                    {
                        Int32[] intArray = new Int32[criteria.GasliftSensitivity.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.GasliftSensitivity.SetConstraintValues.Count; ++i)
                        {
                            intArray[i] = ((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)((IList<SpecialSensObject>)criteria.GasliftSensitivity.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));

                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.GasliftSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    }
                    return k;
                }
                // Operators other than the six handled above give null, and that null ends query
                // building with false.
                return null;
            }

            /// <summary>
            /// Same structure as GetGasliftSensitivity, but against the Bias column. IN and NOT_IN
            /// bind either one UID array or the single value's UID.
            /// </summary>
            protected IConditional GetInflowFluidSensitivity(SingleBranchOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition a = Model.GetEntity(@"ModelItem"); ISimpleTableReference b = GetSimpleTableReference(@"ta", a); if (criteria.InflowFluidSensitivity.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Bias"), b), PredicateOperator.IS_NULL);
                }
                if (criteria.InflowFluidSensitivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Bias"), b), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.InflowFluidSensitivity.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional f = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Bias"), b), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.InflowFluidSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    return f;
                }
                if (criteria.InflowFluidSensitivity.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional g = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Bias"), b), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.InflowFluidSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    return g;
                }
                if (criteria.InflowFluidSensitivity.Operator == PredicateOperator.IN)
                {
                    IConditional h = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Bias"), b), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    if (criteria.InflowFluidSensitivity.SetConstraintValues != null)
                    {
                        Int32[] intArray = new Int32[criteria.InflowFluidSensitivity.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.InflowFluidSensitivity.SetConstraintValues.Count; ++i)
                        {
                            // Each set member is converted to its Seabed impl, and its root part
                            // UID fills the array at the same position.
                            intArray[i] = ((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)((IList<SpecialSensObject>)criteria.InflowFluidSensitivity.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));

                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.InflowFluidSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    }
                    return h;
                }
                if (criteria.InflowFluidSensitivity.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional k = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"Bias"), b), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    if (criteria.InflowFluidSensitivity.SetConstraintValues != null)
                    {
                        Int32[] intArray = new Int32[criteria.InflowFluidSensitivity.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.InflowFluidSensitivity.SetConstraintValues.Count; ++i)
                        {
                            intArray[i] = ((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)((IList<SpecialSensObject>)criteria.InflowFluidSensitivity.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));

                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.InflowFluidSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    }
                    return k;
                }
                return null;
            }

            /// <summary>
            /// Same structure as the other sensitivity helpers, but against the UID_NA column. The
            /// values are still UIDs read from the root parts of SpecialSensObjectSeabedImpl
            /// objects.
            /// </summary>
            protected IConditional GetInflowSystemSensitivity(SingleBranchOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition a = Model.GetEntity(@"ModelItem"); ISimpleTableReference b = GetSimpleTableReference(@"ta", a); if (criteria.InflowSystemSensitivity.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"UID_NA"), b), PredicateOperator.IS_NULL);
                }
                if (criteria.InflowSystemSensitivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"UID_NA"), b), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.InflowSystemSensitivity.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional f = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"UID_NA"), b), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.InflowSystemSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    return f;
                }
                if (criteria.InflowSystemSensitivity.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional g = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"UID_NA"), b), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.InflowSystemSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    return g;
                }
                if (criteria.InflowSystemSensitivity.Operator == PredicateOperator.IN)
                {
                    IConditional h = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"UID_NA"), b), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    if (criteria.InflowSystemSensitivity.SetConstraintValues != null)
                    {
                        Int32[] intArray = new Int32[criteria.InflowSystemSensitivity.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.InflowSystemSensitivity.SetConstraintValues.Count; ++i)
                        {
                            // The UIDs are gathered in set order into one array, which is bound
                            // under a single placeholder index.
                            intArray[i] = ((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)((IList<SpecialSensObject>)criteria.InflowSystemSensitivity.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));

                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.InflowSystemSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    }
                    return h;
                }
                if (criteria.InflowSystemSensitivity.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional k = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"UID_NA"), b), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0));
                    if (criteria.InflowSystemSensitivity.SetConstraintValues != null)
                    {
                        Int32[] intArray = new Int32[criteria.InflowSystemSensitivity.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.InflowSystemSensitivity.SetConstraintValues.Count; ++i)
                        {
                            intArray[i] = ((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)((IList<SpecialSensObject>)criteria.InflowSystemSensitivity.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));

                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<SpecialSensObjectSeabedImpl>((IDomainObject)criteria.InflowSystemSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateDefaultPartForNew).GetInt(@"UID"))));
                    }
                    return k;
                }
                return null;
            }

            /// <summary>
            /// Builds the Producer condition. It mirrors GetBranchTerminator exactly, except that
            /// the joined "Simulator - Root" row must have ClassName "Producer" instead of
            /// "Server".
            /// </summary>
            protected IConditional GetProducer(SingleBranchOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition a = Model.GetEntity(@"ModelItem"); IEntityDefinition b = Model.GetEntity(@"Simulator - Root"); ISimpleTableReference c = GetSimpleTableReference(@"ta", a); ISimpleTableReference d = GetSimpleTableReference(@"tb", b); ISimpleTableReference e = GetSimpleTableReference(@"tc", b); if (criteria.Producer.Operator == PredicateOperator.IS_NULL)
                {
                    // IS_NULL and IS_NOT_NULL both yield the always-true 1 = 1 predicate and add
                    // no binding.
                    return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")));
                }
                if (criteria.Producer.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")));
                }
                if (criteria.Producer.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional i = StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"Model"), d), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0)), LogicalOperator.AND, StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"Forward"),
                        d), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(a .GetAttribute(@"UID"), c)), LogicalOperator.AND, StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"ClassName"),
                        d), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)@"Producer", QueryDataTypes.VARCHAR, @"dummyLocalVARCHARParameterTypes")))));
                    // Binds the producer's Id as an INTEGER at the index that the placeholder
                    // above reserved.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)criteria.Producer.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")));
                    return i;
                }
                if (criteria.Producer.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // NOT_EQUAL_TO uses alias tc and negates only the Model comparison. The
                    // Forward and ClassName tests keep their equality.
                    IConditional j = StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"Model"), e), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes", 0)), LogicalOperator.AND, StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"Forward"),
                        e), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateAttributeOperand(a .GetAttribute(@"UID"), c)), LogicalOperator.AND, StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.GetAttribute(@"ClassName"),
                        e), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)@"Producer", QueryDataTypes.VARCHAR, @"dummyLocalVARCHARParameterTypes")))));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)criteria.Producer.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, @"dummyLocalIntegerParameterTypes")));
                    return j;
                }
                // IN and NOT_IN throw NotSupportedException. Any other unhandled operator returns
                // null, which makes the caller return false.
                if (criteria.Producer.Operator == PredicateOperator.IN)
                {
                    throw new NotSupportedException();
                }
                if (criteria.Producer.Operator == PredicateOperator.NOT_IN)
                {
                    throw new NotSupportedException();
                }
                return null;
            }

            #endregion
            #region QueryProcessor Members

            /// <summary>
            /// The primary key is the single UID column of ModelItem, under the same alias ta that
            /// the condition helpers use.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition a = Model.GetEntity(@"ModelItem"); return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(a.GetAttribute(@"UID"), GetSimpleTableReference(@"ta", a)) };
            }
            
            /// <summary>
            /// Adds one condition per supplied criterion. It returns false as soon as a helper
            /// returns null, and otherwise returns the base processor's result for the criteria it
            /// handles. The fixed order of the checks below fixes the placeholder indices. For
            /// example, with CalculationVariableType EQUAL_TO and Producer EQUAL_TO both set, the
            /// first gets index 0 and the producer gets index 1.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                // The cast throws InvalidCastException for criteria of any other type.
                // CalculationVariableType is handled only when its Operator is set. Unlike the
                // criteria below, a null condition from it is skipped rather than ending the
                // method with false.
                SingleBranchOperationAccessor.QueryCriteria b = (SingleBranchOperationAccessor.QueryCriteria)xcriteria; bool c = true; if (b.CalculationVariableType != null)
                {
                    if (b.CalculationVariableType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCalculationVariableType(b, parameterBindings));
                    }
                    // The ordering check runs after the condition and binding have been added. A
                    // requested ordering therefore throws NotSupportedException while those
                    // entries are already in the caller's lists.
                    if (b.CalculationVariableType.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // For each remaining criterion, a null condition returns false immediately.
                // Conditions and bindings already added by earlier criteria stay in the lists, and
                // neither the later criteria nor the base processor run.
                if (b.Producer != null)
                {
                    IConditional d = GetProducer(b, parameterBindings); if (d != null)
                    {
                        AddIfNonNull(conditions, d);
                    }
                    else
                    {
                        return false;
                    }
                    if (b.Producer.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // BranchTerminator is handled after Producer. When both are equality tests, the
                // producer's placeholder and binding come first.
                if (b.BranchTerminator != null)
                {
                    IConditional e = GetBranchTerminator(b, parameterBindings); if (e != null)
                    {
                        AddIfNonNull(conditions, e);
                    }
                    else
                    {
                        return false;
                    }
                    if (b.BranchTerminator.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // CalcVariable follows the same pattern. A null condition stops the method with
                // false, and any ordering request throws after the condition has been added.
                if (b.CalcVariable != null)
                {
                    IConditional f = GetCalcVariable(b, parameterBindings); if (f != null)
                    {
                        AddIfNonNull(conditions, f);
                    }
                    else
                    {
                        return false;
                    }
                    if (b.CalcVariable.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // The three sensitivity criteria are processed in the order InflowFluid,
                // InflowSystem, Gaslift. That order is the order of their bindings in
                // parameterBindings.
                if (b.InflowFluidSensitivity != null)
                {
                    IConditional g = GetInflowFluidSensitivity(b, parameterBindings); if (g != null)
                    {
                        AddIfNonNull(conditions, g);
                    }
                    else
                    {
                        return false;
                    }
                    if (b.InflowFluidSensitivity.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                if (b.InflowSystemSensitivity != null)
                {
                    IConditional h = GetInflowSystemSensitivity(b, parameterBindings); if (h != null)
                    {
                        AddIfNonNull(conditions, h);
                    }
                    else
                    {
                        return false;
                    }
                    if (b.InflowSystemSensitivity.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                if (b.GasliftSensitivity != null)
                {
                    IConditional i = GetGasliftSensitivity(b, parameterBindings); if (i != null)
                    {
                        AddIfNonNull(conditions, i);
                    }
                    else
                    {
                        return false;
                    }
                    if (b.GasliftSensitivity.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // The base processor handles the criteria inherited from the operation level and
                // appends its own conditions and bindings after these. Its result replaces the
                // initial true and is returned as it stands.
                c = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings); return c;
            }



            #endregion
            /// <summary>
            /// Holds the same fourteen subtype names as the outer accessor map and
            /// IsCompatibleRootPart, in a different order. Adding or removing a subtype means
            /// changing all three lists together.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { @"ESPDesignOperation", @"GLDesignOperation", @"GLDiagnosticsOperation", @"GLDipOperation", @"GLResponseOperation", @"NodalAnalysisOperation", @"PerforationAnalysisOperation", @"PressureTempProfileOperation", @"SystemAnalysisOperation", @"VFPTablesOperation", @"WellCalibrationOperation", @"WellCurvesOperation", @"DataComparisonOperation", @"DataMatchingOperation" };

        }

        #endregion

    }
}
