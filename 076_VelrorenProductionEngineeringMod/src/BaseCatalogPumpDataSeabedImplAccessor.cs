/*
 * Routes creation, lookup and existence checks for the abstract pump catalog data type to the
 * accessor of one of five concrete subtypes, and translates query criteria for that type. The type
 * name of a root part or durable id picks an entry in a per-instance dictionary that is built on
 * first use. Each entry holds that subtype's accessor, which the host supplies for this accessor's
 * data source. Creation, lookup and existence checks return the first result from that subtype
 * that is not null. The nested query processor turns the criteria of five catalog fields into
 * conditions, ordered parameter bindings and orderings on the root table aliased "myTable", then
 * lets its base add the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("<b>BaseCatalogPumpDataSeabedImplAccessor</b> is the implementation accessor for IImplBaseCatalogPumpData mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class BaseCatalogPumpDataSeabedImplAccessor : ImplAccessor<IImplBaseCatalogPumpData>, IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Maps each of the five subtype names to a one-element list holding that subtype's
        /// accessor. It stays null until the SubtypeAccessors property first builds it, and that
        /// property never replaces it once set.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>>> m_SubtypeAccessors;

        /// <summary>
        /// Private, so instances are made through Create. All three arguments go straight to the
        /// base accessor, and the other members read them back through DataSource and Host.
        /// </summary>
        private BaseCatalogPumpDataSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
        }

        /// <summary>
        /// Names the data model type this accessor serves, the abstract BaseCatalogPumpData, using
        /// the shared static instance rather than a new one per call.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return s_DataModelType;
            }
        }

        /// <summary>
        /// The accessors of the concrete subtypes, keyed by data model type name; built on first use.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>>> SubtypeAccessors
        {
            get
            {
                if (m_SubtypeAccessors == null)
                {
                    // Several threads may see null at once and each build a dictionary, asking the
                    // host for every subtype accessor. CompareExchange stores only the first one,
                    // so every caller then reads the same instance and the extra ones are dropped.
                    // A plain assignment here would let a caller keep a dictionary that another
                    // thread then overwrites.
                    Interlocked.CompareExchange(ref m_SubtypeAccessors, CreateSubtypeAccessors(), null);
                }
                // Reads the field again instead of using a locally built dictionary, so a thread
                // that lost the race still returns the stored one.
                return m_SubtypeAccessors;
            }
        }

        /// <summary>
        /// Gives other types in the assembly a way to reach the protected OnImplRemoving hook,
        /// passing its result back unchanged.
        /// </summary>
        internal bool RaiseImplRemoving(IImplBaseCatalogPumpData impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory for the private constructor. Each call builds a new accessor, whose subtype
        /// dictionary is built separately on its own first use.
        /// </summary>
        internal static BaseCatalogPumpDataSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new BaseCatalogPumpDataSeabedImplAccessor(dataSource, host, associationService);
        }

        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>>> CreateSubtypeAccessors()
        {
            // Index i here must be the impl type for index i of s_SubtypeNames. The loop pairs
            // them by position and runs over s_SubtypeNames.Length, so reordering one array
            // without the other wires a name to the wrong subtype accessor. A shorter array here
            // throws IndexOutOfRangeException.
            Type[] implTypes = new Type[]
            {
                typeof(IImplCompressorCatalogData),
                typeof(IImplESPCatalogData),
                typeof(IImplGenericPumpCatalogData),
                typeof(IImplPCPCatalogData),
                typeof(IImplReciprocatingCompressorCatalogData)
            };
            Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>>> accessors = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>>>();
            for (int i = 0; i < s_SubtypeNames.Length; ++i)
            {
                // The host supplies the subtype's accessor for this accessor's own data source.
                // The cast requires that accessor to also serve the abstract pump catalog
                // interface.
                IAbstractEntityImplAccessor<IImplBaseCatalogPumpData> accessor = (IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>)Host.Admin.GetImplAccessor(DataSource, implTypes[i]);
                // Each list holds exactly one accessor. Add throws on a repeated key, so
                // s_SubtypeNames must stay free of duplicates.
                accessors.Add(s_SubtypeNames[i], new IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>[] { accessor });
            }
            return accessors;
        }

        private IList<IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>> GetSubtypeAccessors(string typeName)
        {
            // Uses the indexer rather than TryGetValue, so a type name outside the five subtypes
            // throws KeyNotFoundException instead of yielding an empty list. IsCompatibleRootPart
            // tests the same names ahead of time.
            return SubtypeAccessors[typeName];
        }

        /// <summary>
        /// Both interfaces' GetImpl methods reach the same public override, so a lookup through
        /// either one dispatches on the durable id's type name in the same way.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        IImplBaseCatalogPumpData IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            string attributeName;
            // The null check is needed because Dictionary.TryGetValue throws ArgumentNullException
            // for a null key. A listed property sets partName to null and yields its single
            // attribute; for example, "Property3" gives attributeNames ["Attribute3"] and returns
            // true. Unlisted names go to the base implementation.
            if (propertyName != null && s_AttributeNamesByProperty.TryGetValue(propertyName, out attributeName))
            {
                partName = null;
                attributeNames = new string[] { attributeName };
                return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplBaseCatalogPumpData>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // Resolves the BaseCatalogPumpData entity and obtains its table reference through the
            // caller's delegate, under the alias "myTable" that the query processor also uses.
            // This part adds no conditions, joins or bindings and returns an empty array.
            IEntityDefinition entity_myTable = metaModel.GetEntity("BaseCatalogPumpData");
            ISimpleTableReference tableReference_myTable = getSimpleTableReference("myTable", entity_myTable);
            return new string[0];
        }

        /// <summary>
        /// Both interfaces' HasImpl methods reach the same public override and its subtype
        /// dispatch.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        /// <summary>
        /// Picks the subtype by the root part's type name and returns the impl from the first
        /// accessor that is compatible and yields a non-null result. With one accessor per name,
        /// that is the subtype's own result, or null when it declines. An unknown type name throws
        /// KeyNotFoundException from the lookup instead of returning null.
        /// </summary>
        protected override IImplBaseCatalogPumpData MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            foreach (IAbstractEntityImplAccessor<IImplBaseCatalogPumpData> accessor in GetSubtypeAccessors(rootPart.Type.ToString()))
            {
                // Skipping an incompatible root part keeps a subtype accessor from building an
                // impl out of a part it does not accept.
                if (!accessor.IsCompatibleRootPart(rootPart))
                {
                    continue;
                }
                IImplBaseCatalogPumpData impl = accessor.MakeNewImpl(rootPart);
                if (impl != null)
                {
                    return impl;
                }
            }
            return null;
        }

        /// <summary>
        /// Both interfaces' MakeNewImpl forwarders call the same protected override, so callers
        /// through either interface get the subtype dispatch above.
        /// </summary>
        IImplBaseCatalogPumpData IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        protected override IImplBaseCatalogPumpData MakeNewImpl(object[] initValuePairs)
        {
            // Only concrete subtypes can be built from initial values, so this path always throws
            // NotSupportedException. Such creation has to go through a subtype's accessor.
            throw new NotSupportedException("BaseCatalogPumpData is abstract and cannot be created from initial values.");
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
        {
            // Uses the same subtype dispatch as MakeNewImpl, but asks each compatible accessor for
            // CreateImpl. It returns null when none yields an impl.
            foreach (IAbstractEntityImplAccessor<IImplBaseCatalogPumpData> accessor in GetSubtypeAccessors(rootPart.Type.ToString()))
            {
                if (!accessor.IsCompatibleRootPart(rootPart))
                {
                    continue;
                }
                IDomainObjectImpl impl = accessor.CreateImpl(rootPart);
                if (impl != null)
                {
                    return impl;
                }
            }
            return null;
        }

        public override bool DeleteImpl(IImplBaseCatalogPumpData impl)
        {
            // The && chain runs left to right and stops at the first false. An impl that is not
            // good is neither deleted nor passed on. When the impl's own Delete returns false, the
            // base DeleteImpl is skipped and false is returned. The cast requires impl to be a
            // BaseCatalogPumpDataSeabedImpl and throws InvalidCastException otherwise.
            return ((IDomainObjectImpl)impl).IsGood && ((BaseCatalogPumpDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        public override IImplBaseCatalogPumpData GetImpl(DurableId DurableId)
        {
            // The subtype comes from the type name that ObjectId.TypeNameOf reads out of the
            // durable id, so an id of an unlisted type throws KeyNotFoundException. If the subtype
            // accessor finds nothing, the result is null.
            foreach (IAbstractEntityImplAccessor<IImplBaseCatalogPumpData> accessor in GetSubtypeAccessors(ObjectId.TypeNameOf(DurableId)))
            {
                IImplBaseCatalogPumpData impl = accessor.GetImpl(DurableId);
                if (impl != null)
                {
                    return impl;
                }
            }
            return null;
        }

        public override bool HasImpl(DurableId DurableId)
        {
            // Mirrors GetImpl. It returns true as soon as the subtype accessor for the id's type
            // name reports the object, and false otherwise.
            foreach (IAbstractEntityImplAccessor<IImplBaseCatalogPumpData> accessor in GetSubtypeAccessors(ObjectId.TypeNameOf(DurableId)))
            {
                if (accessor.HasImpl(DurableId))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            // Performs an ordinal, case-sensitive membership test against the five subtype names.
            // A part typed "ESPCatalogData" finds index 1 and gives true. A part typed as the
            // abstract "BaseCatalogPumpData" itself finds -1 and gives false.
            return Array.IndexOf(s_SubtypeNames, obj.Type.ToString()) >= 0;
        }

        /// <summary>
        /// Shared by every instance through DataModelType. It names the abstract type, not any of
        /// the subtypes.
        /// </summary>
        private static StringDataModelType s_DataModelType = new StringDataModelType("BaseCatalogPumpData");

        /// <summary>
        /// These are the only type names this accessor dispatches on. Their order must match
        /// implTypes in CreateSubtypeAccessors, and the query processor clones this array for
        /// GetConcreteSubtypeNames.
        /// </summary>
        private static readonly string[] s_SubtypeNames = new string[]
        {
            "CompressorCatalogData",
            "ESPCatalogData",
            "GenericPumpCatalogData",
            "PCPCatalogData",
            "ReciprocatingCompressorCatalogData"
        };

        /// <summary>
        /// Keys are property names and values are stored attribute names. Most map to themselves,
        /// while Property1 to Property4 map to Attribute1 to Attribute4. Lookups are ordinal and
        /// case-sensitive, so "manufacturer" misses and falls through to the base.
        /// </summary>
        private static readonly Dictionary<string, string> s_AttributeNamesByProperty = new Dictionary<string, string>
        {
            { "Manufacturer", "Manufacturer" },
            { "Model", "Model" },
            { "BaseSpeed", "BaseSpeed" },
            { "OperatingSpeed", "OperatingSpeed" },
            { "ShowPower", "ShowPower" },
            { "Key", "Key" },
            { "Property1", "Attribute1" },
            { "Property2", "Attribute2" },
            { "Property3", "Attribute3" },
            { "Property4", "Attribute4" }
        };

        #region QueryProcessor
        /// <summary>
        /// Builds this type's query conditions on top of the model item query processor. Each field
        /// helper reads one criterion, references the root entity as "myTable", and pairs every
        /// parameter operand with the value it appends to parameterBindings.
        /// </summary>
        [ExcludeFromCodeCoverage]
        /// <summary>
        /// The inner class that implements the query translation
        /// </summary>
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Construction
            /// <summary>
            /// Creates the query processor for the given meta model.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }
            #endregion

            #region Query construction helper methods
            /// <summary>
            /// Handle traversal for "BaseCatalogPumpData"
            /// </summary>
            protected override string RootEntityTypeName
            {
                get
                {
                    // The traversal root is the abstract type's entity, whose table every helper
                    // below references under the alias "myTable".
                    return "BaseCatalogPumpData";
                }
            }

            /// <summary>
            /// Build the query part for traversal path "BaseSpeed"
            /// </summary>
            protected IConditional GetBaseSpeed(BaseCatalogPumpDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference_myTable = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                // IS_NULL and IS_NOT_NULL need no value, so they produce a unary predicate on the
                // column and add no parameter binding.
                if ((criteria.BaseSpeed.Operator == PredicateOperator.IS_NULL) || (criteria.BaseSpeed.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("BaseSpeed"), tableReference_myTable), criteria.BaseSpeed.Operator);
                    return result;
                }
                // BETWEEN and NOT_BETWEEN are not built here. For them the method returns null,
                // and AddIfNonNull in MakeQueryFromCriteria then leaves nothing in the conditions.
                if ((criteria.BaseSpeed.Operator != PredicateOperator.BETWEEN) && (criteria.BaseSpeed.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter operand takes parameterBindings.Count as its index before the
                    // value is added, which keeps operand and value aligned. With two bindings
                    // already present, the operand gets index 2 and the value added just below
                    // lands at position 2.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("BaseSpeed"), tableReference_myTable), criteria.BaseSpeed.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "123BaseSpeedBindParameter"));
                    if (criteria.BaseSpeed.SetConstraintValues != null)
                    {
                        // A set constraint is bound as one array value. The cast requires the
                        // criterion to hold a double[] and throws InvalidCastException otherwise.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BaseSpeed.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BaseSpeed.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Returns names of concrete subtypes in the data store for the queried type.
            /// Names will be in the form returned by TypeInfo.Name.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared cloned array itself, so every caller sees the same instance,
                // kept separate from s_SubtypeNames.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Build the query part for traversal path "Manufacturer"
            /// </summary>
            protected IConditional GetManufacturer(BaseCatalogPumpDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference_myTable = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                if ((criteria.Manufacturer.Operator == PredicateOperator.IS_NULL) || (criteria.Manufacturer.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("Manufacturer"), tableReference_myTable), criteria.Manufacturer.Operator);
                    return result;
                }
                if ((criteria.Manufacturer.Operator != PredicateOperator.BETWEEN) && (criteria.Manufacturer.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Case-insensitive matching wraps the column in UPPER and uppercases the bound
                    // values with the current culture. For example, a criterion value "acme" is
                    // bound as "ACME" and matches a stored "Acme".
                    if (criteria.Manufacturer.IsCaseInsensitive)
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("Manufacturer"), tableReference_myTable)), criteria.Manufacturer.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "123ManufacturerBindParameter"));
                        if (criteria.Manufacturer.SetConstraintValues != null)
                        {
                            // Copies the values into a new array before uppercasing, so the
                            // criterion's own collection is left unchanged. Every element must be
                            // non-null, or ToUpper throws NullReferenceException.
                            string[] upperCased = new string[criteria.Manufacturer.SetConstraintValues.Count];
                            criteria.Manufacturer.SetConstraintValues.CopyTo(upperCased, 0);
                            for (int i_upperCased = 0; i_upperCased < upperCased.Length; ++i_upperCased)
                            {
                                upperCased[i_upperCased] = upperCased[i_upperCased].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCased)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Manufacturer.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive matching compares the raw column with the values exactly
                        // as given.
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("Manufacturer"), tableReference_myTable), criteria.Manufacturer.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "123ManufacturerBindParameter"));
                        if (criteria.Manufacturer.SetConstraintValues != null)
                        {
                            // The cast requires the set to be a string[].
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Manufacturer.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Manufacturer.SingletonConstraintValue)));
                        }
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Build the query part for traversal path "Model"
            /// </summary>
            protected IConditional GetModel(BaseCatalogPumpDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as GetManufacturer, applied to the Model column with its own bind
                // parameter name.
                IConditional result = null;
                ISimpleTableReference tableReference_myTable = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                if ((criteria.Model.Operator == PredicateOperator.IS_NULL) || (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("Model"), tableReference_myTable), criteria.Model.Operator);
                    return result;
                }
                if ((criteria.Model.Operator != PredicateOperator.BETWEEN) && (criteria.Model.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    if (criteria.Model.IsCaseInsensitive)
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("Model"), tableReference_myTable)), criteria.Model.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "123ModelBindParameter"));
                        if (criteria.Model.SetConstraintValues != null)
                        {
                            string[] upperCased = new string[criteria.Model.SetConstraintValues.Count];
                            criteria.Model.SetConstraintValues.CopyTo(upperCased, 0);
                            for (int i_upperCased = 0; i_upperCased < upperCased.Length; ++i_upperCased)
                            {
                                upperCased[i_upperCased] = upperCased[i_upperCased].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCased)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Model.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("Model"), tableReference_myTable), criteria.Model.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "123ModelBindParameter"));
                        if (criteria.Model.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Model.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Model.SingletonConstraintValue)));
                        }
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Build the query part for traversal path "OperatingSpeed"
            /// </summary>
            protected IConditional GetOperatingSpeed(BaseCatalogPumpDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as GetBaseSpeed, applied to the OperatingSpeed column bound as
                // DOUBLE.
                IConditional result = null;
                ISimpleTableReference tableReference_myTable = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                if ((criteria.OperatingSpeed.Operator == PredicateOperator.IS_NULL) || (criteria.OperatingSpeed.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("OperatingSpeed"), tableReference_myTable), criteria.OperatingSpeed.Operator);
                    return result;
                }
                if ((criteria.OperatingSpeed.Operator != PredicateOperator.BETWEEN) && (criteria.OperatingSpeed.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("OperatingSpeed"), tableReference_myTable), criteria.OperatingSpeed.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "123OperatingSpeedBindParameter"));
                    if (criteria.OperatingSpeed.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OperatingSpeed.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingSpeed.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Build the query part for traversal path "ShowPower"
            /// </summary>
            protected IConditional GetShowPower(BaseCatalogPumpDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference_myTable = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                if ((criteria.ShowPower.Operator == PredicateOperator.IS_NULL) || (criteria.ShowPower.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("ShowPower"), tableReference_myTable), criteria.ShowPower.Operator);
                    return result;
                }
                if ((criteria.ShowPower.Operator != PredicateOperator.BETWEEN) && (criteria.ShowPower.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // ShowPower criteria hold bools, but the parameter is typed INTEGER, so each
                    // value passes through BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal
                    // before binding.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_myTable.QueryEntity.GetAttribute("ShowPower"), tableReference_myTable), criteria.ShowPower.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "123ShowPowerBindParameter"));
                    if (criteria.ShowPower.SetConstraintValues != null)
                    {
                        int[] arrShowPower = new int[criteria.ShowPower.SetConstraintValues.Count];
                        // The set must be a List<bool> for this cast. The converted integers go
                        // into a new array of the same length and order.
                        List<bool> xxShowPower = (List<bool>)criteria.ShowPower.SetConstraintValues;
                        for (int i_vShowPower = 0; i_vShowPower < criteria.ShowPower.SetConstraintValues.Count; ++i_vShowPower)
                        {
                            arrShowPower[i_vShowPower] = BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal(xxShowPower[i_vShowPower]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arrShowPower)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal(criteria.ShowPower.SingletonConstraintValue))));
                    }
                    return result;
                }
                return result;
            }
            #endregion

            #region Identifier-based query factory methods
            /// <summary>
            /// Creates the key attributes for the queried type.
            /// Fully qualified with the root entity table name for SELECT.  No alias for the attribute names.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is the single Key attribute, qualified with the "myTable" reference so
                // it matches the alias the condition helpers use.
                IEntityDefinition entity_QueryEntity = Model.GetEntity("BaseCatalogPumpData");
                return new IOperand[1] { StarfishQueryFactory.CreateAttributeOperand(entity_QueryEntity.GetAttribute("Key"), GetSimpleTableReference("myTable", entity_QueryEntity)) };
            }
            #endregion

            #region Query factory methods
            /// <summary>
            /// Adds the conditions and orderings of the pump catalog criteria, then those of the base type.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory structuredQueryFactory = new StructuredQueryFactory();
#pragma warning disable 168
                // The cast throws InvalidCastException unless the criteria are a
                // BaseCatalogPumpDataAccessor.QueryCriteria.
                BaseCatalogPumpDataAccessor.QueryCriteria criteria = (BaseCatalogPumpDataAccessor.QueryCriteria)xcriteria;
#pragma warning restore 168
                bool myResult = true;
                // A criterion may carry only an ordering. Its condition is built only when an
                // operator is set, but AddOrderingIfNotNone is called whenever the criterion is
                // present.
                if (criteria.Manufacturer != null)
                {
                    if (criteria.Manufacturer.Operator != null)
                    {
                        // The blocks run in a fixed order: Manufacturer, Model, BaseSpeed,
                        // OperatingSpeed, ShowPower. Each appends its binding, so parameter
                        // indexes follow this order, and moving a block changes which index each
                        // value receives.
                        AddIfNonNull(conditions, GetManufacturer(criteria, parameterBindings));
                    }
                    ISimpleTableReference stref = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(stref.QueryEntity.GetAttribute("Manufacturer"), stref), criteria.Manufacturer.Ordering, criteria.Manufacturer.OrderRank);
                }
                if (criteria.Model != null)
                {
                    if (criteria.Model.Operator != null)
                    {
                        AddIfNonNull(conditions, GetModel(criteria, parameterBindings));
                    }
                    ISimpleTableReference stref = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(stref.QueryEntity.GetAttribute("Model"), stref), criteria.Model.Ordering, criteria.Model.OrderRank);
                }
                if (criteria.BaseSpeed != null)
                {
                    if (criteria.BaseSpeed.Operator != null)
                    {
                        AddIfNonNull(conditions, GetBaseSpeed(criteria, parameterBindings));
                    }
                    ISimpleTableReference stref = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(stref.QueryEntity.GetAttribute("BaseSpeed"), stref), criteria.BaseSpeed.Ordering, criteria.BaseSpeed.OrderRank);
                }
                if (criteria.OperatingSpeed != null)
                {
                    if (criteria.OperatingSpeed.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOperatingSpeed(criteria, parameterBindings));
                    }
                    ISimpleTableReference stref = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(stref.QueryEntity.GetAttribute("OperatingSpeed"), stref), criteria.OperatingSpeed.Ordering, criteria.OperatingSpeed.OrderRank);
                }
                if (criteria.ShowPower != null)
                {
                    if (criteria.ShowPower.Operator != null)
                    {
                        AddIfNonNull(conditions, GetShowPower(criteria, parameterBindings));
                    }
                    ISimpleTableReference stref = GetSimpleTableReference("myTable", Model.GetEntity("BaseCatalogPumpData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(stref.QueryEntity.GetAttribute("ShowPower"), stref), criteria.ShowPower.Ordering, criteria.ShowPower.OrderRank);
                }
                // The base processor adds the inherited criteria after this type's, so their
                // bindings get later indexes. Its result becomes this method's result.
                myResult = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                return myResult;
            }
            #endregion

            /// <summary>
            /// A copy of the outer class's names, so a caller that changes the array returned by
            /// GetConcreteSubtypeNames cannot alter the names that IsCompatibleRootPart and
            /// CreateSubtypeAccessors read.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = (string[])s_SubtypeNames.Clone();
        }
        #endregion
    }
}
