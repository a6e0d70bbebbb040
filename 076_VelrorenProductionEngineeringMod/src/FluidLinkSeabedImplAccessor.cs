/*
 * Maps fluid-link domain objects onto stored records and handles lookup, creation and deletion for
 * them by passing each request to per-type subtype accessors. A lazily built dictionary, keyed by
 * the stored type name, holds those accessors. Its only entry sends "PIPteeLink" records to the
 * accessor the host returns for IImplPerforation. GetImpl and HasImpl take the key from a
 * DurableId, while MakeNewImpl and CreateImpl take it from the root part's Type, and each tries
 * the listed accessors in order until one gives a result. Explicit interface members for the
 * model-item, named-item, equipment and fluid-link views all route to the same overrides, and a
 * property-to-attribute table tells the base class which stored attributes back each property.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    

    /// <summary><b>FluidLinkSeabedImplAccessor</b> is the implementation accessor for IImplFluidLink mapped to the Seabed data store.</summary>
    public partial class FluidLinkSeabedImplAccessor : ImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Subtype accessors keyed by stored type name. It stays null until the implAccessors
        /// property is first read, then is set once and kept for the life of this accessor.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluidLink>>> m_implAccessors;

        /// <summary>
        /// Private, so instances come only from Create. All three arguments go straight to the base
        /// accessor.
        /// </summary>
        private FluidLinkSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) : 
                base(dataSource, host, associationService)
        {
        }
        
        /// <summary>
        /// Returns the class-wide dataModelType value, so every instance reports the same data
        /// model type.
        /// </summary>
        protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType { get { return FluidLinkSeabedImplAccessor.dataModelType; }}

        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluidLink>>> implAccessors
        {
            get
            {
                if (this.m_implAccessors == null)
                {
                    // CompareExchange stores the newly built dictionary only if the field is still
                    // null. If two threads race here, both may call InitSubtypeImplAccessors, and
                    // so the host, but only the first result is kept. Both callers then read that
                    // same stored dictionary on the return line.
                    System.Threading.Interlocked.CompareExchange(ref this.m_implAccessors, InitSubtypeImplAccessors(), null);
                }
                return this.m_implAccessors;
            }
        }
        
        /// <summary>
        /// Re-exposes the base OnImplRemoving to code in the same assembly, passing the impl
        /// through and returning the base result unchanged.
        /// </summary>
        internal new bool OnImplRemoving(IImplFluidLink impl) { return base.OnImplRemoving(impl); }
        /// <summary>
        /// Static factory that hides any base Create. Because the constructor is private, this is
        /// the only way to build the accessor.
        /// </summary>
        internal static new FluidLinkSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
        {
            return new FluidLinkSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Builds the type-name-to-accessor table. It is called from the implAccessors getter and
        /// may run more than once under contention; each call makes a new dictionary and only one
        /// is kept.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluidLink>>> InitSubtypeImplAccessors()
        {
            Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluidLink>>> accessors = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplFluidLink>>>();
            
            // The host's accessor for IImplPerforation is registered under "PIPteeLink". The
            // explicit cast throws InvalidCastException while the table is built if that accessor
            // does not implement IAbstractEntityImplAccessor<IImplFluidLink>. The array order is
            // the order in which the routing methods below try accessors.
            accessors.Add("PIPteeLink", new IAbstractEntityImplAccessor<IImplFluidLink>[] { (IAbstractEntityImplAccessor<IImplFluidLink>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPerforation)) });
            return accessors;
        }
        
        private IList<IAbstractEntityImplAccessor<IImplFluidLink>> GetSubtypeImplAccessors(string typeName)
        {
            // Uses the dictionary indexer, so any type name other than "PIPteeLink" throws
            // KeyNotFoundException rather than returning an empty list, and a null name throws
            // ArgumentNullException. Every routing method below shares this behaviour.
            return this.implAccessors[typeName];
        }

        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// The four explicit GetImpl members in these regions all forward to the public GetImpl
        /// override. The result widens implicitly from IImplFluidLink to the requested interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId) { return this.GetImpl(DurableId); }

        #endregion

        #region IAbstractEntityImplAccessor<IImplNamedItem> Members

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId) { return this.GetImpl(DurableId); }

        #endregion

        #region IAbstractEntityImplAccessor<IImplEquipment> Members

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId) { return this.GetImpl(DurableId); }

        #endregion

        #region IAbstractEntityImplAccessor<IImplFluidLink> Members

        IImplFluidLink IAbstractEntityImplAccessor<IImplFluidLink>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId) { return this.GetImpl(DurableId); }

        #endregion

        /// <summary>
        /// Tells the base class which attributes store each property. A null partName means the
        /// attribute sits on the root part. Most properties map to an attribute of the same name,
        /// but three are renamed: "FluidId" reads "PublicKey", "label1" reads "LabelTop" and
        /// "label2" reads "LabelBot". For example, "label2" sets partName to null and
        /// attributeNames to ["LabelBot"], then returns true without reaching the base.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            bool attributeFound = false;
            // The outs are cleared first because C# requires them to be assigned on every path.
            // Cases that break without a match leave them null until the base call overwrites
            // them.
            partName = null;
            attributeNames = null;
            
            switch (propertyName)
            {
                case "FluidId":
                    partName = null;
                    attributeNames = new string[] {"PublicKey"};
                    attributeFound = true;
                    break;
                case "PIPAGE":
                    partName = null;
                    attributeNames = new string[] {"PIPAGE"};
                    attributeFound = true;
                    break;
                case "ParallelFlow":
                    partName = null;
                    attributeNames = new string[] {"ParallelFlow"};
                    attributeFound = true;
                    break;
                case "IsRegistered":
                    partName = null;
                    attributeNames = new string[] {"IsRegistered"};
                    attributeFound = true;
                    break;
                case "BranchSide":
                    partName = null;
                    attributeNames = new string[] {"BranchSide"};
                    attributeFound = true;
                    break;
                case "IsActive":
                    partName = null;
                    attributeNames = new string[] {"IsActive"};
                    attributeFound = true;
                    break;
                case "PresetSide":
                    partName = null;
                    attributeNames = new string[] {"PresetSide"};
                    attributeFound = true;
                    break;
                case "Control":
                    partName = null;
                    attributeNames = new string[] {"Control"};
                    attributeFound = true;
                    break;
                case "Description":
                    partName = null;
                    attributeNames = new string[] {"Description"};
                    attributeFound = true;
                    break;
                case "Type":
                    partName = null;
                    attributeNames = new string[] {"Type"};
                    attributeFound = true;
                    break;
                case "ToplinkBranchConstraint":
                    partName = null;
                    attributeNames = new string[] {"ToplinkBranchConstraint"};
                    attributeFound = true;
                    break;
                case "OilRate":
                    partName = null;
                    attributeNames = new string[] {"OilRate"};
                    attributeFound = true;
                    break;
                case "QFT_Ratio":
                    partName = null;
                    attributeNames = new string[] {"QFT_Ratio"};
                    attributeFound = true;
                    break;
                case "Liquid":
                    partName = null;
                    attributeNames = new string[] {"Liquid"};
                    attributeFound = true;
                    break;
                case "Gas":
                    partName = null;
                    attributeNames = new string[] {"Gas"};
                    attributeFound = true;
                    break;
                case "Water":
                    partName = null;
                    attributeNames = new string[] {"Water"};
                    attributeFound = true;
                    break;
                case "Rate":
                    partName = null;
                    attributeNames = new string[] {"Rate"};
                    attributeFound = true;
                    break;
                case "PipeSegment":
                    partName = null;
                    attributeNames = new string[] {"PipeSegment"};
                    attributeFound = true;
                    break;
                case "SplitRatioType":
                    partName = null;
                    attributeNames = new string[] {"SplitRatioType"};
                    attributeFound = true;
                    break;
                case "Target":
                    partName = null;
                    attributeNames = new string[] {"Target"};
                    attributeFound = true;
                    break;
                case "Transitive":
                    partName = null;
                    attributeNames = new string[] {"Transitive"};
                    attributeFound = true;
                    break;
                case "PIPAGENegativeFb":
                    partName = null;
                    attributeNames = new string[] {"PIPAGENegativeFb"};
                    attributeFound = true;
                    break;
                case "Nominal_Diameter":
                    partName = null;
                    attributeNames = new string[] {"Nominal_Diameter"};
                    attributeFound = true;
                    break;
                case "Centreline_Level":
                    partName = null;
                    attributeNames = new string[] {"Centreline_Level"};
                    attributeFound = true;
                    break;
                case "interior_surface_roughness":
                    partName = null;
                    attributeNames = new string[] {"interior_surface_roughness"};
                    attributeFound = true;
                    break;
                case "label1":
                    partName = null;
                    attributeNames = new string[] {"LabelTop"};
                    attributeFound = true;
                    break;
                case "label2":
                    partName = null;
                    attributeNames = new string[] {"LabelBot"};
                    attributeFound = true;
                    break;
                case "LabelConf":
                    partName = null;
                    attributeNames = new string[] {"LabelConf"};
                    attributeFound = true;
                    break;
                // Alt_Diameter, Name and Map_Position, like any unlisted name, leave
                // attributeFound false, so their mapping comes from the base class.
                case "Alt_Diameter":
                    break;
                case "Name":
                    break;
                case "Map_Position":
                    break;
                case "Uses_System_Position":
                    partName = null;
                    attributeNames = new string[] {"Uses_System_Position"};
                    attributeFound = true;
                    break;
                case "Schematic_Position":
                    partName = null;
                    attributeNames = new string[] {"Schematic_Position"};
                    attributeFound = true;
                    break;
                case "Schematic_Angle":
                    partName = null;
                    attributeNames = new string[] {"Schematic_Angle"};
                    attributeFound = true;
                    break;
                default:
                    break;
            }

            if (attributeFound) { return true; }
            
            // Reached only when no case above set attributeFound. The base then decides both outs
            // and the return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// For every partName, including null, this returns an empty array and adds nothing to the
        /// condition, join, parameter or attribute lists. Before that it still looks up the
        /// "Fluid_Link" entity and asks for a table reference under the alias "FluidLink".
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            var table_Fluid_Link = metaModel.GetEntity("Fluid_Link");
            var tableReference_Fluid_Link = getSimpleTableReference("FluidLink", table_Fluid_Link);
            switch (partName)
            {
                default:
                    break;
            }
            return new string[] { };
        }

        /// <summary>
        /// HasImpl for each of the four interface views forwards to the public HasImpl override, so
        /// all of them share its type-name routing.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplFluidLink>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId) { return this.HasImpl(DurableId); }

        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId) { return this.HasImpl(DurableId); }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId) { return this.HasImpl(DurableId); }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId) { return this.HasImpl(DurableId); }

        /// <summary>
        /// The explicit MakeNewImpl members forward to the protected root-part overload, not the
        /// object[] overload, which throws.
        /// </summary>
        IImplFluidLink IAbstractEntityImplAccessor<IImplFluidLink>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx odtDataSource) { return MakeNewImpl(odtDataSource); }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx odtDataSource) { return MakeNewImpl(odtDataSource); }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx odtDataSource) { return MakeNewImpl(odtDataSource); }

        /// <summary>
        /// Value-pair creation is refused with NotSupportedException. Creation must go through a
        /// root part whose Type names the concrete subtype.
        /// </summary>
        protected override IImplFluidLink MakeNewImpl(object[] initValuePairs) { throw new NotSupportedException("New objects creation is performed normally with MakeNewImpl(OdtDataSourceBase). New objects of a concrete type may be created with that interface while the type name is passed in the rootPart dictionary."); }
        
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx odtDataSource) { return MakeNewImpl(odtDataSource); }

        /// <summary>
        /// Picks the subtype accessors by the root part's Type string and asks each, in list order,
        /// whether the root part is compatible. The first compatible accessor that returns a
        /// non-null impl wins. If none does, the method returns null, while an unregistered type
        /// name throws from the lookup instead. For a "PIPteeLink" root part, only the perforation
        /// accessor is asked.
        /// </summary>
        protected override IImplFluidLink MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
        {
            var accessors = GetSubtypeImplAccessors(rootPart.Type.ToString());
            for (int i = 0; i < accessors.Count; i++)
            {
                var accessor = accessors[i];
                if (accessor.IsCompatibleRootPart(rootPart))
                {
                    var impl = accessor.MakeNewImpl(rootPart);
                    if (impl != null) { return impl; }
                }
            }
            return null;
        }

        /// <summary>
        /// Same routing as MakeNewImpl, but it calls CreateImpl on the subtype accessor and returns
        /// the untyped IDomainObjectImpl. The result is null when no compatible accessor yields
        /// one.
        /// </summary>
        public override IDomainObjectImpl CreateImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
        {
            var accessors = GetSubtypeImplAccessors(rootPart.Type.ToString());
            for (int i = 0; i < accessors.Count; i++)
            {
                var accessor = accessors[i];
                if (accessor.IsCompatibleRootPart(rootPart))
                {
                    var impl = accessor.CreateImpl(rootPart);
                    if (impl != null) { return impl; }
                }
            }
            return null;
        }

        public override bool DeleteImpl(IImplFluidLink impl)
        {
            // Evaluates left to right and stops early. An impl whose IsGood is false returns false
            // without Delete being called, and if Delete returns false the base DeleteImpl is
            // skipped. The cast requires impl to be a FluidLinkSeabedImpl and throws
            // InvalidCastException otherwise.
            return ((IDomainObjectImpl)impl).IsGood && ((FluidLinkSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Takes the type name from the DurableId through ObjectId.TypeNameOf and returns the first
        /// non-null impl among that type's accessors, or null. Unlike creation, it does no
        /// compatibility check before asking each accessor.
        /// </summary>
        public override IImplFluidLink GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId)
        {
            var accessors = GetSubtypeImplAccessors(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < accessors.Count; i++)
            {
                var accessor = accessors[i];
                var impl = accessor.GetImpl(DurableId);
                if (impl != null) { return impl; }
            }
            return null;
        }

        /// <summary>
        /// Returns true as soon as any accessor for the id's type name reports the impl, and false
        /// once all have said no. An unknown type name throws from the dictionary lookup.
        /// </summary>
        public override bool HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId)
        {
            var accessors = GetSubtypeImplAccessors(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < accessors.Count; i++)
            {
                var accessor = accessors[i];
                if (accessor.HasImpl(DurableId)) { return true; }
            }
            return false;
        }

        public override bool IsCompatibleRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx obj)
        {
            // String == compares ordinally, so only a root part whose Type renders exactly as
            // "PIPteeLink" is accepted, and a name that differs only in case is rejected.
            if ("PIPteeLink" == obj.Type.ToString()) { return true; }
            return false;
        }
    }
}
