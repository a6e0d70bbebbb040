/*
 * Connects the MultiplierAdder domain type to its stored data objects. It builds and caches impl
 * objects from data objects, deletes them, maps property names to stored attribute names, and
 * turns query criteria into conditions. A removal handler, subscribed when an instance is built,
 * lets the facade side cancel an impl's removal before it goes ahead. The same get, check and
 * create calls are also offered through three more general interface views, each forwarding to
 * this class's own methods. The nested QueryProcessor appends conditions, parameter bindings and
 * orderings for this type's attributes, then lets the inherited processor add its own, and finally
 * resets the root table reference. The constructor is private, so code outside the class gets an
 * accessor only through the static Create method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>MultiplierAdderSeabedImplAccessor</b> is the implementation accessor for IImplMultiplierAdder mapped to the Seabed data store.
    /// .
    /// </summary>
    [global::System.ComponentModel.Description(@"<b>MultiplierAdderSeabedImplAccessor</b> is the implementation accessor for IImplMultiplierAdder mapped to the Seabed data store.")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class MultiplierAdderSeabedImplAccessor : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplMultiplierAdder>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="host"></param>
        /// <param name="associationService"></param>
        private MultiplierAdderSeabedImplAccessor(
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, 
            global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, 
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here routes every impl removal raised by this accessor through
            // ImplRemovingHandler, which may cancel it. The constructor runs once per instance, so
            // each accessor subscribes to its own event exactly once and no duplicate handler
            // calls arise.
            this.ImplRemoving += this.ImplRemovingHandler;
        }


        #region Attributes

        /// <inheritdoc/>
        protected override global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType
        {
            // Returns the single static type object built from
            // StandardDomainConstants.MultiplierAdder, so every instance of this accessor reports
            // the same data model type and none of them builds its own.
            get { return ms_dataModelType; }
        }
        #endregion
        #region Operations
        #endregion


        #region Internal code

        /// <summary>
        /// Internal access to base class OnImplRemoving(.) method
        /// </summary>
        /// <param name="impl"></param>
        /// <returns></returns>
        internal bool InternalOnImplRemoving(IImplMultiplierAdder impl)
        {
            // Gives code in the same assembly a way to call the protected base OnImplRemoving for
            // a given impl and hands back its boolean result unchanged.
            return this.OnImplRemoving(impl);
        }
        /// <summary>
        /// Makes a new instance of the implementation accessor.
        /// </summary>
        /// <param name="dataSource">The source of the accessor's objects' data.</param>
        /// <param name="host">The domain object host under which the accessor works.</param>
        /// <param name="associationService"></param>
        /// <returns>The newly created implementation accessor.</returns>
        internal static MultiplierAdderSeabedImplAccessor Create(
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, 
            global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, 
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
        {
            // The constructor is private, so this is how code elsewhere in the assembly obtains an
            // accessor. Each call builds a new instance with its own removal handler subscription;
            // nothing here reuses an earlier instance.
            return new MultiplierAdderSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Lets the facade accessor veto the removal of an impl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplMultiplierAdder> e)
        {
            // Looks up the facade object for the impl being removed. The impl is cast to
            // IDomainObjectImpl first, so an impl that does not implement that interface throws
            // InvalidCastException before any veto check.
            MultiplierAdder lFacade = this.Host.Admin.ToFacade<MultiplierAdder>((IDomainObjectImpl)e.Impl);
            // The facade accessor is cast to the Accessor for MultiplierAdder and its impl type.
            // The cast runs even when no facade exists, but its result is read only when lFacade
            // is non-null.
            Accessor<MultiplierAdder, IImplMultiplierAdder> lAccessor =
                (Accessor<MultiplierAdder, IImplMultiplierAdder>)this.Host.Admin.GetFacadeAccessor((IDomainObjectImpl)e.Impl);
            // With no facade there is nobody to ask, so the removal is left alone. With a facade,
            // the && short-circuit makes OnFacadeDeleting run only then, and a false result leads
            // to cancellation.
            if (null != lFacade && !lAccessor.OnFacadeDeleting(lFacade))
            {
                // Flags the event arguments as cancelled; this is the only way the handler
                // influences the removal, since it never throws or changes the impl itself.
                e.SetCancelled();
            }
        }


        #region Declared data model type field
        /// <summary>
        /// Your basic Dictionary Cache object reference.
        /// </summary>
        static private readonly global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_dataModelType =
            new global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(StandardDomainConstants.MultiplierAdder);
        #endregion

        #region Implemented class-wide interfaces

        #region Implemented interface IAbstractEntityImplAccessor<IImplEquipment>
        /// <summary>
        /// Explicit interface members let this accessor stand wherever an accessor for the more
        /// general IImplEquipment is expected. The impl from base.GetImpl is returned without a
        /// cast, so it converts implicitly to IImplEquipment.
        /// </summary>
        IImplEquipment global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
        { return base.GetImpl(durableId); }
        
        /// <summary>
        /// Forwards to base.HasImpl unchanged, so the answer for a given durable id is the same
        /// through every interface view.
        /// </summary>
        bool global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
        { return base.HasImpl(durableId); }
        /// <summary>
        /// Calls this class's MakeNewImpl override for data objects, so an impl created through the
        /// interface is registered in ImplCache and gets its facade exactly as one created
        /// directly.
        /// </summary>
        IImplEquipment global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
        { return this.MakeNewImpl(rootPart); }
        #endregion
        #region Implemented interface IAbstractEntityImplAccessor<IImplNamedItem>
        /// <summary>
        /// Same forwarding as the IImplEquipment view, here typed for the IImplNamedItem interface,
        /// again relying on an implicit conversion of the returned impl.
        /// </summary>
        IImplNamedItem global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
        { return base.GetImpl(durableId); }
        
        /// <summary>
        /// Existence checks through the IImplNamedItem view ask the same base store as every other
        /// view.
        /// </summary>
        bool global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
        { return base.HasImpl(durableId); }
        /// <summary>
        /// Creation through the IImplNamedItem view also goes through the registering,
        /// facade-creating overload, so it has the same side effects as direct creation.
        /// </summary>
        IImplNamedItem global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
        { return this.MakeNewImpl(rootPart); }
        #endregion
        #region Implemented interface IAbstractEntityImplAccessor<IImplModelItem>
        /// <summary>
        /// Same forwarding for the most general IImplModelItem view; all three views share one impl
        /// store, so a lookup through any of them returns the same object for the same durable id.
        /// </summary>
        IImplModelItem global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
        { return base.GetImpl(durableId); }
        
        /// <summary>
        /// Existence checks through the IImplModelItem view give the same answer as the other views
        /// because all of them call base.HasImpl.
        /// </summary>
        bool global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
        { return base.HasImpl(durableId); }
        /// <summary>
        /// Creation through the IImplModelItem view builds the same impl type as the other views,
        /// since the call lands on the same override.
        /// </summary>
        IImplModelItem global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
        { return this.MakeNewImpl(rootPart); }
        #endregion
        #endregion



              #region Declared attribute name constants

              /// <summary>
              /// Attribute 'Adder'; (readable-only); identifies a multiplier/adder in raw StarFish format. Cannot be changed directly, it is based on setters of multiplier and adder.
              /// </summary>
              private const String AttrAdder = "Adder";

              /// <summary>
              /// Attribute 'Scaler'; (mutable), identifies scaler on which the adder adds to (in raw Dictionary Cache format). Default is '1.0'.
              /// </summary>
              private const String AttrScaler = "Scaler";

              /// <summary>
              /// Attribute 'UseAsMultiplier'; (mutable), if true, the object provides a multiplier function. If false, the object provides an adder function.
              /// </summary>
              private const String AttrUseAsMultiplier = "UseAsMultiplier";

              /// <summary>
              /// Attribute 'AdderRateType'; (mutable), identifies either GLR (Mass/Gas) or OGR (Liquid/Gas) in the raw Starfish format.
              /// </summary>
              private const String AttrAdderRateType = "AdderRateType";

              /// <summary>
              /// Attribute 'AddedLiquid'; (readable-only); liquid flow added (after scaling). Cannot be changed, it is based on a combination of the adder and scaler setters.
              /// </summary>
              private const String AttrAddedLiquid = "AddedLiquid";

              /// <summary>
              /// Attribute 'AddedGas'; (readable-only); gas flow added (after scaling). Cannot be changed, it is based on a combination of the adder and scaler setters.
              /// </summary>
              private const String AttrAddedGas = "AddedGas";

              /// <summary>
              /// Attribute 'AddedMass'; (readable-only); mass flow added (after scaling). Cannot be changed, it is based on a combination of the adder and scaler setters.
              /// </summary>
              private const String AttrAddedMass = "AddedMass";

              #endregion


        #region Attribute name to part/attribute mapping

        /// <summary>
        /// Get the part and attribute names associated with the indicated
        /// property.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="partName"></param>
        /// <param name="attributeNames"></param>
        /// <returns></returns>
        protected override bool GetPartAndAttributeForProperty(
            string propertyName, 
            out string partName, 
            out IList<string> attributeNames)
        {
            // - `AttrAdder`
            if (AttrAdder == propertyName)
            {
                // All seven attributes declared by this type are read from the root data object,
                // so partName is null and the property name doubles as the stored attribute name.
                // For example, "Scaler" returns true with a null part and a one-element list
                // holding "Scaler".
                partName = null;
                attributeNames = new string[] { AttrAdder };
                return true;
            }
            // - `AttrScaler`
            if (AttrScaler == propertyName)
            {
                // The Scaler mapping works like every other attribute of this type: a null part
                // and a one-element list holding the same name.
                partName = null;
                attributeNames = new string[] { AttrScaler };
                return true;
            }
            // - `AttrUseAsMultiplier`
            if (AttrUseAsMultiplier == propertyName)
            {
                // UseAsMultiplier is mapped by name only; the int form used in queries is produced
                // later in GetUseAsMultiplier, not here.
                partName = null;
                attributeNames = new string[] { AttrUseAsMultiplier };
                return true;
            }
            // - `AttrAdderRateType`
            if (AttrAdderRateType == propertyName)
            {
                // AdderRateType is stored in string form (see GetAdderRateType), but the mapping
                // itself is by name only and does no conversion.
                partName = null;
                attributeNames = new string[] { AttrAdderRateType };
                return true;
            }
            // - `AttrAddedLiquid`
            if (AttrAddedLiquid == propertyName)
            {
                // The three added-flow attributes are mapped like the settable ones, which keeps
                // them readable and usable in queries even though nothing in this file writes
                // them.
                partName = null;
                attributeNames = new string[] { AttrAddedLiquid };
                return true;
            }
            // - `AttrAddedGas`
            if (AttrAddedGas == propertyName)
            {
                // AddedGas follows the same direct mapping as AddedLiquid: null part, one
                // attribute of the same name.
                partName = null;
                attributeNames = new string[] { AttrAddedGas };
                return true;
            }
            // - `AttrAddedMass`
            if (AttrAddedMass == propertyName)
            {
                // AddedMass is the last of this type's own attributes; the checks below handle
                // identity and naming properties shared with more general types.
                partName = null;
                attributeNames = new string[] { AttrAddedMass };
                return true;
            }
            // From here the identity and naming properties are mapped explicitly instead of being
            // left to the base mapping.
            if (StandardDomainConstants.IdAttrName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { StandardDomainConstants.IdAttrName };
                return true;
            }
            // StandardDomainConstants.Id and StandardDomainConstants.IdAttrName both resolve to
            // the IdAttrName attribute, so either property name reaches the same stored value.
            if (StandardDomainConstants.Id == propertyName)
            {
                partName = null;
                attributeNames = new string[] { StandardDomainConstants.IdAttrName };
                return true;
            }
            // Description is stored under the separate constant AttrDescription, so here the
            // property name and the stored attribute name come from different constants.
            if (StandardDomainConstants.Description == propertyName)
            {
                partName = null;
                attributeNames = new string[] { StandardDomainConstants.AttrDescription };
                return true;
            }
            // UserTag is likewise looked up under its own stored-attribute constant AttrUserTag
            // rather than its property name.
            if (StandardDomainConstants.UserTag == propertyName)
            {
                partName = null;
                attributeNames = new string[] { StandardDomainConstants.AttrUserTag };
                return true;
            }
            // IsExternal maps to AttrIsExternal on the root object, the last of the explicitly
            // mapped names.
            if (StandardDomainConstants.IsExternal == propertyName)
            {
                partName = null;
                attributeNames = new string[] { StandardDomainConstants.AttrIsExternal };
                return true;
            }
            // Any name not matched above goes to the base mapping, which decides partName,
            // attributeNames and the result. That includes null, because string equality with null
            // is false for every check above.
            return base.GetPartAndAttributeForProperty(propertyName, 
                out partName, out attributeNames);
        }
        #endregion
        #region Class-specific part and qualification functionality

        /// <summary>
        /// Determine the part conditions and its parameters associated with the indicated
        /// part name.
        /// </summary>
        /// <param name="partName"></param>
        /// <param name="metaModel"></param>
        /// <param name="queryFactory"></param>
        /// <param name="getSimpleTableReference"></param>
        /// <param name="tableReferences"></param>
        /// <param name="parameterBindings"></param>
        /// <param name="conditions"></param>
        /// <param name="joins"></param>
        /// <param name="otherAttributes"></param>
        /// <returns></returns>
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
            IEntityDefinition lEntityDef = metaModel.GetEntity(StandardDomainConstants.MultiplierAdder);
            ISimpleTableReference lMultiplierAdderTable =
                getSimpleTableReference(QueryConstants.RootAlias, lEntityDef);

            // Both an empty or null part name and any other part name return an empty array, and
            // none of the output lists are touched. So this type adds no part conditions, joins,
            // bindings or extra attributes of its own.
            if (string.IsNullOrEmpty(partName))
            {
                // No special part definition for the base type (just uses the attributes
                // of the base type).
                return new string[0];
            }

            // The specified partName is not recognized (and processing is over in any
            // case).
            return new string[0];
        }
        #endregion


                #region EquipmentImplAccessor: Abstract query accessor overrides
                /// <summary>
                /// Create 'impl' query processor.
                /// </summary>
                protected override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor MakeQueryProcessor(
                    IModel metaModel)
                {
                    // Each call builds a fresh QueryProcessor bound to the given meta model. It
                    // derives from the equipment processor, so attributes inherited from equipment
                    // are handled by that base class.
                    return new QueryProcessor(metaModel);
                }
                #endregion
              #region MultiplierAdderSeabedImplAccessor: Abstract operation management overrides
              /// <summary>
              /// Delete the given object and do not keep the impl. You have to
              /// call the real implementation since it does necessary stuff.
              /// </summary>
              /// <param name="impl"></param>
              public override bool DeleteImpl(IImplMultiplierAdder impl)
              {
            // The && chain short-circuits. A not-good impl returns false before anything is
            // deleted, and if the impl's own Delete returns false, base.DeleteImpl is never
            // reached. An impl that is not a MultiplierAdderSeabedImpl throws InvalidCastException
            // at the second cast.
            return ((IDomainObjectImpl)impl).IsGood &&
                ((MultiplierAdderSeabedImpl)impl).Delete() &&
                base.DeleteImpl(impl);
              }
              #endregion



        #region ImplAccessor overrides: Impl Creation
        /// <summary>
        /// Convert the persistent impl data (in a DataObject) into an impl instance. This will
        /// be called both when a client accesses the domain object directly and when an associated
        /// domain object retrieves an associated object. In case the object is already loaded, we
        /// need to give back the same instance, so we need to check if the object is in the cache.
        /// </summary>
        /// <param name="rootPart">persistent impl instance</param>
        /// <returns>the object as impl</returns>
        protected override IImplMultiplierAdder MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
        {
            // rootPart must be a DataObject, or the cast throws InvalidCastException. The new impl
            // is built over that object together with this accessor's cache and data source.
            MultiplierAdderSeabedImpl lTemp = new MultiplierAdderSeabedImpl(this.Cache, this, this.DataSource,
                (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject)rootPart);
            // add the new instance to our bookkeeping
            this.ImplCache.Register(lTemp);

            // By the time ToFacade runs, the impl is already registered in ImplCache. The returned
            // facade is discarded; the call is made only so that the facade exists before the impl
            // is handed back.
            Host.Admin.ToFacade<MultiplierAdder>(lTemp); // ensure the domain object has been created
            return lTemp;
        }

        /// <summary>
        /// Create a new instance of the impl accessed by this accessor.
        /// 
        /// </summary>
        /// <param name="initValuePairs">Data parameter names (can be null)</param>
        /// <returns></returns>
        protected override IImplMultiplierAdder MakeNewImpl(object[] initValuePairs)
        {
            // Unlike the data-object overload, this one neither registers the impl in ImplCache
            // nor requests a facade. initValuePairs, including null, is passed to the impl
            // constructor as is.
            IImplMultiplierAdder lTemp = new MultiplierAdderSeabedImpl(this.Cache, this, this.DataSource,
                initValuePairs);
            // The impl goes back to the caller untracked by this method; any registration or
            // facade creation is left to whoever called it.
            return lTemp;
        }
        #endregion // ImplAccessor overrides: Impl Creation


        #endregion
        #region Specific (extra) code


        #endregion

        #region QueryProcessor
        /// <summary>
        /// Definition.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// C'tor.
            /// </summary>
            /// <param name="metaModel"></param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }
            /// <summary>
            /// Work out the root entity type we want to use to select
            /// the proper part and part conditions.
            /// Derived classes must override this and return the type names
            /// relevant to them.
            /// </summary>
            protected override string RootEntityTypeName
            {
                // Names MultiplierAdder as the root entity type, which the base processor uses to
                // pick the part and part conditions.
                get { return StandardDomainConstants.MultiplierAdder; }
            }
            /// <summary>
            /// Builds the condition on the 'AddedGas' attribute from the given criteria.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetAddedGas(
                MultiplierAdderAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, since neither branch
                // below handles those.
                IConditional condition = null;
                // Every condition in this processor refers to the MultiplierAdder entity under the
                // root alias, so all attribute operands share one table reference.
                ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                    base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                // Check for null/non-null operator types.
                if (PredicateOperator.IS_NULL == criteria.AddedGas.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.AddedGas.Operator)
                {
                    // IS_NULL and IS_NOT_NULL compare against no value, so a unary predicate is
                    // built and nothing is added to parameterBindings.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedGas), lMultiplierAdderTable),
                        criteria.AddedGas.Operator);
                    return condition;
                }
                // Binary operator types (anything but 'BETWEEN/NOT_BETWEEN').
                if (PredicateOperator.BETWEEN != criteria.AddedGas.Operator &&
                    PredicateOperator.NOT_BETWEEN != criteria.AddedGas.Operator)
                {
                    // The placeholder index is parameterBindings.Count, read before the Add below,
                    // so it equals the position the bound value will take. For example, with two
                    // bindings already present the predicate refers to parameter 2, and the value
                    // lands at index 2.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedGas), lMultiplierAdderTable),
                        criteria.AddedGas.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                        QueryDataTypes.DOUBLE, AbstractQueryProcessor.IgnoreCaseParameterName));

                    // A set of values is cast to double[] as a whole and bound as one value under
                    // the single parameter index. A set stored as any other type throws
                    // InvalidCastException.
                    if (null != criteria.AddedGas.SetConstraintValues)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])criteria.AddedGas.SetConstraintValues))));
                    }
                    else
                    {
                        // Without a set, the single constraint value is bound instead, keeping
                        // exactly one binding per binary predicate.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.AddedGas.SingletonConstraintValue)));
                    }
                    return condition;
                }
                // Reached only for BETWEEN and NOT_BETWEEN. It returns null with no binding added,
                // so the parameter indices of later conditions do not shift.
                return condition;
            }

            /// <summary>
            /// Builds the condition on the 'AddedLiquid' attribute from the given criteria.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetAddedLiquid(
                MultiplierAdderAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Mirrors GetAddedGas but on AddedLiquid: null only for BETWEEN and NOT_BETWEEN.
                IConditional condition = null;
                ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                    base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                // Check for null/non-null operator types.
                if (PredicateOperator.IS_NULL == criteria.AddedLiquid.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.AddedLiquid.Operator)
                {
                    // Unary null checks need no parameter, so the binding list is left as it was.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedLiquid), lMultiplierAdderTable),
                        criteria.AddedLiquid.Operator);
                    return condition;
                }
                // Binary operator types (anything but 'BETWEEN/NOT_BETWEEN').
                if (PredicateOperator.BETWEEN != criteria.AddedLiquid.Operator &&
                    PredicateOperator.NOT_BETWEEN != criteria.AddedLiquid.Operator)
                {
                    // The index is taken from the binding count before the value is added, so
                    // predicate and value stay paired by position.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedLiquid), lMultiplierAdderTable),
                        criteria.AddedLiquid.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                        QueryDataTypes.DOUBLE, AbstractQueryProcessor.IgnoreCaseParameterName));

                    // A set must be a double[] at run time. It is bound as one array value, not as
                    // one binding per element.
                    if (null != criteria.AddedLiquid.SetConstraintValues)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])criteria.AddedLiquid.SetConstraintValues))));
                    }
                    else
                    {
                        // The single value fills the one slot the predicate's parameter index
                        // points to.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.AddedLiquid.SingletonConstraintValue)));
                    }
                    return condition;
                }
                // BETWEEN and NOT_BETWEEN fall through to a null result without consuming a
                // parameter index.
                return condition;
            }

            /// <summary>
            /// Builds the condition on the 'AddedMass' attribute from the given criteria.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetAddedMass(
                MultiplierAdderAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Same pattern for AddedMass, compared as DOUBLE like the other flow attributes.
                IConditional condition = null;
                ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                    base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                // Check for null/non-null operator types.
                if (PredicateOperator.IS_NULL == criteria.AddedMass.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.AddedMass.Operator)
                {
                    // Null checks on AddedMass produce a predicate with no bound value.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedMass), lMultiplierAdderTable),
                        criteria.AddedMass.Operator);
                    return condition;
                }
                // Binary operator types (anything but 'BETWEEN/NOT_BETWEEN').
                if (PredicateOperator.BETWEEN != criteria.AddedMass.Operator &&
                    PredicateOperator.NOT_BETWEEN != criteria.AddedMass.Operator)
                {
                    // For example, a ">" criterion with 5.0 on an empty binding list creates
                    // parameter 0, and 5.0 is added at index 0 just below.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedMass), lMultiplierAdderTable),
                        criteria.AddedMass.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                        QueryDataTypes.DOUBLE, AbstractQueryProcessor.IgnoreCaseParameterName));

                    // A set of values is bound whole, so a set of three doubles still uses only
                    // one parameter index.
                    if (null != criteria.AddedMass.SetConstraintValues)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])criteria.AddedMass.SetConstraintValues))));
                    }
                    else
                    {
                        // Otherwise one scalar value is bound.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.AddedMass.SingletonConstraintValue)));
                    }
                    return condition;
                }
                // Null here means no condition for BETWEEN or NOT_BETWEEN.
                return condition;
            }

            /// <summary>
            /// Builds the condition on the 'Adder' attribute from the given criteria.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetAdder(
                MultiplierAdderAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // The Adder attribute is compared as DOUBLE like the flow attributes.
                IConditional condition = null;
                ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                    base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                // Check for null/non-null operator types.
                if (PredicateOperator.IS_NULL == criteria.Adder.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.Adder.Operator)
                {
                    // A null check on Adder adds no binding.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAdder), lMultiplierAdderTable),
                        criteria.Adder.Operator);
                    return condition;
                }
                // Binary operator types (anything but 'BETWEEN/NOT_BETWEEN').
                if (PredicateOperator.BETWEEN != criteria.Adder.Operator &&
                    PredicateOperator.NOT_BETWEEN != criteria.Adder.Operator)
                {
                    // The parameter index again equals the binding count, so the value added next
                    // lines up with this predicate.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAdder), lMultiplierAdderTable),
                        criteria.Adder.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                        QueryDataTypes.DOUBLE, AbstractQueryProcessor.IgnoreCaseParameterName));

                    if (null != criteria.Adder.SetConstraintValues)
                    {
                        // The extra cast through object lets the compiler accept a conversion to
                        // double[] from the declared type of SetConstraintValues. At run time the
                        // set must still be a double[], or InvalidCastException is thrown.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])(object)criteria.Adder.SetConstraintValues))));
                    }
                    else
                    {
                        // The single Adder value is bound unchanged.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.Adder.SingletonConstraintValue)));
                    }
                    return condition;
                }
                // Only BETWEEN and NOT_BETWEEN reach this line, returning null.
                return condition;
            }

            /// <summary>
            /// Builds the condition on the 'AdderRateType' attribute from the given criteria.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetAdderRateType(
                MultiplierAdderAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // AdderRateType differs from the numeric attributes: its values are converted to
                // strings before binding.
                IConditional condition = null;
                ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                    base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                // Check for null/non-null operator types.
                if (PredicateOperator.IS_NULL == criteria.AdderRateType.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.AdderRateType.Operator)
                {
                    // A null check needs no conversion and no binding.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAdderRateType), lMultiplierAdderTable),
                        criteria.AdderRateType.Operator);
                    return condition;
                }
                // Binary operator types (anything but 'BETWEEN/NOT_BETWEEN').
                if (PredicateOperator.BETWEEN != criteria.AdderRateType.Operator &&
                    PredicateOperator.NOT_BETWEEN != criteria.AdderRateType.Operator)
                {
                    // The parameter is typed NVARCHAR because rate types are bound in the string
                    // form produced by ConvertToString.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAdderRateType), lMultiplierAdderTable),
                        criteria.AdderRateType.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                        QueryDataTypes.NVARCHAR, AbstractQueryProcessor.IgnoreCaseParameterName));

                    if (null != criteria.AdderRateType.SetConstraintValues)
                    {
                        // The array is sized to the set's count, so each converted string sits at
                        // the same index as its source value.
                        string[] lDcObjectStrings = new string[criteria.AdderRateType.SetConstraintValues.Count];
                        // The set must actually be a List of FlowRateType; any other list type
                        // throws InvalidCastException here.
                        List<FlowRateType> lValues = (List<FlowRateType>)criteria.AdderRateType.SetConstraintValues;
                        for (int i = 0; i < criteria.AdderRateType.SetConstraintValues.Count; i++)
                        {
                            // For example, a set of two rate types becomes a two-element string
                            // array, which is bound as a single value below.
                            lDcObjectStrings[i] = MultiplierAdderSeabedImpl.ConvertToString(lValues[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((string[])lDcObjectStrings))));
                    }
                    else
                    {
                        // The single value is converted the same way, so set and single
                        // comparisons both use the stored string form.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            MultiplierAdderSeabedImpl.ConvertToString(
                            criteria.AdderRateType.SingletonConstraintValue))));
                    }
                    return condition;
                }
                // BETWEEN and NOT_BETWEEN on AdderRateType yield null and consume no parameter
                // index.
                return condition;
            }

            /// <summary>
            /// Work out the names of conditional sub types.
            /// </summary>
            /// <returns></returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array itself, not a copy, so a caller that writes into
                // it changes the subtype list for every processor.
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Builds the condition on the 'Scaler' attribute from the given criteria.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetScaler(
                MultiplierAdderAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Scaler is numeric and is bound as DOUBLE, exactly like Adder.
                IConditional condition = null;
                ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                    base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                // Check for null/non-null operator types.
                if (PredicateOperator.IS_NULL == criteria.Scaler.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.Scaler.Operator)
                {
                    // Null checks on Scaler bind nothing.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrScaler), lMultiplierAdderTable),
                        criteria.Scaler.Operator);
                    return condition;
                }
                // Binary operator types (anything but 'BETWEEN/NOT_BETWEEN').
                if (PredicateOperator.BETWEEN != criteria.Scaler.Operator &&
                    PredicateOperator.NOT_BETWEEN != criteria.Scaler.Operator)
                {
                    // The index is read from the current count before the matching value is added.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrScaler), lMultiplierAdderTable),
                        criteria.Scaler.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                        QueryDataTypes.DOUBLE, AbstractQueryProcessor.IgnoreCaseParameterName));

                    // A set of Scaler values must be a double[] and is bound as one value.
                    if (null != criteria.Scaler.SetConstraintValues)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])criteria.Scaler.SetConstraintValues))));
                    }
                    else
                    {
                        // The single Scaler value is bound as given.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.Scaler.SingletonConstraintValue)));
                    }
                    return condition;
                }
                // Null is returned for BETWEEN and NOT_BETWEEN.
                return condition;
            }

            /// <summary>
            /// Builds the condition on the 'UseAsMultiplier' attribute from the given criteria.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetUseAsMultiplier(
                MultiplierAdderAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // UseAsMultiplier is a boolean criterion but is compared as an integer in the
                // query.
                IConditional condition = null;
                ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                    base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                // Check for null/non-null operator types.
                if (PredicateOperator.IS_NULL == criteria.UseAsMultiplier.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.UseAsMultiplier.Operator)
                {
                    // Null checks on UseAsMultiplier bind nothing.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrUseAsMultiplier), lMultiplierAdderTable),
                        criteria.UseAsMultiplier.Operator);
                    return condition;
                }
                // Binary operator types (anything but 'BETWEEN/NOT_BETWEEN').
                if (PredicateOperator.BETWEEN != criteria.UseAsMultiplier.Operator &&
                    PredicateOperator.NOT_BETWEEN != criteria.UseAsMultiplier.Operator)
                {
                    // The parameter is typed INTEGER because each bool is turned into an int by
                    // ConvertToInt32Internal before binding.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrUseAsMultiplier), lMultiplierAdderTable),
                        criteria.UseAsMultiplier.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                        QueryDataTypes.INTEGER, AbstractQueryProcessor.IgnoreCaseParameterName));

                    if (null != criteria.UseAsMultiplier.SetConstraintValues)
                    {
                        // The int array matches the set's count, so positions line up with the
                        // source list.
                        int[] lDcObjectInts = new int[criteria.UseAsMultiplier.SetConstraintValues.Count];
                        // The set must be a List of bool at run time, or InvalidCastException is
                        // thrown.
                        List<bool> lValues = (List<bool>)criteria.UseAsMultiplier.SetConstraintValues;
                        for (int i = 0; i < criteria.UseAsMultiplier.SetConstraintValues.Count; i++)
                        {
                            // Each bool is converted in list order, so a set of two booleans gives
                            // a two-element int array bound as one value.
                            lDcObjectInts[i] = NamedItemSeabedImpl.ConvertToInt32Internal(lValues[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((int[])lDcObjectInts))));
                    }
                    else
                    {
                        // A single bool is converted with the same helper, so both paths compare
                        // against the same int form.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            NamedItemSeabedImpl.ConvertToInt32Internal(
                            criteria.UseAsMultiplier.SingletonConstraintValue))));
                    }
                    return condition;
                }
                // BETWEEN and NOT_BETWEEN give a null condition here too.
                return condition;
            }

            /// <summary>
            /// Returns an array of extrapolated entity
            /// identifying attributes in proper order.
            /// Throws an exception if not overridden and
            /// this type doesn't have a primary key (e.g.,
            /// it's a unary entity type).
            /// The array will have entries that are either EntitySimpleAttribute
            /// or EntityComplexAttribute entries.  The caller
            /// can figure out how to treat these special cases.
            /// </summary>
            /// <returns>the primary key attributes for this conditional if it has one;
            ///0 elements otherwise.</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is built from the MultiplierAdder entity under the root alias, the same
                // reference the conditions use.
                IEntityDefinition lEntityDef = base.Model.GetEntity(StandardDomainConstants.MultiplierAdder);
                // A one-element key: rows of this type are identified by the IdAttrName attribute
                // alone.
                return new IOperand[]
        {
          AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
            lEntityDef.GetAttribute(StandardDomainConstants.IdAttrName),
            base.GetSimpleTableReference(QueryConstants.RootAlias, lEntityDef))
        };
            }
            /// <summary>
            /// Make the actual query from the criteria.
            /// </summary>
            /// <param name="xcriteria"></param>
            /// <param name="conditions"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            public override bool MakeQueryFromCriteria(
                AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings)
            {
                // Any other criteria type throws InvalidCastException, so this processor only
                // accepts MultiplierAdder criteria.
                MultiplierAdderAccessor.QueryCriteria criteria = (MultiplierAdderAccessor.QueryCriteria)xcriteria;
                // This initial true never reaches the caller, because the base result overwrites
                // it before the return.
                bool modelQuery = true;

                // A null criterion means the attribute plays no part. A criterion with a null
                // Operator still passes its ordering on below.
                if (null != criteria.Adder)
                {
                    if (null != criteria.Adder.Operator)
                    {
                        // Conditions are appended in the fixed order of these blocks, and
                        // parameter indices follow that order. For example, Scaler with "=" and
                        // AddedMass with ">" on an empty binding list get parameters 0 and 1.
                        base.AddIfNonNull(conditions, this.GetAdder(criteria, parameterBindings));
                    }
                    ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                        base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                    // The ordering and its rank are always passed on; whether NONE adds anything
                    // is left to AddOrderingIfNotNone.
                    base.AddOrderingIfNotNone(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAdder),
                        lMultiplierAdderTable), criteria.Adder.Ordering, criteria.Adder.OrderRank);
                }

                // Scaler comes second, so its parameter index follows any taken by Adder.
                if (null != criteria.Scaler)
                {
                    if (null != criteria.Scaler.Operator)
                    {
                        base.AddIfNonNull(conditions, this.GetScaler(criteria, parameterBindings));
                    }
                    ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                        base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                    base.AddOrderingIfNotNone(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrScaler),
                        lMultiplierAdderTable), criteria.Scaler.Ordering, criteria.Scaler.OrderRank);
                }

                // UseAsMultiplier is handled third, with its int-converted binding.
                if (null != criteria.UseAsMultiplier)
                {
                    if (null != criteria.UseAsMultiplier.Operator)
                    {
                        base.AddIfNonNull(conditions, this.GetUseAsMultiplier(criteria, parameterBindings));
                    }
                    ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                        base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                    base.AddOrderingIfNotNone(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrUseAsMultiplier),
                        lMultiplierAdderTable), criteria.UseAsMultiplier.Ordering, criteria.UseAsMultiplier.OrderRank);
                }

                // AdderRateType allows filtering but not ordering.
                if (null != criteria.AdderRateType)
                {
                    if (null != criteria.AdderRateType.Operator)
                    {
                        // The condition is appended before the ordering check. If the exception
                        // below follows, conditions and parameterBindings have already been
                        // changed.
                        base.AddIfNonNull(conditions, this.GetAdderRateType(criteria, parameterBindings));
                    }
                    // Any ordering other than NONE on AdderRateType throws NotSupportedException,
                    // unlike every other attribute of this type.
                    if (Ordering.NONE != criteria.AdderRateType.Ordering)
                    {
                        throw new NotSupportedException("Ordering on 'AdderRateType' is not supported.");
                    }
                }

                // The three added-flow attributes come last among this type's own attributes, in
                // the order liquid, gas, mass.
                if (null != criteria.AddedLiquid)
                {
                    if (null != criteria.AddedLiquid.Operator)
                    {
                        base.AddIfNonNull(conditions, this.GetAddedLiquid(criteria, parameterBindings));
                    }
                    ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                        base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                    base.AddOrderingIfNotNone(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedLiquid),
                        lMultiplierAdderTable), criteria.AddedLiquid.Ordering, criteria.AddedLiquid.OrderRank);
                }

                // AddedGas is handled after AddedLiquid, so its parameter index is the higher of
                // the two when both are set.
                if (null != criteria.AddedGas)
                {
                    if (null != criteria.AddedGas.Operator)
                    {
                        base.AddIfNonNull(conditions, this.GetAddedGas(criteria, parameterBindings));
                    }
                    ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                        base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                    base.AddOrderingIfNotNone(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedGas),
                        lMultiplierAdderTable), criteria.AddedGas.Ordering, criteria.AddedGas.OrderRank);
                }

                // AddedMass is the final attribute of this type before the base processor runs.
                if (null != criteria.AddedMass)
                {
                    if (null != criteria.AddedMass.Operator)
                    {
                        base.AddIfNonNull(conditions, this.GetAddedMass(criteria, parameterBindings));
                    }
                    ISimpleTableReference lMultiplierAdderTable = base.GetSimpleTableReference(QueryConstants.RootAlias,
                        base.Model.GetEntity(StandardDomainConstants.MultiplierAdder));
                    base.AddOrderingIfNotNone(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        lMultiplierAdderTable.QueryEntity.GetAttribute(MultiplierAdderSeabedImplAccessor.AttrAddedMass),
                        lMultiplierAdderTable), criteria.AddedMass.Ordering, criteria.AddedMass.OrderRank);
                }

                // The base runs after this type's attributes, so its conditions and parameters
                // come after them in both lists. Its result is what this method returns.
                modelQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Whatever the base stored under the root alias is replaced with a fresh reference
                // to the MultiplierAdder entity, so the root is this type for the rest of query
                // building.
                base.TableReferences[QueryConstants.RootAlias] =
                    AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(
                    base.Model.GetEntity(StandardDomainConstants.MultiplierAdder), QueryConstants.RootAlias);
                IEntityDefinition equipmentEntity = base.Model.GetEntity(StandardDomainConstants.MultiplierAdder);
                ISimpleTableReference lEquipmentTableRef = base.GetSimpleTableReference(QueryConstants.RootAlias,
                  equipmentEntity);

                // Returns the base's verdict unchanged; this method adds no success check of its
                // own.
                return modelQuery;
            }
            /// <summary>
            /// Concrete subtypes of this conditional type.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames =
        {
          StandardDomainConstants.MultiplierAdder
        };
        }
        #endregion
    } // End of class 'MultiplierAdderSeabedImplAccessor'
} // End program area
