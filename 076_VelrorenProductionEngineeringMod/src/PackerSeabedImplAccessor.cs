/*
 * Maps Packer domain objects onto the "PACKER" entity of a data source. The accessor builds
 * PackerSeabedImpl objects, registers them in the impl cache and creates their facades. It also
 * translates facade property names into stored attribute names and turns query criteria into
 * conditions. DeleteImpl removes an impl only if it is good and its own Delete succeeds, and
 * removal events go through the facade accessor, which can cancel them. The nested QueryProcessor
 * extends the equipment query processor with a LENGTH filter and ordering, then hands the
 * remaining criteria to its base. Explicit interface members let the same accessor answer lookups
 * typed as equipment, named item or model item; each forwards to the packer method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    [Description(@"<b>PackerSeabedImplAccessor</b> is the implementation accessor for IImplPacker mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class PackerSeabedImplAccessor : ImplAccessor<IImplPacker>,
        IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem> {

        #region Fields

        /// <summary>
        /// One instance shared by every accessor of this class and returned by DataModelType, tying
        /// the accessor to the "PACKER" entity.
        /// </summary>
        private static readonly StringDataModelType ms_DataModelType = new StringDataModelType("PACKER");

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor is private, so instances come from Create. Subscribing here means every
        /// ImplRemoving raised by this accessor runs the facade-deletion check in
        /// PackerSeabedImplAccessor_ImplRemoving.
        /// </summary>
        private PackerSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
                                IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService) {
            this.ImplRemoving += PackerSeabedImplAccessor_ImplRemoving;
        }

        #endregion

        #region AbstractImplAccessor Implementation

        protected override StringDataModelType DataModelType {
            get { return ms_DataModelType; }
        }
        #endregion

        #region Implementation-level methods for invoking from impl class

        /// <summary>
        /// Lets the impl class raise the removing event through this accessor and returns whatever
        /// OnImplRemoving reports, which depends on the subscribed handler's cancellation.
        /// </summary>
        internal bool RaiseImplRemoving(IImplPacker impl) {
            return OnImplRemoving(impl);
        }

        #endregion

        #region Methods

        internal static PackerSeabedImplAccessor Create(OdtDataSource aDataSource, IDomainObjectHost host,
                                            IDomainObjectAssociationService<AbstractDOGObject> theAssociationService) {
            return new PackerSeabedImplAccessor(aDataSource, host, theAssociationService);
        }

        #endregion

        #region IAbstractEntityImplAccessor Members

        /// <summary>
        /// These explicit implementations return the IImplPacker from GetImpl under the wider
        /// interface types, so a lookup through any of the three base interfaces reaches the same
        /// cached packer impl.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId itemId) {
            return GetImpl(itemId);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId itemId) {
            return GetImpl(itemId);
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId itemId) {
            return GetImpl(itemId);
        }

        /// <summary>
        /// Each known property maps to exactly one attribute with a null part name, which places
        /// the attribute on the root PACKER record. For example, "LengthRetrChk" yields partName
        /// null and attributeNames ["LENGTH_RETR_CHK"] and returns true. Several checks compare
        /// against PackerAccessor constants rather than literals, so their matching name is
        /// whatever those constants hold.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
            if ("Name" == propertyName) {
                partName = null;
                attributeNames = new[] { "NAME" };
                return true;
            }
            if ("LongNameRcr" == propertyName) {
                partName = null;
                attributeNames = new[] { "LONG_NAME_RCR" };
                return true;
            }
            if ("Type" == propertyName) {
                partName = null;
                attributeNames = new[] { "TYPE" };
                return true;
            }
            if (PackerAccessor.PropLength == propertyName) {
                partName = null;
                attributeNames = new[] { "LENGTH" };
                return true;
            }
            if ("LengthRetrChk" == propertyName) {
                partName = null;
                attributeNames = new[] { "LENGTH_RETR_CHK" };
                return true;
            }
            if (PackerAccessor.PropOdMax == propertyName) {
                partName = null;
                attributeNames = new[] { "OD_MAX" };
                return true;
            }
            if (PackerAccessor.PropRisk == propertyName) {
                partName = null;
                attributeNames = new[] { "RISK" };
                return true;
            }
            if (PackerAccessor.PropOdMaxRetLimit == propertyName) {
                partName = null;
                attributeNames = new[] { "OD_MAX_RET_LIMIT" };
                return true;
            }
            if (PackerAccessor.PropLongDescription == propertyName) {
                partName = null;
                attributeNames = new[] { "LONG_DESCRIPTION" };
                return true;
            }
            if ("Id" == propertyName) {
                partName = null;
                attributeNames = new[] { "ID" };
                return true;
            }
            if ("Description" == propertyName) {
                partName = null;
                attributeNames = new[] { "DESCRIPTION" };
                return true;
            }
            // Any name not matched above is resolved by the base accessor, which also decides the
            // return value and out values for it.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Returns an empty array for every part name, null or not, so packers add no part
        /// conditions here.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
            IEntityDefinition entityDefinition = metaModel.GetEntity("PACKER");
            ISimpleTableReference entityTableReference = getSimpleTableReference("PACKER", entityDefinition);

            if (string.IsNullOrEmpty(partName)) {
                return new string[] { };
            }
                return new string[] { };
        }

        /// <summary>
        /// Forwards existence checks from each base-interface view to the packer HasImpl, so all
        /// three views agree.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId itemId) {
            return HasImpl(itemId);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId itemId) {
            return HasImpl(itemId);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId itemId) {
            return HasImpl(itemId);
        }
#endregion

        /// <summary>
        /// Query processor for packers. It narrows the equipment processor to the single concrete
        /// subtype "PACKER" and adds the packer-specific LENGTH criterion.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor {

            /// <summary>
            /// Single-entry list returned by GetConcreteSubtypeNames, limiting queries to the
            /// PACKER subtype.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new []{ "PACKER" }; 

            public QueryProcessor(IModel metaModel)
                : base(metaModel) {

            }

            protected override string RootEntityTypeName {
                get {
                    return "PACKER";
                }
            }

            protected override string[] GetConcreteSubtypeNames() {
                return PackerSeabedImplAccessor.QueryProcessor.ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the LENGTH condition. IS_NULL and IS_NOT_NULL become a unary predicate with
            /// no parameter. Every other operator except BETWEEN and NOT_BETWEEN becomes a binary
            /// predicate with one bound value. BETWEEN and NOT_BETWEEN fall through and return
            /// null, which the caller's AddIfNonNull skips.
            /// </summary>
            protected IConditional GetLength(PackerAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional condition = null;
                var entityTableReference = GetSimpleTableReference("PACKER", Model.GetEntity("PACKER"));
                if ((criteria.Length.Operator == PredicateOperator.IS_NULL) || (criteria.Length.Operator == PredicateOperator.IS_NOT_NULL)) {

                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityTableReference.QueryEntity.GetAttribute("LENGTH"), entityTableReference), criteria.Length.Operator);
                    return (condition);
                }
                if ((criteria.Length.Operator != PredicateOperator.BETWEEN) && (criteria.Length.Operator != PredicateOperator.NOT_BETWEEN)) {
                    
                    // The parameter index is taken from parameterBindings.Count before the value
                    // is added, so it points at the binding added just below. For example, with
                    // two bindings already present, the operand uses index 2 and the length value
                    // becomes the third binding.
                    condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityTableReference.QueryEntity.GetAttribute("LENGTH"), entityTableReference), criteria.Length.Operator,  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, PackerAccessor.PropLength));
                    // Set constraint values take precedence over the singleton value and are cast
                    // to double[], which throws if they are stored as another array type.
                    if (criteria.Length.SetConstraintValues != null) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.Length.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Length.SingletonConstraintValue)));
                    }
                    return (condition);
                }
                return (condition);
            }


            /// <summary>
            /// The primary key is the single ID attribute of the PACKER table reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes() {
                IEntityDefinition entityDefinition = Model.GetEntity("PACKER");
                return new IOperand[] {
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ID"), GetSimpleTableReference("PACKER", entityDefinition))
                        };
            }



            /// <summary>
            /// The explicit cast throws InvalidCastException for criteria that are not
            /// PackerAccessor.QueryCriteria. A LENGTH filter is added only when an operator is set,
            /// but LENGTH ordering is registered whenever a Length criterion exists, even without
            /// an operator.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
                IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                PackerAccessor.QueryCriteria criteria = (PackerAccessor.QueryCriteria)xcriteria;
                bool supportsTotalRetCount = true;

                if (criteria.Length != null) {
                                        if (criteria.Length.Operator != null) {
                                            this.AddIfNonNull(conditions, GetLength(criteria, parameterBindings));
                                        }
                    var xEntityTableReference = GetSimpleTableReference("PACKER", Model.GetEntity("PACKER"));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xEntityTableReference.QueryEntity.GetAttribute("LENGTH"), xEntityTableReference), criteria.Length.Ordering, criteria.Length.OrderRank);
                }

                // The base processor applies the inherited equipment criteria to the same
                // conditions and bindings, and its result becomes this method's return value.
                supportsTotalRetCount = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Runs after the base call, so any "PACKER" entry the base stored in
                // TableReferences is replaced by a fresh table reference with alias "PACKER".
                TableReferences["PACKER"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("PACKER"), "PACKER");

                IEntityDefinition entityDefinition = Model.GetEntity("PACKER");
                ISimpleTableReference entityTableReference = GetSimpleTableReference("PACKER", entityDefinition);
                return (supportsTotalRetCount);
            }

        }

        /// <summary>
        /// Each call creates a new QueryProcessor for the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Short-circuit order matters: an impl that is not good returns false without deleting
        /// anything. The cast requires a PackerSeabedImpl. Base removal runs only after the impl's
        /// own Delete succeeds.
        /// </summary>
        public override bool DeleteImpl(IImplPacker impl) {
            return impl.IsGood && ((PackerSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #region Event Handlers

        /// <summary>
        /// Cancels the removal only when a facade exists and its accessor's OnFacadeDeleting
        /// returns false; if no facade is found, removal proceeds.
        /// </summary>
        private void PackerSeabedImplAccessor_ImplRemoving(object sender, ImplDeletingEventArgs<IImplPacker> e) {
            var facade = Host.Admin.ToFacade<Packer>(e.Impl);
            var facadeAccessor = (Accessor<Packer, IImplPacker>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !facadeAccessor.OnFacadeDeleting(facade)) {
                e.SetCancelled();
            }
        }

        #endregion

        #region Overrides for internal impl construction

        /// <summary>
        /// Registers the new impl in ImplCache before calling ToFacade. ToFacade is called for its
        /// side effect of creating the facade container, and its return value is discarded.
        /// </summary>
        protected override IImplPacker MakeNewImpl(IDictionaryObjectEx rootPart) {
            IImplPacker impl = new PackerSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);
            //Make the facade container too
            Host.Admin.ToFacade<Packer>(impl);
            return impl;
        }

        /// <summary>
        /// Explicit forwarding so impl creation through the equipment, named-item or model-item
        /// interface yields the same packer impl, registered and given a facade.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Unlike the root-part overload, this overload neither registers the impl in ImplCache nor
        /// creates a facade.
        /// </summary>
        protected override IImplPacker MakeNewImpl(object[] initValuePairs) {
            return new PackerSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return MakeNewImpl(rootPart);
        }
        #endregion

    }
}
