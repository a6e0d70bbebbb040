/*
 * Maps the IntegerOption entity onto the Seabed store. It creates IntegerOptionSeabedImpl objects,
 * translates facade property paths into stored attribute names, and builds query conditions on the
 * integer Value column through a nested QueryProcessor that extends the Option processor. The same
 * accessor also serves the IImplOption and IImplModelItem views by forwarding their explicit
 * interface members to its own GetImpl, HasImpl and MakeNewImpl. Removal goes through the
 * ImplRemoving event, which the constructor wires to a handler that can cancel it when the facade
 * accessor refuses the delete.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

	/// <summary>
	/// <b>IntegerOptionSeabedImplAccessor</b> is the implementation accessor
	/// for IImplIntegerOption mapped to the Seabed data store.
	/// </summary>
	[System.ComponentModel.Description("<b>IntegerOptionSeabedImplAccessor</b> is the implementation accessor for IImplIntegerOption mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class IntegerOptionSeabedImplAccessor : ImplAccessor<IImplIntegerOption>, IAbstractEntityImplAccessor<IImplOption>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// One data model type is shared by every instance and is returned unchanged by
		/// DataModelType.
		/// </summary>
		private static StringDataModelType ms_DataModelType  = 
			new StringDataModelType("IntegerOption");

		/// <summary>
		/// Turns IntegerOptionAccessor.QueryCriteria into conditions, parameter bindings and
		/// orderings for the Value column, and leaves all other criteria to the Option processor it
		/// extends.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : OptionSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(IModel metaModel)
			: base(metaModel)
			{
			}

			protected override string RootEntityTypeName 
				{ get { return "IntegerOption"; } }

			/// <summary>
			/// The list holds only IntegerOption, so queries rooted here cover a single concrete
			/// type.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Chooses the predicate shape from the Value operator. IS_NULL and IS_NOT_NULL give a
			/// unary predicate that binds no parameter. BETWEEN and NOT_BETWEEN match neither
			/// branch, so null is returned. Any other operator gives a binary predicate against one
			/// new parameter.
			/// </summary>
			protected IConditional GetValue(
				IntegerOptionAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional condValue = null;
				ISimpleTableReference stableIntegerOption =
					GetSimpleTableReference(
						"IntegerOption",
						Model.GetEntity("IntegerOption"));

				if ((criteria.Value.Operator == PredicateOperator.IS_NULL) || 
					(criteria.Value.Operator == PredicateOperator.IS_NOT_NULL))
				{
					condValue = 
						AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
							AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								stableIntegerOption.QueryEntity.GetAttribute("Value"),
								stableIntegerOption),
							criteria.Value.Operator);

					return condValue;
				}

				if ((criteria.Value.Operator != PredicateOperator.BETWEEN) && 
					(criteria.Value.Operator != PredicateOperator.NOT_BETWEEN))
				{
					// The parameter index is read as parameterBindings.Count before the value is
					// appended, so it names the slot the value lands in. With two bindings already
					// present, the operand gets index 2 and the value below becomes element 2.
					condValue = 
						AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
							AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
								stableIntegerOption.QueryEntity.GetAttribute("Value"),
								stableIntegerOption),
							criteria.Value.Operator,
							AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								"IntegerOptionValue"
							));

					// A set constraint must be an int[]; any other array type makes this cast
					// throw InvalidCastException. Without a set, the single constraint value is
					// bound instead.
					if (criteria.Value.SetConstraintValues != null)
					{
						parameterBindings.Add(
							AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									(int[]) criteria.Value.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
								AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
									criteria.Value.SingletonConstraintValue
								)));
					}

					return condValue;
				}

				return condValue;
			}

			/// <summary>
			/// The primary key is the Oid attribute of the IntegerOption table reference.
			/// </summary>
			public 
			override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entityIntegerOption = Model.GetEntity("IntegerOption");

				return new IOperand[] {
					AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
						entityIntegerOption.GetAttribute("Oid"),
						GetSimpleTableReference(
							"IntegerOption",
							entityIntegerOption))};
			}

			/// <summary>
			/// The cast throws InvalidCastException for criteria of any other type. The Value
			/// condition and its binding are added before the base call. Because parameter indices
			/// come from the current binding count, changing this order changes which index each
			/// value gets.
			/// </summary>
			public 
			override bool MakeQueryFromCriteria(
				AbstractQueryCriteria xcriteria,
				IList<IConditional> conditions,
				IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				IntegerOptionAccessor.QueryCriteria criteria = 
					(IntegerOptionAccessor.QueryCriteria) xcriteria;
				bool getResult = true;

				// The ordering is registered whenever a Value criterion exists, even if its
				// Operator is null and no condition was added.
				if (criteria.Value != null)
				{
					if (criteria.Value.Operator != null)
					{
						AddIfNonNull(conditions, GetValue(criteria, parameterBindings));
					}
					ISimpleTableReference stableIntegerOption =
						GetSimpleTableReference(
							"IntegerOption",
							Model.GetEntity("IntegerOption"));
					AddOrderingIfNotNone(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
							stableIntegerOption.QueryEntity.GetAttribute("Value"),
							stableIntegerOption),
						criteria.Value.Ordering,
						criteria.Value.OrderRank);
				}

				getResult = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// After the base processor has run, the entry keyed IntegerOption is set to a
				// newly created simple table reference, replacing any reference stored under that
				// key earlier in this call.
				TableReferences["IntegerOption"] = 
					AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(
						Model.GetEntity("IntegerOption"),
						"IntegerOption");

				IEntityDefinition entityIntegerOption = Model.GetEntity("IntegerOption");
				ISimpleTableReference tableIntegerOption =
					GetSimpleTableReference(
						"IntegerOption",
						entityIntegerOption);

				return getResult;
			}

			private static string[] ms_ConcreteSubtypeNames = new string[1] {
				"IntegerOption" 
			};
		}

		/// <summary>
		/// The constructor is private, so instances come only from Create. Subscribing here ensures
		/// every removal raised through this accessor reaches HandleImplRemoving.
		/// </summary>
		private IntegerOptionSeabedImplAccessor(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
		: base(dataSource, host, associationService)
		{
			ImplRemoving += HandleImplRemoving;
		}

		protected override StringDataModelType DataModelType 
			{ get { return ms_DataModelType; } }

		/// <summary>
		/// Lets other types in the assembly raise the removing event. The bool from OnImplRemoving
		/// is returned unchanged.
		/// </summary>
		internal bool RaiseImplRemoving(IImplIntegerOption pImpl)
		{
			return OnImplRemoving(pImpl);
		}

		internal static 
		IntegerOptionSeabedImplAccessor Create(
		OdtDataSource dataSource,
		IDomainObjectHost host,
		IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new IntegerOptionSeabedImplAccessor(
				dataSource,
				host,
				associationService);
		}

		/// <summary>
		/// Each explicit interface member forwards to the strongly typed member of the same name,
		/// so the Option and ModelItem views return the same impl as the IntegerOption view.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId pOid)
		{
			return GetImpl(pOid);
		}

		IImplOption IAbstractEntityImplAccessor<IImplOption>.GetImpl(DurableId pOid)
		{
			return GetImpl(pOid);
		}

		/// <summary>
		/// Every listed path maps to a single attribute of the root part, so partName is null. Oid
		/// and PrimaryKey both resolve to Oid. The audit paths use stored names that differ from
		/// the path, for example AuditTrail.LastModified.On resolves to MxLastModifiedOn. Names not
		/// listed here go to the base class.
		/// </summary>
		protected override 
		bool GetPartAndAttributeForProperty(
			string propertyName,
			out string partName,
			out IList<string> attributeNames)
		{
			if ("Oid" == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { "Oid" };
				return true;
			}
			if ("PrimaryKey" == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { "Oid" };
				return true;
			}
			if ("Name" == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { "Name" };
				return true;
			}
			if ("AuditTrail.CreatedBy" == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { "AuthorInformation" };
				return true;
			}
			if ("AuditTrail.LastModified.By" == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { "ModificationInfo" };
				return true;
			}
			if ("AuditTrail.LastModified.On" == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { "MxLastModifiedOn" };
				return true;
			}
			if ("Value" == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { "Value" };
				return true;
			}
			if ("Hash" == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { "Hash" };
				return true;
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// For every part name, empty or not, this adds no conditions, joins or bindings and
		/// returns an empty array.
		/// </summary>
		protected override 
		string[] GetPartConditionsAndParameters(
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
			IEntityDefinition entityIntegerOption = metaModel.GetEntity("IntegerOption");
			ISimpleTableReference stableIntegerOption = getSimpleTableReference(
				"IntegerOption",
				entityIntegerOption);

			if (string.IsNullOrEmpty(partName) == true)
			{
				return new string[0];
			}
			else
			{
				return new string[0];
			}
		}

		bool IAbstractEntityImplAccessor<IImplOption>.HasImpl(DurableId pOid)
		{
			return HasImpl(pOid);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId pOid)
		{
			return HasImpl(pOid);
		}

		/// <summary>
		/// Converts the impl to its facade and asks the facade accessor for consent. The delete is
		/// cancelled only when a facade exists and OnFacadeDeleting returns false. With no facade,
		/// the removal goes ahead.
		/// </summary>
		private void HandleImplRemoving(
				object sender,
				ImplDeletingEventArgs<IImplIntegerOption> e)
		{
			IntegerOption facade = Host.Admin.ToFacade<IntegerOption>(e.Impl);
			Accessor<IntegerOption, IImplIntegerOption> accessor = 
				(Accessor<IntegerOption, IImplIntegerOption>) Host.Admin.GetFacadeAccessor(e.Impl);

			if (facade != null)
			{
				if (accessor.OnFacadeDeleting(facade) == false)
				{
					e.SetCancelled();
				}
			}
		}

		IImplOption IAbstractEntityImplAccessor<IImplOption>
			.MakeNewImpl(IDictionaryObjectEx initValuePairs)
		{
			return MakeNewImpl(initValuePairs);
		}

		/// <summary>
		/// Unlike the dictionary overload, this overload does not register the new impl in
		/// ImplCache or request a facade.
		/// </summary>
		protected override 
		IImplIntegerOption MakeNewImpl(object[] initValuePairs)
		{
			return new IntegerOptionSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// The root part is cast through DataObject, so it must be a DataObject. The new impl is
		/// registered in ImplCache before its facade is requested. The facade returned by ToFacade
		/// is not kept.
		/// </summary>
		protected override 
		IImplIntegerOption MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplIntegerOption newImpl = new IntegerOptionSeabedImpl(
				Cache, 
				this,
				DataSource,
				(IDictionaryObject)(DataObject) rootPart);
			ImplCache.Register(newImpl);
			
Host.Admin.ToFacade<IntegerOption>(newImpl);

			return newImpl;
		}

		protected override
		AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Short-circuit order matters. An impl that is not IsGood returns false without touching
		/// the store. The impl-level Delete must succeed before base.DeleteImpl runs. The impl must
		/// be an IntegerOptionSeabedImpl, or the cast throws.
		/// </summary>
		public override bool DeleteImpl(IImplIntegerOption impl)
		{
			return 
				impl.IsGood 
				&& 
				((IntegerOptionSeabedImpl) impl).Delete() 
				&&
				base.DeleteImpl(impl);
		}
	}
}
