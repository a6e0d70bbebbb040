/*
 * Routes Equipment requests for the Seabed store to the accessor of the concrete subtype named by
 * a record's type or by an object's durable id, and builds query predicates for Equipment
 * criteria. A per-instance map from 33 subtype names to accessor lists is built on first use and
 * sits at the centre: creation, lookup, existence checks and construction all read it and return
 * the first non-null or true answer from the matching list. The explicit interface members for the
 * Equipment, NamedItem and ModelItem views forward to the same public or protected methods, so
 * every view follows the same dispatch. The nested QueryProcessor turns well string, location and
 * network criteria into predicates on the Equipment table and appends their bound values in call
 * order before the inherited criteria are handled.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <para><b>EquipmentSeabedImplAccessor</b> is the implementation accessor for
	/// IImplEquipment mapped to the Seabed data
	/// store.</para>
	/// </summary>
	[Description("<b>EquipmentSeabedImplAccessor</b> is the implementation accessor for IImplEquipment mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public partial class EquipmentSeabedImplAccessor : ImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Fields

		/// <summary>
		/// One static value shared by all instances and returned by DataModelType.
		/// </summary>
		static StringDataModelType ms_DataModelType = new StringDataModelType("Equipment");

		/// <summary>
		/// Per-instance cache that stays null until SubtypeToAccessorMap is first read, because
		/// building it needs this instance's Host and DataSource.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplEquipment>>> ms_SubtypeToAccessorMap;

		#endregion

		#region Constructors


		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentSeabedImplAccessor"/> 
		/// class.
		/// </summary>
		/// <param name="dataSource">The data source for the accessor.</param>
		/// <param name="host">The host for the accessor.</param>
		/// <param name="associationService">The association service for the accessor.</param>
		private EquipmentSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
		}
		#endregion

		#region Privates / Protected Overrides

		/// <summary>
		/// Reports the fixed "Equipment" model type for every instance.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get { return ms_DataModelType; }
		}

		/// <summary>
		/// The key is a subtype name, as produced by a root part's type or by ObjectId.TypeNameOf.
		/// The value lists the accessors to try in order, and here each list holds exactly one.
		/// Each accessor is fetched from Host.Admin for this accessor's DataSource and narrowed
		/// with as, so an accessor that does not implement the Equipment interface would be stored
		/// as a null entry.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplEquipment>>> SubtypeToAccessorMap
		{
			get
			{
				// CompareExchange installs the new dictionary only if the field is still null. Two
				// threads racing here may each build one, including its 33 GetImplAccessor calls,
				// but only the first one stored is kept, and the other is discarded.
				if (ms_SubtypeToAccessorMap == null)
					System.Threading.Interlocked.CompareExchange<Dictionary<string, IList<IAbstractEntityImplAccessor<IImplEquipment>>>>(ref ms_SubtypeToAccessorMap, new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplEquipment>>>()
					{
						
						{ "BoundaryNode", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBoundaryNode)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Choke", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplChoke)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "EngineKeywords", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplEngineKeywords)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "ESP", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplESP)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "FlowControlValve", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFlowControlValve)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Flowline", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFlowline)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "GasLiftInjection", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGasLiftInjection)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "GenericEquipment", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGenericEquipment)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "HeatExchanger", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplHeatExchanger)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Injector", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplInjector)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Junction", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplJunction)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "MultiphaseBooster", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMultiphaseBooster)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "MultiplierAdder", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMultiplierAdder)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Packer", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPacker)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "PCP", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPCP)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "RodPump", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplRodPump)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "SinglephaseSeparator", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSinglephaseSeparator)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Sink", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSink)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "SlidingSleeve", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSlidingSleeve)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Source", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSource)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "SSSV", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSSSV)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "ThreePhaseSeparator", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplThreePhaseSeparator)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "TubingPlug", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplTubingPlug)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "TwoPhaseSeparator", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplTwoPhaseSeparator)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "UserEquipment", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplUserEquipment)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "WellHead", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellHead)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "CheckValve", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCheckValve)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Comment", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplComment)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "SpotReport", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSpotReport)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Perforation", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPerforation)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Compressor", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCompressor)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "Expander", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplExpander)) as IAbstractEntityImplAccessor<IImplEquipment>}},
						{ "GenericPump", new []{this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGenericPump)) as IAbstractEntityImplAccessor<IImplEquipment>}},
					}, null);
				// Reads the field after the exchange so the caller gets the dictionary that won
				// the race, not necessarily the one it built.
				return ms_SubtypeToAccessorMap;
			}
		}
		/// <summary>
		/// Looks up the accessor list for a subtype name. The Dictionary indexer throws
		/// KeyNotFoundException for a name outside the 33 keys, so an unknown type ends in an
		/// exception rather than an empty list.
		/// </summary>
		private IList<IAbstractEntityImplAccessor<IImplEquipment>> OwnImplAccessors(string entityTypeName)
		{
			return SubtypeToAccessorMap[entityTypeName];
		}
		/// <summary>
		/// Each explicit GetImpl view returns the impl found by the public GetImpl, widened to that
		/// interface's element type.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId DurableId)
		{
			return this.GetImpl(DurableId);
		}
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId DurableId)
		{
			return this.GetImpl(DurableId);
		}
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId DurableId)
		{
			return this.GetImpl(DurableId);
		}

		/// <summary>
		/// Maps ten Equipment properties directly to an attribute of the same name with a null part
		/// name and returns true. For example, "Location" gives partName null and attributeNames
		/// {"Location"}. Comparisons are exact and case-sensitive, so any other name, including one
		/// that differs only by case, falls through to the base mapping.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if ("InheritedEquipmentLocation" == propertyName)
			{
				partName = null;
				attributeNames = new []{"InheritedEquipmentLocation"};
				return true;
			}
			else if ("HierarchyLevel" == propertyName)
			{
				partName = null;
				attributeNames = new []{"HierarchyLevel"};
				return true;
			}
			else if ("DurableId" == propertyName)
			{
				partName = null;
				attributeNames = new []{"DurableId"};
				return true;
			}
			else if ("iNodeID1" == propertyName)
			{
				partName = null;
				attributeNames = new []{"iNodeID1"};
				return true;
			}
			else if ("iNodeID2" == propertyName)
			{
				partName = null;
				attributeNames = new []{"iNodeID2"};
				return true;
			}
			else if ("Location" == propertyName)
			{
				partName = null;
				attributeNames = new []{"Location"};
				return true;
			}
			else if ("RelatedSlidingSleeve" == propertyName)
			{
				partName = null;
				attributeNames = new []{"RelatedSlidingSleeve"};
				return true;
			}
			else if ("RelatedWelhead" == propertyName)
			{
				partName = null;
				attributeNames = new []{"RelatedWelhead"};
				return true;
			}
			else if ("FromPDH" == propertyName)
			{
				partName = null;
				attributeNames = new []{"FromPDH"};
				return true;
			}
			else if ("NetworkParent" == propertyName)
			{
				partName = null;
				attributeNames = new []{"NetworkParent"};
				return true;
			}
			// Covers inherited properties and every name not listed above; its return value and
			// out values are passed back unchanged.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
		/// <summary>
		/// Contributes no part conditions. It looks up the Equipment entity and the "r1" table
		/// reference and returns an empty array, without adding anything to conditions, joins,
		/// bindings or other attributes itself.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition __Equipment = metaModel.GetEntity("Equipment");
			ISimpleTableReference __r1__ = getSimpleTableReference.Invoke("r1", __Equipment);
			return new string[0];
		}


		#endregion

		#region Internals
		/// <summary>
		/// Lets internal callers reach the protected OnImplRemoving hook and returns its result.
		/// </summary>
		internal bool OnImplRemovingInternal(IImplEquipment impl)
		{
			return OnImplRemoving(impl);
		}
		/// <summary>
		/// Factory for callers outside the class, since the constructor is private; it passes its
		/// arguments to the constructor as given.
		/// </summary>
		internal static EquipmentSeabedImplAccessor Create(OdtDataSource ds, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> ass)
		{
			return new EquipmentSeabedImplAccessor(ds, host, ass);
		}
		#endregion

		#region IConcreteAccessor Members
		/// <summary>
		/// The three explicit HasImpl views forward to the public HasImpl, so an existence check
		/// gives the same answer whichever interface the caller holds.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId DurableId)
		{
			return this.HasImpl(DurableId);
		}
		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId DurableId)
		{
			return this.HasImpl(DurableId);
		}
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId DurableId)
		{
			return this.HasImpl(DurableId);
		}
		/// <summary>
		/// Creates the subtype impl for a stored root part. The part's type name selects the
		/// accessor list, and the first accessor that accepts the part and returns a non-null impl
		/// wins. It returns null if no accessor accepts the part or all of them return null, and a
		/// type name outside the map throws before any accessor is tried. For example, a part of
		/// type "Choke" goes only to the accessor fetched for IImplChoke.
		/// </summary>
		protected override IImplEquipment MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IList<IAbstractEntityImplAccessor<IImplEquipment>> accessors = OwnImplAccessors(rootPart.Type.ToString());
			// The order of trial matters only if a list held several accessors; each list here
			// holds one.
			for (int i = 0; i < accessors.Count; ++i)
				if (accessors[i].IsCompatibleRootPart(rootPart))
				{
					var impl = accessors[i].MakeNewImpl(rootPart);
					if (impl != null)
						return impl;
				}
			return null;
		}
		/// <summary>
		/// The explicit MakeNewImpl views forward to the protected override above, so all three
		/// share its subtype dispatch.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx p)
		{
			return this.MakeNewImpl(p);
		}
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx p)
		{
			return this.MakeNewImpl(p);
		}
		/// <summary>
		/// Always throws NotSupportedException; in this class, equipment impls come only from root
		/// parts through the subtype accessors.
		/// </summary>
		protected override IImplEquipment MakeNewImpl(object[] initValuePairs)
		{
			throw new System.NotSupportedException();
		}
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx p)
		{
			return this.MakeNewImpl(p);
		}
		/// <summary>
		/// Uses the same dispatch as MakeNewImpl, but calls each subtype accessor's CreateImpl and
		/// returns its IDomainObjectImpl. It returns null if no accessor accepts the part or none
		/// produces an impl.
		/// </summary>
		public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
		{
			IList<IAbstractEntityImplAccessor<IImplEquipment>> accessors = OwnImplAccessors(rootPart.Type.ToString());
			for (int i = 0; i < accessors.Count; ++i)
				if (accessors[i].IsCompatibleRootPart(rootPart))
				{
					var impl = accessors[i].CreateImpl(rootPart);
					if (impl != null)
						return impl;
				}
			return null;
		}
		/// <summary>
		/// Short-circuits in order. Nothing is deleted when impl.IsGood is false, and the base
		/// DeleteImpl runs only after EquipmentSeabedImpl.Delete returns true, so the result is
		/// true only when all three steps succeed. The cast throws InvalidCastException if impl is
		/// not an EquipmentSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplEquipment impl)
		{
			return impl.IsGood && ((EquipmentSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}
		/// <summary>
		/// Finds an impl by durable id. ObjectId.TypeNameOf gives the subtype name used as the map
		/// key, then each accessor in that list is asked in turn and the first non-null impl is
		/// returned. It returns null when the subtype accessor has none, and an id whose type name
		/// is not a key throws KeyNotFoundException.
		/// </summary>
		public override IImplEquipment GetImpl(DurableId DurableId)
		{
			IList<IAbstractEntityImplAccessor<IImplEquipment>> accessors = OwnImplAccessors(ObjectId.TypeNameOf(DurableId));
			for (int i = 0; i < accessors.Count; ++i)
			{
				var accessor = accessors[i];
				IImplEquipment impl = accessor.GetImpl(DurableId);
				if (impl != null)
					return impl;
			}
			return null;
		}
		/// <summary>
		/// Mirrors GetImpl for existence. It returns true as soon as one accessor of the id's
		/// subtype reports the id and false otherwise, and it throws the same exception for an
		/// unknown subtype name.
		/// </summary>
		public override bool HasImpl(DurableId DurableId)
		{
			IList<IAbstractEntityImplAccessor<IImplEquipment>> accessors = OwnImplAccessors(ObjectId.TypeNameOf(DurableId));
			for (int i = 0; i < accessors.Count; ++i)
			{
				var accessor = accessors[i];
				if (accessor.HasImpl(DurableId))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Accepts a root part whose type name exactly matches one of the 33 subtype names. The
		/// same names are the keys of SubtypeToAccessorMap and the entries of QueryProcessor's
		/// concrete subtype list, so adding a subtype means adding it in all three places. The name
		/// "Equipment" itself is not accepted, and obj.Type.ToString() is evaluated again for each
		/// comparison.
		/// </summary>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			if ("BoundaryNode" == obj.Type.ToString())
				return true;
			else if ("Choke" == obj.Type.ToString())
				return true;
			else if ("EngineKeywords" == obj.Type.ToString())
				return true;
			else if ("ESP" == obj.Type.ToString())
				return true;
			else if ("FlowControlValve" == obj.Type.ToString())
				return true;
			else if ("Flowline" == obj.Type.ToString())
				return true;
			else if ("GasLiftInjection" == obj.Type.ToString())
				return true;
			else if ("GenericEquipment" == obj.Type.ToString())
				return true;
			else if ("HeatExchanger" == obj.Type.ToString())
				return true;
			else if ("Injector" == obj.Type.ToString())
				return true;
			else if ("Junction" == obj.Type.ToString())
				return true;
			else if ("MultiphaseBooster" == obj.Type.ToString())
				return true;
			else if ("MultiplierAdder" == obj.Type.ToString())
				return true;
			else if ("Packer" == obj.Type.ToString())
				return true;
			else if ("PCP" == obj.Type.ToString())
				return true;
			else if ("RodPump" == obj.Type.ToString())
				return true;
			else if ("SinglephaseSeparator" == obj.Type.ToString())
				return true;
			else if ("Sink" == obj.Type.ToString())
				return true;
			else if ("SlidingSleeve" == obj.Type.ToString())
				return true;
			else if ("Source" == obj.Type.ToString())
				return true;
			else if ("SSSV" == obj.Type.ToString())
				return true;
			else if ("ThreePhaseSeparator" == obj.Type.ToString())
				return true;
			else if ("TubingPlug" == obj.Type.ToString())
				return true;
			else if ("TwoPhaseSeparator" == obj.Type.ToString())
				return true;
			else if ("UserEquipment" == obj.Type.ToString())
				return true;
			else if ("WellHead" == obj.Type.ToString())
				return true;
			else if ("CheckValve" == obj.Type.ToString())
				return true;
			else if ("Comment" == obj.Type.ToString())
				return true;
			else if ("SpotReport" == obj.Type.ToString())
				return true;
			else if ("Perforation" == obj.Type.ToString())
				return true;
			else if ("Compressor" == obj.Type.ToString())
				return true;
			else if ("Expander" == obj.Type.ToString())
				return true;
			else if ("GenericPump" == obj.Type.ToString())
				return true;
			// Reached for any other type name, including one that differs only by case.
			return false;
		}
		/// <summary>
		/// Handles only the "Location" relationship here. It primes EquipmentLocation impls for the
		/// given objects as a simple forward link through the "idLocation" attribute and returns
		/// that call's result; every other relationship name goes to the base.
		/// </summary>
		public override System.Collections.Generic.ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplEquipment> objects, string relationshipName, System.String[] propertyNames)
		{
			if (relationshipName == "Location")
				return this.PrimeSimpleForwardRelationship<IImplEquipmentLocation>(objects, "EquipmentLocation", "idLocation", propertyNames);
			else
				return base.PrimeRelationship(objects, relationshipName, propertyNames);
		}

		#endregion

		#region QueryProcessor
		/// <summary>
		/// Builds query conditions for Equipment criteria. It extends the NamedItem query
		/// processor, roots queries at the "Equipment" entity, handles WellString, Location and
		/// Network itself, and leaves the inherited criteria to the base.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Holds the same 33 names as the accessor map, in a different order.
			/// GetConcreteSubtypeNames returns this one static array, so a change made by a caller
			/// would affect every processor.
			/// </summary>
			static string[] ms_ConcreteSubtypeNames = { "BoundaryNode", "CheckValve", "Choke", "Comment", "EngineKeywords", "ESP", "FlowControlValve", "Flowline", "GasLiftInjection", "GenericEquipment", "HeatExchanger", "Injector", "Junction", "MultiphaseBooster", "MultiplierAdder", "Packer", "PCP", "RodPump", "SinglephaseSeparator", "Sink", "SlidingSleeve", "Source", "SpotReport", "SSSV", "ThreePhaseSeparator", "TubingPlug", "TwoPhaseSeparator", "UserEquipment", "WellHead", "Compressor", "Expander", "GenericPump", "Perforation", };
			protected override string RootEntityTypeName { get { return "Equipment"; } }
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Builds the predicate for criteria.Location on the "idLocation" column of the
			/// Equipment table in reference "r1". IS_NULL and IS_NOT_NULL need no parameter, while
			/// the other four handled operators add one parameter operand and exactly one binding.
			/// Any other operator yields null, which MakeQueryFromCriteria turns into a false
			/// result.
			/// </summary>
			protected IConditional GetLocation(EquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition __Equipment = Model.GetEntity("Equipment");
				ISimpleTableReference __r1__ = GetSimpleTableReference("r1", __Equipment);
				IModel model = Model;
				// criteria.Location must be non-null here; MakeQueryFromCriteria checks this
				// before calling.
				if (criteria.Location.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idLocation"), __r1__), PredicateOperator.IS_NULL);
				}
				else if (criteria.Location.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idLocation"), __r1__), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.Location.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter index is parameterBindings.Count taken before the Add below,
					// so the operand points at the slot its value will occupy. For example, with
					// two bindings already present, the operand gets index 2 and the location id
					// lands at position 2. Building the predicate and adding its binding must stay
					// in this order.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idLocation"), __r1__), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					// Binds the integer "DurableId" read from the root part of the location impl.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EquipmentLocationSeabedImpl>(criteria.Location.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.Location.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idLocation"), __r1__), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EquipmentLocationSeabedImpl>(criteria.Location.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.Location.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idLocation"), __r1__), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					// With a set, every member's root-part DurableId goes into one int array that
					// is bound as a single value, so IN still uses one parameter slot. For
					// example, three locations with ids 4, 7 and 9 bind {4, 7, 9}. Without a set,
					// the single constraint value is bound instead.
					if (criteria.Location.SetConstraintValues != null)
					{
						// An empty set gives a zero-length array, which is still bound.
						int[] ints = new int[criteria.Location.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Location.SetConstraintValues.Count; ++i)
							ints[i] = ToImpl<EquipmentLocationSeabedImpl>(criteria.Location.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ints)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EquipmentLocationSeabedImpl>(criteria.Location.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.Location.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idLocation"), __r1__), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					if (criteria.Location.SetConstraintValues != null)
					{
						int[] ints = new int[criteria.Location.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Location.SetConstraintValues.Count; ++i)
							ints[i] = ToImpl<EquipmentLocationSeabedImpl>(criteria.Location.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ints)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EquipmentLocationSeabedImpl>(criteria.Location.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				// Reached for any operator not handled above.
				return null;
			}
			/// <summary>
			/// Follows the same scheme as GetLocation, applied to criteria.Network on the
			/// "idNetwork" column, with ids taken from NetworkSeabedImpl root parts.
			/// </summary>
			protected IConditional GetNetwork(EquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition __Equipment = Model.GetEntity("Equipment");
				ISimpleTableReference __r1__ = GetSimpleTableReference("r1", __Equipment);
				IModel model = Model;
				if (criteria.Network.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idNetwork"), __r1__), PredicateOperator.IS_NULL);
				}
				else if (criteria.Network.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idNetwork"), __r1__), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.Network.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idNetwork"), __r1__), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.Network.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idNetwork"), __r1__), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.Network.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idNetwork"), __r1__), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					if (criteria.Network.SetConstraintValues != null)
					{
						int[] ints = new int[criteria.Network.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Network.SetConstraintValues.Count; ++i)
							ints[i] = ToImpl<NetworkSeabedImpl>(criteria.Network.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ints)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.Network.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("idNetwork"), __r1__), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					if (criteria.Network.SetConstraintValues != null)
					{
						int[] ints = new int[criteria.Network.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Network.SetConstraintValues.Count; ++i)
							ints[i] = ToImpl<NetworkSeabedImpl>(criteria.Network.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ints)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				return null;
			}
			/// <summary>
			/// Follows the same scheme again for criteria.WellString on the "wellID" column, with
			/// ids taken from WellStringSeabedImpl root parts.
			/// </summary>
			protected IConditional GetWellString(EquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition __Equipment = Model.GetEntity("Equipment");
				ISimpleTableReference __r1__ = GetSimpleTableReference("r1", __Equipment);
				IModel model = Model;
				if (criteria.WellString.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("wellID"), __r1__), PredicateOperator.IS_NULL);
				}
				else if (criteria.WellString.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("wellID"), __r1__), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.WellString.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("wellID"), __r1__), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellStringSeabedImpl>(criteria.WellString.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.WellString.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("wellID"), __r1__), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellStringSeabedImpl>(criteria.WellString.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.WellString.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("wellID"), __r1__), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					if (criteria.WellString.SetConstraintValues != null)
					{
						int[] ints = new int[criteria.WellString.SetConstraintValues.Count];
						for (int i = 0; i < criteria.WellString.SetConstraintValues.Count; ++i)
							ints[i] = ToImpl<WellStringSeabedImpl>(criteria.WellString.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ints)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellStringSeabedImpl>(criteria.WellString.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				else if (criteria.WellString.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("wellID"), __r1__), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "iLocationID", 0));
					if (criteria.WellString.SetConstraintValues != null)
					{
						int[] ints = new int[criteria.WellString.SetConstraintValues.Count];
						for (int i = 0; i < criteria.WellString.SetConstraintValues.Count; ++i)
							ints[i] = ToImpl<WellStringSeabedImpl>(criteria.WellString.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ints)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellStringSeabedImpl>(criteria.WellString.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateNot).GetInt("DurableId"))));
					return predicate;
				}
				return null;
			}
			/// <summary>
			/// Identifies Equipment rows by the "DurableId" column of reference "r1", the same
			/// alias the criteria predicates use.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition __Equipment = Model.GetEntity("Equipment");
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(__Equipment.GetAttribute("DurableId"), base.GetSimpleTableReference("r1", __Equipment)) };
			}
			/// <summary>
			/// Handles WellString, then Location, then Network, then the base criteria. This order
			/// fixes the parameter indices, since each predicate takes parameterBindings.Count as
			/// its slot. It returns false at the first criterion whose operator is unsupported,
			/// before the base runs, and conditions and bindings added by earlier criteria remain
			/// in the lists.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				// The cast throws InvalidCastException for criteria of any other type.
				EquipmentAccessor.QueryCriteria criteria = (EquipmentAccessor.QueryCriteria)xcriteria;
				bool ret2 = true;
				// A null criterion is skipped and adds no condition or binding.
				if (criteria.WellString != null)
				{
					IConditional predicate = GetWellString(criteria, parameterBindings);
					if (predicate != null)
						base.AddIfNonNull(conditions, predicate);
					else
						return false;
					// Ordering is checked only after the predicate is built, so the condition and
					// its binding are already recorded when this throws NotImplementedException.
					if (criteria.WellString.Ordering != Ordering.Unspecified )
						throw new System.NotImplementedException();
				}
				if (criteria.Location != null)
				{
					IConditional predicate = GetLocation(criteria, parameterBindings);
					if (predicate != null)
						base.AddIfNonNull(conditions, predicate);
					else
						return false;
					if (criteria.Location.Ordering != Ordering.Unspecified )
						throw new System.NotImplementedException();
				}
				if (criteria.Network != null)
				{
					IConditional predicate = GetNetwork(criteria, parameterBindings);
					if (predicate != null)
						base.AddIfNonNull(conditions, predicate);
					else
						return false;
					if (criteria.Network.Ordering != Ordering.Unspecified )
						throw new System.NotImplementedException();
				}
				// The final result is the base's verdict on the remaining criteria.
				ret2 = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				return ret2;
			}
			/// <summary>
			/// Passes the meta model to the base processor unchanged.
			/// </summary>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{ }
		};
		#endregion
	}
}
