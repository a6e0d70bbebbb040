/*
 * Creates, looks up, deletes and queries ESP implementation objects over an OdtDataSource, and
 * exposes them as equipment, named-item and model-item entities by forwarding those interface
 * members to its ESP-typed ones. The private constructor, reached through the internal static
 * Create factory, hooks the ImplRemoving event so that the facade accessor can veto a removal.
 * Each listed property name maps to a root-part attribute of the same name, and CatalogData is the
 * one relationship primed here. Queries run through a nested processor whose root entity is ESP.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ESPSeabedImplAccessor : ImplAccessor<IImplESP>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Subscribing here means every instance handles ImplRemoving from the moment it exists;
        /// without it, OnImplRemovingHandler would never run and facade-level vetoes on deletion
        /// would be skipped.
        /// </summary>
        private ESPSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
      : base(dataSource, host, associationService)
        {
            ImplRemoving += OnImplRemovingHandler;
        }

        /// <summary>
        /// Returns the shared static instance built from "ESP", so every accessor of this class
        /// reports the same model type object.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return _dataModelType; }
        }

        /// <summary>
        /// Forwards to the base class's OnImplRemoving and returns its result unchanged, giving
        /// internal callers a way to trigger the same removal check.
        /// </summary>
        internal bool OnImplRemoving(IImplESP impl)
        {
            return base.OnImplRemoving(impl);
        }
        /// <summary>
        /// The constructor is private, so code outside the class obtains accessors through this
        /// factory.
        /// </summary>
        internal static ESPSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ESPSeabedImplAccessor(dataSource, host, associationService);
        }
        /// <summary>
        /// These explicit implementations compile only because the ESP-typed GetImpl result
        /// converts implicitly to each abstract interface type; all three return the same object
        /// for a given id.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        /// <summary>
        /// Matches propertyName with ordinal, case-sensitive == comparisons. For example,
        /// "SimDesPumpTdh" yields partName null, attributeNames {"SimDesPumpTdh"} and true. A name
        /// not listed, or listed with different casing, falls through to the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out System.Collections.Generic.IList<string> attributeNames)
        {
            if (propertyName == "MechConnRating")
            {
                partName = null;
                attributeNames = new string[] { "MechConnRating" };
                return true;
            }
            if (propertyName == "FluidVelocityInWater")
            {
                partName = null;
                attributeNames = new string[] { "FluidVelocityInWater" };
                return true;
            }
            if (propertyName == "FluidVelocity")
            {
                partName = null;
                attributeNames = new string[] { "FluidVelocity" };
                return true;
            }
            if (propertyName == "SimDesPumpTdh")
            {
                partName = null;
                attributeNames = new string[] { "SimDesPumpTdh" };
                return true;
            }
            if (propertyName == "SimDesPumpEff")
            {
                partName = null;
                attributeNames = new string[] { "SimDesPumpEff" };
                return true;
            }
            if (propertyName == "SimDesPumpCap")
            {
                partName = null;
                attributeNames = new string[] { "SimDesPumpCap" };
                return true;
            }
            if (propertyName == "SimDesODFreq")
            {
                partName = null;
                attributeNames = new string[] { "SimDesODFreq" };
                return true;
            }
            if (propertyName == "MpfmStatus")
            {
                partName = null;
                attributeNames = new string[] { "MpfmStatus" };
                return true;
            }
            if (propertyName == "MinFluidVelocity")
            {
                partName = null;
                attributeNames = new string[] { "MinFluidVelocity" };
                return true;
            }
            if (propertyName == "MaxFluidVelocity")
            {
                partName = null;
                attributeNames = new string[] { "MaxFluidVelocity" };
                return true;
            }
            if (propertyName == "PumpControllerFrequency")
            {
                partName = null;
                attributeNames = new string[] { "PumpControllerFrequency" };
                return true;
            }
            if (propertyName == "InjtSupplyChoke")
            {
                partName = null;
                attributeNames = new string[] { "InjtSupplyChoke" };
                return true;
            }
            if (propertyName == "InjtUMCEtchName")
            {
                partName = null;
                attributeNames = new string[] { "InjtUMCEtchName" };
                return true;
            }
            if (propertyName == "InjtVDD")
            {
                partName = null;
                attributeNames = new string[] { "InjtVDD" };
                return true;
            }
            if (propertyName == "MinInjectionRate")
            {
                partName = null;
                attributeNames = new string[] { "MinInjectionRate" };
                return true;
            }
            if (propertyName == "MaxInjectionRate")
            {
                partName = null;
                attributeNames = new string[] { "MaxInjectionRate" };
                return true;
            }
            if (propertyName == "ESPRearIntLen")
            {
                partName = null;
                attributeNames = new string[] { "ESPRearIntLen" };
                return true;
            }
            if (propertyName == "ESPFrontIntLen")
            {
                partName = null;
                attributeNames = new string[] { "ESPFrontIntLen" };
                return true;
            }
            if (propertyName == "ESPHousingSETEtchName")
            {
                partName = null;
                attributeNames = new string[] { "ESPHousingSETEtchName" };
                return true;
            }
            if (propertyName == "ESPHousingDD")
            {
                partName = null;
                attributeNames = new string[] { "ESPHousingDD" };
                return true;
            }
            if (propertyName == "RigIssueCaveat")
            {
                partName = null;
                attributeNames = new string[] { "RigIssueCaveat" };
                return true;
            }
            if (propertyName == "ESPObjState")
            {
                partName = null;
                attributeNames = new string[] { "ESPObjState" };
                return true;
            }
            if (propertyName == "UsingPIPVariables")
            {
                partName = null;
                attributeNames = new string[] { "UsingPIPVariables" };
                return true;
            }
            if (propertyName == "DissAutoMethod")
            {
                partName = null;
                attributeNames = new string[] { "DissAutoMethod" };
                return true;
            }
            if (propertyName == "SimUpIntPres")
            {
                partName = null;
                attributeNames = new string[] { "SimUpIntPres" };
                return true;
            }
            if (propertyName == "SimUpIntTemp")
            {
                partName = null;
                attributeNames = new string[] { "SimUpIntTemp" };
                return true;
            }
            if (propertyName == "SimDownIntTemp")
            {
                partName = null;
                attributeNames = new string[] { "SimDownIntTemp" };
                return true;
            }
            // Unlike its neighbours, this name starts lowercase; "SimStatus" would not match and
            // would go to the base class instead.
            if (propertyName == "simStatus")
            {
                partName = null;
                attributeNames = new string[] { "simStatus" };
                return true;
            }
            if (propertyName == "FixedLeakDenFlag")
            {
                partName = null;
                attributeNames = new string[] { "FixedLeakDenFlag" };
                return true;
            }
            if (propertyName == "FixedCompEffFlag")
            {
                partName = null;
                attributeNames = new string[] { "FixedCompEffFlag" };
                return true;
            }
            if (propertyName == "SimDesTdhStage")
            {
                partName = null;
                attributeNames = new string[] { "SimDesTdhStage" };
                return true;
            }
            if (propertyName == "ShowHousingWarnsFlag")
            {
                partName = null;
                attributeNames = new string[] { "ShowHousingWarnsFlag" };
                return true;
            }
            // The same name is handled as a relationship in PrimeRelationship, so it is reachable
            // both as an attribute and as a primed forward relationship.
            if (propertyName == "CatalogData")
            {
                partName = null;
                attributeNames = new string[] { "CatalogData" };
                return true;
            }
            // The base class decides the result and both out values for every property not matched
            // above.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Looks up the "ESP" entity definition and asks the supplied delegate for its table
        /// reference. It then returns an empty array without adding to the condition, join,
        /// parameter-binding or other-attribute lists, and it does not consult partName.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entityDefinition = metaModel.GetEntity("ESP");
            ISimpleTableReference simpleTableReference = getSimpleTableReference("ESP", entityDefinition);
            return new string[0];
        }
        /// <summary>
        /// Each HasImpl variant forwards to the same ESP-typed check, so all three interfaces agree
        /// on whether an id exists.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        /// <summary>
        /// Runs on ImplRemoving. It maps the impl to its ESP facade and the facade's accessor;
        /// because &amp;&amp; short-circuits, OnFacadeDeleting is called only when a facade exists.
        /// If no facade exists, the removal proceeds. A false return from OnFacadeDeleting marks
        /// the event cancelled. The cast throws InvalidCastException if the returned accessor is
        /// not an Accessor&lt;ESP, IImplESP&gt;.
        /// </summary>
        void OnImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplESP> args)
        {
            var facade = Host.Admin.ToFacade<ESP>(args.Impl);
            var facadeAccessor = (Accessor<ESP, IImplESP>)Host.Admin.GetFacadeAccessor(args.Impl);
            if (facade != null && facadeAccessor.OnFacadeDeleting(facade) == false)
            {
                args.SetCancelled();
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException if rootPart is not a DataObject. The impl is
        /// registered in ImplCache before its facade is requested, and the impl itself is returned.
        /// </summary>
        protected override IImplESP MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var newImpl = new ESPSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(newImpl);
            var facade = Host.Admin.ToFacade<ESP>(newImpl);
            return newImpl;
        }
        /// <summary>
        /// Both explicit MakeNewImpl variants for equipment and named item go through the root-part
        /// overload, so their results are registered in ImplCache as well.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// This overload builds an impl from initial value pairs and, unlike the root-part
        /// overload, neither registers it in ImplCache nor requests a facade.
        /// </summary>
        protected override IImplESP MakeNewImpl(object[] initValuePairs)
        {
            return new ESPSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Supplies the nested QueryProcessor, whose only difference from the equipment processor
        /// is the ESP root entity name.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
        /// <summary>
        /// Short-circuits left to right: a non-good impl returns false with no further calls, and
        /// base.DeleteImpl runs only after the impl's own Delete returns true. The cast throws if
        /// impl is not an ESPSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplESP impl)
        {
            return impl.IsGood && ((ESPSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        /// <summary>
        /// Only "CatalogData" is primed here, as a simple forward relationship stored in
        /// "CatalogDataImplCollection"; matching is case-sensitive, and every other relationship
        /// name goes to the base class.
        /// </summary>
        public override System.Collections.Generic.ICollection<IDomainObjectImpl> PrimeRelationship(System.Collections.Generic.IEnumerable<IImplESP> objects, string relationshipName, string[] propertyNames)
        {
            if (relationshipName == "CatalogData")
            {
                return PrimeSimpleForwardRelationship<IImplESPCatalogData>(objects, "CatalogDataImplCollection", "CatalogData", propertyNames);
            }
            return base.PrimeRelationship(objects, relationshipName, propertyNames);
        }
        /// <summary>
        /// Static and created once per type, so all accessors share a single "ESP" model type
        /// object.
        /// </summary>
        private static StringDataModelType _dataModelType = new StringDataModelType("ESP");

        internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Passes the meta model straight to the equipment query processor, inheriting its
            /// query building and changing only the root entity type name.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel) { }
            protected override string RootEntityTypeName
            {
                get { return "ESP"; }
            }
        }
    }
}
