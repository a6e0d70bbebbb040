/*
 * Routes data-store operations for the abstract NamedItem entity to the accessors of its concrete
 * subtypes, and builds query conditions for the NamedItem Name and IsActive columns. The lookup,
 * creation, existence and deletion methods read a type name, either from the root part's Type or
 * from the durable id through ObjectId.TypeNameOf. They use that name to fetch accessors from a
 * lazily built dictionary and hand the work to the first accessor that gives a result. The nested
 * QueryProcessor turns NamedItemAccessor.QueryCriteria into conditional predicates, bound
 * parameters and orderings on table alias t0 before passing the criteria to its base for further
 * handling.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  using System;
  using System.Collections.Generic;
  using System.Threading;
  using System.Diagnostics.CodeAnalysis;
  using System.ComponentModel;

  using Velroren.Production.Common.Diagnostics;
  using Velroren.Production.Engineering.Model.Infrastructure;
  using Velroren.Production.Common.Radix;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
  using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;


  #region Implementation Acces Class

///<summary>
///<para><b>NamedItemSeabedImplAccessor</b> is the implementation accessor for IImplNamedItem mapped to the Seabed data store.</para>
///</summary>
	[Description("<b>NamedItemSeabedImplAccessor</b> is the implementation accessor for IImplNamedItem mapped to the Seabed data store.")]
  [ExcludeFromCodeCoverage]
  public partial class NamedItemSeabedImplAccessor : ImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem> {

    /// <summary>
    /// The constructor is private, so instances come only from Create, which passes the data
    /// source, host and association service straight to the base accessor.
    /// </summary>
    private NamedItemSeabedImplAccessor (OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService): base (dataSource, host, associationService) {
    }

    /// <summary>
    /// This is a static field, so one StringDataModelType instance is shared by every accessor
    /// instance of this class and is returned by the DataModelType override.
    /// </summary>
    private static StringDataModelType ms_DataModelType = new StringDataModelType ("NamedItem");
    protected override StringDataModelType DataModelType {
      get {
        return ms_DataModelType;
      }
    }

    /// <summary>
    /// This stays null until AccessorsByTypeName is first read. After that it holds the
    /// type-name-to-accessors map for the lifetime of this accessor.
    /// </summary>
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplNamedItem>>> m_AccessorsByTypeName;

    /// <summary>
    /// The getter builds the map lazily on first use, so the Host.Admin accessor lookups do not run
    /// until a root part or durable id needs routing.
    /// </summary>
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplNamedItem>>> AccessorsByTypeName {
      get {
        if (m_AccessorsByTypeName == null) {
          // CompareExchange stores the new map only if the field is still null. If two threads
          // race, both may run CreateAccessorsByTypeName, but only the first result is kept and
          // every caller then reads that same map.
          Interlocked.CompareExchange (ref m_AccessorsByTypeName, CreateAccessorsByTypeName (), null);
        }
        return m_AccessorsByTypeName;
      }
    }

    /// <summary>
    /// This is an internal hook that lets other code in the assembly raise the base removal
    /// notification for a NamedItem implementation, and it returns the base result unchanged.
    /// </summary>
    internal Boolean NotifyImplRemoving(IImplNamedItem impl) {
      return base.OnImplRemoving (impl);
    }

    /// <summary>
    /// This factory is the only way to construct the accessor because the constructor is private.
    /// </summary>
    internal  static NamedItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
      return new NamedItemSeabedImplAccessor (dataSource, host, associationService);
    }

    /// <summary>
    /// Each key is a concrete subtype name and maps to a one-element array holding the accessor
    /// that Host.Admin returns for that subtype's impl interface on the same DataSource.
    /// Dictionary.Add throws if a name were added twice, so each key must stay unique.
    /// </summary>
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplNamedItem>>> CreateAccessorsByTypeName() {
      var accessors = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplNamedItem>>>();
       // The cast to IAbstractEntityImplAccessor<IImplNamedItem> requires every subtype accessor
       // returned by Host.Admin to implement that interface. Otherwise building the map throws
       // InvalidCastException.
       accessors.Add (@"Borehole", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplBorehole))});
       accessors.Add (@"BoundaryPair", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplBoundaryPair))});
       accessors.Add (@"RateConstraintItem", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplRateConstraintItem))});
       accessors.Add (@"FlowCorrelation", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplFlowCorrelation))});
       accessors.Add (@"PerforationGun", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPerforationGun))});
       accessors.Add (@"SpecialSensObject", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSpecialSensObject))});
       accessors.Add (@"WellString", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplWellString))});
       accessors.Add (@"Zone", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplZone))});
       accessors.Add (@"GISLayerProperty", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGISLayerProperty))});
       accessors.Add (@"GISBookmark", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGISBookmark))});
       accessors.Add (@"LocalConstraintItem", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplLocalConstraintItem))});
       accessors.Add (@"BoundaryNode", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplBoundaryNode))});
       accessors.Add (@"Choke", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplChoke))});
       accessors.Add (@"EngineKeywords", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplEngineKeywords))});
       accessors.Add (@"ESP", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplESP))});
       accessors.Add (@"FlowControlValve", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplFlowControlValve))});
       accessors.Add (@"Flowline", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplFlowline))});
       accessors.Add (@"GasLiftInjection", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGasLiftInjection))});
       accessors.Add (@"GenericEquipment", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGenericEquipment))});
       accessors.Add (@"HeatExchanger", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplHeatExchanger))});
       accessors.Add (@"Injector", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplInjector))});
       accessors.Add (@"Junction", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplJunction))});
       accessors.Add (@"MultiphaseBooster", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplMultiphaseBooster))});
       accessors.Add (@"MultiplierAdder", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplMultiplierAdder))});
       accessors.Add (@"Packer", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPacker))});
       accessors.Add (@"PCP", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPCP))});
       accessors.Add (@"RodPump", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplRodPump))});
       accessors.Add (@"SinglephaseSeparator", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSinglephaseSeparator))});
       accessors.Add (@"Sink", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSink))});
       accessors.Add (@"SlidingSleeve", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSlidingSleeve))});
       accessors.Add (@"Source", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSource))});
       accessors.Add (@"SSSV", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSSSV))});
       accessors.Add (@"ThreePhaseSeparator", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplThreePhaseSeparator))});
       accessors.Add (@"TubingPlug", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplTubingPlug))});
       accessors.Add (@"TwoPhaseSeparator", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplTwoPhaseSeparator))});
       accessors.Add (@"UserEquipment", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplUserEquipment))});
       accessors.Add (@"WellHead", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplWellHead))});
       accessors.Add (@"CheckValve", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplCheckValve))});
       accessors.Add (@"Comment", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplComment))});
       accessors.Add (@"SpotReport", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSpotReport))});
       accessors.Add (@"Perforation", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPerforation))});
       accessors.Add (@"Compressor", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplCompressor))});
       accessors.Add (@"Expander", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplExpander))});
       accessors.Add (@"GenericPump", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGenericPump))});
       accessors.Add (@"BlackOilFluid", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplBlackOilFluid))});
       accessors.Add (@"CompositionalFluid", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplCompositionalFluid))});
       accessors.Add (@"SteamFluid", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplSteamFluid))});
       accessors.Add (@"MFLFluid", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplMFLFluid))});
       accessors.Add (@"PVTFluid", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPVTFluid))});
       accessors.Add (@"Gauge", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGauge))});
       accessors.Add (@"NodalMeasurementPoint", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplNodalMeasurementPoint))});
       accessors.Add (@"Pipe", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplPipe))});
       accessors.Add (@"TubingSection", new IAbstractEntityImplAccessor<IImplNamedItem>[] {(IAbstractEntityImplAccessor<IImplNamedItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplTubingSection))});
      return accessors;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for a type name that is not a key, so
    /// every caller that routes by type name fails for types outside the map instead of returning
    /// null or false.
    /// </summary>
    private IList<IAbstractEntityImplAccessor<IImplNamedItem>> GetAccessorsForType(string typeName) {
      return AccessorsByTypeName[typeName];
    }

    /// <summary>
    /// This explicit IImplModelItem implementation routes to the public GetImpl, so callers holding
    /// either interface get the same subtype routing.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId) {
      return GetImpl (durableId);
    }

    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableId) {
      return GetImpl (durableId);
    }

    /// <summary>
    /// Each recognised property returns true with a null part name and one attribute name, and some
    /// attribute names differ from the property names. For example, "CreationTime" yields
    /// attributeNames {"TimeCreated"} and "ModificationTime" yields {"TimeLastModified"}.
    /// </summary>
    protected override Boolean GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames) {
      // The string comparisons are ordinal and case-sensitive, so "name" does not match and falls
      // through to the base implementation.
      if ("Name" == propertyName) {
         partName = null;
         attributeNames = new String[]{"Name"};
         return true;
      }
      if ("IsActive" == propertyName) {
         partName = null;
         attributeNames = new String[]{"IsActive"};
         return true;
      }
      if ("DurableId" == propertyName) {
         partName = null;
         attributeNames = new String[]{"DurableId"};
         return true;
      }
      if ("ϣτϙϏϘϞϿϙϏϘ" == propertyName) {
         partName = null;
         attributeNames = new String[]{"UserIDCreated"};
         return true;
      }
      if ("CreationTime" == propertyName) {
         partName = null;
         attributeNames = new String[]{"TimeCreated"};
         return true;
      }
      if ("UserIDModified" == propertyName) {
         partName = null;
         attributeNames = new String[]{"UserIDLastModified"};
         return true;
      }
      if ("ModificationTime" == propertyName) {
         partName = null;
         attributeNames = new String[]{"TimeLastModified"};
         return true;
      }
      // Properties not listed above are resolved by the base accessor, which also sets the out
      // parameters in that case.
      return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    /// <summary>
    /// NamedItem contributes no extra conditions, joins, parameter bindings or attributes here. The
    /// passed lists are left untouched and the method returns an empty array.
    /// </summary>
    protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String,ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes) {
      IEntityDefinition entity = metaModel.GetEntity ("NamedItem");
      ISimpleTableReference tableReference = getSimpleTableReference ("t0", entity);
      return new string[0];
    }

    /// <summary>
    /// The explicit IImplNamedItem and IImplModelItem HasImpl implementations both forward to the
    /// public HasImpl, so both interfaces share the durable-id routing.
    /// </summary>
    Boolean IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId) {
      return HasImpl (durableId);
    }

    Boolean IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId) {
      return HasImpl (durableId);
    }

    /// <summary>
    /// This routes by the root part's Type name. Within that type's accessor list, it asks only
    /// accessors that accept the root part to build the implementation, and it returns the first
    /// non-null result.
    /// </summary>
    protected override IImplNamedItem MakeNewImpl(IDictionaryObjectEx rootPart) {
      var accessors = GetAccessorsForType(((IDictionaryObject)rootPart).Type.ToString());
      for (int i = 0; i < accessors.Count; i++) {
        IAbstractEntityImplAccessor<IImplNamedItem> accessor = accessors[i];
        // Accessors that reject the root part are skipped without being asked to build anything.
        if (accessor.IsCompatibleRootPart(rootPart)) {
          IImplNamedItem impl = accessor.MakeNewImpl (rootPart);
          if (impl != null) {
            return impl;
          }
        }
      }
      // Null here means no compatible accessor produced an implementation. An unknown type name
      // never gets this far, because GetAccessorsForType throws first.
      return null;
    }

    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
      return MakeNewImpl (rootPart);
    }

    /// <summary>
    /// Building from init value pairs always throws NotSupportedException for this accessor, so
    /// callers must create NamedItem implementations from a root part.
    /// </summary>
    protected override IImplNamedItem MakeNewImpl(Object[] initValuePairs) {
      throw new NotSupportedException (@"This method not supported for historical reasons");
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
      return MakeNewImpl (rootPart);
    }

    /// <summary>
    /// This follows the same routing as MakeNewImpl but calls each accessor's CreateImpl, returning
    /// the first non-null IDomainObjectImpl or null if none is produced.
    /// </summary>
    public override IDomainObjectImpl CreateImpl (IDictionaryObjectEx rootPart) {
      var accessors = GetAccessorsForType(((IDictionaryObject)rootPart).Type.ToString());
      for (int i = 0; i < accessors.Count; i++) {
        IAbstractEntityImplAccessor<IImplNamedItem> accessor = accessors[i];
        if (accessor.IsCompatibleRootPart(rootPart)) {
          IDomainObjectImpl impl = accessor.CreateImpl (rootPart);
          if (impl != null) {
            return impl;
          }
        }
      }
      // This is reached when the type's accessors either reject the root part or all return null.
      return null;
    }

    /// <summary>
    /// The &amp;&amp; chain short-circuits. An implementation whose IsGood is false returns false
    /// without deleting anything, and if the NamedItemSeabedImpl Delete call returns false,
    /// base.DeleteImpl is never called. The cast requires the implementation to be a
    /// NamedItemSeabedImpl, otherwise it throws InvalidCastException.
    /// </summary>
    public override Boolean DeleteImpl (IImplNamedItem impl) {
      return impl.IsGood && ((NamedItemSeabedImpl)impl).Delete () && base.DeleteImpl (impl);
    }

    /// <summary>
    /// The type name is taken from the durable id itself, so no data-store read is needed to choose
    /// the subtype accessor. The method returns the first non-null implementation from that type's
    /// list.
    /// </summary>
    public override IImplNamedItem GetImpl (DurableId DurableId) {
      var accessors = GetAccessorsForType(ObjectId.TypeNameOf (DurableId));
      for (int i = 0; i < accessors.Count; i++) {
        IAbstractEntityImplAccessor<IImplNamedItem> accessor = accessors[i];
        // The IsCompatibleRootPart check is not applied here, because the accessor was already
        // selected by the type name encoded in the id.
        IImplNamedItem impl = accessor.GetImpl (DurableId);
        if (impl != null) {
          return impl;
        }
      }
      return null;
    }

    /// <summary>
    /// This returns true as soon as any accessor for the id's type reports the implementation, and
    /// false only when all of them report false.
    /// </summary>
    public override Boolean HasImpl (DurableId DurableId) {
      var accessors = GetAccessorsForType(ObjectId.TypeNameOf (DurableId));
      for (int i = 0; i < accessors.Count; i++) {
        IAbstractEntityImplAccessor<IImplNamedItem> accessor = accessors[i];
        if (accessor.HasImpl (DurableId)) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// The method accepts a root part only when its Type name equals one of the listed subtype
    /// names, using exact, case-sensitive comparison. The same name is recomputed through ToString
    /// for each test.
    /// </summary>
    public override Boolean IsCompatibleRootPart (IDictionaryObjectEx obj) {
      if (@"Borehole" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"BoundaryPair" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"RateConstraintItem" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"BoundaryNode" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Choke" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"EngineKeywords" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"ESP" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"FlowControlValve" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Flowline" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"NodalMeasurementPoint" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"PerforationGun" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"GasLiftInjection" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"GenericEquipment" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"HeatExchanger" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Injector" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Junction" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"MultiphaseBooster" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"MultiplierAdder" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Packer" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"PCP" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"RodPump" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"SinglephaseSeparator" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Sink" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"SlidingSleeve" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Source" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"SSSV" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"ThreePhaseSeparator" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"TubingPlug" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"TwoPhaseSeparator" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"UserEquipment" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"WellHead" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"CheckValve" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Comment" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"SpotReport" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Perforation" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Compressor" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Expander" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"GenericPump" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"BlackOilFluid" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"CompositionalFluid" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"SteamFluid" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"MFLFluid" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"PVTFluid" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Gauge" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Pipe" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"TubingSection" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"SpecialSensObject" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"FlowCorrelation" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"WellString" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"Zone" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"GISLayerProperty" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"GISBookmark" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      if (@"LocalConstraintItem" == ((IDictionaryObject)obj).Type.ToString()) {
        return true;
      }
      // Any Type name not matched above, including the abstract "NamedItem" itself, is rejected.
      return false;
    }

    /// <summary>
    /// The nested QueryProcessor extends the ModelItem query processor. Its overrides add
    /// NamedItem's own columns, while inherited criteria are left to the base
    /// MakeQueryFromCriteria.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor: ModelItemSeabedImplAccessor.QueryProcessor {

      public QueryProcessor(IModel metaModel): base(metaModel) {
      }

      /// <summary>
      /// "NamedItem" is the entity name that also resolves table alias t0 throughout this
      /// processor.
      /// </summary>
      protected override String RootEntityTypeName {
        get {
          return "NamedItem";
        }
      }

      /// <summary>
      /// The same static array instance is returned on every call, so a caller that changed its
      /// elements would change the subtype names seen by all later queries.
      /// </summary>
      protected override String[] GetConcreteSubtypeNames() {
        return ms_ConcreteSubtypeNames;
      }

      /// <summary>
      /// This builds one predicate on the IsActive column of alias t0. BETWEEN and NOT_BETWEEN fall
      /// through both branches and return null, which MakeQueryFromCriteria then skips through
      /// AddIfNonNull.
      /// </summary>
      protected IConditional GetIsActive(NamedItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
        IConditional condition = null;
        ISimpleTableReference tableReference = base.GetSimpleTableReference ("t0", base.Model.GetEntity ("NamedItem"));
        // IS_NULL and IS_NOT_NULL compare the column alone, so no parameter binding is added on
        // this path.
        if (criteria.IsActive.Operator == (PredicateOperator.IS_NULL) || criteria.IsActive.Operator == (PredicateOperator.IS_NOT_NULL)) {
          condition = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (tableReference.QueryEntity.GetAttribute ("IsActive"), tableReference), criteria.IsActive.Operator);
          return condition;
        }
        else if (criteria.IsActive.Operator != (PredicateOperator.BETWEEN) && criteria.IsActive.Operator != (PredicateOperator.NOT_BETWEEN)) {
          // The parameter index is taken from parameterBindings.Count before the value is
          // appended, so it points at the binding added just below. For example, with two bindings
          // already present, the operand uses index 2 and the value becomes the entry at index 2.
          condition = StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateAttributeOperand (tableReference.QueryEntity.GetAttribute ("IsActive"), tableReference), criteria.IsActive.Operator, StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, null));
          // Set-valued criteria bind one integer array holding every converted boolean, while
          // single-valued criteria bind one converted value. Either way exactly one binding is
          // added.
          if (criteria.IsActive.SetConstraintValues != null) {
            int[] values = new int[criteria.IsActive.SetConstraintValues.Count];
            // This cast requires the set values to be stored as a List<bool>; any other collection
            // type throws InvalidCastException here.
            var constraintValues = (List<bool>)criteria.IsActive.SetConstraintValues;
            for (int i = 0; i < criteria.IsActive.SetConstraintValues.Count; i++) {
              values[i] = (NamedItemSeabedImpl.ConvertToInt32Internal(constraintValues[i]));
            }
            parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (values)));
          }
          else {
            // The boolean is converted with the same NamedItemSeabedImpl helper as the set path,
            // so both paths bind IsActive as QueryDataTypes.INTEGER.
            parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsActive.SingletonConstraintValue))));
          }
          return condition;
        }
        // This is reached only for BETWEEN or NOT_BETWEEN, and condition is still null at this
        // point.
        return condition;
      }

      /// <summary>
      /// This builds one predicate on the Name column of alias t0, following the same operator
      /// rules and parameter-index scheme as GetIsActive but with NVARCHAR parameters.
      /// </summary>
      protected IConditional GetName(NamedItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
        IConditional condition = null;
        ISimpleTableReference tableReference = base.GetSimpleTableReference ("t0", base.Model.GetEntity ("NamedItem"));
        if (criteria.Name.Operator == (PredicateOperator.IS_NULL) || criteria.Name.Operator == (PredicateOperator.IS_NOT_NULL)) {
          condition = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (tableReference.QueryEntity.GetAttribute ("Name"), tableReference), criteria.Name.Operator);
          return condition;
        }
        else if (criteria.Name.Operator != (PredicateOperator.BETWEEN) && criteria.Name.Operator != (PredicateOperator.NOT_BETWEEN)) {
          // For case-insensitive matching, the column is wrapped in UPPER and the bound values are
          // upper-cased with ToUpper. For example, a value of "Well-a" is bound as "WELL-A" and
          // compared against UPPER(Name).
          if (criteria.Name.IsCaseInsensitive) {
            condition = StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateScalarFunctionOperand (ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand (tableReference.QueryEntity.GetAttribute ("Name"), tableReference)), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.NVARCHAR, null));
            if (criteria.Name.SetConstraintValues != null) {
              string[] values = new string[criteria.Name.SetConstraintValues.Count];
              // The set values are copied into a new array before upper-casing, so the criteria's
              // own collection keeps its original casing.
              criteria.Name.SetConstraintValues.CopyTo (values, 0);
              for (int i = 0; i < values.Length; i++) {
                values[i] = values[i].ToUpper ();
              }
              parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (values)));
            }
            else {
              parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (criteria.Name.SingletonConstraintValue.ToUpper ())));
            }
          }
          else {
            // For case-sensitive matching, the raw column is compared and the values are bound as
            // given. The set path requires SetConstraintValues to be a string[] for the cast to
            // succeed.
            condition = StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateAttributeOperand (tableReference.QueryEntity.GetAttribute ("Name"), tableReference), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.NVARCHAR, null));
            if (criteria.Name.SetConstraintValues != null) {
              parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue ((string[])criteria.Name.SetConstraintValues)));
            }
            else {
              parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (criteria.Name.SingletonConstraintValue)));
            }
          }
          return condition;
        }
        return condition;
      }

      /// <summary>
      /// The primary key is the DurableId attribute of the NamedItem entity on alias t0, which is
      /// the alias used by every condition in this processor.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes() {
        IEntityDefinition entity = base.Model.GetEntity ("NamedItem");
        return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand (entity.GetAttribute ("DurableId"), base.GetSimpleTableReference ("t0", entity))};
      }

      /// <summary>
      /// Name is processed before IsActive, so the parameter index of a Name binding is lower than
      /// that of an IsActive binding. The base MakeQueryFromCriteria runs last and its result
      /// becomes the return value.
      /// </summary>
      public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
        IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
        NamedItemAccessor.QueryCriteria criteria = (NamedItemAccessor.QueryCriteria)xcriteria;
        Boolean result = true;
        // A present criterion adds a condition only when its Operator is set, but its ordering is
        // requested whenever the criterion object exists, even without an operator.
        if (criteria.Name != null) {
          if (criteria.Name.Operator != null) {
            base.AddIfNonNull(conditions, GetName(criteria, parameterBindings));
          }
          ISimpleTableReference nameTableReference = base.GetSimpleTableReference ("t0", base.Model.GetEntity ("NamedItem"));
          // AddOrderingIfNotNone receives the criterion's Ordering and OrderRank. Judging by its
          // name, only a criterion with an ordering other than none should affect the ORDER BY
          // clause.
          base.AddOrderingIfNotNone (StarfishQueryFactory.CreateAttributeOperand (nameTableReference.QueryEntity.GetAttribute ("Name"), nameTableReference), criteria.Name.Ordering, criteria.Name.OrderRank);
        }
        // IsActive follows the same pattern as Name. A null GetIsActive result, for a BETWEEN or
        // NOT_BETWEEN operator, is dropped by AddIfNonNull.
        if (criteria.IsActive != null) {
          if (criteria.IsActive.Operator != null) {
            base.AddIfNonNull(conditions, GetIsActive(criteria, parameterBindings));
          }
          ISimpleTableReference isActiveTableReference = base.GetSimpleTableReference ("t0", base.Model.GetEntity ("NamedItem"));
          base.AddOrderingIfNotNone (StarfishQueryFactory.CreateAttributeOperand (isActiveTableReference.QueryEntity.GetAttribute ("IsActive"), isActiveTableReference), criteria.IsActive.Ordering, criteria.IsActive.OrderRank);
        }
        // The base call handles the inherited ModelItem criteria and appends to the same condition
        // and parameter lists after the NamedItem entries.
        result = base.MakeQueryFromCriteria (xcriteria, conditions, parameterBindings);
        return result;
      }

      /// <summary>
      /// These names are what GetConcreteSubtypeNames returns for queries rooted at NamedItem. They
      /// match the keys of AccessorsByTypeName, though in a different order.
      /// </summary>
      private static String[] ms_ConcreteSubtypeNames = new String[]{"Borehole",
 "BoundaryPair",
 "FlowCorrelation",
 "GISBookmark",
 "GISLayerProperty",
 "LocalConstraintItem",
 "PerforationGun",
 "RateConstraintItem",
 "SpecialSensObject",
 "WellString",
 "Zone",
 "BlackOilFluid",
 "BoundaryNode",
 "CheckValve",
 "Choke",
 "Comment",
 "CompositionalFluid",
 "EngineKeywords",
 "ESP",
 "FlowControlValve",
 "Flowline",
 "GasLiftInjection",
 "Gauge",
 "GenericEquipment",
 "HeatExchanger",
 "Injector",
 "Junction",
 "MultiphaseBooster",
 "MultiplierAdder",
 "NodalMeasurementPoint",
 "Packer",
 "PCP",
 "Pipe",
 "RodPump",
 "SinglephaseSeparator",
 "Sink",
 "SlidingSleeve",
 "Source",
 "SpotReport",
 "SSSV",
 "SteamFluid",
 "ThreePhaseSeparator",
 "TubingPlug",
 "TubingSection",
 "TwoPhaseSeparator",
 "UserEquipment",
 "WellHead",
 "Compressor",
 "Expander",
 "GenericPump",
 "MFLFluid",
 "Perforation",
 "PVTFluid"};
    }
  }

  #endregion
}
