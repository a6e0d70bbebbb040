/*
 * Maps flow control valve impls to and from the FlowControlValve table, and turns typed query
 * criteria into predicates over that table. The outer accessor creates, looks up, deletes and
 * primes valve impls, and exposes them under the model item, named item and equipment interfaces
 * by forwarding to its base accessor. The nested QueryProcessor walks the criteria it knows in a
 * fixed order, builds at most one condition per property, and appends each value to a shared
 * parameterBindings list whose current count gives the next parameter index. Removal raises an
 * event handled here, which cancels the removal when the valve's facade refuses it.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
namespace Velroren.Production.Engineering.Model.StandardDomain {
	using System.Diagnostics.CodeAnalysis;
	using System;

	using System.Collections;
	using System.Collections.Generic;

	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;


	/// <summary>
	/// <b>FlowControlValveSeabedImplAccessor</b> is the implementation accessor for IImplFlowControlValve mapped to the Seabed data store.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId="dataSource", Justification="Generated code.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId="Host", Justification="Generated code.")]
	[ExcludeFromCodeCoverage()]
	[System.ComponentModel.Description("<b>FlowControlValveSeabedImplAccessor</b> is the implementation accessor for IImplFlowControlValve mapped to the Seabed data store.")]
	public class FlowControlValveSeabedImplAccessor
		: ImplAccessor<IImplFlowControlValve>,
		  IAbstractEntityImplAccessor<IImplModelItem>,
		  IAbstractEntityImplAccessor<IImplNamedItem>,
		  IAbstractEntityImplAccessor<IImplEquipment>
	{
		/// <summary>
		/// Private, so outside code can only get an instance through Create. It passes the data
		/// source, host and association service to the base accessor; the Host, Cache, ImplCache
		/// and DataSource members used below are not declared in this class.
		/// </summary>
		private FlowControlValveSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Hooks the removal handler to the base accessor's ImplRemoving event, so a removal
			// that raises that event gives the valve's facade a chance to cancel it. Without this
			// line the facade veto in OnImplRemoving below would never run.
			ImplRemoving += OnImplRemoving;
		}

		/// <summary>
		/// Overload that takes only the impl and defers entirely to the base OnImplRemoving. It
		/// shares its name with the two-argument handler further down; which of the two the
		/// constructor's subscription binds to is decided by the event's delegate type.
		/// </summary>
		internal bool OnImplRemoving(IImplFlowControlValve impl)
		{
			return base.OnImplRemoving(impl);
		}

		/// <summary>
		/// Static factory and the only way to build this accessor from outside, since the
		/// constructor is private. It adds no checks of its own, so the arguments reach the base
		/// constructor exactly as given.
		/// </summary>
		internal static FlowControlValveSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new FlowControlValveSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Explicit implementation that lets code holding this accessor as an
		/// IAbstractEntityImplAccessor of model items fetch a valve impl by durable id. Whatever
		/// the base lookup returns for that id is handed back under the model item interface.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId itemIdentity)
		{
			return base.GetImpl(itemIdentity);
		}

		/// <summary>
		/// Same forwarding for the named item interface. All three GetImpl variants go through the
		/// same base lookup with the same id.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId itemIdentity)
		{
			return base.GetImpl(itemIdentity);
		}

		/// <summary>
		/// Equipment view of the same lookup; the nested QueryProcessor likewise builds on the
		/// equipment query processor.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId itemIdentity)
		{
			return base.GetImpl(itemIdentity);
		}

		/// <summary>
		/// Tells the base accessor where each valve property is stored. Every name listed here maps
		/// to one attribute with the same name and a null part name, and the method returns true to
		/// say the name was resolved. For example, "PortDiameter" yields partName null and
		/// attributeNames {"PortDiameter"}. The string comparisons are ordinal and case-sensitive,
		/// so "portDiameter" does not match here and falls through to the base mapping.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// Each branch assigns both out parameters before returning, as C# requires on every
			// return path. A new one-element array is made on each call, so a caller may keep or
			// change it without affecting later lookups.
			if ("IsValveChanged" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "IsValveChanged" };
				return true;
			}

			if ("MaxMassFlowThroughValve" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "MaxMassFlowThroughValve" };
				return true;
			}

			if ("MaxWaterFlowThroughValve" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "MaxWaterFlowThroughValve" };
				return true;
			}

			if ("IsGeneric" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "IsGeneric" };
				return true;
			}

			if ("GasFlowCoefficient" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GasFlowCoefficient" };
				return true;
			}

			if ("CriticalPressureRatio" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CriticalPressureRatio" };
				return true;
			}

			if ("GenericValveOption" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GenericValveOption" };
				return true;
			}

			if ("SubCriticalEquation" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SubCriticalEquation" };
				return true;
			}

			if ("NumberOfPorts" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "NumberOfPorts" };
				return true;
			}

			if ("PortDiameter" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PortDiameter" };
				return true;
			}

			if ("Manufacturer" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Manufacturer" };
				return true;
			}

			if ("MaxGasFlowThroughValve" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "MaxGasFlowThroughValve" };
				return true;
			}

			if ("EquivalentChokeArea" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "EquivalentChokeArea" };
				return true;
			}

			if ("MaxFlowRateType" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "MaxFlowRateType" };
				return true;
			}

			if ("MaxLiquidFlowThroughValve" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "MaxLiquidFlowThroughValve" };
				return true;
			}

			if ("ValveType" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ValveType" };
				return true;
			}

			if ("LiquidFlowCoefficient" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "LiquidFlowCoefficient" };
				return true;
			}

			if ("ValvePosition" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ValvePosition" };
				return true;
			}

			if ("ModelAnnotation" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ModelAnnotation" };
				return true;
			}

			if ("CalculateCriticalPressureRatio" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CalculateCriticalPressureRatio" };
				return true;
			}

			// Id and Name are resolved here rather than left to the base mapping, so they too
			// point at a same-named attribute with no part.
			if ("Id" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Id" };
				return true;
			}

			if ("ChokeEquation" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ChokeEquation" };
				return true;
			}

			if ("PressureDropRatio" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PressureDropRatio" };
				return true;
			}

			if ("SpecifyFlowRate" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SpecifyFlowRate" };
				return true;
			}

			// The relationship property maps to an attribute named ValveCatalogData, while
			// PrimeRelationship and the query code below address the ValveCatalogData_Id
			// attribute; the two names are separate and must be changed separately.
			if ("ValveCatalogData" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ValveCatalogData" };
				return true;
			}

			if ("Name" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Name" };
				return true;
			}

			if ("PartNumber" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PartNumber" };
				return true;
			}

			// Any other name, null and empty included, goes to the base mapping, which then
			// decides both out values and the return value.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Supplies extra conditions, joins and attribute names for a part when queries are
		/// assembled. For this type it only looks up the FlowControlValve entity and its table
		/// reference; it adds nothing to tableReferences, parameterBindings, conditions, joins or
		/// otherAttributes.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplFlowControlValve>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition flowControlValveEntity = metaModel.GetEntity("FlowControlValve");

			ISimpleTableReference flowControlValveTableRef = getSimpleTableReference("FlowControlValve", flowControlValveEntity);

			// Avoid unused variable warnings, since parts of this method body are only generated for 
			// reference types and array types, but not for other types. For example, if 
			// there are no string or reference-typed attributes to be primed in this class, the 
			// implementation of the current method will have no statements that actually use the 
			// method's arguments and local variables other than the 'return' statement below.

			if (String.IsNullOrEmpty(partName)) { }

			// An empty array means no further attributes are reported, whatever partName is, null
			// and empty included.
			return new string[] { };
		}

		/// <summary>
		/// Existence check under the equipment interface, forwarded unchanged to the base HasImpl.
		/// The named item and model item versions below make the same call, so all three answer
		/// alike for a given id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId itemIdentity)
		{
			return base.HasImpl(itemIdentity);
		}

		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId itemIdentity)
		{
			return base.HasImpl(itemIdentity);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId itemIdentity)
		{
			return base.HasImpl(itemIdentity);
		}

		/// <summary>
		/// Removal handler: looks up the facade for the impl being removed and asks that facade's
		/// accessor whether deletion may go ahead. A false answer marks the event cancelled; what a
		/// cancelled removal means is left to the code that raised the event.
		/// </summary>
		private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplFlowControlValve> e)
		{
			// ToFacade gives the domain facade for the impl; the cast assumes the host maps valve
			// impls to FlowControlValve facades.
			FlowControlValve facade = (FlowControlValve)Host.Admin.ToFacade<FlowControlValve>(e.Impl);
			// The facade accessor is fetched by impl, not by facade; its OnFacadeDeleting is the
			// point where the removal can be refused.
			Accessor<FlowControlValve, IImplFlowControlValve> facadeAccessor = (Accessor<FlowControlValve, IImplFlowControlValve>)Host.Admin.GetFacadeAccessor(e.Impl);
			// When no facade exists, nothing is asked and the removal is left uncancelled. The &&
			// short-circuit means OnFacadeDeleting is only ever called with a non-null facade.
			if ((facade != null) && (!facadeAccessor.OnFacadeDeleting(facade)))
			{
				// SetCancelled is the only way this handler changes the outcome; the return just
				// ends the handler, as nothing follows the if block.
				e.SetCancelled();
				return;
			}
		}

		/// <summary>
		/// Builds a valve impl over a root part read from the store, registers it in the impl
		/// cache, then asks the host for its facade, so the impl is cached and its facade requested
		/// by the time it is returned. rootPart is cast to IDictionaryObject before the constructor
		/// runs, so it must implement that interface.
		/// </summary>
		protected override IImplFlowControlValve MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplFlowControlValve newImpl = new FlowControlValveSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
			// Registration comes before ToFacade, so the new impl is already in the cache when any
			// facade code runs.
			ImplCache.Register(newImpl);

			// The returned facade is discarded; the call is made only for its effect on the host.
			Host.Admin.ToFacade<FlowControlValve>(newImpl);

			return newImpl;
		}

		/// <summary>
		/// Explicit equipment-interface version that calls the protected overload above, so cache
		/// registration and the facade request happen just as for a direct call. The named item and
		/// model item versions below do the same.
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
		/// Builds an impl from the initValuePairs array instead of a root part. Unlike the
		/// root-part overload, it neither registers the impl in ImplCache nor asks the host for a
		/// facade.
		/// </summary>
		protected override IImplFlowControlValve MakeNewImpl(object[] initValuePairs)
		{
			return new FlowControlValveSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Each call creates a fresh nested QueryProcessor bound to the given metaModel; nothing is
		/// cached here.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Deletes a valve impl in three stages that stop at the first false: the impl must report
		/// IsGood, then its own Delete must succeed, and only then does the base accessor remove
		/// it. If IsGood is false, neither Delete nor base.DeleteImpl is called and the result is
		/// false.
		/// </summary>
		public override bool DeleteImpl(IImplFlowControlValve impl)
		{
			// The cast requires impl to be a FlowControlValveSeabedImpl, which is the type both
			// MakeNewImpl overloads create. Because of the short-circuit, the base never removes
			// an impl whose own Delete returned false.
			return impl.IsGood &&
				((FlowControlValveSeabedImpl)impl).Delete() &&
				base.DeleteImpl(impl);
		}

		/// <summary>
		/// Loads related objects for many valves in one pass. Only the name ValveCatalogData is
		/// handled here, matched exactly and case-sensitively.
		/// </summary>
		public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplFlowControlValve> objects, string relationshipName, string[] propertyNames)
		{
			if (relationshipName == "ValveCatalogData" )
			{
				// Primed as a simple forward relationship: each valve row's ValveCatalogData_Id
				// value identifies the related catalog entry, and the base loads the
				// IImplValveCatalogData impls with the requested propertyNames.
				return base.PrimeSimpleForwardRelationship<IImplValveCatalogData>(objects, "ValveCatalogData", "ValveCatalogData_Id", propertyNames);
			}
			// Any other relationship name is left to the base, and its result is returned
			// unchanged.
			return base.PrimeRelationship(objects, relationshipName, propertyNames);
		}

		/// <summary>
		/// One instance shared by all accessors of this type, created when the class is
		/// initialized; DataModelType returns this same object on every call.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType("FlowControlValve");
		protected override StringDataModelType DataModelType
		{
			get
			{
				return ms_DataModelType;
			}
		}

		/// <summary>
		/// Translates FlowControlValveAccessor.QueryCriteria into predicates and parameter values
		/// over the FlowControlValve table. It extends the equipment query processor and calls that
		/// processor's MakeQueryFromCriteria after handling the valve's own criteria. Each GetXxx
		/// helper below handles one property, takes the shared parameterBindings list, and appends
		/// at most one value per call.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId="dataSource", Justification="Generated code.")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId="metaModel", Justification="Generated code.")]
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor
			: EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Only forwards the model to the base processor; the Model property used throughout
			/// comes from there.
			/// </summary>
			public QueryProcessor(IModel metaModel)
				: base(metaModel) { }

			/// <summary>
			/// Names the entity at the root of queries built by this processor; it matches the
			/// "FlowControlValve" entity name used for every table reference below.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "FlowControlValve";
				}
			}

			/// <summary>
			/// Builds the condition for CalculateCriticalPressureRatio in three cases. IS_NULL and
			/// IS_NOT_NULL give a unary predicate with no parameter. BETWEEN and NOT_BETWEEN give
			/// null, so the caller adds no condition. Every other operator gives a binary predicate
			/// against one INTEGER parameter. The criterion values are bools, so they are converted
			/// to integers before binding.
			/// </summary>
			protected IConditional GetCalculateCriticalPressureRatio(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				// Resolves the table reference under the key "FlowControlValve", the same key that
				// GetPrimaryKeyAttributes and MakeQueryFromCriteria use, so the column is tied to
				// the same table reference as the rest of the query.
				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				// Null tests need no value, so nothing is added to parameterBindings and the
				// indexes of later parameters stay as they were.
				if ((PredicateOperator.IS_NULL == criteria.CalculateCriticalPressureRatio.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.CalculateCriticalPressureRatio.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("CalculateCriticalPressureRatio"), flowControlValveTableRef),
						criteria.CalculateCriticalPressureRatio.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.CalculateCriticalPressureRatio.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.CalculateCriticalPressureRatio.Operator))
				{
					// The parameter operand takes parameterBindings.Count as its index before any
					// value is added, so it points at the slot the Add below fills. Example: with
					// two values already bound at indexes 0 and 1, this operand gets index 2 and
					// the value added next lands at index 2. Adding the value first would make the
					// operand point one slot too far.
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("CalculateCriticalPressureRatio"), flowControlValveTableRef),
						criteria.CalculateCriticalPressureRatio.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.CalculateCriticalPressureRatio" ) );

					// A non-null set list is bound as one array in a single slot, whatever the
					// operator; otherwise the singleton value is bound. Either way exactly one
					// binding is added, matching the one parameter operand.
					if (criteria.CalculateCriticalPressureRatio.SetConstraintValues != null)
					{
						int[] lstCalculateCriticalPressureRatio = new int[
							criteria.CalculateCriticalPressureRatio.SetConstraintValues.Count];

						// The set list must actually be a List<bool>; the direct cast throws
						// InvalidCastException for any other collection type.
						List<bool> lstbools
						  = (List<bool>)criteria.CalculateCriticalPressureRatio.SetConstraintValues;

						for(int i = 0;
							i < criteria.CalculateCriticalPressureRatio.SetConstraintValues.Count;
							i++)
						{
							// Each bool goes through NamedItemSeabedImpl.ConvertToInt32Internal so
							// the element type matches the INTEGER parameter; the array keeps the
							// set's order and length.
							lstCalculateCriticalPressureRatio[i]
							  = NamedItemSeabedImpl.ConvertToInt32Internal(lstbools[i]);
						}

						// The whole int array is wrapped as one data value and one value operand,
						// so a set still occupies a single binding slot.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								lstCalculateCriticalPressureRatio )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								NamedItemSeabedImpl.ConvertToInt32Internal(criteria.CalculateCriticalPressureRatio.SingletonConstraintValue) )));
					}
					return result;
				}
				else
				{
					// BETWEEN and NOT_BETWEEN reach here with result still null and with no
					// binding added, so parameterBindings is left unchanged.
					return result;
				}

			}

			/// <summary>
			/// Same three-way shape for ChokeEquation, but the values are GasChokeEquation enum
			/// members bound as NVARCHAR text. Each member, in a set or as the single value, is
			/// turned into a string with FlowControlValveSeabedImpl.ConvertToString before binding.
			/// </summary>
			protected IConditional GetChokeEquation(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.ChokeEquation.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.ChokeEquation.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ChokeEquation"), flowControlValveTableRef),
						criteria.ChokeEquation.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.ChokeEquation.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.ChokeEquation.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ChokeEquation"), flowControlValveTableRef),
						criteria.ChokeEquation.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.ChokeEquation" ) );

					if (criteria.ChokeEquation.SetConstraintValues != null)
					{
						string[] lstChokeEquation = new string[
							criteria.ChokeEquation.SetConstraintValues.Count];

						// The set must be a List<GasChokeEquation>; the loop converts it by index
						// into a string array of the same length, and that array becomes the
						// single bound value.
						List<GasChokeEquation> lstGasChokeEquation
						  = (List<GasChokeEquation>)criteria.ChokeEquation.SetConstraintValues;

						for(int i = 0;
							i < criteria.ChokeEquation.SetConstraintValues.Count;
							i++)
						{
							lstChokeEquation[i]
							  = FlowControlValveSeabedImpl.ConvertToString(lstGasChokeEquation[i]);
						}

						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								lstChokeEquation )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								FlowControlValveSeabedImpl.ConvertToString(criteria.ChokeEquation.SingletonConstraintValue) )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// Returns the shared static array itself, not a copy, so a caller that changed its
			/// contents would change it for every QueryProcessor.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Double-valued criterion: the parameter is typed DOUBLE and values are bound without
			/// conversion. As in the other helpers, IS_NULL and IS_NOT_NULL bind nothing, BETWEEN
			/// and NOT_BETWEEN return null, and every other operator binds exactly one value at
			/// index parameterBindings.Count.
			/// </summary>
			protected IConditional GetCriticalPressureRatio(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.CriticalPressureRatio.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.CriticalPressureRatio.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("CriticalPressureRatio"), flowControlValveTableRef),
						criteria.CriticalPressureRatio.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.CriticalPressureRatio.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.CriticalPressureRatio.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("CriticalPressureRatio"), flowControlValveTableRef),
						criteria.CriticalPressureRatio.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.CriticalPressureRatio" ) );

					if (criteria.CriticalPressureRatio.SetConstraintValues != null)
					{
						// Here the set is cast straight to double[], so it must be an array of
						// doubles, not a list; this differs from the enum and bool helpers, which
						// cast to List<T>.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.CriticalPressureRatio.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.CriticalPressureRatio.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// Same pattern as GetCriticalPressureRatio for EquivalentChokeArea: a DOUBLE
			/// parameter, with a double[] set or the singleton bound unchanged.
			/// </summary>
			protected IConditional GetEquivalentChokeArea(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.EquivalentChokeArea.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.EquivalentChokeArea.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("EquivalentChokeArea"), flowControlValveTableRef),
						criteria.EquivalentChokeArea.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.EquivalentChokeArea.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.EquivalentChokeArea.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("EquivalentChokeArea"), flowControlValveTableRef),
						criteria.EquivalentChokeArea.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.EquivalentChokeArea" ) );

					if (criteria.EquivalentChokeArea.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.EquivalentChokeArea.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.EquivalentChokeArea.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// GasFlowCoefficient follows the double pattern. Example: with an operator other than
			/// the null tests and ranges, a singleton of 0.8 and three bindings already present,
			/// the parameter gets index 3 and 0.8 is bound at index 3.
			/// </summary>
			protected IConditional GetGasFlowCoefficient(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.GasFlowCoefficient.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.GasFlowCoefficient.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("GasFlowCoefficient"), flowControlValveTableRef),
						criteria.GasFlowCoefficient.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.GasFlowCoefficient.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.GasFlowCoefficient.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("GasFlowCoefficient"), flowControlValveTableRef),
						criteria.GasFlowCoefficient.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.GasFlowCoefficient" ) );

					if (criteria.GasFlowCoefficient.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.GasFlowCoefficient.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.GasFlowCoefficient.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// GenericValveOption uses the enum-to-text pattern: GenericValveOptions members are
			/// converted with ConvertToString and bound as NVARCHAR, and a set must be a
			/// List&lt;GenericValveOptions&gt;.
			/// </summary>
			protected IConditional GetGenericValveOption(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.GenericValveOption.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.GenericValveOption.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("GenericValveOption"), flowControlValveTableRef),
						criteria.GenericValveOption.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.GenericValveOption.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.GenericValveOption.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("GenericValveOption"), flowControlValveTableRef),
						criteria.GenericValveOption.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.GenericValveOption" ) );

					if (criteria.GenericValveOption.SetConstraintValues != null)
					{
						string[] lstGenericValveOption = new string[
							criteria.GenericValveOption.SetConstraintValues.Count];

						List<GenericValveOptions> lstGenericValveOptions
						  = (List<GenericValveOptions>)criteria.GenericValveOption.SetConstraintValues;

						for(int i = 0;
							i < criteria.GenericValveOption.SetConstraintValues.Count;
							i++)
						{
							lstGenericValveOption[i]
							  = FlowControlValveSeabedImpl.ConvertToString(lstGenericValveOptions[i]);
						}

						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								lstGenericValveOption )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								FlowControlValveSeabedImpl.ConvertToString(criteria.GenericValveOption.SingletonConstraintValue) )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// IsGeneric uses the bool pattern of GetCalculateCriticalPressureRatio: an INTEGER
			/// parameter, with a List&lt;bool&gt; set converted element by element or the singleton
			/// converted on its own.
			/// </summary>
			protected IConditional GetIsGeneric(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.IsGeneric.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.IsGeneric.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("IsGeneric"), flowControlValveTableRef),
						criteria.IsGeneric.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.IsGeneric.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.IsGeneric.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("IsGeneric"), flowControlValveTableRef),
						criteria.IsGeneric.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.IsGeneric" ) );

					if (criteria.IsGeneric.SetConstraintValues != null)
					{
						int[] lstIsGeneric = new int[
							criteria.IsGeneric.SetConstraintValues.Count];

						List<bool> lstbools
						  = (List<bool>)criteria.IsGeneric.SetConstraintValues;

						for(int i = 0;
							i < criteria.IsGeneric.SetConstraintValues.Count;
							i++)
						{
							lstIsGeneric[i]
							  = NamedItemSeabedImpl.ConvertToInt32Internal(lstbools[i]);
						}

						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								lstIsGeneric )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsGeneric.SingletonConstraintValue) )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// LiquidFlowCoefficient uses the double pattern, with the set cast to double[].
			/// </summary>
			protected IConditional GetLiquidFlowCoefficient(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.LiquidFlowCoefficient.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.LiquidFlowCoefficient.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("LiquidFlowCoefficient"), flowControlValveTableRef),
						criteria.LiquidFlowCoefficient.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.LiquidFlowCoefficient.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.LiquidFlowCoefficient.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("LiquidFlowCoefficient"), flowControlValveTableRef),
						criteria.LiquidFlowCoefficient.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.LiquidFlowCoefficient" ) );

					if (criteria.LiquidFlowCoefficient.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.LiquidFlowCoefficient.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.LiquidFlowCoefficient.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// Manufacturer is a string criterion; the string helpers (Manufacturer, PartNumber,
			/// ValveType) are the only ones with a case-insensitive option. With IsCaseInsensitive
			/// set, both sides are upper-cased: the column through the UPPER scalar function in the
			/// query and the values in memory with ToUpper, so "ab" and "AB" both match a stored
			/// "Ab". Otherwise column and values are compared as given.
			/// </summary>
			protected IConditional GetManufacturer(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.Manufacturer.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.Manufacturer.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("Manufacturer"), flowControlValveTableRef),
						criteria.Manufacturer.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.Manufacturer.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.Manufacturer.Operator))
				{
					// The case-insensitive predicate wraps only the column operand in UPPER; the
					// parameter operand is the same NVARCHAR parameter as in the plain path, so
					// the values must be upper-cased here before binding.
					if (criteria.Manufacturer.IsCaseInsensitive)
					{
						result = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(
								ScalarFunctionType.UPPER, 
								StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("Manufacturer"), flowControlValveTableRef) ),
							criteria.Manufacturer.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.Manufacturer" ) );

						if (criteria.Manufacturer.SetConstraintValues != null)
						{
							// The set is copied into a new array before upper-casing, so the
							// caller's SetConstraintValues keep their original strings. Example:
							// {"ab", "Cd"} is bound as {"AB", "CD"} while the criteria still hold
							// {"ab", "Cd"}.
							string[] setToUpper = new string[criteria.Manufacturer.SetConstraintValues.Count];
							criteria.Manufacturer.SetConstraintValues.CopyTo(setToUpper, 0);
							for (int i = 0; i < setToUpper.Length; i++)
							{
								setToUpper[i] = setToUpper[i].ToUpper();
							}
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setToUpper)));
						}
						else
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Manufacturer.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive path: the set is cast straight to string[], so it must be
						// an array, and the values are bound unchanged.
						result = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("Manufacturer"), flowControlValveTableRef),
							criteria.Manufacturer.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.Manufacturer" ) );

						if (criteria.Manufacturer.SetConstraintValues != null)
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
									(string[])criteria.Manufacturer.SetConstraintValues )));
						}
						else
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
									criteria.Manufacturer.SingletonConstraintValue )));
						}
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// MaxFlowRateType uses the enum-to-text pattern with MaximumFcvFlowRateType members
			/// bound as NVARCHAR; a set must be a List&lt;MaximumFcvFlowRateType&gt;.
			/// </summary>
			protected IConditional GetMaxFlowRateType(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.MaxFlowRateType.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.MaxFlowRateType.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxFlowRateType"), flowControlValveTableRef),
						criteria.MaxFlowRateType.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.MaxFlowRateType.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.MaxFlowRateType.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxFlowRateType"), flowControlValveTableRef),
						criteria.MaxFlowRateType.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.MaxFlowRateType" ) );

					if (criteria.MaxFlowRateType.SetConstraintValues != null)
					{
						string[] lstMaxFlowRateType = new string[
							criteria.MaxFlowRateType.SetConstraintValues.Count];

						List<MaximumFcvFlowRateType> lstMaximumFcvFlowRateTypes
						  = (List<MaximumFcvFlowRateType>)criteria.MaxFlowRateType.SetConstraintValues;

						for(int i = 0;
							i < criteria.MaxFlowRateType.SetConstraintValues.Count;
							i++)
						{
							lstMaxFlowRateType[i]
							  = FlowControlValveSeabedImpl.ConvertToString(lstMaximumFcvFlowRateTypes[i]);
						}

						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								lstMaxFlowRateType )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								FlowControlValveSeabedImpl.ConvertToString(criteria.MaxFlowRateType.SingletonConstraintValue) )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// MaxGasFlowThroughValve uses the double pattern: a DOUBLE parameter with a double[]
			/// set or the singleton bound unchanged.
			/// </summary>
			protected IConditional GetMaxGasFlowThroughValve(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.MaxGasFlowThroughValve.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.MaxGasFlowThroughValve.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxGasFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxGasFlowThroughValve.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.MaxGasFlowThroughValve.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.MaxGasFlowThroughValve.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxGasFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxGasFlowThroughValve.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.MaxGasFlowThroughValve" ) );

					if (criteria.MaxGasFlowThroughValve.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.MaxGasFlowThroughValve.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.MaxGasFlowThroughValve.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// MaxLiquidFlowThroughValve uses the same double pattern; the four
			/// Max...FlowThroughValve helpers differ only in the attribute and parameter names.
			/// </summary>
			protected IConditional GetMaxLiquidFlowThroughValve(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.MaxLiquidFlowThroughValve.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.MaxLiquidFlowThroughValve.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxLiquidFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxLiquidFlowThroughValve.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.MaxLiquidFlowThroughValve.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.MaxLiquidFlowThroughValve.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxLiquidFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxLiquidFlowThroughValve.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.MaxLiquidFlowThroughValve" ) );

					if (criteria.MaxLiquidFlowThroughValve.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.MaxLiquidFlowThroughValve.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.MaxLiquidFlowThroughValve.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// MaxMassFlowThroughValve: double pattern, set cast to double[].
			/// </summary>
			protected IConditional GetMaxMassFlowThroughValve(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.MaxMassFlowThroughValve.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.MaxMassFlowThroughValve.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxMassFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxMassFlowThroughValve.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.MaxMassFlowThroughValve.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.MaxMassFlowThroughValve.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxMassFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxMassFlowThroughValve.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.MaxMassFlowThroughValve" ) );

					if (criteria.MaxMassFlowThroughValve.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.MaxMassFlowThroughValve.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.MaxMassFlowThroughValve.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// MaxWaterFlowThroughValve: double pattern, set cast to double[].
			/// </summary>
			protected IConditional GetMaxWaterFlowThroughValve(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.MaxWaterFlowThroughValve.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.MaxWaterFlowThroughValve.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxWaterFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxWaterFlowThroughValve.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.MaxWaterFlowThroughValve.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.MaxWaterFlowThroughValve.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxWaterFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxWaterFlowThroughValve.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.MaxWaterFlowThroughValve" ) );

					if (criteria.MaxWaterFlowThroughValve.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.MaxWaterFlowThroughValve.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.MaxWaterFlowThroughValve.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// NumberOfPorts is integer-valued: the parameter is INTEGER and the values need no
			/// conversion.
			/// </summary>
			protected IConditional GetNumberOfPorts(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.NumberOfPorts.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.NumberOfPorts.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("NumberOfPorts"), flowControlValveTableRef),
						criteria.NumberOfPorts.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.NumberOfPorts.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.NumberOfPorts.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("NumberOfPorts"), flowControlValveTableRef),
						criteria.NumberOfPorts.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.NumberOfPorts" ) );

					if (criteria.NumberOfPorts.SetConstraintValues != null)
					{
						// The set must be an int[]; a List<int> would fail this cast. The array is
						// bound as given in one slot.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(int[])criteria.NumberOfPorts.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.NumberOfPorts.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// PartNumber repeats the Manufacturer logic: UPPER on the column and ToUpper on a
			/// copied value set when IsCaseInsensitive is true, and a plain comparison with a
			/// string[] set otherwise.
			/// </summary>
			protected IConditional GetPartNumber(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.PartNumber.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.PartNumber.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PartNumber"), flowControlValveTableRef),
						criteria.PartNumber.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.PartNumber.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.PartNumber.Operator))
				{
					if (criteria.PartNumber.IsCaseInsensitive)
					{
						result = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(
								ScalarFunctionType.UPPER, 
								StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PartNumber"), flowControlValveTableRef) ),
							criteria.PartNumber.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.PartNumber" ) );

						if (criteria.PartNumber.SetConstraintValues != null)
						{
							string[] setToUpper = new string[criteria.PartNumber.SetConstraintValues.Count];
							criteria.PartNumber.SetConstraintValues.CopyTo(setToUpper, 0);
							for (int i = 0; i < setToUpper.Length; i++)
							{
								setToUpper[i] = setToUpper[i].ToUpper();
							}
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setToUpper)));
						}
						else
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PartNumber.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						result = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PartNumber"), flowControlValveTableRef),
							criteria.PartNumber.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.PartNumber" ) );

						if (criteria.PartNumber.SetConstraintValues != null)
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
									(string[])criteria.PartNumber.SetConstraintValues )));
						}
						else
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
									criteria.PartNumber.SingletonConstraintValue )));
						}
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// PortDiameter uses the double pattern, with the set cast to double[].
			/// </summary>
			protected IConditional GetPortDiameter(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.PortDiameter.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.PortDiameter.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PortDiameter"), flowControlValveTableRef),
						criteria.PortDiameter.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.PortDiameter.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.PortDiameter.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PortDiameter"), flowControlValveTableRef),
						criteria.PortDiameter.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.PortDiameter" ) );

					if (criteria.PortDiameter.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.PortDiameter.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.PortDiameter.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// PressureDropRatio uses the double pattern, with the set cast to double[].
			/// </summary>
			protected IConditional GetPressureDropRatio(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.PressureDropRatio.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.PressureDropRatio.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PressureDropRatio"), flowControlValveTableRef),
						criteria.PressureDropRatio.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.PressureDropRatio.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.PressureDropRatio.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PressureDropRatio"), flowControlValveTableRef),
						criteria.PressureDropRatio.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Criteria.PressureDropRatio" ) );

					if (criteria.PressureDropRatio.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(double[])criteria.PressureDropRatio.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.PressureDropRatio.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// SpecifyFlowRate uses the bool pattern: values are converted with
			/// ConvertToInt32Internal for an INTEGER parameter, and a set must be a
			/// List&lt;bool&gt;.
			/// </summary>
			protected IConditional GetSpecifyFlowRate(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.SpecifyFlowRate.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.SpecifyFlowRate.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("SpecifyFlowRate"), flowControlValveTableRef),
						criteria.SpecifyFlowRate.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.SpecifyFlowRate.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.SpecifyFlowRate.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("SpecifyFlowRate"), flowControlValveTableRef),
						criteria.SpecifyFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.SpecifyFlowRate" ) );

					if (criteria.SpecifyFlowRate.SetConstraintValues != null)
					{
						int[] lstSpecifyFlowRate = new int[
							criteria.SpecifyFlowRate.SetConstraintValues.Count];

						List<bool> lstbools
						  = (List<bool>)criteria.SpecifyFlowRate.SetConstraintValues;

						for(int i = 0;
							i < criteria.SpecifyFlowRate.SetConstraintValues.Count;
							i++)
						{
							lstSpecifyFlowRate[i]
							  = NamedItemSeabedImpl.ConvertToInt32Internal(lstbools[i]);
						}

						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								lstSpecifyFlowRate )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								NamedItemSeabedImpl.ConvertToInt32Internal(criteria.SpecifyFlowRate.SingletonConstraintValue) )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// SubCriticalEquation uses the enum-to-text pattern with FCValveSubCriticalCorrelation
			/// members bound as NVARCHAR; a set must be a
			/// List&lt;FCValveSubCriticalCorrelation&gt;.
			/// </summary>
			protected IConditional GetSubCriticalEquation(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.SubCriticalEquation.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.SubCriticalEquation.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("SubCriticalEquation"), flowControlValveTableRef),
						criteria.SubCriticalEquation.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.SubCriticalEquation.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.SubCriticalEquation.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("SubCriticalEquation"), flowControlValveTableRef),
						criteria.SubCriticalEquation.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.SubCriticalEquation" ) );

					if (criteria.SubCriticalEquation.SetConstraintValues != null)
					{
						string[] lstSubCriticalEquation = new string[
							criteria.SubCriticalEquation.SetConstraintValues.Count];

						List<FCValveSubCriticalCorrelation> lstFCValveSubCriticalCorrelations
						  = (List<FCValveSubCriticalCorrelation>)criteria.SubCriticalEquation.SetConstraintValues;

						for(int i = 0;
							i < criteria.SubCriticalEquation.SetConstraintValues.Count;
							i++)
						{
							lstSubCriticalEquation[i]
							  = FlowControlValveSeabedImpl.ConvertToString(lstFCValveSubCriticalCorrelations[i]);
						}

						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								lstSubCriticalEquation )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								FlowControlValveSeabedImpl.ConvertToString(criteria.SubCriticalEquation.SingletonConstraintValue) )));
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// Builds the condition for the ValveCatalogData reference by comparing the valve's
			/// ValveCatalogData_Id column with the Id read from each catalog object's root part.
			/// Unlike the scalar helpers, it recognizes only IS_NULL, IS_NOT_NULL, EQUAL_TO,
			/// NOT_EQUAL_TO, IN and NOT_IN, and returns null for any other operator, which makes
			/// MakeQueryFromCriteria return false. The attribute comes from the entity definition
			/// rather than from the table reference's QueryEntity.
			/// </summary>
			protected IConditional GetValveCatalogData(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition flowControlValveEntity = this.Model.GetEntity("FlowControlValve");

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", flowControlValveEntity);

				IModel metaModel = this.Model;

				// Null tests address the ValveCatalogData_Id column directly and bind nothing.
				if (PredicateOperator.IS_NULL == criteria.ValveCatalogData.Operator)
				{
					IConditional isNull = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveEntity.GetAttribute("ValveCatalogData_Id"), flowControlValveTableRef),
						PredicateOperator.IS_NULL );

					return isNull;
				}
				else
				if (PredicateOperator.IS_NOT_NULL == criteria.ValveCatalogData.Operator)
				{
					IConditional isNonNull = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveEntity.GetAttribute("ValveCatalogData_Id"), flowControlValveTableRef),
						PredicateOperator.IS_NOT_NULL );

					return isNonNull;
				}
				else
				if (PredicateOperator.EQUAL_TO == criteria.ValveCatalogData.Operator)
				{
					// EQUAL_TO compares the column with one INTEGER parameter at index
					// parameterBindings.Count; the binding added next fills that index.
					IConditional equals = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveEntity.GetAttribute("ValveCatalogData_Id"), flowControlValveTableRef),
						 PredicateOperator.EQUAL_TO,
						 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.ValveCatalogData", 0 ) );

					// The catalog facade is converted to its impl with ToImpl, cast to
					// AbstractDOGObject, and its root part read with
					// EntityCreateOption.OnlyIfExists; the integer "Id" of that part is the bound
					// value. The singleton must therefore be a ValveCatalogData whose impl is a
					// ValveCatalogDataSeabedImpl.
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
							((AbstractDOGObject)ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt("Id"))));

					return equals;
				}
				else
				if (PredicateOperator.NOT_EQUAL_TO == criteria.ValveCatalogData.Operator)
				{
					// NOT_EQUAL_TO binds the same root part Id as EQUAL_TO and differs only in the
					// operator.
					IConditional notEquals = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveEntity.GetAttribute("ValveCatalogData_Id"), flowControlValveTableRef),
						 PredicateOperator.NOT_EQUAL_TO,
						 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.ValveCatalogData", 0 ) );

					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
							((AbstractDOGObject)ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt("Id"))));

					return notEquals;
				}
				else
				if (PredicateOperator.IN == criteria.ValveCatalogData.Operator)
				{
					// IN accepts either a set or, when SetConstraintValues is null, the singleton;
					// in both cases one binding is added, an int array for a set and a single int
					// otherwise.
					IConditional isIn = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveEntity.GetAttribute("ValveCatalogData_Id"), flowControlValveTableRef),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.ValveCatalogData", 0 ) );

					if (criteria.ValveCatalogData.SetConstraintValues != null)
					{
						// The set is read through IList<ValveCatalogData>, and each element is
						// resolved to its root part Id in turn. Example: three catalog entries
						// whose root parts have Ids 4, 9 and 12 are bound as the array {4, 9, 12}.
						int[] lstValveCatalogData = new int[criteria.ValveCatalogData.SetConstraintValues.Count];
						for(int i = 0; i < criteria.ValveCatalogData.SetConstraintValues.Count; i++)
						{
							lstValveCatalogData[i] = ((AbstractDOGObject)ToImpl<ValveCatalogDataSeabedImpl>(((IList<ValveCatalogData>)criteria.ValveCatalogData.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt("Id");
						}
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(lstValveCatalogData)));
					}
					else
					{
						// With no set, IN binds only the singleton's Id, so the condition compares
						// against one value.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								((AbstractDOGObject)ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt("Id"))));
					}

					return isIn;
				}
				else
				if (PredicateOperator.NOT_IN == criteria.ValveCatalogData.Operator)
				{
					// NOT_IN mirrors IN: the same Id array or single Id, with NOT_IN as the
					// operator.
					IConditional notIn = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveEntity.GetAttribute("ValveCatalogData_Id"), flowControlValveTableRef),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.ValveCatalogData", 0 ) );

					if (criteria.ValveCatalogData.SetConstraintValues != null)
					{
						int[] lstValveCatalogData = new int[criteria.ValveCatalogData.SetConstraintValues.Count];
						for(int i = 0; i < criteria.ValveCatalogData.SetConstraintValues.Count; i++)
						{
							lstValveCatalogData[i] = ((AbstractDOGObject)ToImpl<ValveCatalogDataSeabedImpl>(((IList<ValveCatalogData>)criteria.ValveCatalogData.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt("Id");
						}
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(lstValveCatalogData)));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								((AbstractDOGObject)ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt("Id"))));
					}

					return notIn;
				}

				// Reached for any operator other than the six above, BETWEEN included; nothing has
				// been added to parameterBindings at this point.
				return null;
			}

			/// <summary>
			/// ValvePosition uses the integer pattern: an INTEGER parameter, with the set cast to
			/// int[] or the singleton bound unchanged.
			/// </summary>
			protected IConditional GetValvePosition(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.ValvePosition.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.ValvePosition.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ValvePosition"), flowControlValveTableRef),
						criteria.ValvePosition.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.ValvePosition.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.ValvePosition.Operator))
				{
					result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ValvePosition"), flowControlValveTableRef),
						criteria.ValvePosition.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Criteria.ValvePosition" ) );

					if (criteria.ValvePosition.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								(int[])criteria.ValvePosition.SetConstraintValues )));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
								criteria.ValvePosition.SingletonConstraintValue )));
					}
					return result;
				}
				else
				{
					return result;
				}
			}

			/// <summary>
			/// ValveType uses the string pattern, with the same case-insensitive handling as
			/// Manufacturer and PartNumber.
			/// </summary>
			protected IConditional GetValveType(FlowControlValveAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));

				if ((PredicateOperator.IS_NULL == criteria.ValveType.Operator) ||
					(PredicateOperator.IS_NOT_NULL == criteria.ValveType.Operator))
				{
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ValveType"), flowControlValveTableRef),
						criteria.ValveType.Operator );

					return result;
				}
				else
				if ((PredicateOperator.BETWEEN != criteria.ValveType.Operator) &&
					(PredicateOperator.NOT_BETWEEN != criteria.ValveType.Operator))
				{
					if (criteria.ValveType.IsCaseInsensitive)
					{
						result = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(
								ScalarFunctionType.UPPER, 
								StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ValveType"), flowControlValveTableRef) ),
							criteria.ValveType.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.ValveType" ) );

						if (criteria.ValveType.SetConstraintValues != null)
						{
							string[] setToUpper = new string[criteria.ValveType.SetConstraintValues.Count];
							criteria.ValveType.SetConstraintValues.CopyTo(setToUpper, 0);
							for (int i = 0; i < setToUpper.Length; i++)
							{
								setToUpper[i] = setToUpper[i].ToUpper();
							}
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setToUpper)));
						}
						else
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ValveType.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						result = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ValveType"), flowControlValveTableRef),
							criteria.ValveType.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Criteria.ValveType" ) );

						if (criteria.ValveType.SetConstraintValues != null)
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
									(string[])criteria.ValveType.SetConstraintValues )));
						}
						else
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
									criteria.ValveType.SingletonConstraintValue )));
						}
					}
					return result;
				}
				else
				{
					return result;
				}

			}

			/// <summary>
			/// The primary key is the single Id attribute of the FlowControlValve entity, addressed
			/// through the same table reference key as the criteria conditions.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition flowControlValveEntity = this.Model.GetEntity("FlowControlValve");
				return new IOperand[] {
					StarfishQueryFactory.CreateAttributeOperand(flowControlValveEntity.GetAttribute("Id"), GetSimpleTableReference("FlowControlValve", flowControlValveEntity) ) };
			}

			/// <summary>
			/// Turns the criteria into conditions and parameter bindings, returning false when the
			/// query cannot be built. Properties are checked in a fixed order, and since each
			/// helper uses parameterBindings.Count as its index, indexes follow that order.
			/// Example: from an empty list, with non-range operators, an EquivalentChokeArea
			/// singleton 2.5 and a NumberOfPorts set {1, 2} give index 0 bound to 2.5 and index 1
			/// bound to {1, 2}. Properties not checked here, such as Name or Id, are not examined
			/// by this method.
			/// </summary>
			public override bool MakeQueryFromCriteria(
				AbstractQueryCriteria xcriteria,
				IList<IConditional> conditions,
				IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();

				// The cast throws InvalidCastException for any criteria type other than
				// FlowControlValveAccessor.QueryCriteria or a subclass of it.
				FlowControlValveAccessor.QueryCriteria criteria = (FlowControlValveAccessor.QueryCriteria)xcriteria;

				// Starts true and is replaced by the base result further down; the early return
				// for ValveCatalogData returns false without reading it.
				bool querySucceeded = true;

				// A null criterion leaves the property out of the query; a criterion with a null
				// Operator adds no condition but may still carry an ordering.
				if (criteria.SubCriticalEquation != null)
				{
					if (criteria.SubCriticalEquation.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetSubCriticalEquation(criteria, parameterBindings));
					}
					// Ordering by this enum-valued property is not supported. The exception is
					// thrown after any condition for it has been appended, so conditions and
					// parameterBindings may already be partly filled when it propagates.
					if (criteria.SubCriticalEquation.Ordering != Ordering.None)
					{
						throw new NotImplementedException( );
					}
				}

				if (criteria.EquivalentChokeArea != null)
				{
					if (criteria.EquivalentChokeArea.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetEquivalentChokeArea(criteria, parameterBindings));
					}
					// The ordering is requested even when no operator was set, so a criterion can
					// sort without filtering.
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					// AddOrderingIfNotNone gets the column, the direction and the OrderRank
					// unchanged; how ranks from several properties combine is decided there.
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("EquivalentChokeArea"), flowControlValveTableRef),
						criteria.EquivalentChokeArea.Ordering,
						criteria.EquivalentChokeArea.OrderRank );

				}

				if (criteria.GasFlowCoefficient != null)
				{
					if (criteria.GasFlowCoefficient.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetGasFlowCoefficient(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("GasFlowCoefficient"), flowControlValveTableRef),
						criteria.GasFlowCoefficient.Ordering,
						criteria.GasFlowCoefficient.OrderRank );

				}

				if (criteria.IsGeneric != null)
				{
					if (criteria.IsGeneric.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetIsGeneric(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("IsGeneric"), flowControlValveTableRef),
						criteria.IsGeneric.Ordering,
						criteria.IsGeneric.OrderRank );

				}

				if (criteria.LiquidFlowCoefficient != null)
				{
					if (criteria.LiquidFlowCoefficient.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetLiquidFlowCoefficient(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("LiquidFlowCoefficient"), flowControlValveTableRef),
						criteria.LiquidFlowCoefficient.Ordering,
						criteria.LiquidFlowCoefficient.OrderRank );

				}

				// Like SubCriticalEquation, MaxFlowRateType is enum-valued and can only filter;
				// any ordering request throws.
				if (criteria.MaxFlowRateType != null)
				{
					if (criteria.MaxFlowRateType.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetMaxFlowRateType(criteria, parameterBindings));
					}
					if (criteria.MaxFlowRateType.Ordering != Ordering.None)
					{
						throw new NotImplementedException( );
					}
				}

				if (criteria.MaxGasFlowThroughValve != null)
				{
					if (criteria.MaxGasFlowThroughValve.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetMaxGasFlowThroughValve(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxGasFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxGasFlowThroughValve.Ordering,
						criteria.MaxGasFlowThroughValve.OrderRank );

				}

				if (criteria.MaxLiquidFlowThroughValve != null)
				{
					if (criteria.MaxLiquidFlowThroughValve.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetMaxLiquidFlowThroughValve(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxLiquidFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxLiquidFlowThroughValve.Ordering,
						criteria.MaxLiquidFlowThroughValve.OrderRank );

				}

				if (criteria.MaxWaterFlowThroughValve != null)
				{
					if (criteria.MaxWaterFlowThroughValve.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetMaxWaterFlowThroughValve(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxWaterFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxWaterFlowThroughValve.Ordering,
						criteria.MaxWaterFlowThroughValve.OrderRank );

				}

				if (criteria.MaxMassFlowThroughValve != null)
				{
					if (criteria.MaxMassFlowThroughValve.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetMaxMassFlowThroughValve(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("MaxMassFlowThroughValve"), flowControlValveTableRef),
						criteria.MaxMassFlowThroughValve.Ordering,
						criteria.MaxMassFlowThroughValve.OrderRank );

				}

				if (criteria.NumberOfPorts != null)
				{
					if (criteria.NumberOfPorts.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetNumberOfPorts(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("NumberOfPorts"), flowControlValveTableRef),
						criteria.NumberOfPorts.Ordering,
						criteria.NumberOfPorts.OrderRank );

				}

				if (criteria.PortDiameter != null)
				{
					if (criteria.PortDiameter.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetPortDiameter(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PortDiameter"), flowControlValveTableRef),
						criteria.PortDiameter.Ordering,
						criteria.PortDiameter.OrderRank );

				}

				if (criteria.PressureDropRatio != null)
				{
					if (criteria.PressureDropRatio.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetPressureDropRatio(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PressureDropRatio"), flowControlValveTableRef),
						criteria.PressureDropRatio.Ordering,
						criteria.PressureDropRatio.OrderRank );

				}

				// GenericValveOption is another enum-valued criterion that can only filter; any
				// ordering request throws.
				if (criteria.GenericValveOption != null)
				{
					if (criteria.GenericValveOption.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetGenericValveOption(criteria, parameterBindings));
					}
					if (criteria.GenericValveOption.Ordering != Ordering.None)
					{
						throw new NotImplementedException( );
					}
				}

				// Bool-valued criteria such as CalculateCriticalPressureRatio can be ordered,
				// unlike the enum-valued ones; the ordering uses the raw integer column.
				if (criteria.CalculateCriticalPressureRatio != null)
				{
					if (criteria.CalculateCriticalPressureRatio.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetCalculateCriticalPressureRatio(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("CalculateCriticalPressureRatio"), flowControlValveTableRef),
						criteria.CalculateCriticalPressureRatio.Ordering,
						criteria.CalculateCriticalPressureRatio.OrderRank );

				}

				// CriticalPressureRatio filters through the double helper and sorts on its column.
				if (criteria.CriticalPressureRatio != null)
				{
					if (criteria.CriticalPressureRatio.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetCriticalPressureRatio(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("CriticalPressureRatio"), flowControlValveTableRef),
						criteria.CriticalPressureRatio.Ordering,
						criteria.CriticalPressureRatio.OrderRank );

				}

				// ChokeEquation, being enum-valued, also throws on any ordering request.
				if (criteria.ChokeEquation != null)
				{
					if (criteria.ChokeEquation.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetChokeEquation(criteria, parameterBindings));
					}
					if (criteria.ChokeEquation.Ordering != Ordering.None)
					{
						throw new NotImplementedException( );
					}
				}

				// For string criteria the ordering operand is the plain column even when
				// IsCaseInsensitive is set, so sorting uses the stored case.
				if (criteria.Manufacturer != null)
				{
					if (criteria.Manufacturer.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetManufacturer(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("Manufacturer"), flowControlValveTableRef),
						criteria.Manufacturer.Ordering,
						criteria.Manufacturer.OrderRank );

				}

				// PartNumber is handled like Manufacturer: filtered through its helper and sorted
				// on the plain column.
				if (criteria.PartNumber != null)
				{
					if (criteria.PartNumber.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetPartNumber(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("PartNumber"), flowControlValveTableRef),
						criteria.PartNumber.Ordering,
						criteria.PartNumber.OrderRank );

				}

				// SpecifyFlowRate filters through the bool helper and sorts on its integer column.
				if (criteria.SpecifyFlowRate != null)
				{
					if (criteria.SpecifyFlowRate.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetSpecifyFlowRate(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("SpecifyFlowRate"), flowControlValveTableRef),
						criteria.SpecifyFlowRate.Ordering,
						criteria.SpecifyFlowRate.OrderRank );

				}

				// ValvePosition filters through the integer helper and sorts on its column.
				if (criteria.ValvePosition != null)
				{
					if (criteria.ValvePosition.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetValvePosition(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ValvePosition"), flowControlValveTableRef),
						criteria.ValvePosition.Ordering,
						criteria.ValvePosition.OrderRank );

				}

				// ValveType filters through the string helper and sorts on its plain column.
				if (criteria.ValveType != null)
				{
					if (criteria.ValveType.Operator != null)
					{
						this.AddIfNonNull(conditions,
							GetValveType(criteria, parameterBindings));
					}
					ISimpleTableReference flowControlValveTableRef = GetSimpleTableReference("FlowControlValve", this.Model.GetEntity("FlowControlValve"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(flowControlValveTableRef.QueryEntity.GetAttribute("ValveType"), flowControlValveTableRef),
						criteria.ValveType.Ordering,
						criteria.ValveType.OrderRank );

				}

				// ValveCatalogData is processed last and differs from the rest: its helper runs
				// without an Operator check, and a null result ends the method with false,
				// skipping the base call and the table reference update below.
				if (criteria.ValveCatalogData != null)
				{
					IConditional pred = GetValveCatalogData(criteria, parameterBindings);
					if (pred != null)
						this.AddIfNonNull(conditions, pred);
					else
						return false;

					// Reached only after a condition was added; ordering by the related catalog
					// entry is not supported and throws.
					if (criteria.ValveCatalogData.Ordering != Ordering.None)
					{
						throw new NotImplementedException( );
					}
				}

				// The base equipment processor then receives the same criteria, conditions and
				// parameterBindings; its boolean result becomes this method's return value.
				querySucceeded = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);


				// After the base call, the "FlowControlValve" entry in TableReferences is replaced
				// by a new simple table reference built from the model entity, whatever the
				// helpers or the base had stored under that key.
				TableReferences["FlowControlValve"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("FlowControlValve"), "FlowControlValve");

				// Avoid unused variable warnings, since parts of this method body are only generated for 
				// reference types and array types, but not for other types. For example, if 
				// there are no string or reference-typed attributes to be primed in this class, the 
				// implementation of the current method will have no statements that actually use the 
				// method's arguments and local variables other than the 'return' statement below.

				IEntityDefinition flowControlValveEntity = this.Model.GetEntity("FlowControlValve");

				ISimpleTableReference rootTableRef = GetSimpleTableReference("FlowControlValve", flowControlValveEntity);


				// Returns the base result; every condition added above stays in conditions even
				// when that result is false.
				return querySucceeded;
			}

			/// <summary>
			/// The only concrete subtype reported by GetConcreteSubtypeNames is FlowControlValve
			/// itself.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] {
				"FlowControlValve"  };
		}
	}
}
