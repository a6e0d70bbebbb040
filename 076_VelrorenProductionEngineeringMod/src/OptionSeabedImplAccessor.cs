/*
 * Resolves abstract Option entities in the Seabed store by routing each request to the accessor
 * for the concrete subtype named by the root part's type or by the DurableId. A lazily built table
 * maps each of the five subtype names (OptionBool, OptionInt, OptionString, OptionDefault,
 * OptionFloat) to a one-entry list of accessors obtained from Host.Admin. GetImpl, HasImpl,
 * MakeNewImpl and CreateImpl each look up that list and return the first non-null or true answer.
 * The explicit interface members pass straight through to these methods, so both the IImplOption
 * and IImplModelItem views get the same dispatch. The nested QueryProcessor turns Option criteria
 * on Name and Collection into predicates on the OptionAttribute table, appending one parameter
 * value per parameterized predicate, and then hands the rest of the criteria to the ModelItem
 * processor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain {

    /// <summary>
    /// <b>OptionSeabedImplAccessor</b> is the implementation accessor for IImplOption mapped to the Seabed datastore.
    /// </summary>
    [Description("<b>OptionSeabedImplAccessor</b> is the implementation accessor for IImplOption mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class OptionSeabedImplAccessor : ImplAccessor<IImplOption>, IAbstractEntityImplAccessor<IImplOption>, IAbstractEntityImplAccessor<IImplModelItem> {

        #region Subtype Accessors
        /// <summary>
        /// Builds the table on first read. If two threads race, each may call MakeSubtypeAccessors,
        /// but CompareExchange stores only the first result, so both callers return that stored
        /// dictionary and the other one is dropped.
        /// </summary>
        private Dictionary<String, IList<IAbstractEntityImplAccessor<IImplOption>>> SubtypeAccessors {
            get {
                if (m_SubtypeAccessors == null)
                    System.Threading.Interlocked.CompareExchange(ref m_SubtypeAccessors, MakeSubtypeAccessors(), null);
                return m_SubtypeAccessors;
            }
        }
        /// <summary>
        /// Holds null until SubtypeAccessors first runs, and is never reset afterwards.
        /// </summary>
        private Dictionary<String, IList<IAbstractEntityImplAccessor<IImplOption>>> m_SubtypeAccessors;

        /// <summary>
        /// Each key is a root-part type name and each list holds one accessor for the matching
        /// concrete interface; note that OptionFloat resolves through IImplDoubleOption. Each cast
        /// throws InvalidCastException if the returned accessor is not an
        /// IAbstractEntityImplAccessor&lt;IImplOption&gt;. The keys must match IsCompatibleRootPart
        /// and ms_ConcreteSubtypeNames, or lookups for a name would fail.
        /// </summary>
        private Dictionary<String, IList<IAbstractEntityImplAccessor<IImplOption>>> MakeSubtypeAccessors() {
            Dictionary<String, IList<IAbstractEntityImplAccessor<IImplOption>>> subtypeAccessors;
            subtypeAccessors = new Dictionary<String, IList<IAbstractEntityImplAccessor<IImplOption>>>();
            subtypeAccessors.Add("OptionBool", new IAbstractEntityImplAccessor<IImplOption>[] {
                (IAbstractEntityImplAccessor<IImplOption>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplBoolOption))            });
            subtypeAccessors.Add("OptionInt", new IAbstractEntityImplAccessor<IImplOption>[] {
                (IAbstractEntityImplAccessor<IImplOption>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplIntegerOption))            });
            subtypeAccessors.Add("OptionString", new IAbstractEntityImplAccessor<IImplOption>[] {
                (IAbstractEntityImplAccessor<IImplOption>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplStringOption))            });
            subtypeAccessors.Add("OptionDefault", new IAbstractEntityImplAccessor<IImplOption>[] {
                (IAbstractEntityImplAccessor<IImplOption>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDefaultOption))            });
            subtypeAccessors.Add("OptionFloat", new IAbstractEntityImplAccessor<IImplOption>[] {
                (IAbstractEntityImplAccessor<IImplOption>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDoubleOption))            });
            return subtypeAccessors;
        }

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException for any name outside the five keys.
        /// Every dispatch method therefore throws on an unknown type instead of returning null or
        /// false.
        /// </summary>
        private IList<IAbstractEntityImplAccessor<IImplOption>> GetSubtypeAccessors(String s) {
            return SubtypeAccessors[s];
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        private OptionSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> association) : base(dataSource, host, association) {
        }
        #endregion

        #region Data Model Management
        /// <summary>
        /// Shared by all instances; the abstract Option entity name reported through DataModelType.
        /// </summary>
        private static readonly StringDataModelType ms_DataModelType = new StringDataModelType("Option");
        #endregion
        #region IAbstractEntityImplAccessor<IImplOption> Members
        protected override StringDataModelType DataModelType {
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Passes the call unchanged to the base implementation, with no extra checks for options.
        /// </summary>
        internal bool OnImplRemoving(IImplOption impl) {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory method for OptionSeabedImplAccessor.
        /// </summary>
        internal static OptionSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> association) {
            return new OptionSeabedImplAccessor(dataSource, host, association);
        }

        /// <summary>
        /// Routes the IImplModelItem view to the subtype-dispatching GetImpl below.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId DurableId) {
            return GetImpl(DurableId);
        }
        /// <summary>
        /// Routes the IImplOption view to the same dispatching GetImpl.
        /// </summary>
        IImplOption IAbstractEntityImplAccessor<IImplOption>.GetImpl(DurableId DurableId) {
            return GetImpl(DurableId);
        }

        /// <summary>
        /// Each listed property is stored directly on the root part, which is why partName is null,
        /// under an attribute with the same name. For example, "DefaultValue" yields partName null
        /// and attributeNames ["DefaultValue"]. Any other name falls through to the base mapping.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames) {
            if ("Name" == propertyName) {
                partName = null;
                attributeNames = new String[] {
                    "Name"
                };
                return true;
            }
            if ("DurableId" == propertyName) {
                partName = null;
                attributeNames = new String[] {
                    "DurableId"
                };
                return true;
            }
            if ("ODataId" == propertyName) {
                partName = null;
                attributeNames = new String[] {
                    "ODataId"
                };
                return true;
            }
            if ("Admin" == propertyName) {
                partName = null;
                attributeNames = new String[] {
                    "Admin"
                };
                return true;
            }
            if ("IndexInCollection" == propertyName) {
                partName = null;
                attributeNames = new String[] {
                    "IndexInCollection"
                };
                return true;
            }
            if ("DefaultValue" == propertyName) {
                partName = null;
                attributeNames = new String[] {
                    "DefaultValue"
                };
                return true;
            }
            if ("Description" == propertyName) {
                partName = null;
                attributeNames = new String[] {
                    "Description"
                };
                return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Looks up the Option entity and its OptionAttribute table reference but adds no
        /// conditions, joins or attributes. It returns an empty array for every partName, because
        /// Option has only a root part.
        /// </summary>
        protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes) {
            IEntityDefinition qEntity;
            ISimpleTableReference qTable;
            qEntity = metaModel.GetEntity("Option");
            qTable = getSimpleTableReference("OptionAttribute", qEntity);
            if (String.IsNullOrEmpty(partName)) {
                ; // root part
                ; // mapped to scalar attributes of a table
            }
            return new String[] {
            };
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId DurableId) {
            return HasImpl(DurableId);
        }
        bool IAbstractEntityImplAccessor<IImplOption>.HasImpl(DurableId DurableId) {
            return HasImpl(DurableId);
        }

        /// <summary>
        /// Picks the accessor list from the root part's type name, then tries each accessor that
        /// accepts the root part and returns the first non-null impl. For example, a root part of
        /// type "OptionInt" selects the list holding the IImplIntegerOption accessor. It returns
        /// null when no accessor produces an impl.
        /// </summary>
        protected override IImplOption MakeNewImpl(IDictionaryObjectEx rootPart) {
            IList<IAbstractEntityImplAccessor<IImplOption>> subtypeAccessors;
            IImplOption impl;
            subtypeAccessors = GetSubtypeAccessors(rootPart.Type.ToString());
            for (int i = 0; i < subtypeAccessors.Count; i++) {
                IAbstractEntityImplAccessor<IImplOption> subtypeAccessor;
                subtypeAccessor = subtypeAccessors[i];
                if (subtypeAccessor.IsCompatibleRootPart(rootPart)) {
                    impl = subtypeAccessor.MakeNewImpl(rootPart);
                    if (impl != null) {
                        return impl;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Explicit IImplOption form; uses the same dispatch as the protected overload.
        /// </summary>
        IImplOption IAbstractEntityImplAccessor<IImplOption>.MakeNewImpl(IDictionaryObjectEx xRootPart) {
            return MakeNewImpl(xRootPart);
        }

        /// <summary>
        /// An abstract Option cannot be built from raw name/value pairs, because no subtype can be
        /// chosen without a root part type.
        /// </summary>
        protected override IImplOption MakeNewImpl(Object[] initValuePairs) {
            throw new NotSupportedException("Concrete metatype expected");
        }
        /// <summary>
        /// Explicit IImplModelItem form; delegates to the dispatching MakeNewImpl.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx obj) {
            return MakeNewImpl(obj);
        }

        /// <summary>
        /// Follows the same pattern as MakeNewImpl: the type name selects the list, and the first
        /// compatible accessor whose CreateImpl returns non-null wins. It returns null otherwise.
        /// </summary>
        public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart) {
            IList<IAbstractEntityImplAccessor<IImplOption>> subtypeAccessors;
            IDomainObjectImpl impl;
            subtypeAccessors = GetSubtypeAccessors(rootPart.Type.ToString());
            for (int i = 0; i < subtypeAccessors.Count; i++) {
                IAbstractEntityImplAccessor<IImplOption> subtypeAccessor;
                subtypeAccessor = subtypeAccessors[i];
                if (subtypeAccessor.IsCompatibleRootPart(rootPart)) {
                    impl = subtypeAccessor.CreateImpl(rootPart);
                    if (impl != null) {
                        return impl;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The &amp;&amp; chain stops at the first false. A non-good impl is not deleted at all,
        /// and base.DeleteImpl runs only after OptionSeabedImpl.Delete succeeds. The cast throws
        /// InvalidCastException if impl is not an OptionSeabedImpl.
        /// </summary>
        public override Boolean DeleteImpl(IImplOption impl) {
            return (impl.IsGood && ((OptionSeabedImpl)impl).Delete() && base.DeleteImpl(impl));
        }

        /// <summary>
        /// Takes the subtype name from the DurableId via ObjectId.TypeNameOf instead of from a root
        /// part, and returns the first non-null impl from that list.
        /// </summary>
        public override IImplOption GetImpl(DurableId DurableId) {
            IList<IAbstractEntityImplAccessor<IImplOption>> subtypeAccessors;
            IImplOption impl;
            subtypeAccessors = GetSubtypeAccessors(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < subtypeAccessors.Count; i++) {
                IAbstractEntityImplAccessor<IImplOption> subtypeAccessor;
                subtypeAccessor = subtypeAccessors[i];
                impl = subtypeAccessor.GetImpl(DurableId);
                if (impl != null) {
                    return impl;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true as soon as one accessor in the selected list reports the id, and false
        /// after all of them decline.
        /// </summary>
        public override Boolean HasImpl(DurableId DurableId) {
            IList<IAbstractEntityImplAccessor<IImplOption>> subtypeAccessors;
            subtypeAccessors = GetSubtypeAccessors(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < subtypeAccessors.Count; i++) {
                IAbstractEntityImplAccessor<IImplOption> subtypeAccessor;
                subtypeAccessor = subtypeAccessors[i];
                if (subtypeAccessor.HasImpl(DurableId)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Accepts exactly the five concrete subtype names and rejects everything else, including
        /// an exact "Option" type.
        /// </summary>
        public override Boolean IsCompatibleRootPart(IDictionaryObjectEx obj) {
            if ("OptionBool" == obj.Type.ToString()) {
                return true;
            }
            if ("OptionDefault" == obj.Type.ToString()) {
                return true;
            }
            if ("OptionFloat" == obj.Type.ToString()) {
                return true;
            }
            if ("OptionInt" == obj.Type.ToString()) {
                return true;
            }
            if ("OptionString" == obj.Type.ToString()) {
                return true;
            }
            return false;
        }
        #endregion

        #region Nested QueryProcessor Class
        /// <summary>
        /// Extends the ModelItem query processor with the Option-specific Name and Collection
        /// criteria. It falls back to the base class for the remaining criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor {


            #region Constructor
            public QueryProcessor(IModel metaModel) : base(metaModel) {
            }
            #endregion

            #region Properties
            /// <summary>
            /// Names the entity the base processor treats as the query root.
            /// </summary>
            override protected String RootEntityTypeName {
                get { return "Option"; }
            }
            #endregion

            #region GetCollection
            /// <summary>
            /// Builds one condition on the IndexInCollection column of OptionAttribute. Each
            /// parameter operand is numbered parameterBindings.Count before the matching Add, so it
            /// refers to the value appended right after it. For example, with two bindings already
            /// present, the operand gets index 2 and the bound DurableId becomes element 2.
            /// Operators not handled here return null.
            /// </summary>
            protected IConditional GetCollection(OptionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition qEntity;
                ISimpleTableReference qTable;
                IModel model;
                qEntity = Model.GetEntity("Option");
                qTable = GetSimpleTableReference("OptionAttribute", qEntity);
                model = Model;
                // Null tests compare the column alone and bind no parameter.
                if (criteria.Collection.Operator == PredicateOperator.IS_NULL) {
                    IConditional myCond;
                    myCond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute("IndexInCollection"), qTable), PredicateOperator.IS_NULL);
                    return myCond;
                }
                if (criteria.Collection.Operator == PredicateOperator.IS_NOT_NULL) {
                    IConditional myCond;
                    myCond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute("IndexInCollection"), qTable), PredicateOperator.IS_NOT_NULL);
                    return myCond;
                }
                // Binds the integer DurableId read from the root part of the collection impl
                // passed as the singleton value.
                if (criteria.Collection.Operator == PredicateOperator.EQUAL_TO) {
                    IConditional myCond;
                    myCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute("IndexInCollection"), qTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<OptionCollectionSeabedImpl>(criteria.Collection.SingletonConstraintValue).GetRootPart(EntityCreateOption.Throw).GetInt("DurableId"))));
                    return myCond;
                }
                if (criteria.Collection.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    IConditional myCond;
                    myCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute("IndexInCollection"), qTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<OptionCollectionSeabedImpl>(criteria.Collection.SingletonConstraintValue).GetRootPart(EntityCreateOption.Throw).GetInt("DurableId"))));
                    return myCond;
                }
                // A set of collections is bound as one int array parameter in list order. Without
                // a set, the singleton collection's DurableId is bound instead.
                if (criteria.Collection.Operator == PredicateOperator.IN) {
                    IConditional myCond;
                    myCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute("IndexInCollection"), qTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int", 0));
                    if (criteria.Collection.SetConstraintValues != null) {
                        int[] sqlParamValue;
                        sqlParamValue = new int[criteria.Collection.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Collection.SetConstraintValues.Count; i++) {
                            sqlParamValue[i] = ToImpl<OptionCollectionSeabedImpl>(criteria.Collection.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Throw).GetInt("DurableId");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(sqlParamValue)));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<OptionCollectionSeabedImpl>(criteria.Collection.SingletonConstraintValue).GetRootPart(EntityCreateOption.Throw).GetInt("DurableId"))));
                    }
                    return myCond;
                }
                // Mirrors the IN case, with the same single array-or-singleton parameter, but uses
                // NOT_IN.
                if (criteria.Collection.Operator == PredicateOperator.NOT_IN) {
                    IConditional myCond;
                    myCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute("IndexInCollection"), qTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int", 0));
                    if (criteria.Collection.SetConstraintValues != null) {
                        int[] sqlParamValue;
                        sqlParamValue = new int[criteria.Collection.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Collection.SetConstraintValues.Count; i++) {
                            sqlParamValue[i] = ToImpl<OptionCollectionSeabedImpl>(criteria.Collection.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Throw).GetInt("DurableId");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(sqlParamValue)));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<OptionCollectionSeabedImpl>(criteria.Collection.SingletonConstraintValue).GetRootPart(EntityCreateOption.Throw).GetInt("DurableId"))));
                    }
                    return myCond;
                }
                // Reaching here means the operator has no mapping. MakeQueryFromCriteria treats
                // this as failure and returns false.
                return null;
            }
            #endregion

            #region GetConcreteSubtypeNames


            /// <summary>
            /// Returns the shared static array itself, so any change a caller makes to it is seen
            /// by every processor.
            /// </summary>
            protected override String[] GetConcreteSubtypeNames() {
                return ms_ConcreteSubtypeNames;
            }
            #endregion

            #region GetName
            /// <summary>
            /// IS_NULL and IS_NOT_NULL produce a unary predicate on Name with no parameter. BETWEEN
            /// and NOT_BETWEEN leave myCond null, so no Name condition results. All other operators
            /// compare Name against one bound parameter.
            /// </summary>
            protected IConditional GetName(OptionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional myCond;
                ISimpleTableReference qTable;
                PredicateOperator op;
                op = criteria.Name.Operator;
                myCond = null;
                qTable = GetSimpleTableReference("OptionAttribute", Model.GetEntity("Option"));
                if ((op == PredicateOperator.IS_NULL) || (op == PredicateOperator.IS_NOT_NULL)) {
                    myCond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qTable.QueryEntity.GetAttribute("Name"), qTable), criteria.Name.Operator);
                    return myCond;
                }
                if ((op != PredicateOperator.BETWEEN) && (op != PredicateOperator.NOT_BETWEEN)) {
                    // Case-insensitive matching wraps the column in UPPER and upper-cases each
                    // value with String.ToUpper. For example, "Pump" is bound as "PUMP" and
                    // compared with UPPER(Name).
                    if (criteria.Name.IsCaseInsensitive) {
                        myCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, new IAttributeOperand[] {
                            StarfishQueryFactory.CreateAttributeOperand(qTable.QueryEntity.GetAttribute("Name"), qTable)
                        }), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "string"));
                        if (criteria.Name.SetConstraintValues != null) {
                            String[] parameterValues;
                            parameterValues = new String[criteria.Name.SetConstraintValues.Count];
                            // The values are copied into a new array before upper-casing, so the
                            // caller's criteria collection keeps its original text.
                            criteria.Name.SetConstraintValues.CopyTo(parameterValues, 0);
                            for (int i = 0; i < parameterValues.Length; i++) {
                                parameterValues[i] = parameterValues[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(parameterValues)));
                        } else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
                        }
                    } else {
                        myCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qTable.QueryEntity.GetAttribute("Name"), qTable), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "string"));
                        if (criteria.Name.SetConstraintValues != null) {
                            // The set is passed on as is, and the cast throws InvalidCastException
                            // unless SetConstraintValues is a String[].
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.Name.SetConstraintValues)));
                        } else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
                        }
                    }
                    return myCond;
                }
                return myCond;
            }
            #endregion

            #region GetPrimaryKeyAttributes

            /// <summary>
            /// DurableId on OptionAttribute is the single key column used to identify Option rows
            /// in queries.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes() {
                IEntityDefinition qEntity;
                qEntity = Model.GetEntity("Option");
                return new IOperand[] {
                    StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute("DurableId"), GetSimpleTableReference("OptionAttribute", qEntity))
                };
            }
            #endregion

            #region MakeQueryFromCriteria
            /// <summary>
            /// The cast throws InvalidCastException for criteria of any other type. Name adds a
            /// condition only when its Operator is set, but its ordering is registered whenever
            /// Name is present.
            /// </summary>
            public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
                IStructuredQueryFactory myQueryFactory;
                OptionAccessor.QueryCriteria criteria;
                Boolean result;
                myQueryFactory = new StructuredQueryFactory();
                criteria = (OptionAccessor.QueryCriteria)xcriteria;
                result = true;
                if (criteria.Name != null) {
                    if (criteria.Name.Operator != null) {
                        AddIfNonNull(conditions, GetName(criteria, parameterBindings));
                    }
                    ISimpleTableReference tbl;
                    tbl = GetSimpleTableReference("OptionAttribute", Model.GetEntity("Option"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tbl.QueryEntity.GetAttribute("Name"), tbl), criteria.Name.Ordering, criteria.Name.OrderRank);
                }
                // A Collection operator that GetCollection cannot map makes the method return
                // false without running the base criteria. A Collection ordering other than None
                // throws only after its condition has been added.
                if (criteria.Collection != null) {
                    IConditional qcCond;
                    qcCond = GetCollection(criteria, parameterBindings);
                    if (qcCond != null) {
                        AddIfNonNull(conditions, qcCond);
                    } else {
                        return false;
                    }
                    if (criteria.Collection.Ordering != Ordering.None) {
                        throw (new NotImplementedException());
                    }
                }
                // The base processor handles the inherited ModelItem criteria, and its result
                // becomes this method's result.
                result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                return result;
            }
            #endregion

            #region Data Members
            /// <summary>
            /// Must list the same names as the subtype dictionary keys and IsCompatibleRootPart, so
            /// that queries cover the same concrete types that the accessor can build.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { "OptionBool", "OptionInt", "OptionString", "OptionDefault", "OptionFloat" };
            #endregion
        }
        #endregion
    }
}
