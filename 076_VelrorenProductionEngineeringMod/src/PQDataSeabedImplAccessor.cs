/*
 * Maps the PQData entity onto a table reference named "PQCurveData.T1" and turns typed query
 * criteria into conditions and parameter bindings for it. The accessor creates impls, maps
 * property names to stored attribute names, and lets the facade veto removals through a handler
 * attached in its constructor. Its nested QueryProcessor builds one conditional per criterion
 * field and then hands the rest to the base ModelItem processor. Each parameter operand takes its
 * index from parameterBindings.Count before its value is appended, so the order in which fields
 * are processed fixes the binding positions. All lookups go through the same entity name,
 * "PQData", and the same "PQCurveData.T1" table reference.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain;

/// <summary>
/// <b>PQDataSeabedImplAccessor</b> is the implementation accessor for IImplPQData mapped to the Seabed data store.
/// </summary>
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[global::System.ComponentModel.Description(@"<b>PQDataSeabedImplAccessor</b> is the implementation accessor for IImplPQData mapped to the Seabed data store.")]
public class PQDataSeabedImplAccessor : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplPQData>, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
{
	/// <summary>
	/// Creates a new <see cref="PQDataSeabedImplAccessor"/>.
	/// </summary>
	/// <param name="dataSource">Source to read data from and write data to.</param>
	/// <param name="host">Host in to which the created accessors will be injected.</param>
	/// <param name="associationService">Association service for managing associations between facades.</param>
	/// <returns>The new accessor.</returns>
	internal static PQDataSeabedImplAccessor Create(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource,
								  global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host,
								  global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
	{
		// The constructor is private, so this factory is the only way to get an instance, and
		// every instance it returns already has the removal veto handler attached.
		return new PQDataSeabedImplAccessor(dataSource, host, associationService);
	}

	/// <summary>
	/// The data model type of the entities handled by this accessor.
	/// </summary>
	protected override global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType
	{
		// Returns the single static instance built from "PQData", so every accessor of this type
		// reports the same data model type object.
		get { return ms_DataModelType; }
	}

	/// <summary>
	/// Loads an Impl PQData instance from the data store.
	/// </summary>
	/// <param name="id">Uniquely identifies the instance in the data store.</param>
	/// <returns>The instance identified by <paramref name="id"/>.</returns>
	IImplModelItem global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
	{
		// Explicit interface member that forwards to the typed base GetImpl. The IImplPQData
		// result is returned as IImplModelItem, so code that works through the abstract entity
		// interface can load a PQData by DurableId.
		return GetImpl(id);
	}

	/// <summary>
	/// Determines whether the <paramref name="impl"/> instance exists in the data store.
	/// </summary>
	/// <param name="impl"></param>
	/// <returns>
	/// true if <paramref name="impl"/> exists in the data store
	/// otherwise false.
	/// </returns>
	bool global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId impl)
	{
		// Forwards to the typed base HasImpl. Despite its name, the parameter is a DurableId and
		// not an impl.
		return HasImpl(impl);
	}

	/// <summary>
	/// Maps a property name to the part and attributes that store it.
	/// </summary>
	protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out System.Collections.Generic.IList<string> attributeNames)
	{
		// Matching uses string ==, so it is ordinal and case-sensitive, and the first equal name
		// wins. Each of the ten names handled here yields a null part name and a one-element
		// attribute list.
		if (@"GasFlowRate" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"GasFlowRate" };
			return true;
		}
		if (@"LiquidFlowRate" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"LiquidFlowRate" };
			return true;
		}
		if (@"MassFlowRate" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"MassFlowRate" };
			return true;
		}
		if (@"Pressure" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"Pressure" };
			return true;
		}
		if (@"T1" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"T1" };
			return true;
		}
		// UnnamedProperty1 to UnnamedProperty4 are stored under attributes with different names
		// (UnnamedAttribute1 to UnnamedAttribute4). A name lookup that uses the property name
		// directly would therefore miss these attributes.
		if (@"UnnamedProperty1" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"UnnamedAttribute1" };
			return true;
		}
		if (@"UnnamedProperty2" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"UnnamedAttribute2" };
			return true;
		}
		if (@"UnnamedProperty3" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"UnnamedAttribute3" };
			return true;
		}
		if (@"UnnamedProperty4" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"UnnamedAttribute4" };
			return true;
		}
		if (@"UnnamedProperty5" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { @"UnnamedProperty5" };
			return true;
		}
		// Any other name, such as the PQCurve reference or a property inherited from the base
		// item, is resolved by the base accessor, including its return value.
		return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
	}

	/// <summary>
	/// Gets the conditions and parameters needed to query the given part.
	/// </summary>
	protected override string[] GetPartConditionsAndParameters(string partName,
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel,
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory,
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplPQData>.GetSimpleTableReference getSimpleTableReference,
		System.Collections.Generic.IDictionary<string, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences,
		System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings,
		System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions,
		System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference> joins,
		System.Collections.Generic.IList<string> otherAttributes)
	{
		// Ignores partName and every list argument. Its only effect is to ask
		// getSimpleTableReference for the "PQCurveData.T1" reference on the PQData entity, and the
		// returned reference is discarded.
		var entity = metaModel.GetEntity(@"PQData");
		getSimpleTableReference(@"PQCurveData.T1", entity);
		// An empty array means no extra part conditions or parameter names are contributed,
		// whatever part was asked for.
		return new string[0];
	}

	/// <summary>
	/// Makes a new instance of PQDataSeabedImpl.
	/// </summary>
	/// <param name="initValuePairs">Values to be used for specified attributes of the impl. The array has  consecutive attribute/value pairs with a null terminator.</param>
	/// <returns>A new instance of PQDataSeabedImpl</returns>
	protected override IImplPQData MakeNewImpl(object[] initValuePairs)
	{
		// The init pairs are passed straight to the impl constructor. Unlike the rootPart
		// overload, this method neither registers the impl in ImplCache nor asks the host for a
		// facade.
		return new PQDataSeabedImpl(Cache, this, DataSource, initValuePairs);
	}

	/// <summary>
	/// Makes a new instance of PQDataSeabedImpl.
	/// </summary>
	/// <param name="rootPart">Associated DogObject</param>
	/// <returns>A new instance of PQDataSeabedImpl</returns>
	protected override IImplPQData MakeNewImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
	{
		// The cast to DataObject throws InvalidCastException if rootPart is some other
		// IDictionaryObjectEx implementation.
		var impl = new PQDataSeabedImpl(Cache, this, DataSource, (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject)rootPart);
		// The impl is registered in the cache before the host is asked for its facade, so it is
		// already cached when ToFacade runs.
		ImplCache.Register(impl);
		// Ensure that the facade exists.
		Host.Admin.ToFacade<PQData>(impl);
		return impl;
	}

	/// <summary>
	/// The explicit interface version forwards to the typed overload, so impls created through the
	/// interface are also cached and get a facade.
	/// </summary>
	IImplModelItem global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
	{
		return MakeNewImpl(rootPart);
	}

	/// <summary>
	/// Exposes the protected base OnImplRemoving to other code in the assembly and returns its
	/// boolean result unchanged.
	/// </summary>
	internal bool InvokeOnImplRemoving(IImplPQData impl)
	{
		return base.OnImplRemoving(impl);
	}

	/// <summary>
	/// Each call builds a new nested QueryProcessor over the given meta-model. Its TableReferences
	/// and other per-query state are not shared between calls.
	/// </summary>
	protected override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor MakeQueryProcessor(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
	{
		return new QueryProcessor(metaModel);
	}

	/// <summary>
	/// Constructor of <see cref="PQDataSeabedImplAccessor"/>.
	/// </summary>
	/// <param name="dataSource">Source to read data from and write data to.</param>
	/// <param name="host">Host in to which the created accessors will be injected.</param>
	/// <param name="associationService">Association servie for managing associations between facades.</param>
	private PQDataSeabedImplAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource,
								  global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host,
								  global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
		: base(dataSource, host, associationService)
	{
		// The handler is attached once per instance and is never detached here, so every removal
		// raised through ImplRemoving on this accessor goes through the facade veto.
		ImplRemoving += OnImplRemoving_;
	}

	/// <summary>
	/// Called before an impl is removed from the database. Cancels the removal if the corresponding
	/// facade refuses to be deleted.
	/// </summary>
	/// <param name="sender">Source of the event.</param>
	/// <param name="e">Event payload.</param>
	private void OnImplRemoving_(object sender, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplPQData> e)
	{
		// If GetFacadeAccessor returns an accessor that is not an Accessor<PQData, IImplPQData>,
		// the cast on the next line throws before the null check runs. When ToFacade yields null,
		// the removal is not cancelled. It is cancelled only when a facade exists and its
		// accessor's OnFacadeDeleting returns false.
		var facade = Host.Admin.ToFacade<PQData>(e.Impl);
		var facadeAccessor = (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<PQData, IImplPQData>)Host.Admin.GetFacadeAccessor(e.Impl);
		if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
		{
			e.SetCancelled();
		}
	}

	/// <summary>
	/// Short-circuit order matters here. An impl whose IsGood is false returns false without
	/// deleting anything, and base.DeleteImpl runs only after the concrete impl's own Delete
	/// returns true. The cast throws if the impl is not a PQDataSeabedImpl.
	/// </summary>
	public override bool DeleteImpl(IImplPQData impl)
	{
		return impl.IsGood && ((PQDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
	}

	/// <summary>
	/// Static and shared by all instances. It is assigned only in this initializer and returned by
	/// DataModelType.
	/// </summary>
	private static global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_DataModelType = new global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(@"PQData");

	/// <summary>
	/// Adds the PQData fields (the flow rates, Pressure and the PQCurve reference) to the inherited
	/// ModelItem query processing, which MakeQueryFromCriteria then calls for everything else.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
	{
		public QueryProcessor(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
			: base(metaModel)
		{
		}

		/// <summary>
		/// The root entity name matches the "PQData" entity looked up throughout this class.
		/// </summary>
		protected override string RootEntityTypeName
		{
			get { return @"PQData"; }
		}

		/// <summary>
		/// Returns the shared static array itself, not a copy, so a caller that changes it changes
		/// the answer for every processor.
		/// </summary>
		protected override string[] GetConcreteSubtypeNames()
		{
			return ms_ConcreteSubtypeNames;
		}

		/// <summary>
		/// Has three outcomes. IS_NULL or IS_NOT_NULL gives a unary predicate with no binding.
		/// BETWEEN or NOT_BETWEEN gives null with no binding, so the caller's AddIfNonNull adds
		/// nothing. Any other operator gives a binary predicate plus exactly one appended binding.
		/// </summary>
		protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetGasFlowRate(PQDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
		{
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional retVal = null;
			// Resolved on every call. The GasFlowRate attribute is looked up on the table
			// reference's own QueryEntity.
			var tableRef = GetSimpleTableReference(@"PQCurveData.T1", Model.GetEntity(@"PQData"));
			// See if the criteria needs conditions.
			if (criteria.GasFlowRate.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL
				|| criteria.GasFlowRate.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
			{
			    retVal = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
				global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"GasFlowRate"), tableRef),
				criteria.GasFlowRate.Operator);
				return retVal;
			}
			else if (criteria.GasFlowRate.Operator != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN
						&& criteria.GasFlowRate.Operator != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
			{
			    // The operand index is the binding count before the Add below. For example, with
			    // two bindings already present, the operand gets index 2 and the value appended
			    // next lands at position 2, so the Add must follow this operand.
			    retVal = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"GasFlowRate"), tableRef),
					    criteria.GasFlowRate.Operator,
					    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
					    parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, @"UnnamedParameterType"));
				// A set value must be a double[] at run time, or the cast throws. The whole array
				// becomes one binding, so IN with five values still uses a single parameter index.
				if (criteria.GasFlowRate.SetConstraintValues != null)
				{
					parameterBindings.Add(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((global::System.Double[])criteria.GasFlowRate.SetConstraintValues)));
				}
				else
				{
					// Without a set, the single constraint value is bound instead. The DOUBLE
					// operand type assumes this value is numeric.
					parameterBindings.Add(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.GasFlowRate.SingletonConstraintValue)));
				}

				return retVal;
			}
			// Reached only for BETWEEN and NOT_BETWEEN, where retVal is still null and no binding
			// was added.
			return retVal;
		}

		/// <summary>
		/// Follows the same three-way pattern as GetGasFlowRate, applied to the LiquidFlowRate
		/// attribute: unary for null checks, null for BETWEEN and NOT_BETWEEN, otherwise a DOUBLE
		/// binary predicate with one binding.
		/// </summary>
		protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetLiquidFlowRate(PQDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
		{
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional retVal = null;
			var tableRef = GetSimpleTableReference(@"PQCurveData.T1", Model.GetEntity(@"PQData"));
			// See if the criteria needs conditions.
			if (criteria.LiquidFlowRate.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL
				|| criteria.LiquidFlowRate.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
			{
			    retVal = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
				global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"LiquidFlowRate"), tableRef),
				criteria.LiquidFlowRate.Operator);
				return retVal;
			}
			else if (criteria.LiquidFlowRate.Operator != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN
						&& criteria.LiquidFlowRate.Operator != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
			{
			    retVal = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"LiquidFlowRate"), tableRef),
					    criteria.LiquidFlowRate.Operator,
					    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
					    parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, @"UnnamedParameterType"));
				if (criteria.LiquidFlowRate.SetConstraintValues != null)
				{
					// As for GasFlowRate, a set value must be a double[] and is bound as a single
					// array parameter.
					parameterBindings.Add(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((global::System.Double[])criteria.LiquidFlowRate.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowRate.SingletonConstraintValue)));
				}

				return retVal;
			}
			return retVal;
		}

		/// <summary>
		/// Follows the same pattern as the other flow-rate builders, applied to MassFlowRate. Each
		/// binary predicate appends exactly one binding, so the caller's parameter indexes advance
		/// by one.
		/// </summary>
		protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMassFlowRate(PQDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
		{
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional retVal = null;
			var tableRef = GetSimpleTableReference(@"PQCurveData.T1", Model.GetEntity(@"PQData"));
			// See if the criteria needs conditions.
			if (criteria.MassFlowRate.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL
				|| criteria.MassFlowRate.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
			{
			    retVal = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
				global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"MassFlowRate"), tableRef),
				criteria.MassFlowRate.Operator);
				return retVal;
			}
			else if (criteria.MassFlowRate.Operator != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN
						&& criteria.MassFlowRate.Operator != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
			{
			    retVal = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"MassFlowRate"), tableRef),
					    criteria.MassFlowRate.Operator,
					    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
					    parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, @"UnnamedParameterType"));
				if (criteria.MassFlowRate.SetConstraintValues != null)
				{
					parameterBindings.Add(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((global::System.Double[])criteria.MassFlowRate.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MassFlowRate.SingletonConstraintValue)));
				}

				return retVal;
			}
			return retVal;
		}

		/// <summary>
		/// Builds a filter on the PQCurve reference. Related curves are compared by the integer T1
		/// read from each curve impl's root part, bound as an INTEGER "PQCurveSeabed" operand. Only
		/// IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN are handled. Any other
		/// operator, including a null one, falls through to return null.
		/// </summary>
		protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetPQCurve(PQDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
		{
			{
				// Unlike the scalar builders, the PQCurve attribute below is looked up on this
				// entity directly and not on tableReference.QueryEntity.
				var entity = Model.GetEntity(@"PQData");
				var tableReference = GetSimpleTableReference(@"PQCurveData.T1", entity);
				var model = Model;
				if (criteria.PQCurve.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL)
				{
					// Null checks need no value, so parameterBindings is left unchanged and
					// indexes for later fields do not move.
					var retConditional =
						global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute(@"PQCurve"), tableReference),
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL);
					return retConditional;
				}
				if (criteria.PQCurve.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					var retConditional =
						global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute(@"PQCurve"), tableReference),
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL);
					return retConditional;
				}
				if (criteria.PQCurve.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO)
				{
					var retConditional =
						global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute(@"PQCurve"), tableReference),
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO,
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
								@"PQCurveSeabed", 0));
					// The bound value is the referenced curve's T1 and not the facade object. For
					// example, a curve whose root part holds T1 = 7 binds the integer 7 at the
					// operand's index.
					parameterBindings.Add(
						global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
							.CreateValueOperand(
								global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
									.CreateDataValue(ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SingletonConstraintValue).GetRootPart()
										.GetInt(@"T1"))));
					return retConditional;
				}
				if (criteria.PQCurve.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO)
				{
					var retConditional =
						global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute(@"PQCurve"), tableReference),
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO,
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
								@"PQCurveSeabed", 0));
					// Mirrors EQUAL_TO: the binding is appended right after the operand is created
					// with the current count, so the two stay aligned.
					parameterBindings.Add(
						global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
							.CreateValueOperand(
								global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
									.CreateDataValue(ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SingletonConstraintValue).GetRootPart()
										.GetInt(@"T1"))));
					return retConditional;
				}
				if (criteria.PQCurve.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN)
				{
					var retConditional =
						global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute(@"PQCurve"), tableReference),
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN,
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
								@"PQCurveSeabed", 0));
					// A set of curves is turned into an int[] of their T1 values in list order and
					// bound as one parameter. For example, curves with T1 values 7, 9 and 12
					// produce a single binding {7, 9, 12}. The set must be castable to
					// IList<PQCurve>, and it is cast again on each loop pass.
					if (criteria.PQCurve.SetConstraintValues != null)
					{
						global::System.Int32[] setValues = new System.Int32[criteria.PQCurve.SetConstraintValues.Count];
						for (int i = 0; i < criteria.PQCurve.SetConstraintValues.Count; i++)
						{
							setValues[i] = ToImpl<PQCurveSeabedImpl>(((System.Collections.Generic.IList<PQCurve>)criteria.PQCurve.SetConstraintValues)[i]).GetRootPart().GetInt(@"T1");
						}
						parameterBindings.Add(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
								.CreateValueOperand(
									global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
										.CreateDataValue(setValues)));
					}
					else
					{
						// IN with no set falls back to binding the single curve's T1.
						parameterBindings.Add(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
								.CreateValueOperand(
									global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
										.CreateDataValue(ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SingletonConstraintValue).GetRootPart()
											.GetInt(@"T1"))));
					}
					return retConditional;
				}
				// NOT_IN is built the same way as IN. Only the operator passed to the predicate
				// differs.
				if (criteria.PQCurve.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN)
				{
					var retConditional =
						global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute(@"PQCurve"), tableReference),
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN,
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
								@"PQCurveSeabed", 0));
					if (criteria.PQCurve.SetConstraintValues != null)
					{
						global::System.Int32[] setValues = new System.Int32[criteria.PQCurve.SetConstraintValues.Count];
						for (int i = 0; i < criteria.PQCurve.SetConstraintValues.Count; i++)
						{
							setValues[i] = ToImpl<PQCurveSeabedImpl>(((System.Collections.Generic.IList<PQCurve>)criteria.PQCurve.SetConstraintValues)[i]).GetRootPart().GetInt(@"T1");
						}
						parameterBindings.Add(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
								.CreateValueOperand(
									global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
										.CreateDataValue(setValues)));
					}
					else
					{
						parameterBindings.Add(
							global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
								.CreateValueOperand(
									global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory
										.CreateDataValue(ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SingletonConstraintValue).GetRootPart()
											.GetInt(@"T1"))));
					}
					return retConditional;
				}
			}
			// A null return here makes MakeQueryFromCriteria return false. Because the caller does
			// not check Operator first, a PQCurve criterion that only sets ordering also ends up
			// here.
			return null;
		}

		/// <summary>
		/// Follows the same three-way pattern as the flow-rate builders, applied to Pressure.
		/// BETWEEN and NOT_BETWEEN yield null and add no binding.
		/// </summary>
		protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetPressure(PQDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
		{
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional retVal = null;
			var tableRef = GetSimpleTableReference(@"PQCurveData.T1", Model.GetEntity(@"PQData"));
			// See if the criteria needs conditions.
			if (criteria.Pressure.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL
				|| criteria.Pressure.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
			{
			    retVal = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
				global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"Pressure"), tableRef),
				criteria.Pressure.Operator);
				return retVal;
			}
			else if (criteria.Pressure.Operator != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN
						&& criteria.Pressure.Operator != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
			{
			    retVal = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"Pressure"), tableRef),
					    criteria.Pressure.Operator,
					    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
					    parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, @"UnnamedParameterType"));
				if (criteria.Pressure.SetConstraintValues != null)
				{
					// The set path needs a double[] at run time, and the whole set becomes one
					// binding.
					parameterBindings.Add(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((global::System.Double[])criteria.Pressure.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
				}

				return retVal;
			}
			return retVal;
		}

		/// <summary>
		/// Gets this entity's PrimaryKey properties as Metamodel operands
		/// </summary>
		/// <returns>The entity's primary key properties</returns>
		public override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
		{
			// The key is the single T1 attribute on the "PQCurveData.T1" reference, so the
			// returned array always has exactly one operand.
			var primaryKeyEntity = Model.GetEntity(@"PQData");
			return new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(primaryKeyEntity.GetAttribute(@"T1"), GetSimpleTableReference(@"PQCurveData.T1", primaryKeyEntity)),
				};
		}

		/// <summary>
		/// Fields are processed in a fixed order: GasFlowRate, LiquidFlowRate, MassFlowRate,
		/// Pressure, PQCurve, then the base fields. Binding indexes follow that order. For example,
		/// GasFlowRate GREATER_THAN plus Pressure EQUAL_TO gives indexes 0 and 1. The cast throws
		/// for any criteria type other than PQDataAccessor.QueryCriteria.
		/// </summary>
		public override bool MakeQueryFromCriteria(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria xcriteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
		{
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
			PQDataAccessor.QueryCriteria criteria = (PQDataAccessor.QueryCriteria)xcriteria;
			var hasMetaModelQueryableAttribute = true;
			if (criteria.GasFlowRate != null)
			{
				if (criteria.GasFlowRate.Operator != null)
				{
					// Scalar fields skip condition building when Operator is null. A null
					// conditional, as from BETWEEN, is dropped by AddIfNonNull.
					AddIfNonNull(conditions, GetGasFlowRate(criteria, parameterBindings));
				}
				// Ordering is applied even when no operator is set, so a criterion can sort
				// without filtering.
				var tableRef = GetSimpleTableReference(@"PQCurveData.T1", Model.GetEntity(@"PQData"));
				AddOrderingIfNotNone(
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
						tableRef.QueryEntity.GetAttribute(@"GasFlowRate"), tableRef), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
			}
			if (criteria.LiquidFlowRate != null)
			{
				if (criteria.LiquidFlowRate.Operator != null)
				{
					AddIfNonNull(conditions, GetLiquidFlowRate(criteria, parameterBindings));
				}
				// Same as for GasFlowRate: ordering is registered independently of whether a
				// condition was added.
				var tableRef = GetSimpleTableReference(@"PQCurveData.T1", Model.GetEntity(@"PQData"));
				AddOrderingIfNotNone(
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
						tableRef.QueryEntity.GetAttribute(@"LiquidFlowRate"), tableRef), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
			}
			if (criteria.MassFlowRate != null)
			{
				if (criteria.MassFlowRate.Operator != null)
				{
					AddIfNonNull(conditions, GetMassFlowRate(criteria, parameterBindings));
				}
				// As with the other scalar fields, the ordering operand uses the attribute from
				// the table reference's QueryEntity.
				var tableRef = GetSimpleTableReference(@"PQCurveData.T1", Model.GetEntity(@"PQData"));
				AddOrderingIfNotNone(
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
						tableRef.QueryEntity.GetAttribute(@"MassFlowRate"), tableRef), criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank);
			}
			if (criteria.Pressure != null)
			{
				if (criteria.Pressure.Operator != null)
				{
					AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
				}
				// Pressure is the last scalar field. Its binding, if any, comes before any PQCurve
				// binding.
				var tableRef = GetSimpleTableReference(@"PQCurveData.T1", Model.GetEntity(@"PQData"));
				AddOrderingIfNotNone(
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
						tableRef.QueryEntity.GetAttribute(@"Pressure"), tableRef), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
			}
			// Unlike the scalar fields, PQCurve does not check Operator for null before building,
			// and a null conditional is treated as failure and not skipped.
			if (criteria.PQCurve != null)
			{
				var conditional = GetPQCurve(criteria, parameterBindings);
				if (conditional != null)
				{
					AddIfNonNull(conditions, conditional);
				}
				else
				{
					// This returns before the base criteria are processed and without resetting
					// the lists, so conditions and bindings already added for earlier fields stay
					// in them.
					return false;
				}
				// Any ordering on PQCurve throws NotSupportedException. This happens after its
				// condition and binding have already been appended.
				if (criteria.PQCurve.Ordering != global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None)
				{
				    throw new System.NotSupportedException(@"Ordering by PQCurve is not supported.");
				}
			}
			// The base processor handles inherited ModelItem criteria and appends its own
			// conditions and bindings after these, and its result becomes this method's return
			// value.
			hasMetaModelQueryableAttribute = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
			// After the base has run, the "PQCurveData.T1" entry in TableReferences is replaced
			// with a newly created simple table reference on the PQData entity.
			TableReferences[@"PQCurveData.T1"] = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(
				Model.GetEntity(@"PQData"), @"PQCurveData.T1");
			var entity = Model.GetEntity(@"PQData");
			var tableReference = GetSimpleTableReference(@"PQCurveData.T1", entity);
			return hasMetaModelQueryableAttribute;
		}
		/// <summary>
		/// Has a single entry, "PQData", so this processor treats PQData as its only concrete
		/// subtype.
		/// </summary>
		private static string[] ms_ConcreteSubtypeNames = new[] { @"PQData", };
	}
}
