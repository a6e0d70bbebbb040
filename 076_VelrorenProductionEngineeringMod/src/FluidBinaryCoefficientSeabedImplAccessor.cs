/*
 * Maps FluidBinaryCoefficient implementation objects onto their stored data, and turns query
 * criteria on them into query predicates. The accessor builds impls, either bare from init pairs
 * or from a root part that is then registered and given a facade. It tells the base class which
 * stored attribute caches each property, and it runs a facade-level veto before any impl is
 * removed. The nested QueryProcessor walks a criteria object in a fixed order and appends one
 * condition per set property. Each parameterized predicate points at index parameterBindings.Count
 * and then appends exactly one value, so the conditions and the bindings list must stay in step.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
	using System.Data.Common;
	using System.Linq;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <b>FluidBinaryCoefficientSeabedImplAccessor</b> is the implementation accessor for IImplFluidBinaryCoefficient mapped to the Seabed data store.
	/// </summary>
	[Description("<b>FluidBinaryCoefficientSeabedImplAccessor</b> is the implementation accessor for IImplFluidBinaryCoefficient mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class FluidBinaryCoefficientSeabedImplAccessor
		: ImplAccessor<IImplFluidBinaryCoefficient>
		, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Initializes a new instance of the FluidBinaryCoefficientSeabedImplAccessor class.
		/// </summary>
		private FluidBinaryCoefficientSeabedImplAccessor(
				OdtDataSource dataSource,
				IDomainObjectHost host,				
				IDomainObjectAssociationService<AbstractDOGObject> associationService)
				: base(dataSource, host, associationService)
		{
			// The handler is wired here because the constructor is private and Create is the only
			// way to build an accessor. That guarantees every instance has the removal veto
			// attached before any impl passes through it.
			this.ImplRemoving += this.ImplRemovingHandler;
		}

		/// <summary>
		/// Creates a new instance of the FluidBinaryCoefficientSeabedImplAccessor class.
		/// </summary>
		internal static FluidBinaryCoefficientSeabedImplAccessor Create(
				OdtDataSource dataSource,
				IDomainObjectHost host,
				IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			// This is the only construction path; it passes the three collaborators straight
			// through to the base ImplAccessor.
			return new FluidBinaryCoefficientSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Private static ItemType.
		/// </summary>
		private static readonly StringDataModelType ms_ItemType
				= new StringDataModelType("FluidBinaryCoefficient");

		/// <summary>
		/// Every instance returns the same static StringDataModelType, so all accessors of this
		/// kind report one identical type object.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return ms_ItemType;
			}
		}

		#region Public and virtual methods with default implementations

		/// <summary>
		/// Get a list of properties that we cache.
		/// </summary>
		/// <param name="propertyName">The property Name. May be in the form PartName.AttributeName</param>
		/// <param name="partName">Returns the PartName</param>
		/// <param name="attributeNames">Returns a list containing the Names on which the property is cached</param>
		/// <returns>False if PropertyName is not recognized. partName and attributeNames are undefined in that case</returns>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// The comparisons are exact and case-sensitive. Each recognised name gets a null part
			// name and a one-element attribute list. For example, "Component1_Key" yields partName
			// null and attributeNames ["Component1_Key"]. A name in another case, such as
			// "uq_key", matches nothing here and falls through to the base class.
			if ("Coefficient" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Coefficient" };
				return true;
			}
			else if ("PartId" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "PartId" };
				return true;
			}
			else if ("ComponentBinaryCoefficientPro0" == propertyName)
			{
				// This is the one mapping where the property name and the attribute name differ:
				// the property "ComponentBinaryCoefficientPro0" is cached on the attribute
				// "ComponentPro0".
				partName = null;
				attributeNames = new[] { "ComponentPro0" };
				return true;
			}
			else if ("Component2" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Component2" };
				return true;
			}
			else if ("UQ_Key" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "UQ_Key" };
				return true;
			}
			else if ("Model" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Model" };
				return true;
			}
			else if ("Component1" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Component1" };
				return true;
			}
			else if ("Component1_Key" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Component1_Key" };
				return true;
			}
			else if ("Component2_Key" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "Component2_Key" };
				return true;
			}

			// Names not listed above, including any inherited properties, are decided by the base
			// class, which also sets the out parameters and the return value for them.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Get a list of conditions applicable to the FluidBinaryCoefficient  Part.
		/// No joins are returned.
		/// </summary>
		/// <param name="partName">the name of the target body part</param>
		/// <param name="metaModel">the meta model to use when building query.</param>
		/// <param name="queryFactory">the starfish query factory; null for most purposes</param>
		/// <param name="getSimpleTableReference">a function that can get a table reference by name from a dictionary</param>
		/// <param name="tableReferences">the table reference dictionary</param>
		/// <param name="parameterBindings">The parameter bindings used in conditional/symbolic expressions</param>
		/// <param name="conditions">the list of other conditions</param>
		/// <param name="joins">the list of joined tables</param>
		/// <param name="otherAttributes">a list of attributes that should be retrieved along</param>
		/// <returns>an empty list of conditions</returns>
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
			IEntityDefinition _fluidbinarycoefficientEntity = metaModel.GetEntity("FluidBinaryCoefficient");
			ISimpleTableReference _fluidbinarycoefficientTableRef =
				getSimpleTableReference(
					"FluidBinaryCoefficient",
					_fluidbinarycoefficientEntity);

			// Both branches return a new empty array, so the result is empty whether partName is
			// null, empty or set. No conditions, joins or other attributes are added to the
			// caller's lists.
			if (String.IsNullOrEmpty(partName))
			{
				return new string[0];
			}

			return new string[0];
		}

		#endregion

		/// <summary>
		/// Exposed interface method to implementation level HasImpl
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			// This explicit interface member forwards to the inherited HasImpl, so callers that
			// hold only the IAbstractEntityImplAccessor view get the same answer.
			return HasImpl(id);
		}

		/// <summary>
		 /// Exposed interface method to implementation level GetImpl
		 /// </summary>
		 IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		 {
			// Call implementation level get
			return GetImpl(id);
		 }

		/// <summary>
		/// Exposed interface method to implementation level MakeNewImpl
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// Because rootPart is typed IDictionaryObjectEx, overload resolution picks the
			// rootPart overload of MakeNewImpl rather than the object[] one. This path therefore
			// registers the impl and creates its facade.
			return MakeNewImpl(rootPart);
		}
		#region Impl New
		/// <summary>
		/// Make (does not save) an implementation for a new instance.
		/// </summary>
		/// <param name="initValuePairs">optional. pairs of initial values followed by ids for each property, or an old-style instance id</param>
		/// <returns>the new implementation object, not yet saved to disk.</returns>
		protected override IImplFluidBinaryCoefficient MakeNewImpl(object[] initValuePairs)
		{
			// Unlike the rootPart overload, this one only constructs the impl. It does not
			// register it in ImplCache and does not request a facade, so the new object is
			// returned exactly as built.
			var impl = new FluidBinaryCoefficientSeabedImpl(
				Cache,
				this,
				DataSource,
				initValuePairs);

			return impl;
		}

		/// <summary>
		/// MakeNewImpl
		/// </summary>
		/// <param name="rootPart">rootPart</param>
		/// <returns>the new implementation object, registered in the impl cache</returns>
		protected override IImplFluidBinaryCoefficient MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The cast to DataObject throws InvalidCastException if rootPart is any other
			// IDictionaryObjectEx implementation.
			FluidBinaryCoefficientSeabedImpl impl = new FluidBinaryCoefficientSeabedImpl(
				Cache,
				this,
				DataSource,
				(DataObject)rootPart);
			// The impl is registered before the facade is requested. The facade that ToFacade
			// returns is not kept; only the call's effect on the host matters to this method.
			ImplCache.Register(impl);
			this.Host.Admin.ToFacade<FluidBinaryCoefficient>(impl);
			return impl;
		}
		#endregion

		/// <summary>
		/// This gives other code in the assembly access to the protected OnImplRemoving check for a
		/// given impl, and returns its boolean result unchanged.
		/// </summary>
		internal bool DoOnImplRemoving(IImplFluidBinaryCoefficient impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// Make the appropriate QueryProcessor subclass for this accessor. This is a factory method
		/// so that all accessors have the expected QueryProcessor subclass.
		/// </summary>
		/// <param name="metaModel">The metamodel</param>
		/// <returns>component type-specific query processor</returns>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// This is a factory method, so every query issued by this accessor runs through the
			// nested QueryProcessor defined below.
			return new QueryProcessor(metaModel);
		}

		#region Impl Removing
		/// <summary>
		/// Implementation level ImplRemovingEventHandler
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void ImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplFluidBinaryCoefficient> e)
		{
			// The handler resolves the facade for the impl being removed and the accessor that
			// owns that facade. If there is no facade, nothing is cancelled and removal goes
			// ahead. Otherwise the facade accessor's OnFacadeDeleting decides, and a false result
			// cancels the removal through the event args.
			FluidBinaryCoefficient item = Host.Admin.ToFacade<FluidBinaryCoefficient>(e.Impl);

			// The cast throws InvalidCastException if the host returns an accessor of any other
			// type for this impl.
			var accessor = (Accessor<FluidBinaryCoefficient, IImplFluidBinaryCoefficient>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (item != null)
			{
				if (!accessor.OnFacadeDeleting(item))
				{
					e.SetCancelled();
				}
			}
		}
		#endregion

		#region Deletion & Invalidation
		/// <summary>
		/// This function deletes a FluidBinaryCoefficient. 
		/// </summary>
		/// <param name="impl">The impl object to delete</param>
		public override bool DeleteImpl(IImplFluidBinaryCoefficient impl)
		{
			// The method returns true only when three steps all succeed in order: the impl is
			// good, the concrete impl's Delete succeeds, and then base.DeleteImpl succeeds. Any
			// false result yields false. Delete has already run by the time the base call can
			// fail.
			if (impl.IsGood)
			{
				// The cast throws for any IImplFluidBinaryCoefficient that is not a
				// FluidBinaryCoefficientSeabedImpl.
				var anImpl = (FluidBinaryCoefficientSeabedImpl)impl;
				if (anImpl.Delete())
				{
					if (base.DeleteImpl(impl))
					{
						return true;
					}
				}
			}
			return false;
		}
		#endregion

		#region Query Processor class
		/// <summary>
		/// Constrain via the FluidBinaryCoefficientAccessor for FluidBinaryCoefficientSeabedImplAccessor
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// This one-element static array is returned as is by GetConcreteSubtypeNames, so every
			/// QueryProcessor shares the same instance.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames =	{	"FluidBinaryCoefficient"	};

			/// <summary>
			/// Make a new query processor specific to this impl accessor
			/// </summary>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			/// <summary>
			/// Name of the root entity in the meta-model - Source from the DomainObject tag in the Domain Model.
			/// </summary>
			protected override string RootEntityTypeName
			{
				// This root entity name matches the entity name used for every table reference in
				// this processor.
				get { return "FluidBinaryCoefficient"; }
			}

			/// <summary>
			/// Context constraint criteria for the Coefficient property for this impl accessor type
			/// </summary>
			protected IConditional GetCoefficient(FluidBinaryCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// There are three outcomes. IS_NULL and IS_NOT_NULL build a unary predicate and
				// bind nothing. BETWEEN and NOT_BETWEEN match neither branch, so conditional stays
				// null and no binding is added. Every other operator builds a binary predicate on
				// a DOUBLE parameter and appends one value.
				IConditional conditional = null;
				IConditional criterion;
				ISimpleTableReference _fluidbinarycoefficientTableReference =
					GetSimpleTableReference("FluidBinaryCoefficient", this.Model.GetEntity("FluidBinaryCoefficient"));

				if (criteria.Coefficient.Operator == PredicateOperator.IS_NULL
					|| criteria.Coefficient.Operator == PredicateOperator.IS_NOT_NULL)
				{
					criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientTableReference.QueryEntity.GetAttribute("Coefficient"), _fluidbinarycoefficientTableReference),
					criteria.Coefficient.Operator);
					return criterion;
				}
				else if (criteria.Coefficient.Operator != PredicateOperator.BETWEEN
						&& criteria.Coefficient.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is read before the value is appended. For example, if
					// parameterBindings already holds 2 entries, the operand refers to index 2,
					// and the Add below fills index 2.
					criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientTableReference.QueryEntity.GetAttribute("Coefficient"), _fluidbinarycoefficientTableReference),
					criteria.Coefficient.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Coefficient"));

					// When a set is given, it is cast to double[] and bound as a single array
					// value; the cast throws if the set is any other type. Otherwise the singleton
					// value is bound.
					if (criteria.Coefficient.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(double[])criteria.Coefficient.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.Coefficient.SingletonConstraintValue)));
					}

					return criterion;
				}
				return conditional;
			}

			/// <summary>
			/// Context constraint criteria for the Component1 property for this impl accessor type
			/// </summary>
			protected IConditional GetComponent1(FluidBinaryCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// The filter targets the Component1_Key column, not the Component1 attribute.
				// IS_NULL and IS_NOT_NULL test the key column directly. EQUAL_TO, NOT_EQUAL_TO, IN
				// and NOT_IN compare it with an INTEGER parameter. Any other operator returns
				// null, which makes MakeQueryFromCriteria return false.
				IEntityDefinition _fluidbinarycoefficientEntity = this.Model.GetEntity("FluidBinaryCoefficient");
				ISimpleTableReference _fluidbinarycoefficientTableReference =
					GetSimpleTableReference("FluidBinaryCoefficient", _fluidbinarycoefficientEntity);
				IModel MetaModel = this.Model;

				if (criteria.Component1.Operator == PredicateOperator.IS_NULL)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component1_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IS_NULL);

					return criterion;
					#endregion
				}

				else if (criteria.Component1.Operator == PredicateOperator.IS_NOT_NULL)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component1_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IS_NOT_NULL);

					return criterion;
					#endregion
				}

				else if (criteria.Component1.Operator == PredicateOperator.EQUAL_TO)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component1_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					// The bound value is the integer PartId read from the root part of the
					// referenced FluidComponent's impl. So a component whose root part has PartId
					// 7 binds the value 7.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
							ToImpl<FluidComponentSeabedImpl>(criteria.Component1.SingletonConstraintValue).
								GetRootPart(EntityCreateOption.Read).
									GetInt("PartId"))));

					return criterion;
					#endregion
				}

				else if (criteria.Component1.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component1_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
							ToImpl<FluidComponentSeabedImpl>(criteria.Component1.SingletonConstraintValue).
								GetRootPart(EntityCreateOption.Read).
									GetInt("PartId"))));

					return criterion;
					#endregion
				}

				else if (criteria.Component1.Operator == PredicateOperator.IN)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component1_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					// With a set, each element is cast to FluidComponent and converted to its root
					// part's PartId, keeping the element order. Two components with PartIds 7 and
					// 12 bind one int[] {7, 12}. Without a set, the singleton's PartId is bound
					// instead.
					if (criteria.Component1.SetConstraintValues != null)
					{
						// The array length equals the set's Count, so an empty set binds an empty
						// int[].
						int[] NamespaceIds = new int[criteria.Component1.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Component1.SetConstraintValues.Count; ++i)
							NamespaceIds[i] = ToImpl<FluidComponentSeabedImpl>(((IList<FluidComponent>)criteria.Component1.SetConstraintValues)[i])
								.GetRootPart(EntityCreateOption.Read)
									.GetInt("PartId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(int[])NamespaceIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<FluidComponentSeabedImpl>(criteria.Component1.SingletonConstraintValue).
									GetRootPart(EntityCreateOption.Read).
										GetInt("PartId"))));
					}

					return criterion;
					#endregion
				}

				else if (criteria.Component1.Operator == PredicateOperator.NOT_IN)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component1_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					// This mirrors the IN branch: a set becomes one int[] of PartIds in element
					// order, otherwise the singleton's PartId is bound.
					if (criteria.Component1.SetConstraintValues != null)
					{
						int[] NamespaceIds = new int[criteria.Component1.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Component1.SetConstraintValues.Count; ++i)
							NamespaceIds[i] = ToImpl<FluidComponentSeabedImpl>(((IList<FluidComponent>)criteria.Component1.SetConstraintValues)[i])
								.GetRootPart(EntityCreateOption.Read)
									.GetInt("PartId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(int[])NamespaceIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<FluidComponentSeabedImpl>(criteria.Component1.SingletonConstraintValue).
									GetRootPart(EntityCreateOption.Read).
										GetInt("PartId"))));
					}

					return criterion;
					#endregion
				}

				// This point is reached for any operator not handled above. The caller treats null
				// as a failed translation and returns false.
				return null;
			}

			/// <summary>
			/// Context constraint criteria for the Component2 property for this impl accessor type
			/// </summary>
			protected IConditional GetComponent2(FluidBinaryCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// This follows the same operator handling as GetComponent1, but reads
				// criteria.Component2 and filters on the Component2_Key column. Unhandled
				// operators likewise return null.
				IEntityDefinition _fluidbinarycoefficientEntity = this.Model.GetEntity("FluidBinaryCoefficient");
				ISimpleTableReference _fluidbinarycoefficientTableReference =
					GetSimpleTableReference("FluidBinaryCoefficient", _fluidbinarycoefficientEntity);
				IModel MetaModel = this.Model;

				if (criteria.Component2.Operator == PredicateOperator.IS_NULL)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component2_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IS_NULL);

					return criterion;
					#endregion
				}

				else if (criteria.Component2.Operator == PredicateOperator.IS_NOT_NULL)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component2_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IS_NOT_NULL);

					return criterion;
					#endregion
				}

				else if (criteria.Component2.Operator == PredicateOperator.EQUAL_TO)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component2_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					// As with Component1, the bound value is the PartId of the referenced
					// FluidComponent impl's root part, added at the index captured just above.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
							ToImpl<FluidComponentSeabedImpl>(criteria.Component2.SingletonConstraintValue).
								GetRootPart(EntityCreateOption.Read).
									GetInt("PartId"))));

					return criterion;
					#endregion
				}

				else if (criteria.Component2.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component2_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
							ToImpl<FluidComponentSeabedImpl>(criteria.Component2.SingletonConstraintValue).
								GetRootPart(EntityCreateOption.Read).
									GetInt("PartId"))));

					return criterion;
					#endregion
				}

				else if (criteria.Component2.Operator == PredicateOperator.IN)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component2_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					// The set values are converted one by one to PartIds, in order, and bound as
					// one integer array; an empty set gives an empty array.
					if (criteria.Component2.SetConstraintValues != null)
					{
						int[] NamespaceIds = new int[criteria.Component2.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Component2.SetConstraintValues.Count; ++i)
							NamespaceIds[i] = ToImpl<FluidComponentSeabedImpl>(((IList<FluidComponent>)criteria.Component2.SetConstraintValues)[i])
								.GetRootPart(EntityCreateOption.Read)
									.GetInt("PartId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(int[])NamespaceIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<FluidComponentSeabedImpl>(criteria.Component2.SingletonConstraintValue).
									GetRootPart(EntityCreateOption.Read).
										GetInt("PartId"))));
					}

					return criterion;
					#endregion
				}

				else if (criteria.Component2.Operator == PredicateOperator.NOT_IN)
				{
					#region Scrutinize Attribute Namespace Component Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Component2_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					if (criteria.Component2.SetConstraintValues != null)
					{
						int[] NamespaceIds = new int[criteria.Component2.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Component2.SetConstraintValues.Count; ++i)
							NamespaceIds[i] = ToImpl<FluidComponentSeabedImpl>(((IList<FluidComponent>)criteria.Component2.SetConstraintValues)[i])
								.GetRootPart(EntityCreateOption.Read)
									.GetInt("PartId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(int[])NamespaceIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<FluidComponentSeabedImpl>(criteria.Component2.SingletonConstraintValue).
									GetRootPart(EntityCreateOption.Read).
										GetInt("PartId"))));
					}

					return criterion;
					#endregion
				}

				return null;
			}

			/// <summary>
			/// Context constraint criteria for the Model property for this impl accessor type
			/// </summary>
			protected IConditional GetModel(FluidBinaryCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Model criteria filter on the Uq_Key attribute. The comparison values are the
				// PartIds of the referenced Model items, resolved through ModelSeabedImpl root
				// parts. Operators outside the six handled ones return null.
				IEntityDefinition _fluidbinarycoefficientEntity = this.Model.GetEntity("FluidBinaryCoefficient");
				ISimpleTableReference _fluidbinarycoefficientTableReference =
					GetSimpleTableReference("FluidBinaryCoefficient", _fluidbinarycoefficientEntity);
				IModel MetaModel = this.Model;

				if (criteria.Model.Operator == PredicateOperator.IS_NULL)
				{
					#region Scrutinize Attribute Namespace Model Value
					IConditional criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Uq_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IS_NULL);

					return criterion;
					#endregion
				}

				else if (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL)
				{
					#region Scrutinize Attribute Namespace Model Value
					IConditional criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Uq_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IS_NOT_NULL);

					return criterion;
					#endregion
				}

				else if (criteria.Model.Operator == PredicateOperator.EQUAL_TO)
				{
					#region Scrutinize Attribute Namespace Model Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Uq_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					// ToImpl must yield a ModelSeabedImpl here. Its root part's PartId becomes the
					// single integer binding.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
							ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).
								GetRootPart(EntityCreateOption.Read).
									GetInt("PartId"))));

					return criterion;
					#endregion
				}

				else if (criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					#region Scrutinize Attribute Namespace Model Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Uq_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
							ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).
								GetRootPart(EntityCreateOption.Read).
									GetInt("PartId"))));

					return criterion;
					#endregion
				}

				else if (criteria.Model.Operator == PredicateOperator.IN)
				{
					#region Scrutinize Attribute Namespace Model Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Uq_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					// For a set, each element is cast to Model and its root PartId is collected in
					// order. For example, models with PartIds 3 and 5 bind {3, 5}.
					if (criteria.Model.SetConstraintValues != null)
					{
						int[] NamespaceIds = new int[criteria.Model.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Model.SetConstraintValues.Count; ++i)
							NamespaceIds[i] = ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i])
								.GetRootPart(EntityCreateOption.Read)
									.GetInt("PartId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(int[])NamespaceIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).
									GetRootPart(EntityCreateOption.Read).
										GetInt("PartId"))));
					}

					return criterion;
					#endregion
				}

				else if (criteria.Model.Operator == PredicateOperator.NOT_IN)
				{
					#region Scrutinize Attribute Namespace Model Value
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						_fluidbinarycoefficientEntity.GetAttribute("Uq_Key"), _fluidbinarycoefficientTableReference),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Component1_Key", 0));

					if (criteria.Model.SetConstraintValues != null)
					{
						int[] NamespaceIds = new int[criteria.Model.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Model.SetConstraintValues.Count; ++i)
							NamespaceIds[i] = ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i])
								.GetRootPart(EntityCreateOption.Read)
									.GetInt("PartId");
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								(int[])NamespaceIds)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).
									GetRootPart(EntityCreateOption.Read).
										GetInt("PartId"))));
					}

					return criterion;
					#endregion
				}

				// A null result here causes MakeQueryFromCriteria to stop and return false.
				return null;
			}

			/// <summary>
			/// Get the primary key attributes for this entity type
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				// The primary key is the single PartId attribute of the FluidBinaryCoefficient
				// table reference, so the returned array always has one operand.
				IEntityDefinition entity = this.Model.GetEntity("FluidBinaryCoefficient");

				return new IOperand[] 
				{ 
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("PartId"), 
						GetSimpleTableReference("FluidBinaryCoefficient", entity))
				};
			}

			/// <summary>
			/// Make a new Starfish query tree from search criteria object
			/// </summary>
			public override bool MakeQueryFromCriteria(
				AbstractQueryCriteria xcriteria,
				IList<IConditional> conditions,
				IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

				// The cast throws InvalidCastException if any other criteria type is passed in.
				FluidBinaryCoefficientAccessor.QueryCriteria criteria
					= (FluidBinaryCoefficientAccessor.QueryCriteria)xcriteria;

				// Properties are processed in a fixed order: Coefficient, Model, Component1,
				// Component2, then the base criteria. That order fixes the binding indexes. For
				// example, with an empty list, a Coefficient EQUAL_TO binds index 0 and a
				// following Component1 IN binds index 1.
				Boolean ret = true;

				IEntityDefinition _fluidbinarycoefficientEntity;
				ISimpleTableReference _fluidbinarycoefficientTableReference;

				#region  Internal Property Criteria

				if (criteria.Coefficient != null)
				{
					// A Coefficient criterion with a null operator adds no condition, but its
					// ordering request below is still applied.
					if (criteria.Coefficient.Operator != null)
					{
						AddIfNonNull(
							conditions,
							GetCoefficient(
								criteria,
								parameterBindings));
					}
					ISimpleTableReference FluidBinaryCoefficientTableReference
						= GetSimpleTableReference("FluidBinaryCoefficient", this.Model.GetEntity("FluidBinaryCoefficient"));
					// The Coefficient ordering is applied with its rank; the method name indicates
					// that Ordering.None adds nothing.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
						FluidBinaryCoefficientTableReference.
						QueryEntity.GetAttribute("Coefficient"),
						FluidBinaryCoefficientTableReference),
						criteria.Coefficient.Ordering,
						criteria.Coefficient.OrderRank);
				}

				if (criteria.Model != null)
				{
					// A null conditional means the operator could not be translated, so the method
					// returns false at once. Base criteria are then never applied, and any
					// conditions and bindings added earlier stay in the caller's lists.
					IConditional c = GetModel(criteria, parameterBindings);
					if (c != null)
					{
						AddIfNonNull(conditions, c);
					}
					else
					{
						return false;
					}

					// Ordering on reference-valued properties is not supported. The exception is
					// thrown after the condition has already been appended.
					if (criteria.Model.Ordering != Ordering.None)
					{
						throw new System.NotSupportedException();
					}
				}
				if (criteria.Component1 != null)
				{
					// Component1 follows the same rules as Model: an untranslatable operator
					// returns false, and any ordering other than None throws.
					IConditional c = GetComponent1(criteria, parameterBindings);
					if (c != null)
					{
						AddIfNonNull(conditions, c);
					}
					else
					{
						return false;
					}

					if (criteria.Component1.Ordering != Ordering.None)
					{
						throw new System.NotSupportedException();
					}
				}
				if (criteria.Component2 != null)
				{
					// Component2 is handled last among the reference properties, so its binding
					// comes after those for Coefficient, Model and Component1.
					IConditional c = GetComponent2(criteria, parameterBindings);
					if (c != null)
					{
						AddIfNonNull(conditions, c);
					}
					else
					{
						return false;
					}

					if (criteria.Component2.Ordering != Ordering.None)
					{
						throw new System.NotSupportedException();
					}
				}

				// The base class adds conditions for inherited criteria to the same lists. Its
				// result becomes this method's result once all local criteria have translated.
				ret
					= base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// After the base call, the "FluidBinaryCoefficient" entry in TableReferences is
				// replaced with a newly created simple table reference for the entity.
				TableReferences["FluidBinaryCoefficient"]
					= StarfishQueryFactory.CreateSimpleTableReference(
						this.Model.GetEntity("FluidBinaryCoefficient"), "FluidBinaryCoefficient");

				_fluidbinarycoefficientEntity = this.Model.GetEntity("FluidBinaryCoefficient");
				_fluidbinarycoefficientTableReference =
					GetSimpleTableReference("FluidBinaryCoefficient", _fluidbinarycoefficientEntity);

				#endregion

				return ret;
			}

			/// <summary>
			/// Get the sub-type names for this entity type.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				// The shared static one-element array is returned, not a copy.
				return ms_ConcreteSubtypeNames;
			}
		}

		#endregion
	}
}
