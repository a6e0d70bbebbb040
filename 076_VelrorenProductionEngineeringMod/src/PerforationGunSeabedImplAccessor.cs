/*
 * Maps a perforation gun domain object onto the "perforationgun" data model type and lets it be
 * fetched, created, queried and deleted through that store. Instances come only from the static
 * Create factory, and each one subscribes its own removal handler, which lets the facade layer
 * cancel a removal. Property names are translated into stored attribute names for queries, and any
 * name not listed is passed to the base accessor. New impls built from a root part are registered
 * in the impl cache and then handed to the host to get a facade. Explicit interface members
 * forward to the typed methods, so the same accessor also serves as a named-item and model-item
 * accessor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    /// <summary>
    /// <para><code>
    /// <b>PerforationGunSeabedImplAccessor</b> is the implementation accessor for IImplPerforationGun mapped to the Seabed data store.
    /// </code></para>
    /// </summary>
    [Description(@"<b>PerforationGunSeabedImplAccessor</b> is the implementation accessor for IImplPerforationGun mapped to the Seabed data store.")]
    public partial class PerforationGunSeabedImplAccessor : ImplAccessor<IImplPerforationGun>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>Initializes a new instance of PerforationGunSeabedImplAccessor.</summary>
        private PerforationGunSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            // Subscribing here means every removal raised through this accessor runs
            // HandleImplRemoving, which can cancel it. The constructor is private, so Create is
            // the only way to get an instance, and no instance exists without this handler
            // attached.
            ImplRemoving += this.HandleImplRemoving;
        }
        /// <summary>Returns DataModelType from type factory.</summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                // Returns the single static instance shared by every accessor of this class. It is
                // built from "perforationgun", the same string used as the root entity name in
                // QueryProcessor and in the entity lookup in GetPartConditionsAndParameters.
                return dataModelType;
            }
        }
        /// <summary>Wrapper for protected version of OnImplRemoving to be called from derived impl accessor.</summary>
        internal bool InvokeImplRemoving(IImplPerforationGun impl)
        {
            // Passes the impl straight to the protected base method and returns its result
            // unchanged. This exposes that method to other code in the assembly without widening
            // its access in the base class.
            return OnImplRemoving(impl);
        }
        /// <summary>Returns a new instance of the PerforationGunSeabedImplAccessor class.</summary>
        internal static PerforationGunSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // The only path to the private constructor. The three arguments are passed to the base
            // accessor unchanged.
            return new PerforationGunSeabedImplAccessor(dataSource, host, associationService);
        }
        /// <summary>Get an impl by durable ID.</summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            // The typed IImplPerforationGun from the inherited GetImpl is returned as the wider
            // interface, so callers working with model items reach the same lookup.
            return GetImpl(durableId);
        }
        /// <summary>Get an impl by durable ID.</summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableId)
        {
            // Same forwarding as the model-item version, typed for named-item callers.
            return GetImpl(durableId);
        }
        /// <summary>Return info mapping given property to part and attribute.</summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each check is an exact, case-sensitive string comparison. The first match sets no
            // part name and a one-element attribute array, then returns true. Because all names in
            // the chain differ, their order does not change the result. For example, "GunId"
            // yields the attribute "GunId", and a name not listed falls through to the base call
            // at the end.
            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"Description" };
                return true;
            }
            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"Name" };
                return true;
            }
            if ("GunId" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"GunId" };
                return true;
            }
            if ("OdtID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"OdtID" };
                return true;
            }
            if ("AmbientTemperature" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"AmbientTemperature" };
                return true;
            }
            if ("ChargeType" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ChargeType" };
                return true;
            }
            if ("ShotDensityVertical" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ShotDensityVertical" };
                return true;
            }
            if ("Direction" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"Direction" };
                return true;
            }
            if ("ShotPerFoot" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ShotPerFoot" };
                return true;
            }
            if ("PhaseInclination" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"PhaseInclination" };
                return true;
            }
            if ("GunDiameter" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"GunDiameter" };
                return true;
            }
            if ("ChargedPlaqueDiameter" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ChargedPlaqueDiameter" };
                return true;
            }
            if ("ShotDensityHazard" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ShotDensityHazard" };
                return true;
            }
            if ("PhaseAngleRandomized" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"PhaseAngleRandomized" };
                return true;
            }
            if ("ExplosiveLoad" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ExplosiveLoad" };
                return true;
            }
            if ("ManufacturerID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ManufacturerID" };
                return true;
            }
            if ("ProductName" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ProductName" };
                return true;
            }
            if ("DepthRefLinkID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"DepthRefLinkID" };
                return true;
            }
            if ("GunRunByID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"GunRunByID" };
                return true;
            }
            if ("SlotswithpipeRefID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"SlotswithpipeRefID" };
                return true;
            }
            if ("TopShot" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"TopShot" };
                return true;
            }
            if ("BottomShot" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"BottomShot" };
                return true;
            }
            if ("PhaseAngle" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"PhaseAngle" };
                return true;
            }
            if ("SlotWidth" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"SlotWidth" };
                return true;
            }
            if ("SlotDepth" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"SlotDepth" };
                return true;
            }
            if ("SlotNumber" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"SlotNumber" };
                return true;
            }
            if ("SlotAngle" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"SlotAngle" };
                return true;
            }
            // Here the stored attribute name differs from the property name: "SlotUnits" maps to
            // "unidades_ranura". A rename on either side must update this pair, or queries on the
            // property will no longer resolve to the stored attribute.
            if ("SlotUnits" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"unidades_ranura" };
                return true;
            }
            // Like SlotUnits, the property name differs from the stored attribute name
            // "ranuras_hileras", so this pair must be kept in step with the store.
            if ("SlotRowID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ranuras_hileras" };
                return true;
            }
            if ("PhasingConfFreeValue" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"PhasingConfFreeValue" };
                return true;
            }
            // The property and attribute strings here are spelled identically. Both must match the
            // stored attribute name character for character, or the comparison will not match and
            // the mapping will fall to the base class.
            if ("XPostion" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"XPostion" };
                return true;
            }
            if ("YPositon" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"YPositon" };
                return true;
            }
            if ("ZPosition" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"ZPosition" };
                return true;
            }
            if ("RotationX" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"RotationX" };
                return true;
            }
            if ("RotationY" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"RotationY" };
                return true;
            }
            if ("RotationZ" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"RotationZ" };
                return true;
            }
            if ("PenetrationMethodUsed" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"PenetrationMethodUsed" };
                return true;
            }
            if ("Penetration" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"Penetration" };
                return true;
            }
            // From this property down to the phasing ranges, property names in PascalCase map to
            // lowercase underscore-separated attribute names. For example, "DataModelTreeLevels"
            // becomes "data_model_tree_levels".
            if ("DataModelTreeLevels" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"data_model_tree_levels" };
                return true;
            }
            if ("PhasingGridCodingDefinition" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"phasing_grid_coding_definition" };
                return true;
            }
            if ("PhasingLogicalValueRange" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"phasing_logical_value_range" };
                return true;
            }
            if ("PhasingAngularValueRange" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"phasing_angular_value_range" };
                return true;
            }
            if ("Tole" == propertyName)
            {
                partName = null;
                attributeNames = new[] { @"Tole" };
                return true;
            }
            // Names not handled above are passed to the base class, which sets both out values and
            // returns its own result. This covers properties that the base accessor maps.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>Get part conditions and parameters. No need to override to use default Entity version.</summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition perforationgunEntity = metaModel.GetEntity("perforationgun");
            ISimpleTableReference masterTableReferenceInVariable = getSimpleTableReference("master", perforationgunEntity);
            // The empty array means no extra conditions or parameters are added for any part name.
            return new String[] { };
        }
        /// <summary>Return true if an object exists with the specified durable ID.</summary>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId)
        {
            // Forwards to the inherited HasImpl, so named-item callers get the same existence
            // check as typed callers.
            return HasImpl(durableId);
        }
        /// <summary>Return true if an object exists with the specified durable ID.</summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            // Same forwarding for model-item callers.
            return HasImpl(durableId);
        }
        /// <summary>Implementation of ImplRemoving event to implement CanDelete logic.</summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplPerforationGun> e)
        {
            // Converts the impl being removed to its facade. The accessor is fetched before the
            // null check, and the explicit cast throws InvalidCastException if the host returns an
            // accessor of another type.
            PerforationGun facade = Host.Admin.ToFacade<PerforationGun>(e.Impl);
            Accessor<PerforationGun, IImplPerforationGun> accessor = (Accessor<PerforationGun, IImplPerforationGun>)Host.Admin.GetFacadeAccessor(e.Impl);
            // If no facade comes back, the removal goes ahead. Otherwise the facade accessor's
            // OnFacadeDeleting decides, and a false result cancels the removal through the event
            // arguments.
            if (null != facade && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }
        /// <summary>Create impl of correct type with the given write default values.</summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Forwards to the protected root-part overload, so impls created through this
            // interface are also registered in the impl cache and passed to the host.
            return MakeNewImpl(rootPart);
        }
        /// <summary>Create impl of correct type with the given write default values.</summary>
        protected override IImplPerforationGun MakeNewImpl(object[] initValuePairs)
        {
            // Builds the impl from init value pairs. Unlike the root-part overload, this path does
            // not register the impl in ImplCache or call ToFacade.
            return new PerforationGunSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        /// <summary>Create impl of correct type with the given write default values.</summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Same forwarding as the named-item version: the root-part overload does the cache
            // registration and facade step.
            return MakeNewImpl(rootPart);
        }
        /// <summary>Create impl of correct type with the given write default values.</summary>
        protected override IImplPerforationGun MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The double cast requires rootPart to actually be a DataObject. Any other
            // IDictionaryObjectEx implementation throws InvalidCastException before an impl is
            // built.
            IImplPerforationGun impl = new PerforationGunSeabedImpl(Cache, this, DataSource, (IDictionaryObject)(DataObject)rootPart);
            // Registration comes before the facade call, so the impl is already in the cache when
            // the host sees it.
            ImplCache.Register(impl);
            // The returned facade is discarded, so the call is made only for its effect on the
            // host. The impl itself is the result.
            Host.Admin.ToFacade<PerforationGun>(impl);
            return impl;
        }
        /// <summary>Make the impl class' own customized query processor.</summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // A new processor is built for each call, with the meta-model passed in. Its only
            // override is the root entity name.
            return new PerforationGunSeabedImplAccessor.QueryProcessor(metaModel);
        }
        /// <summary>Delete an object from the data store if found, returning true if successful, or raise an exception.</summary>
        public override bool DeleteImpl(IImplPerforationGun impl)
        {
            // The && short-circuits: an impl whose IsGood is false never has Delete called. The
            // cast throws if the impl is not a PerforationGunSeabedImpl. The base removal runs
            // only after the impl's own Delete returns true.
            if (impl.IsGood && ((PerforationGunSeabedImpl)impl).Delete())
            {
                return base.DeleteImpl(impl);
            }
            else
            {
                // Reached when the impl is not good or its Delete returns false. In both cases the
                // base removal is skipped and the caller sees false.
                return false;
            }
        }
        /// <summary>Static data model type for this class' table(s).</summary>
        private static StringDataModelType dataModelType = new StringDataModelType("perforationgun");
        /// <summary>Class that processes the query and translates to/from facades and the data store model.</summary>
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>Construct with meta-model.</summary>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }
            /// <summary>Return the name of the root entity.</summary>
            protected override string RootEntityTypeName
            {
                get
                {
                    // Must stay equal to the string used for dataModelType and to the entity
                    // looked up in GetPartConditionsAndParameters. Otherwise queries and part
                    // lookups would target different entities.
                    return @"perforationgun";
                }
            }
        }
    }
}
