/*
 * Maps the gas lift injection entity onto the Seabed store. It resolves property names to column
 * names, creates and caches implementation objects, and lets the facade layer veto removals. It
 * also turns typed query criteria into predicates for the query factory. A search starts at
 * QueryProcessor.MakeQueryFromCriteria, which calls one Get method for each criterion that is set;
 * each method appends a predicate and, when it needs a value, appends that value to
 * parameterBindings at the index its parameter operand names. The conditions list and
 * parameterBindings are shared by all those calls and by the base processor, so the order of the
 * calls fixes every parameter position. Most entity lookups read the same static model type, whose
 * name is GasLiftInjection.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.IO.Compression;
using System.Transactions;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Collections;
using Velroren.Production.Common.Radix;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region ImplAccessor impl

	/// <summary>
	/// <b>GasLiftInjectionSeabedImplAccessor</b> is the implementation accessor for IImplGasLiftInjection mapped
	/// to the Seabed data store.
	/// </summary>
	[Description("<b>GasLiftInjectionSeabedImplAccessor</b> is the implementation accessor for IImplGasLiftInjection mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class GasLiftInjectionSeabedImplAccessor : ImplAccessor<IImplGasLiftInjection>,
		IAbstractEntityImplAccessor<IImplEquipment>,
		IAbstractEntityImplAccessor<IImplNamedItem>,
		IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Private, so instances are built only through Create. The three services go to the base
		/// class unchanged, and the removal handler attached below stays subscribed for the
		/// lifetime of this accessor.
		/// </summary>
		private GasLiftInjectionSeabedImplAccessor(OdtDataSource dataSource, 
			IDomainObjectHost host, 
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
			:	base(dataSource,
				host,
				associationService
				)
		{
			// Gives the facade layer a veto before an impl is removed. The impl is turned into its
			// GasLiftInjection facade, and the accessor registered for that impl decides through
			// OnFacadeDeleting; a false answer cancels the event, while a null facade lets the
			// handler finish without cancelling anything.
			this.ImplRemoving += delegate(object sender, ImplDeletingEventArgs<IImplGasLiftInjection> e)
			{
				//130937 - Item would not delete because the Domain Object was already GC'd, so creating
				//a new one here for deletion was a problem.
				var facade = this.Host.Admin.ToFacade<GasLiftInjection>(e.Impl);
				// The accessor returned for the impl must be an Accessor<GasLiftInjection,
				// IImplGasLiftInjection>; any other type makes this cast throw
				// InvalidCastException inside the event handler.
				var accessor = (Accessor<GasLiftInjection, IImplGasLiftInjection>)this.Host.Admin.GetFacadeAccessor(e.Impl);
				// Evaluation order matters: OnFacadeDeleting is reached only when a facade exists,
				// so a null facade never gets to the accessor and never cancels.
				if (facade != null && !accessor.OnFacadeDeleting(facade))
				{
					// Only marks the event arguments as cancelled; the handler returns normally
					// and throws nothing.
					e.SetCancelled();
				}
			};
		}

		#region Abstract methods

		/// <summary>
		/// Gets the model type associated with this accessor. Corresponds to the model name in the qyxdata\[dataset].xml file.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				// Returns the one shared static instance rather than building a new one, so every
				// read gives the same model type named GasLiftInjection.
				return ms_GasLiftInjectionStringModelType;
			}
		}

		#endregion

		/// <summary>
		/// Lets other types in the same assembly call the protected OnImplRemoving; its Boolean
		/// result is returned unchanged, with no check added here.
		/// </summary>
		internal bool ExposedOnImplRemoving(IImplGasLiftInjection impl)
		{
			return OnImplRemoving(impl);
		}

		#region Custom methods

		/// <summary>
		/// Stands in for the private constructor; each call returns a new accessor that has its own
		/// ImplRemoving subscription.
		/// </summary>
		internal static GasLiftInjectionSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, 
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new GasLiftInjectionSeabedImplAccessor(dataSource, host, associationService);
		}

		#endregion // Custom methods

		#region IAbstractEntityImplAccessor<IImplModelItem,ModelItem> Members

		/// <summary>
		/// Serves lookups made through the IImplModelItem view by forwarding the DurableId to this
		/// accessor's own GetImpl. The result goes back as an IImplModelItem with no extra
		/// conversion step.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return this.GetImpl(id);
		}

		#endregion

		#region IAbstractEntityImplAccessor<IImplNamedItem,NamedItem> Members

		/// <summary>
		/// Same forwarding for the IImplNamedItem view, so any of the three abstract views finds
		/// the same stored object for a given DurableId.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
		{
			return this.GetImpl(id);
		}

		#endregion

		#region IAbstractEntityImplAccessor<IImplEquipment,Equipment> Members

		/// <summary>
		/// IImplEquipment view of the lookup; it returns whatever this accessor's own GetImpl
		/// returns for the id, now typed as IImplEquipment.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
		{
			return this.GetImpl(id);
		}

		#endregion

		/// <summary>
		/// The single model type named GasLiftInjection. DataModelType, the query processor's
		/// entity lookups, RootEntityTypeName and ms_ConcreteSubtypeNames all read this field, so
		/// changing its text changes all of them at once. The literal "GasLiftInjection" in
		/// GetPartConditionsAndParameters is separate and has to be kept in step with it.
		/// </summary>
		private static StringDataModelType ms_GasLiftInjectionStringModelType = new StringDataModelType("GasLiftInjection");

		#region Attribute to table mapping

		/// <summary>
		/// Resolves a property name to a part and its column names by exact, case-sensitive string
		/// comparison. For each of the nineteen names checked here, the column carries the
		/// property's own name and no part is given. Example: "GasRate" yields partName null,
		/// attributeNames ["GasRate"] and true, while "gasrate" or any unlisted name goes to the
		/// base class.
		/// </summary>
		protected override Boolean GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames)
		{
			//NOTE: This method overrides the base method from ImplAccessor.
			if ("Action_Key" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				// Action_Key is also the column GetGasLiftType filters on, so this property and
				// the GasLiftType criterion refer to the same stored value.
				attributeNames = new String[] { "Action_Key" };
				return true;
			}
			if ("GasRate" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				// Each branch builds a fresh one-element array on every call, so no returned list
				// is shared between callers.
				attributeNames = new String[] { "GasRate" };
				return true;
			}
			if ("GLR" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "GLR" };
				return true;
			}
			if ("GLRIncrease" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "GLRIncrease" };
				return true;
			}
			if ("ValveDiameter" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "ValveDiameter" };
				return true;
			}
			if ("Manufacturer" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "Manufacturer" };
				return true;
			}
			if ("Series" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "Series" };
				return true;
			}
			if ("ValveType" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "ValveType" };
				return true;
			}
			if ("ValveSize" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "ValveSize" };
				return true;
			}
			if ("PortSize" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "PortSize" };
				return true;
			}
			if ("PortArea" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "PortArea" };
				return true;
			}
			if ("BellowArea" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "BellowArea" };
				return true;
			}
			if ("DischargeCoefficient" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "DischargeCoefficient" };
				return true;
			}
			if ("DischargeToFullyOpen" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "DischargeToFullyOpen" };
				return true;
			}
			if ("Ptro" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "Ptro" };
				return true;
			}
			if ("ValveChoke" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "ValveChoke" };
				return true;
			}
			if ("SpringPressure" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "SpringPressure" };
				return true;
			}
			if ("TuningFactor" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "TuningFactor" };
				return true;
			}
			// Equipment_Key is the same column that GetPrimaryKeyAttributes returns, so the key
			// property resolves to the column that identifies rows.
			if ("Equipment_Key" == propertyName)
			{
				partName = null; // Not needed as constant attribute in this part
				attributeNames = new String[] { "Equipment_Key" };
				return true;
			}
			// Every name not matched above, including names that differ only in letter case, is
			// resolved by the base accessor; both out parameters are assigned on that path too.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		#endregion // Attribute to table mapping

		#region Table<->type mapping

		/// <summary>
		/// For this entity no extra part conditions are produced for any part name. The entity and
		/// its root-aliased table reference are fetched, but none of the passed-in lists is written
		/// to directly here.
		/// </summary>
		protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes)
		{
			// Get entity based on current object type.
			IEntityDefinition queryEntity = metaModel.GetEntity("GasLiftInjection");

			// Create a table reference for the current entity.
			ISimpleTableReference currentTable = getSimpleTableReference(AbstractImplAccessor.RootTableAlias, queryEntity);

			// The result is an empty array rather than null, so callers can iterate it without a
			// null check.
			return new String[0];
		}

		#endregion // Table<->type mapping

		#region IAbstractEntityImplAccessor<IImplEquipment,Equipment> Members

		/// <summary>
		/// Existence check through the IImplEquipment view, forwarded unchanged to this accessor's
		/// own HasImpl.
		/// </summary>
		Boolean IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
		{
			return this.HasImpl(id);
		}

		#endregion

		#region IAbstractEntityImplAccessor<IImplNamedItem,NamedItem> Members

		/// <summary>
		/// Same forwarding for the IImplNamedItem view; all three views answer alike for any
		/// DurableId.
		/// </summary>
		Boolean IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
		{
			return this.HasImpl(id);
		}

		#endregion

		#region IAbstractEntityImplAccessor<IImplModelItem,ModelItem> Members

		/// <summary>
		/// IImplModelItem view of HasImpl; it returns the base answer for the id with no additional
		/// filtering.
		/// </summary>
		Boolean IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return this.HasImpl(id);
		}

		#endregion

		#region IAbstractObjectFactory<IImplEquipment,Equipment> Members

		/// <summary>
		/// Routes creation through the IImplEquipment view to the protected rootPart overload, so
		/// the new impl is registered in ImplCache exactly as a direct call would register it.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		#endregion

		#region IAbstractObjectFactory<IImplModelItem,ModelItem> Members

		/// <summary>
		/// Same routing for the IImplModelItem view; the rootPart must still be a DataObject, as
		/// the overload below casts it.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		#endregion

		#region IAbstractObjectFactory<IImplNamedItem,NamedItem> Members

		/// <summary>
		/// IImplNamedItem view of creation; it returns the object registered by the rootPart
		/// overload.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		#endregion

		#region AbstractObjectFactory<IImplGasLiftInjection, GasLiftInjection> Members

		/// <summary>
		/// Wraps an existing root data part in a new Seabed impl, registers that impl in ImplCache
		/// and asks the host for its facade before returning the impl. rootPart must actually be a
		/// DataObject; any other IDictionaryObjectEx makes the cast throw InvalidCastException
		/// before anything is registered.
		/// </summary>
		protected override IImplGasLiftInjection MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplGasLiftInjection newImpl = new GasLiftInjectionSeabedImpl(
				this.Cache, this, 
				this.DataSource, (DataObject)rootPart);

			// Registration comes before the facade request, so the impl is already in the cache
			// when ToFacade runs.
			this.ImplCache.Register(newImpl);
			// The facade is requested from the host, but the method returns the impl, not the
			// facade.
			var facade = this.Host.Admin.ToFacade<GasLiftInjection>(newImpl);
			return newImpl;
		}

		/// <summary>
		/// Builds a new impl from initial value pairs instead of a stored part. Unlike the rootPart
		/// overload, it registers nothing in ImplCache and requests no facade.
		/// </summary>
		protected override IImplGasLiftInjection MakeNewImpl(Object[] initValuePairs)
		{
			return new GasLiftInjectionSeabedImpl(this.Cache, this,
                this.DataSource, initValuePairs);
		}

		#endregion

		#region AbstractObjectFactory<IImplGasLiftInjection, GasLiftInjection>.IGasLiftInjectionQueries interface implementation

		/// <summary>
		/// Each call returns a fresh QueryProcessor bound to the given meta model, so criteria for
		/// this entity are translated by the inner class below.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			//NOTE: this method overrides the base ImplAccessor method
			return new QueryProcessor(metaModel);
		}

		#region Standard methods

		/// <summary>
		/// Deletion stops at the first step that fails. An impl that is not IsGood returns false
		/// without calling either Delete. A false from the Seabed-specific Delete skips
		/// base.DeleteImpl. The impl must be a GasLiftInjectionSeabedImpl, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public override bool DeleteImpl(IImplGasLiftInjection impl)
		{
			//130937 - Use special Delete method that does not check whether petroleumEntity is good,
			//since petroleumEntity may have already been GC'd by the time this gets called.
			return impl.IsGood && ((GasLiftInjectionSeabedImpl)impl).Delete()
				&& base.DeleteImpl(impl);
		}


		#endregion

		#region Inner class QueryProcessor

		/// <summary>
		/// Turns GasLiftInjectionAccessor.QueryCriteria into predicates over the GasLiftInjection
		/// entity and adds this entity's own columns to those the Equipment Seabed processor
		/// handles. Conditions, parameter values and ordering are written into lists and helpers
		/// supplied by the caller or the base class; this class declares no instance fields.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor
			:	EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Hands the meta model to the base processor unchanged; nothing else is set up here.
			/// </summary>
			public QueryProcessor(IModel metaModel)
				:	base(metaModel)
			{
			}

			#region Protected impl

			protected override string RootEntityTypeName
			{
				get
				{
                    // Taken from the shared model type field, so the root entity name always
                    // matches the one DataModelType reports.
                    return ms_GasLiftInjectionStringModelType.Name;
				}
			}

			#region query condition methods



			/// <summary>
			/// Builds the BellowArea predicate in one of three ways. IS_NULL and IS_NOT_NULL become
			/// a unary test with no parameter. Any other operator except BETWEEN and NOT_BETWEEN
			/// becomes a binary comparison against one DOUBLE parameter. BETWEEN and NOT_BETWEEN
			/// fall through to a null result and leave parameterBindings unchanged.
			/// </summary>
			protected IConditional GetBellowArea(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				// The table reference is taken under the root alias, so the predicate is written
				// against the same table that holds the root entity's rows.
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				// Null tests carry no value, so no binding is added and parameterBindings.Count
				// stays the same for the next criterion.
				if (criteria.BellowArea.Operator == PredicateOperator.IS_NULL || criteria.BellowArea.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BellowArea"), table),
						criteria.BellowArea.Operator											
						);
					return optionChain;

				}
				else if (criteria.BellowArea.Operator != PredicateOperator.BETWEEN && criteria.BellowArea.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter operand is numbered with parameterBindings.Count before the
					// value is appended, so its index equals the slot the value will fill.
					// Example: with two bindings already present, the operand gets index 2 and the
					// value added below becomes element 2.
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BellowArea"), table),
						criteria.BellowArea.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "BellowArea")
						);
					// A set of values is bound as one array value. SetConstraintValues must hold a
					// Double[] at run time, or the cast throws InvalidCastException.
					if (criteria.BellowArea.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.BellowArea.SetConstraintValues)));
					}
					else
					{
						// With no set, the single value is bound, so exactly one binding is added
						// on this path either way.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.BellowArea.SingletonConstraintValue)));
					}
					return optionChain;
				}
				// Reached only for BETWEEN and NOT_BETWEEN; the null goes back to
				// MakeQueryFromCriteria, which passes it to AddIfNonNull.
				return optionChain;
			}

			#endregion // Query condition methods

			/// <summary>
			/// Returns the shared one-element array itself, not a copy, so writing into the result
			/// would change it for every later call.
			/// </summary>
			protected override String[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			#region query condition methods



			/// <summary>
			/// Same three-way shape as GetBellowArea, applied to the DischargeCoefficient column
			/// with a DOUBLE parameter of that name. Only the operator picks the branch, and
			/// constraint values are read only on the binary path.
			/// </summary>
			protected IConditional GetDischargeCoefficient(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				// IS_NULL and IS_NOT_NULL are tested first, so any constraint values set alongside
				// a null test are ignored.
				if (criteria.DischargeCoefficient.Operator == PredicateOperator.IS_NULL || criteria.DischargeCoefficient.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DischargeCoefficient"), table),
						criteria.DischargeCoefficient.Operator											
						);
					return optionChain;

				}
				else if (criteria.DischargeCoefficient.Operator != PredicateOperator.BETWEEN && criteria.DischargeCoefficient.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Index and value stay paired: the operand takes the current count, and
					// exactly one value is appended in either branch below.
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DischargeCoefficient"), table),
						criteria.DischargeCoefficient.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DischargeCoefficient")
						);
					if (criteria.DischargeCoefficient.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.DischargeCoefficient.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.DischargeCoefficient.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// Filters on DischargeToFullyOpen with one DOUBLE parameter. Example: EQUAL_TO with
			/// value 0.5 and an empty parameterBindings builds DischargeToFullyOpen EQUAL_TO
			/// parameter 0, and parameterBindings becomes [0.5].
			/// </summary>
			protected IConditional GetDischargeToFullyOpen(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.DischargeToFullyOpen.Operator == PredicateOperator.IS_NULL || criteria.DischargeToFullyOpen.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DischargeToFullyOpen"), table),
						criteria.DischargeToFullyOpen.Operator											
						);
					return optionChain;

				}
				else if (criteria.DischargeToFullyOpen.Operator != PredicateOperator.BETWEEN && criteria.DischargeToFullyOpen.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DischargeToFullyOpen"), table),
						criteria.DischargeToFullyOpen.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DischargeToFullyOpen")
						);
					// The set is preferred whenever it is non-null; the singleton value is bound
					// only when no set was given.
					if (criteria.DischargeToFullyOpen.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.DischargeToFullyOpen.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.DischargeToFullyOpen.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// Filters on the Action_Key column rather than a column named GasLiftType. Enum values
			/// are turned into stored text by GasLiftInjectionSeabedImpl.ConvertToString and
			/// compared as NVARCHAR, while the parameter keeps the name GasLiftType.
			/// </summary>
			protected IConditional GetGasLiftType(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				// A null test on GasLiftType checks whether Action_Key is null; no conversion is
				// involved.
				if (criteria.GasLiftType.Operator == PredicateOperator.IS_NULL || criteria.GasLiftType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Action_Key"), table),
						criteria.GasLiftType.Operator											
						);
					return optionChain;

				}
				else if (criteria.GasLiftType.Operator != PredicateOperator.BETWEEN && criteria.GasLiftType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Action_Key"), table),
						criteria.GasLiftType.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "GasLiftType")
						);
					if (criteria.GasLiftType.SetConstraintValues != null)
					{
						// The set is converted element by element into a string array of the same
						// length, keeping order, so element i of the binding matches element i of
						// the criteria list.
						string[] valuesArray = new string[criteria.GasLiftType.SetConstraintValues.Count];
						// SetConstraintValues must really be a List<GasLiftType> here; any other
						// collection type makes this cast throw InvalidCastException, even though
						// Count was read above.
						List<GasLiftType> tempQueryList = ((List<GasLiftType>)criteria.GasLiftType.SetConstraintValues);
						for (int i = 0 ; i < criteria.GasLiftType.SetConstraintValues.Count ; i++ )
						{
							valuesArray[i] = GasLiftInjectionSeabedImpl.ConvertToString(tempQueryList[i]);
						}


                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								valuesArray)));
					}
					else
					{
						// A single enum value goes through the same conversion, so the stored text
						// and the searched text come from one routine.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								GasLiftInjectionSeabedImpl.ConvertToString(criteria.GasLiftType.SingletonConstraintValue))));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// GasRate predicate with a DOUBLE parameter. MakeQueryFromCriteria calls it right
			/// after GetGasLiftType. Example: if parameterBindings starts empty and both criteria
			/// use binary operators, the GasLiftType text is binding 0 and the GasRate value is
			/// binding 1.
			/// </summary>
			protected IConditional GetGasRate(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.GasRate.Operator == PredicateOperator.IS_NULL || criteria.GasRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GasRate"), table),
						criteria.GasRate.Operator											
						);
					return optionChain;

				}
				else if (criteria.GasRate.Operator != PredicateOperator.BETWEEN && criteria.GasRate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GasRate"), table),
						criteria.GasRate.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasRate")
						);
					// Either the whole Double[] set or the singleton is bound, never both, so one
					// binding matches the one parameter operand.
					if (criteria.GasRate.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.GasRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.GasRate.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// GLR predicate with the same branch rules. For example, BETWEEN on GLR returns null
			/// and adds no binding, while the caller still applies any ordering requested on GLR.
			/// </summary>
			protected IConditional GetGLR(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.GLR.Operator == PredicateOperator.IS_NULL || criteria.GLR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GLR"), table),
						criteria.GLR.Operator											
						);
					return optionChain;

				}
				else if (criteria.GLR.Operator != PredicateOperator.BETWEEN && criteria.GLR.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GLR"), table),
						criteria.GLR.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GLR")
						);
					if (criteria.GLR.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.GLR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.GLR.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// GLRIncrease predicate. Example: IS_NOT_NULL yields the unary test GLRIncrease
			/// IS_NOT_NULL, and parameterBindings keeps its previous count.
			/// </summary>
			protected IConditional GetGLRIncrease(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.GLRIncrease.Operator == PredicateOperator.IS_NULL || criteria.GLRIncrease.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GLRIncrease"), table),
						criteria.GLRIncrease.Operator											
						);
					return optionChain;

				}
				else if (criteria.GLRIncrease.Operator != PredicateOperator.BETWEEN && criteria.GLRIncrease.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GLRIncrease"), table),
						criteria.GLRIncrease.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GLRIncrease")
						);
					if (criteria.GLRIncrease.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.GLRIncrease.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.GLRIncrease.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// Text filter on Manufacturer, with a choice of letter case. When IsCaseInsensitive is
			/// set, the column is wrapped in UPPER and each search value is upper-cased with
			/// String.ToUpper, which follows the current culture; otherwise both sides are compared
			/// as stored. Example: case-insensitive EQUAL_TO with "Ab" binds "AB" and compares it
			/// with UPPER(Manufacturer).
			/// </summary>
			protected IConditional GetManufacturer(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.Manufacturer.Operator == PredicateOperator.IS_NULL || criteria.Manufacturer.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Manufacturer"), table),
						criteria.Manufacturer.Operator											
						);
					return optionChain;

				}
				else if (criteria.Manufacturer.Operator != PredicateOperator.BETWEEN && criteria.Manufacturer.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Case folding must be applied to both sides: UPPER on the column here and
					// ToUpper on the values below, or mixed-case values would not match.
					if (criteria.Manufacturer.IsCaseInsensitive)
					{
						optionChain = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(
								ScalarFunctionType.UPPER,
								StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Manufacturer"), table)
								),
							criteria.Manufacturer.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Manufacturer")
							);
						if (criteria.Manufacturer.SetConstraintValues != null)
						{

							// The set is copied into a new array before upper-casing, so the
							// values held in the criteria keep the case they were entered with.
							String[] searchParams = new String[criteria.Manufacturer.SetConstraintValues.Count];
							criteria.Manufacturer.SetConstraintValues.CopyTo(searchParams, 0);
							for (int i = 0; i < searchParams.Length; i++)
							{
								// Each element must be non-null, since ToUpper is called on it;
								// the folded value replaces the copy at the same index.
								searchParams[i] = searchParams[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									searchParams)));
						}
						else
						{
							// The singleton value must be non-null on this path, because ToUpper
							// is called on it.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									criteria.Manufacturer.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						optionChain = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Manufacturer"), table),
							criteria.Manufacturer.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Manufacturer")
							);
						if (criteria.Manufacturer.SetConstraintValues != null)
						{

							// Without case folding, the set is bound as given and must be a
							// String[] at run time for this cast to succeed.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									(String[])criteria.Manufacturer.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									criteria.Manufacturer.SingletonConstraintValue)));
						}
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// PortArea predicate with a DOUBLE parameter; the operator alone chooses between the
			/// unary test, the binary comparison and the null result.
			/// </summary>
			protected IConditional GetPortArea(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.PortArea.Operator == PredicateOperator.IS_NULL || criteria.PortArea.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PortArea"), table),
						criteria.PortArea.Operator											
						);
					return optionChain;

				}
				else if (criteria.PortArea.Operator != PredicateOperator.BETWEEN && criteria.PortArea.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PortArea"), table),
						criteria.PortArea.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "PortArea")
						);
					// For IN-style operators the Double[] set is bound as a single array value
					// under the one parameter index taken above.
					if (criteria.PortArea.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.PortArea.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.PortArea.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// PortSize predicate. It is compared as DOUBLE, so a set of sizes must arrive as a
			/// Double[].
			/// </summary>
			protected IConditional GetPortSize(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.PortSize.Operator == PredicateOperator.IS_NULL || criteria.PortSize.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PortSize"), table),
						criteria.PortSize.Operator											
						);
					return optionChain;

				}
				else if (criteria.PortSize.Operator != PredicateOperator.BETWEEN && criteria.PortSize.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PortSize"), table),
						criteria.PortSize.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "PortSize")
						);
					if (criteria.PortSize.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.PortSize.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.PortSize.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// Ptro predicate with a DOUBLE parameter; this path adds at most one binding, and none
			/// for null tests or BETWEEN.
			/// </summary>
			protected IConditional GetPtro(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.Ptro.Operator == PredicateOperator.IS_NULL || criteria.Ptro.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Ptro"), table),
						criteria.Ptro.Operator											
						);
					return optionChain;

				}
				else if (criteria.Ptro.Operator != PredicateOperator.BETWEEN && criteria.Ptro.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Ptro"), table),
						criteria.Ptro.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Ptro")
						);
					if (criteria.Ptro.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.Ptro.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.Ptro.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// Same case-folding logic as GetManufacturer, applied to Series; only the column and
			/// the parameter name differ.
			/// </summary>
			protected IConditional GetSeries(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.Series.Operator == PredicateOperator.IS_NULL || criteria.Series.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Series"), table),
						criteria.Series.Operator											
						);
					return optionChain;

				}
				else if (criteria.Series.Operator != PredicateOperator.BETWEEN && criteria.Series.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.Series.IsCaseInsensitive)
					{
						optionChain = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(
								ScalarFunctionType.UPPER,
								StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Series"), table)
								),
							criteria.Series.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Series")
							);
						if (criteria.Series.SetConstraintValues != null)
						{

							// Copies before folding, so the criteria's own Series values are not
							// changed by the ToUpper loop.
							String[] searchParams = new String[criteria.Series.SetConstraintValues.Count];
							criteria.Series.SetConstraintValues.CopyTo(searchParams, 0);
							for (int i = 0; i < searchParams.Length; i++)
							{
								searchParams[i] = searchParams[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									searchParams)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									criteria.Series.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						optionChain = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Series"), table),
							criteria.Series.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Series")
							);
						// The raw set is bound only on the case-sensitive path, where no copy is
						// needed because nothing is modified.
						if (criteria.Series.SetConstraintValues != null)
						{

							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									(String[])criteria.Series.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									criteria.Series.SingletonConstraintValue)));
						}
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// SpringPressure predicate with a DOUBLE parameter, built the same way as the other
			/// numeric filters.
			/// </summary>
			protected IConditional GetSpringPressure(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.SpringPressure.Operator == PredicateOperator.IS_NULL || criteria.SpringPressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("SpringPressure"), table),
						criteria.SpringPressure.Operator											
						);
					return optionChain;

				}
				else if (criteria.SpringPressure.Operator != PredicateOperator.BETWEEN && criteria.SpringPressure.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("SpringPressure"), table),
						criteria.SpringPressure.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SpringPressure")
						);
					// As with the other numeric filters, a non-null set takes priority over the
					// singleton value.
					if (criteria.SpringPressure.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.SpringPressure.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.SpringPressure.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// TuningFactor predicate. Example: IS_NULL yields TuningFactor IS_NULL with no
			/// binding, so the next criterion's parameter index is not shifted.
			/// </summary>
			protected IConditional GetTuningFactor(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.TuningFactor.Operator == PredicateOperator.IS_NULL || criteria.TuningFactor.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("TuningFactor"), table),
						criteria.TuningFactor.Operator											
						);
					return optionChain;

				}
				else if (criteria.TuningFactor.Operator != PredicateOperator.BETWEEN && criteria.TuningFactor.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("TuningFactor"), table),
						criteria.TuningFactor.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "TuningFactor")
						);
					if (criteria.TuningFactor.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.TuningFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.TuningFactor.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// ValveChoke predicate with a DOUBLE parameter; BETWEEN and NOT_BETWEEN return null
			/// like every other numeric filter here.
			/// </summary>
			protected IConditional GetValveChoke(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.ValveChoke.Operator == PredicateOperator.IS_NULL || criteria.ValveChoke.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveChoke"), table),
						criteria.ValveChoke.Operator											
						);
					return optionChain;

				}
				else if (criteria.ValveChoke.Operator != PredicateOperator.BETWEEN && criteria.ValveChoke.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveChoke"), table),
						criteria.ValveChoke.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ValveChoke")
						);
					if (criteria.ValveChoke.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.ValveChoke.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.ValveChoke.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// ValveDiameter predicate. MakeQueryFromCriteria calls it after GLRIncrease and before
			/// Manufacturer, which fixes where its binding sits in parameterBindings.
			/// </summary>
			protected IConditional GetValveDiameter(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.ValveDiameter.Operator == PredicateOperator.IS_NULL || criteria.ValveDiameter.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveDiameter"), table),
						criteria.ValveDiameter.Operator											
						);
					return optionChain;

				}
				else if (criteria.ValveDiameter.Operator != PredicateOperator.BETWEEN && criteria.ValveDiameter.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveDiameter"), table),
						criteria.ValveDiameter.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ValveDiameter")
						);
					if (criteria.ValveDiameter.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.ValveDiameter.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.ValveDiameter.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// ValveSize predicate, compared as DOUBLE; its ValveSize criterion is handled
			/// separately from the text filter on ValveType.
			/// </summary>
			protected IConditional GetValveSize(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.ValveSize.Operator == PredicateOperator.IS_NULL || criteria.ValveSize.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveSize"), table),
						criteria.ValveSize.Operator											
						);
					return optionChain;

				}
				else if (criteria.ValveSize.Operator != PredicateOperator.BETWEEN && criteria.ValveSize.Operator != PredicateOperator.NOT_BETWEEN)
				{
					optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveSize"), table),
						criteria.ValveSize.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ValveSize")
						);
					if (criteria.ValveSize.SetConstraintValues != null)
					{

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(Double[])criteria.ValveSize.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								criteria.ValveSize.SingletonConstraintValue)));
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// Third text filter, identical in form to GetManufacturer and GetSeries but aimed at
			/// the ValveType column, with optional UPPER folding.
			/// </summary>
			protected IConditional GetValveType(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IConditional optionChain = null;
				ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
				if (criteria.ValveType.Operator == PredicateOperator.IS_NULL || criteria.ValveType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					optionChain = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveType"), table),
						criteria.ValveType.Operator											
						);
					return optionChain;

				}
				else if (criteria.ValveType.Operator != PredicateOperator.BETWEEN && criteria.ValveType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.ValveType.IsCaseInsensitive)
					{
						optionChain = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(
								ScalarFunctionType.UPPER,
								StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveType"), table)
								),
							criteria.ValveType.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "ValveType")
							);
						if (criteria.ValveType.SetConstraintValues != null)
						{

							// The folded copy has the same length as the set, so each value keeps
							// its position in the bound array.
							String[] searchParams = new String[criteria.ValveType.SetConstraintValues.Count];
							criteria.ValveType.SetConstraintValues.CopyTo(searchParams, 0);
							for (int i = 0; i < searchParams.Length; i++)
							{
								searchParams[i] = searchParams[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									searchParams)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									criteria.ValveType.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						optionChain = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveType"), table),
							criteria.ValveType.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "ValveType")
							);
						if (criteria.ValveType.SetConstraintValues != null)
						{

							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									(String[])criteria.ValveType.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									criteria.ValveType.SingletonConstraintValue)));
						}
					}
					return optionChain;
				}
				return optionChain;
			}

			#endregion // Query condition methods

			#region query condition methods



			/// <summary>
			/// Filters by a related valve object through the integer VpcGasLiftValve_Key column.
			/// Each VpcGasLiftValve is converted to its Seabed impl, its root part is loaded and
			/// its Equipment_Key becomes the number compared. Only IS_NULL, IS_NOT_NULL, EQUAL_TO,
			/// NOT_EQUAL_TO, IN and NOT_IN are handled; any other operator, or none, gives null.
			/// </summary>
			protected IConditional GetVpcGasLiftValve(GasLiftInjectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{	
				IEntityDefinition petroleumEntity = Model.GetEntity(ms_GasLiftInjectionStringModelType.Name);
				ISimpleTableReference petroleumEntityAlias = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, petroleumEntity);
				if (criteria.VpcGasLiftValve.Operator == PredicateOperator.IS_NULL)
				{
					// Null tests need no valve objects and add no binding.
					return StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.
							CreateAttributeOperand(petroleumEntity.GetAttribute("VpcGasLiftValve_Key"), petroleumEntityAlias),
							PredicateOperator.IS_NULL);
				}
				else if (criteria.VpcGasLiftValve.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.
							CreateAttributeOperand(petroleumEntity.GetAttribute("VpcGasLiftValve_Key"), petroleumEntityAlias),
							PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.VpcGasLiftValve.Operator == PredicateOperator.EQUAL_TO)
				{
					// Equality uses only the singleton valve; set values are not read on this
					// path.
					IConditional optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.
							CreateAttributeOperand(petroleumEntity.GetAttribute("VpcGasLiftValve_Key"), petroleumEntityAlias),
							PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "VpcGasLiftValve_Key", 0)
					);
					// The singleton must be a VpcGasLiftValve whose impl is a
					// VpcGasLiftValveSeabedImpl. Its key is read with
					// GetRootPart(EntityCreateOption.Load) followed by GetInt("Equipment_Key").
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
						ToImpl<VpcGasLiftValveSeabedImpl>((VpcGasLiftValve)criteria.VpcGasLiftValve.SingletonConstraintValue)
							.GetRootPart(EntityCreateOption.Load).GetInt("Equipment_Key"))));
					return optionChain;
				}
				else if (criteria.VpcGasLiftValve.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Inequality mirrors equality: one integer key from the singleton valve, bound
					// at the current count.
					IConditional optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.
							CreateAttributeOperand(petroleumEntity.GetAttribute("VpcGasLiftValve_Key"), petroleumEntityAlias),
							PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "VpcGasLiftValve_Key", 0)
					);
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
						ToImpl<VpcGasLiftValveSeabedImpl>((VpcGasLiftValve)criteria.VpcGasLiftValve.SingletonConstraintValue)
							.GetRootPart(EntityCreateOption.Load).GetInt("Equipment_Key"))));
					return optionChain;
				}
				else if (criteria.VpcGasLiftValve.Operator == PredicateOperator.IN)
				{
					IConditional optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.
							CreateAttributeOperand(petroleumEntity.GetAttribute("VpcGasLiftValve_Key"), petroleumEntityAlias),
							PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "VpcGasLiftValve_Key", 0)
					);
					if (criteria.VpcGasLiftValve.SetConstraintValues != null)
					{
						// Keys are collected in the same order as the valves into an Int32 array,
						// which is bound as one value. Example: valves whose Equipment_Key values
						// are 7 and 12 bind [7, 12].
						Int32[] valuesArray = new Int32[criteria.VpcGasLiftValve.SetConstraintValues.Count];
						for (int i = 0; i < criteria.VpcGasLiftValve.SetConstraintValues.Count; i++)
						{
							// The set must be an IList<VpcGasLiftValve>; each element goes through
							// the same impl conversion and root-part key read as the singleton.
							valuesArray[i] = ToImpl<VpcGasLiftValveSeabedImpl>(((IList<VpcGasLiftValve>)criteria.VpcGasLiftValve.SetConstraintValues)[i])
							.GetRootPart(EntityCreateOption.Load).GetInt("Equipment_Key");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
							valuesArray)));
					}
					else
					{
						// With no set, IN falls back to the singleton valve and binds a single
						// key.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
							ToImpl<VpcGasLiftValveSeabedImpl>((VpcGasLiftValve)criteria.VpcGasLiftValve.SingletonConstraintValue)
							.GetRootPart(EntityCreateOption.Load).GetInt("Equipment_Key"))));
					}
					return optionChain;
				}
				else if (criteria.VpcGasLiftValve.Operator == PredicateOperator.NOT_IN)
				{
					// NOT_IN is built like IN, with the same choice between the set and the
					// singleton value.
					IConditional optionChain = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.
							CreateAttributeOperand(petroleumEntity.GetAttribute("VpcGasLiftValve_Key"), petroleumEntityAlias),
							PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "VpcGasLiftValve_Key", 0)
					);
					if (criteria.VpcGasLiftValve.SetConstraintValues != null)
					{
						Int32[] valuesArray = new Int32[criteria.VpcGasLiftValve.SetConstraintValues.Count];
						for (int i = 0; i < criteria.VpcGasLiftValve.SetConstraintValues.Count; i++)
						{
							valuesArray[i] = ToImpl<VpcGasLiftValveSeabedImpl>(((IList<VpcGasLiftValve>)criteria.VpcGasLiftValve.SetConstraintValues)[i])
							.GetRootPart(EntityCreateOption.Load).GetInt("Equipment_Key");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
							valuesArray)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
							ToImpl<VpcGasLiftValveSeabedImpl>((VpcGasLiftValve)criteria.VpcGasLiftValve.SingletonConstraintValue)
							.GetRootPart(EntityCreateOption.Load).GetInt("Equipment_Key"))));
					}
					return optionChain;

				}
				// Unsupported or unset operators end here, and MakeQueryFromCriteria answers this
				// null by returning false.
				return null;
			}

			#endregion // Query condition methods

			/// <summary>
			/// Identifies rows by the single Equipment_Key column of the root-aliased
			/// GasLiftInjection table, so the returned array always has exactly one operand.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name);
				//NOTE: If this is not the root accessor in the MI hierarchy, need to use the correct part/table alias name 
				// in the GetSimpleTableReference call
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Equipment_Key"), GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, entity)) };
			}

			#region query method

			/// <summary>
			/// Walks the criteria in a fixed order. It appends a condition for each criterion that
			/// has an operator and registers sorting where requested, then lets the Equipment
			/// processor add the inherited criteria to the same lists. Because each Get method
			/// numbers its parameter from parameterBindings.Count, this order fixes every parameter
			/// index. The return value comes from the base call, unless a VpcGasLiftValve criterion
			/// cannot be translated, in which case false is returned early.
			/// </summary>
			public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				// xcriteria must be a GasLiftInjectionAccessor.QueryCriteria, or this cast throws
				// InvalidCastException.
				GasLiftInjectionAccessor.QueryCriteria criteria = (GasLiftInjectionAccessor.QueryCriteria)xcriteria;
				Boolean combineJoins = true;
					// A null criterion means no filter and no sorting on that property. A non-null
					// criterion with a null Operator skips the filter but can still request
					// ordering, except for GasLiftType and VpcGasLiftValve, which reject ordering.
					if (criteria.GasLiftType != null)
					{
						if (criteria.GasLiftType.Operator != null)
						{
							AddIfNonNull(conditions, GetGasLiftType(criteria, parameterBindings));
						}
						// Sorting by GasLiftType throws NotSupportedException. This check runs
						// after the condition is added, so conditions and bindings may already
						// hold the GasLiftType entries when it throws.
						if (criteria.GasLiftType.Ordering != Ordering.None)
						{
							throw new NotSupportedException();
						}
					}
					if (criteria.GasRate != null)
					{
						if (criteria.GasRate.Operator != null)
						{
							AddIfNonNull(conditions, GetGasRate(criteria, parameterBindings));
						}
						// Ordering is registered whether or not an operator is set, so a criterion
						// can ask for sorting alone; AddOrderingIfNotNone gets the column operand,
						// the direction and the rank.
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GasRate"), table),
							criteria.GasRate.Ordering, criteria.GasRate.OrderRank);
					}
					if (criteria.GLR != null)
					{
						if (criteria.GLR.Operator != null)
						{
							AddIfNonNull(conditions, GetGLR(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GLR"), table),
							criteria.GLR.Ordering, criteria.GLR.OrderRank);
					}
					if (criteria.GLRIncrease != null)
					{
						if (criteria.GLRIncrease.Operator != null)
						{
							AddIfNonNull(conditions, GetGLRIncrease(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GLRIncrease"), table),
							criteria.GLRIncrease.Ordering, criteria.GLRIncrease.OrderRank);
					}
					if (criteria.ValveDiameter != null)
					{
						if (criteria.ValveDiameter.Operator != null)
						{
							AddIfNonNull(conditions, GetValveDiameter(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveDiameter"), table),
							criteria.ValveDiameter.Ordering, criteria.ValveDiameter.OrderRank);
					}
					// Sorting on Manufacturer uses the raw column even when the filter is
					// case-insensitive, because only the condition is wrapped in UPPER.
					if (criteria.Manufacturer != null)
					{
						if (criteria.Manufacturer.Operator != null)
						{
							AddIfNonNull(conditions, GetManufacturer(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Manufacturer"), table),
							criteria.Manufacturer.Ordering, criteria.Manufacturer.OrderRank);
					}
					if (criteria.Series != null)
					{
						if (criteria.Series.Operator != null)
						{
							AddIfNonNull(conditions, GetSeries(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Series"), table),
							criteria.Series.Ordering, criteria.Series.OrderRank);
					}
					if (criteria.ValveType != null)
					{
						if (criteria.ValveType.Operator != null)
						{
							AddIfNonNull(conditions, GetValveType(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveType"), table),
							criteria.ValveType.Ordering, criteria.ValveType.OrderRank);
					}
					if (criteria.ValveSize != null)
					{
						if (criteria.ValveSize.Operator != null)
						{
							AddIfNonNull(conditions, GetValveSize(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveSize"), table),
							criteria.ValveSize.Ordering, criteria.ValveSize.OrderRank);
					}
					if (criteria.PortSize != null)
					{
						if (criteria.PortSize.Operator != null)
						{
							AddIfNonNull(conditions, GetPortSize(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PortSize"), table),
							criteria.PortSize.Ordering, criteria.PortSize.OrderRank);
					}
					if (criteria.PortArea != null)
					{
						if (criteria.PortArea.Operator != null)
						{
							AddIfNonNull(conditions, GetPortArea(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PortArea"), table),
							criteria.PortArea.Ordering, criteria.PortArea.OrderRank);
					}
					if (criteria.BellowArea != null)
					{
						if (criteria.BellowArea.Operator != null)
						{
							AddIfNonNull(conditions, GetBellowArea(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BellowArea"), table),
							criteria.BellowArea.Ordering, criteria.BellowArea.OrderRank);
					}
					if (criteria.DischargeCoefficient != null)
					{
						if (criteria.DischargeCoefficient.Operator != null)
						{
							AddIfNonNull(conditions, GetDischargeCoefficient(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DischargeCoefficient"), table),
							criteria.DischargeCoefficient.Ordering, criteria.DischargeCoefficient.OrderRank);
					}
					if (criteria.DischargeToFullyOpen != null)
					{
						if (criteria.DischargeToFullyOpen.Operator != null)
						{
							AddIfNonNull(conditions, GetDischargeToFullyOpen(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DischargeToFullyOpen"), table),
							criteria.DischargeToFullyOpen.Ordering, criteria.DischargeToFullyOpen.OrderRank);
					}
					if (criteria.Ptro != null)
					{
						if (criteria.Ptro.Operator != null)
						{
							AddIfNonNull(conditions, GetPtro(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("Ptro"), table),
							criteria.Ptro.Ordering, criteria.Ptro.OrderRank);
					}
					if (criteria.ValveChoke != null)
					{
						if (criteria.ValveChoke.Operator != null)
						{
							AddIfNonNull(conditions, GetValveChoke(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ValveChoke"), table),
							criteria.ValveChoke.Ordering, criteria.ValveChoke.OrderRank);
					}
					if (criteria.SpringPressure != null)
					{
						if (criteria.SpringPressure.Operator != null)
						{
							AddIfNonNull(conditions, GetSpringPressure(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("SpringPressure"), table),
							criteria.SpringPressure.Ordering, criteria.SpringPressure.OrderRank);
					}
					if (criteria.TuningFactor != null)
					{
						if (criteria.TuningFactor.Operator != null)
						{
							AddIfNonNull(conditions, GetTuningFactor(criteria, parameterBindings));
						}
						ISimpleTableReference table = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, this.Model.GetEntity(ms_GasLiftInjectionStringModelType.Name));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("TuningFactor"), table),
							criteria.TuningFactor.Ordering, criteria.TuningFactor.OrderRank);
					}

					// Unlike the criteria above, this one has no Operator null check:
					// GetVpcGasLiftValve is always called, and an unset operator comes back as
					// null.
					if (criteria.VpcGasLiftValve != null)
					{
						IConditional valveCondition = GetVpcGasLiftValve(criteria, parameterBindings);
						if (valveCondition != null)
						{
							AddIfNonNull(conditions, valveCondition);
						}
						else
						{
							// Returning false here skips the base criteria and the root table
							// reset below, while any conditions and bindings appended earlier stay
							// in the lists.
							return false;
						}
						// Sorting by the related valve is rejected with NotSupportedException;
						// this check runs only after a condition has been added.
						if (criteria.VpcGasLiftValve.Ordering != Ordering.None)
						{
							throw new NotSupportedException();
						}
					}


				// The base processor appends conditions for the inherited Equipment criteria after
				// this entity's own, so its parameters take the higher indices; its result becomes
				// this method's return value.
				combineJoins = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// Runs after the base call, so the root alias ends up referencing the
				// GasLiftInjection entity and replaces any reference the base stored under that
				// alias.
				this.TableReferences[AbstractImplAccessor.RootTableAlias] = 
					StarfishQueryFactory.CreateSimpleTableReference
					(Model.GetEntity(ms_GasLiftInjectionStringModelType.Name), 
					AbstractImplAccessor.RootTableAlias);

				IEntityDefinition petroleumEntity = Model.GetEntity(ms_GasLiftInjectionStringModelType.Name);
				ISimpleTableReference petroleumEntityAlias = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, petroleumEntity);

				return combineJoins;
			}

			#endregion

			#endregion

			#region Private impl

			/// <summary>
			/// Holds a single concrete subtype name, the GasLiftInjection model name. Reading the
			/// outer class's static field here triggers that class's static initialization first,
			/// so the name is set before the array is built.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = 
			{
				ms_GasLiftInjectionStringModelType.Name ,
			};

			#endregion

		}

		#endregion

		#endregion
	}

	#endregion
}
