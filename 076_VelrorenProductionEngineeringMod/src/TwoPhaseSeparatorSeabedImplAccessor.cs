/*
 * Maps two-phase separator domain objects onto dictionary data objects and builds structured
 * queries over the separator entity table. The accessor creates impl objects either from a root
 * data part or from init-value pairs. The root-part path also registers the impl in the impl cache
 * and obtains its facade, and the equipment, named-item and model-item accessor interfaces reach
 * these objects by casting. Property names are translated into attribute names so the base class
 * can read and filter them. The nested QueryProcessor turns criteria into conditionals, parameter
 * bindings and orderings before the equipment query processor adds the inherited fields. Every
 * removal raised by the base class passes through a handler that lets the facade accessor cancel
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    ///<remarks>Generated, do not modify!</remarks>
    [Description("<b>TwoPhaseSeparatorSeabedImplAccessor</b> is the implementation accessor for IImplTwoPhaseSeparator mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class TwoPhaseSeparatorSeabedImplAccessor : ImplAccessor<IImplTwoPhaseSeparator>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region --- static members ---
        /// <summary>
        /// Static, so every accessor instance reports the same data model type through the
        /// DataModelType override.
        /// </summary>
        private static StringDataModelType s_DataModelType = new StringDataModelType("2026.2.zzz.0.TwoPhaseSeparator");
        #endregion


        #region --- constructors ---
        /// <summary>
        /// Private, so code outside the class gets instances only through Create. The handler is
        /// subscribed here, before any impl can be removed, so every removal raised by the base
        /// class reaches the facade check.
        /// </summary>
        private TwoPhaseSeparatorSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Nothing shown removes this subscription, so the handler stays attached for as long
            // as the accessor exists.
            ImplRemoving += TwoPhaseSeparatorSeabedImplAccessor_ImplRemoving;
        }
        #endregion


        #region --- implementation ---
        /// <summary>
        /// Returns the shared static value rather than a per-instance one, so all separator
        /// accessors compare equal on data model type.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return s_DataModelType;
            }
        }
        /// <summary>
        /// Lets other types in the assembly run the base OnImplRemoving for a separator impl and
        /// get back its bool result. It calls base directly, so any override in this class is
        /// bypassed.
        /// </summary>
        internal bool CallOnImplEventSafeRemoving(IImplTwoPhaseSeparator impl)
        {
            return base.OnImplRemoving(impl);
        }
        #endregion


        #region --- static implementation ---
        ///<summary>
        /// Creates a new <see cref="TwoPhaseSeparatorSeabedImplAccessor"/> instance.
        /// </summary>
        internal static TwoPhaseSeparatorSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // The only construction path outside the class, because the constructor is private.
            // The three arguments are passed unchanged to the base accessor.
            return new TwoPhaseSeparatorSeabedImplAccessor(dataSource, host, associationService);
        }
        #endregion


        #region Interface IAbstractEntityImplAccessor<>
        /// <summary>
        /// Each explicit GetImpl forwards to the single typed GetImpl and casts the result. A null
        /// result stays null through the reference cast, and a non-null impl must implement the
        /// requested interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return (IImplModelItem)this.GetImpl(id);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return (IImplNamedItem)this.GetImpl(id);
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
        {
            return (IImplEquipment)this.GetImpl(id);
        }
        /// <summary>
        /// Resolves a property name to a part name and a list of attribute names, returning true
        /// when the property is known. Names are compared with string equality, so the match is
        /// exact and case-sensitive. Separator properties are checked first, then equipment,
        /// named-item and model-item ones; anything else goes to the base class. For example,
        /// PROP_Mass yields a null part name, a one-element array holding
        /// EquipmentSeabedImpl.ATT_MASS, and true.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName,
            out IList<string> attributeNames)
        {
            // The efficiency and pressure attribute names come from the NamedItemSeabedImpl
            // constants, while the fluid and stream attributes use TwoPhaseSeparatorSeabedImpl
            // constants.
            if (IPropertiesTwoPhaseSeparator.PROP_Efficiency == propertyName)
            {
                // Every property matched in this method returns a null part name together with
                // exactly one attribute name.
                partName = null;
                attributeNames = new string[] { NamedItemSeabedImpl.ATT_EFFICIENCY };
                return true;
            }
            if (IPropertiesTwoPhaseSeparator.PROP_Pressure == propertyName)
            {
                partName = null;
                attributeNames = new string[] { NamedItemSeabedImpl.ATT_PRESSURE };
                return true;
            }
            if (IPropertiesTwoPhaseSeparator.PROP_ProductFluid == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TwoPhaseSeparatorSeabedImpl.ATT_PRODUCT_FLUID };
                return true;
            }
            if (IPropertiesTwoPhaseSeparator.PROP_SeparatedFluid == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TwoPhaseSeparatorSeabedImpl.ATT_SEPARATED_FLUID };
                return true;
            }
            if (IPropertiesTwoPhaseSeparator.PROP_ConnectToSeparatedStream == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TwoPhaseSeparatorSeabedImpl.ATT_CONNECT_TO_SEPARATED_STREAM };
                return true;
            }
            // The creator UUID is a separator property, but its attribute name is taken from the
            // named-item constants.
            if (IPropertiesTwoPhaseSeparator.PROP_CreatorUUID == propertyName)
            {
                partName = null;
                attributeNames = new string[] { NamedItemSeabedImpl.ATT_CREATOR_UUID };
                return true;
            }
            // From here the properties belong to inherited interfaces, so the same lookup also
            // serves equipment, named-item and model-item callers of this accessor.
            if (IPropertiesEquipment.PROP_EquipmentId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { EquipmentSeabedImpl.ATT_EQUIPMENT_ID };
                return true;
            }
            if (IPropertiesEquipment.PROP_Identifier == propertyName)
            {
                partName = null;
                attributeNames = new string[] { EquipmentSeabedImpl.ATT_IDENTIFIER };
                return true;
            }
            if (IPropertiesEquipment.PROP_Category == propertyName)
            {
                partName = null;
                attributeNames = new string[] { EquipmentSeabedImpl.ATT_CATEGORY };
                return true;
            }
            if (IPropertiesEquipment.PROP_Mass == propertyName)
            {
                partName = null;
                attributeNames = new string[] { EquipmentSeabedImpl.ATT_MASS };
                return true;
            }
            if (IPropertiesNamedItem.PROP_FirstCreateDate == propertyName)
            {
                partName = null;
                attributeNames = new string[] { NamedItemSeabedImpl.ATT_FIRST_CREATE_DATE };
                return true;
            }
            if (IPropertiesNamedItem.PROP_Name == propertyName)
            {
                partName = null;
                attributeNames = new string[] { NamedItemSeabedImpl.ATT_NAME };
                return true;
            }
            if (IPropertiesNamedItem.PROP_ExtendedName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { NamedItemSeabedImpl.ATT_EXTENDED_NAME };
                return true;
            }
            if (IPropertiesModelItem.PROP_DateChanged == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ModelItemSeabedImpl.ATT_DATE_CHANGED };
                return true;
            }
            if (IPropertiesModelItem.PROP_Description == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ModelItemSeabedImpl.ATT_DESCRIPTION };
                return true;
            }

            // Properties not listed above are resolved by the base class, which also sets both out
            // parameters.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Always returns an empty array. Apart from the entity lookup and the delegate call for
        /// alias "A", the method does not touch the passed conditions, parameter bindings, joins or
        /// other-attributes lists.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName,
          IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
          IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
          IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {

            IEntityDefinition rootEquipmse = metaModel.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR);
            ISimpleTableReference rootTable = getSimpleTableReference("A", rootEquipmse);

            return new string[] { };
        }
        /// <summary>
        /// All three explicit HasImpl implementations forward to the same HasImpl, so the answer
        /// for an id is the same whichever interface asks.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles removal of a separator impl. It maps the impl to its facade and asks the
        /// facade's accessor whether deletion may proceed. A false answer cancels the removal
        /// through the event args, so the impl is kept.
        /// </summary>
        void TwoPhaseSeparatorSeabedImplAccessor_ImplRemoving(object sender, ImplDeletingEventArgs<IImplTwoPhaseSeparator> e)
        {
            TwoPhaseSeparator facade = Host.Admin.ToFacade<TwoPhaseSeparator>(e.Impl);
            // The facade accessor is fetched for the impl and cast to the separator accessor type
            // so that OnFacadeDeleting can be called on it.
            var accessor = (Accessor<TwoPhaseSeparator, IImplTwoPhaseSeparator>)Host.Admin.GetFacadeAccessor(e.Impl);
            // Because of short-circuit evaluation, OnFacadeDeleting is called only when a facade
            // exists. With no facade, the removal is never cancelled here.
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }
        #endregion
        #region Overridden MMCAccessor methods

        /// <summary>
        /// Holds the one concrete subtype, the separator entity itself, which
        /// GetConcreteSubtypeNames returns. The array is shared by every query processor, so
        /// changing its contents would affect all later queries.
        /// </summary>
        private static readonly string[] ms_ConcreteSubtypeNames = new string[] { TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR };

        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The meta model goes to the equipment query processor, which provides Model, table
            /// references and the query helpers used below.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {

            }
            /// <summary>
            /// Makes the separator entity the root of queries built by the base processor.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR; }
            }
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Builds the condition on the connect-to-separated-stream attribute, which is stored
            /// as an integer. IS_NULL and IS_NOT_NULL produce a unary predicate and bind no
            /// parameter. Other operators, except BETWEEN and NOT_BETWEEN, produce a binary
            /// predicate plus one bound value. BETWEEN and NOT_BETWEEN return null, which the
            /// caller's AddIfNonNull drops.
            /// </summary>
            protected IConditional GetConnectToSeparatedStream(TwoPhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                ISimpleTableReference table = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR));
                if (criteria.ConnectToSeparatedStream.Operator == PredicateOperator.IS_NULL || criteria.ConnectToSeparatedStream.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TwoPhaseSeparatorSeabedImpl.ATT_CONNECT_TO_SEPARATED_STREAM), table), criteria.ConnectToSeparatedStream.Operator);
                    return cond;
                }
                if (criteria.ConnectToSeparatedStream.Operator != PredicateOperator.BETWEEN && criteria.ConnectToSeparatedStream.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand takes parameterBindings.Count as its index before the
                    // value is appended. For example, with two bindings already present the
                    // operand refers to index 2, and the Add below puts the value at position 2,
                    // so the two steps must stay in this order.
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TwoPhaseSeparatorSeabedImpl.ATT_CONNECT_TO_SEPARATED_STREAM), table), criteria.ConnectToSeparatedStream.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, PARAM_NAME_Prefix + TwoPhaseSeparatorSeabedImpl.ATT_CONNECT_TO_SEPARATED_STREAM));
                    if (criteria.ConnectToSeparatedStream.SetConstraintValues != null)
                    {
                        // For set operators each bool is converted to an int, and the whole int
                        // array is bound as one parameter value.
                        int[] setValues = new int[criteria.ConnectToSeparatedStream.SetConstraintValues.Count];
                        var setConstraints = criteria.ConnectToSeparatedStream.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.ConnectToSeparatedStream.SetConstraintValues.Count; ++i)
                        {
                            setValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraints[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.ConnectToSeparatedStream.SingletonConstraintValue))));
                    return cond;
                }
                return cond;
            }
            /// <summary>
            /// Builds the condition on the efficiency attribute as a DOUBLE parameter, with the
            /// same three-way split on the operator as the other field builders.
            /// </summary>
            protected IConditional GetEfficiency(TwoPhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                ISimpleTableReference table = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR));
                if (criteria.Efficiency.Operator == PredicateOperator.IS_NULL || criteria.Efficiency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(NamedItemSeabedImpl.ATT_EFFICIENCY), table), criteria.Efficiency.Operator);
                    return cond;
                }
                if (criteria.Efficiency.Operator != PredicateOperator.BETWEEN && criteria.Efficiency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(NamedItemSeabedImpl.ATT_EFFICIENCY), table), criteria.Efficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, PARAM_NAME_Prefix + NamedItemSeabedImpl.ATT_EFFICIENCY));
                    // Set values are bound by a direct cast to double[], so the criterion's set
                    // collection must actually be a double array for this cast to succeed.
                    if (criteria.Efficiency.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Efficiency.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SingletonConstraintValue)));
                    return cond;
                }
                return cond;
            }
            /// <summary>
            /// Builds the pressure condition with the same structure and DOUBLE type as the
            /// efficiency builder, reading the pressure attribute of the separator table.
            /// </summary>
            protected IConditional GetPressure(TwoPhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                ISimpleTableReference table = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR));
                if (criteria.Pressure.Operator == PredicateOperator.IS_NULL || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(NamedItemSeabedImpl.ATT_PRESSURE), table), criteria.Pressure.Operator);
                    return cond;
                }
                if (criteria.Pressure.Operator != PredicateOperator.BETWEEN && criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(NamedItemSeabedImpl.ATT_PRESSURE), table), criteria.Pressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, PARAM_NAME_Prefix + NamedItemSeabedImpl.ATT_EFFICIENCY));
                    if (criteria.Pressure.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Pressure.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
                    return cond;
                }
                return cond;
            }
            /// <summary>
            /// Builds the product-fluid condition. SeparatorFluidType values are converted to
            /// strings with ConvertToString and bound as NVARCHAR, so comparisons are made against
            /// the stored string form.
            /// </summary>
            protected IConditional GetProductFluid(TwoPhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                ISimpleTableReference table = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR));
                if (criteria.ProductFluid.Operator == PredicateOperator.IS_NULL || criteria.ProductFluid.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TwoPhaseSeparatorSeabedImpl.ATT_PRODUCT_FLUID), table), criteria.ProductFluid.Operator);
                    return cond;
                }
                if (criteria.ProductFluid.Operator != PredicateOperator.BETWEEN && criteria.ProductFluid.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TwoPhaseSeparatorSeabedImpl.ATT_PRODUCT_FLUID), table), criteria.ProductFluid.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, PARAM_NAME_Prefix + TwoPhaseSeparatorSeabedImpl.ATT_PRODUCT_FLUID));
                    if (criteria.ProductFluid.SetConstraintValues != null)
                    {
                        // Each enum value in the set is converted separately, and the resulting
                        // string array is bound as one parameter value.
                        string[] setValues = new string[criteria.ProductFluid.SetConstraintValues.Count];
                        var setConstraints = criteria.ProductFluid.SetConstraintValues as List<SeparatorFluidType>;
                        for (int i = 0; i < criteria.ProductFluid.SetConstraintValues.Count; ++i)
                        {
                            setValues[i] = TwoPhaseSeparatorSeabedImpl.ConvertToString(setConstraints[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TwoPhaseSeparatorSeabedImpl.ConvertToString(criteria.ProductFluid.SingletonConstraintValue))));
                    return cond;
                }
                return cond;
            }
            /// <summary>
            /// Builds the separated-fluid condition, converting enum values to NVARCHAR strings
            /// just as the product-fluid builder does.
            /// </summary>
            protected IConditional GetSeparatedFluid(TwoPhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                ISimpleTableReference table = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR));
                if (criteria.SeparatedFluid.Operator == PredicateOperator.IS_NULL || criteria.SeparatedFluid.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TwoPhaseSeparatorSeabedImpl.ATT_SEPARATED_FLUID), table), criteria.SeparatedFluid.Operator);
                    return cond;
                }
                if (criteria.SeparatedFluid.Operator != PredicateOperator.BETWEEN && criteria.SeparatedFluid.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TwoPhaseSeparatorSeabedImpl.ATT_SEPARATED_FLUID), table), criteria.SeparatedFluid.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, PARAM_NAME_Prefix + TwoPhaseSeparatorSeabedImpl.ATT_PRODUCT_FLUID));
                    if (criteria.SeparatedFluid.SetConstraintValues != null)
                    {
                        string[] setValues = new string[criteria.SeparatedFluid.SetConstraintValues.Count];
                        var setConstraints = criteria.SeparatedFluid.SetConstraintValues as List<SeparatorFluidType>;
                        for (int i = 0; i < criteria.SeparatedFluid.SetConstraintValues.Count; ++i)
                        {
                            setValues[i] = TwoPhaseSeparatorSeabedImpl.ConvertToString(setConstraints[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TwoPhaseSeparatorSeabedImpl.ConvertToString(criteria.SeparatedFluid.SingletonConstraintValue))));
                    return cond;
                }
                return cond;
            }
            /// <summary>
            /// Returns a single key operand: the equipment identifier attribute read through the
            /// separator table alias. Query results are therefore keyed by that identifier.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition rootEquipmseEntity = Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR);
                return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(rootEquipmseEntity.GetAttribute(EquipmentSeabedImpl.ATT_IDENTIFIER)
                    ,GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR,rootEquipmseEntity))};
            }
            /// <summary>
            /// Appends conditions, parameter bindings and orderings for the separator fields, then
            /// lets the base processor add the inherited equipment fields. Separator conditions are
            /// added before the base ones, and parameter indexes follow that order. The method
            /// returns whatever the base call returns.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // xcriteria must be a TwoPhaseSeparatorAccessor.QueryCriteria; any other type
                // makes this cast throw.
                var criteria = (TwoPhaseSeparatorAccessor.QueryCriteria)xcriteria;
                bool ret = true;
                // A null field criterion means the field is neither filtered nor ordered.
                if (criteria.Efficiency != null)
                {
                    // A criterion whose Operator is null adds no condition but still takes part in
                    // ordering, so it can be used for sorting only.
                    if (criteria.Efficiency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetEfficiency(criteria, parameterBindings));
                    }
                    ISimpleTableReference tr = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR));
                    // Ordering and its rank are passed along with an operand on the same separator
                    // alias that the conditions use.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute(NamedItemSeabedImpl.ATT_EFFICIENCY), tr), criteria.Efficiency.Ordering, criteria.Efficiency.OrderRank);
                }
                if (criteria.Pressure != null)
                {
                    if (criteria.Pressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
                    }
                    ISimpleTableReference tr = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute(NamedItemSeabedImpl.ATT_PRESSURE), tr), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
                }
                if (criteria.ProductFluid != null)
                {
                    if (criteria.ProductFluid.Operator != null)
                    {
                        AddIfNonNull(conditions, GetProductFluid(criteria, parameterBindings));
                    }
                    // Fluid fields accept no ordering: any value other than Ordering.NONE throws
                    // NotImplementedException, and only after this field's condition and binding
                    // have already been appended.
                    if (criteria.ProductFluid.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.SeparatedFluid != null)
                {
                    if (criteria.SeparatedFluid.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSeparatedFluid(criteria, parameterBindings));
                    }
                    if (criteria.SeparatedFluid.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // The connect-to-separated-stream field is handled like efficiency and pressure:
                // an optional condition followed by its ordering.
                if (criteria.ConnectToSeparatedStream != null)
                {
                    if (criteria.ConnectToSeparatedStream.Operator != null)
                    {
                        AddIfNonNull(conditions, GetConnectToSeparatedStream(criteria, parameterBindings));
                    }
                    ISimpleTableReference tr = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tr.QueryEntity.GetAttribute(TwoPhaseSeparatorSeabedImpl.ATT_CONNECT_TO_SEPARATED_STREAM), tr), criteria.ConnectToSeparatedStream.Ordering, criteria.ConnectToSeparatedStream.OrderRank);
                }
                // The base processor handles the inherited criteria fields, and its result
                // replaces the initial true.
                ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // The table reference under the separator alias is assigned after the base call,
                // replacing whatever entry was stored under that key before.
                TableReferences[ALIAS_TWO_PHASE_SEPARATOR] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR), ALIAS_TWO_PHASE_SEPARATOR);
                IEntityDefinition rootEquipmseEntity = Model.GetEntity(TwoPhaseSeparatorSeabedImpl.ENT_TWO_PHASE_SEPARATOR);
                ISimpleTableReference rootEquipmseTable = GetSimpleTableReference(ALIAS_TWO_PHASE_SEPARATOR, rootEquipmseEntity);

                return ret;
            }
        }


        /// <summary>
        /// Short-circuit chain: a deletion that is not good skips both deletes, and a failing impl
        /// Delete skips base.DeleteImpl. The impl must be a TwoPhaseSeparatorSeabedImpl for the
        /// cast to succeed.
        /// </summary>
        public override bool DeleteImpl(IImplTwoPhaseSeparator impl)
        {
            return impl.IsGood && ((TwoPhaseSeparatorSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        /// <summary>
        /// Wraps the root part, which must be a DataObject for the cast, in a new impl. The impl is
        /// registered in ImplCache before ToFacade is called, and the facade returned by ToFacade
        /// is discarded. The new impl is then returned.
        /// </summary>
        protected override IImplTwoPhaseSeparator MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplTwoPhaseSeparator newImpl = new TwoPhaseSeparatorSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(newImpl);
            Host.Admin.ToFacade<TwoPhaseSeparator>(newImpl);
            return newImpl;
        }
        /// <summary>
        /// The explicit interface versions forward to the protected MakeNewImpl, so cache
        /// registration and facade creation also happen when an impl is created through the
        /// equipment, named-item or model-item interface.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return (IImplEquipment)this.MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return (IImplNamedItem)this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Unlike the root-part overload, this one only constructs the impl from the init-value
        /// pairs. It does not register the impl in ImplCache or call ToFacade.
        /// </summary>
        protected override IImplTwoPhaseSeparator MakeNewImpl(object[] initValuePairs)
        {
            return new TwoPhaseSeparatorSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return (IImplModelItem)this.MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model, so no query state
        /// is shared between calls.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        #endregion

    }
}
