/*
 * Provides the data-store accessor for string options: it creates impl objects, maps facade
 * property names to stored attribute names, and turns query criteria on the value attribute into
 * query predicates. Instances come only from the static Create method, whose private constructor
 * hooks the removal event so the facade layer can veto a removal. Explicit interface members
 * forward to the base GetImpl, HasImpl and MakeNewImpl, so one accessor also serves callers that
 * ask for the wider option or model-item types. The nested QueryProcessor adds value filtering and
 * ordering, then hands the remaining criteria to the option-level processor.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// The accessor serves three interfaces at once: its own string-option type and, explicitly,
	/// the option and model-item accessor contracts, which all share the same impls.
	/// </summary>
	[Description(@"<b>StringOptionSeabedImplAccessor</b> is the implementation accessor for IImplStringOption mapped to the Seabed data store."), ExcludeFromCodeCoverage()]
	public class StringOptionSeabedImplAccessor : ImplAccessor<IImplStringOption>, IAbstractEntityImplAccessor<IImplOption>, IAbstractEntityImplAccessor<IImplModelItem>
	{

		#region Constructor

		private StringOptionSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) :
			base((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IStructuredDataSource)(object)dataSource, host, associationService)
		{
			// The delegate binds to the private (object, ImplDeletingEventArgs) overload of
			// OnImplRemoving, not the internal single-argument one, because only that overload
			// matches the EventHandler signature.
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplStringOption>>(this.OnImplRemoving);
		}
		#endregion

		#region Properties

		#endregion

		#region Others methods

		#endregion

		#region Interface implementation.

		#region IImplStringOption

		#endregion

		/// <summary>
		/// Returns one static instance that is shared by every accessor of this class, rather than
		/// creating a new type object on each read.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return ms_StringDataModelType;
			}
		}

		private static StringDataModelType ms_StringDataModelType = new StringDataModelType(((string)(@"StringOption")));


		#region Generated Code:  AbstractRootImplAccessor
		/// <summary>
		/// Internal pass-through that lets code in the same assembly reach the base removal check
		/// for a single impl.
		/// </summary>
		internal bool OnImplRemoving(IImplStringOption impl)
		{
			return base.OnImplRemoving(impl);
		}

		/// <summary>
		/// The only way to build this accessor, since the constructor is private; the
		/// dataSourceList argument becomes the constructor's association service.
		/// </summary>
		internal static StringOptionSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> dataSourceList)
		{
			return new StringOptionSeabedImplAccessor(dataSource, host, dataSourceList);
		}

		#endregion
		#region explicit implementation for IAbstractEntityImplAccessor<IImplModelItem>
		/// <summary>
		/// Compiles only because IImplStringOption converts implicitly to IImplModelItem, so the
		/// base lookup result is returned as it is.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
		{
			return this.GetImpl(durableId);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
		{
			return this.HasImpl(durableId);
		}

		#endregion

		#region explicit implementation for IAbstractEntityImplAccessor<IImplOption>
		/// <summary>
		/// Same forwarding as the model-item pair, here typed as the option interface.
		/// </summary>
		IImplOption IAbstractEntityImplAccessor<IImplOption>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
		{
			return this.GetImpl(durableId);
		}

		bool IAbstractEntityImplAccessor<IImplOption>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
		{
			return this.HasImpl(durableId);
		}

		#endregion
		/// <summary>
		/// Maps a facade property to its stored attribute, always in the root part (null part
		/// name). The comparison is ordinal and case-sensitive, so "value" maps to "value" but
		/// "Value" falls through to the base mapping.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if (((string)(@"name")) == (propertyName))
			{
				partName = ((string)(null));
				attributeNames = new string[]{((string)(@"name"))};
				return true;
			}
			else
			{
				if (((string)(@"protected")) == (propertyName))
				{
					partName = ((string)(null));
					attributeNames = new string[]{((string)(@"protected"))};
					return true;
				}
				else
				{
					if (((string)(@"value")) == (propertyName))
					{
						partName = ((string)(null));
						attributeNames = new string[]{((string)(@"value"))};
						return true;
					}
					else
					{
						// This is the only property whose attribute name differs: "idDOGroup1" is
						// stored as "optionGroupId".
						if (((string)(@"idDOGroup1")) == (propertyName))
						{
							partName = ((string)(null));
							attributeNames = new string[]{((string)(@"optionGroupId"))};
							return true;
						}
						else
						{
							if (((string)(@"definition")) == (propertyName))
							{
								partName = ((string)(null));
								attributeNames = new string[]{((string)(@"definition"))};
								return true;
							}
							else
							{
								if (((string)(@"enumId")) == (propertyName))
								{
									partName = ((string)(null));
									attributeNames = new string[]{((string)(@"enumId"))};
									return true;
								}
								else
								{
									if (((string)(@"artificial")) == (propertyName))
									{
										partName = ((string)(null));
										attributeNames = new string[]{((string)(@"artificial"))};
										return true;
									}
									else
									{
										if (((string)(@"currentValueIndex")) == (propertyName))
										{
											partName = ((string)(null));
											attributeNames = new string[]{((string)(@"currentValueIndex"))};
											return true;
										}
										else
										{
											// Any name not listed above is resolved by the
											// inherited option-level mapping, which may still
											// return false.
											return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For any part name, including null or empty, this returns an empty array and adds nothing
		/// to the conditions, joins or bindings passed in.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition queryEntity = metaModel.GetEntity(((string)(@"StringOption")));
			ISimpleTableReference queryEntityReference = getSimpleTableReference(((string)(@"StringOption")), queryEntity);
			if (string.IsNullOrEmpty(partName))
			{
			}

			return new string[0];
		}

		/// <summary>
		/// Finds the facade and its accessor for the impl being removed and asks that accessor
		/// whether deletion may go ahead. A false answer cancels the removal. When no facade
		/// exists, the removal is left as it was.
		/// </summary>
		void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplStringOption> eventArgs)
		{
			StringOption stringOption = this.Host.Admin.ToFacade<StringOption>(eventArgs.Impl);
			Accessor<StringOption, IImplStringOption> accessorStringOption = (Accessor<StringOption, IImplStringOption>)(object)this.Host.Admin.GetFacadeAccessor(eventArgs.Impl);
			if (((object)(stringOption)) != null)
			{
				if (!accessorStringOption.OnFacadeDeleting(stringOption))
				{
					eventArgs.SetCancelled();
				}
			}

		}

		/// <summary>
		/// Forwards to the protected rootPart overload below, so the new impl is also registered
		/// and given a facade.
		/// </summary>
		IImplOption IAbstractEntityImplAccessor<IImplOption>.MakeNewImpl(IDictionaryObjectEx role)
		{
			return this.MakeNewImpl(role);
		}

		/// <summary>
		/// Builds an impl from initial value pairs. Unlike the rootPart overload, this method
		/// itself does not register the impl or create a facade.
		/// </summary>
		protected override IImplStringOption MakeNewImpl(object[] initValuePairs)
		{
			return new StringOptionSeabedImpl(base.Cache, (AbstractImplAccessor)(object)this, this.DataSource, initValuePairs);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx role)
		{
			return this.MakeNewImpl(role);
		}

		protected override IImplStringOption MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The impl is registered in ImplCache before ToFacade runs, and ToFacade's return
			// value is discarded because the call is made only for its effect.
			IImplStringOption impl = new StringOptionSeabedImpl(base.Cache, (AbstractImplAccessor)(object)this, this.DataSource, (IDictionaryObject)(object)rootPart);
			ImplCache.Register(impl);
			Host.Admin.ToFacade<StringOption>(impl);
			return impl;
		}

		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new StringOptionSeabedImplAccessor.QueryProcessor(metaModel);
		}

		/// <summary>
		/// The checks short-circuit in order. An impl that is not good returns false and nothing is
		/// deleted. The store-level Delete must succeed before the base bookkeeping runs. Any impl
		/// that is not a StringOptionSeabedImpl makes the cast throw.
		/// </summary>
		public override bool DeleteImpl(IImplStringOption impl)
		{
			return impl.IsGood && ((StringOptionSeabedImpl)(object)impl).Delete() && base.DeleteImpl(impl);
		}
		#endregion

		#region Query Processor
		/// <summary>
		/// Query translation for string options. Shared option criteria are delegated to the
		/// inherited processor.
		/// </summary>
		[ExcludeFromCodeCoverage()]
		internal class QueryProcessor : OptionSeabedImplAccessor.QueryProcessor
		{

			public QueryProcessor(IModel metaModel) : base(metaModel)
			{
			}

			protected override string RootEntityTypeName
			{
				get
				{
					return ((string)(@"StringOption"));
				}
			}

			/// <summary>
			/// Returns the shared static array, so queries on this root type cover only the one
			/// concrete subtype, StringOption.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			private static string[] ms_ConcreteSubtypeNames = new string[]{((string)(@"StringOption"))};

			/// <summary>
			/// Builds the predicate on the "value" attribute. Each binary predicate's parameter
			/// operand takes the index parameterBindings.Count before the matching value is
			/// appended. For example, with two bindings already present, the operand gets index 2
			/// and the value added next lands at index 2.
			/// </summary>
			protected IConditional GetValue(StringOptionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				ISimpleTableReference queryEntityReference = GetSimpleTableReference(((string)(@"StringOption")), Model.GetEntity(((string)(@"StringOption"))));
				// Null tests compare the column alone, so no parameter value is bound for them.
				if ((criteria.Value.Operator) == PredicateOperator.IS_NULL || (criteria.Value.Operator) == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityReference.QueryEntity.GetAttribute(((string)(@"value"))), queryEntityReference), criteria.Value.Operator);
					return result;
				}

				if ((criteria.Value.Operator) != PredicateOperator.BETWEEN && (criteria.Value.Operator) != PredicateOperator.NOT_BETWEEN)
				{
					// For case-insensitive matching, UPPER is applied to the column and ToUpper to
					// each value, so both sides are compared in upper case.
					if (criteria.Value.IsCaseInsensitive)
					{
						result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(queryEntityReference.QueryEntity.GetAttribute(((string)(@"value"))), queryEntityReference)), criteria.Value.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ((string)(@" StringOption"))));
						if ((criteria.Value.SetConstraintValues) != null)
						{
							// The set values are copied into a new array before being uppercased,
							// so the criteria's own collection stays unchanged.
							string[] array = new string[criteria.Value.SetConstraintValues.Count];
							criteria.Value.SetConstraintValues.CopyTo(array, 0);
							for (int i = 0; i < array.Length; i++)
							{
								array[i] = array[i].ToUpper();
							}

							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((criteria.Value.SingletonConstraintValue).ToUpper())));
						}

					}
					else
					{
						result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityReference.QueryEntity.GetAttribute(((string)(@"value"))), queryEntityReference), criteria.Value.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ((string)(@" StringOption"))));
						if ((criteria.Value.SetConstraintValues) != null)
						{
							// Here the set is passed without copying, and the cast succeeds only
							// if the collection really is a string[].
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])(object)(criteria.Value.SetConstraintValues))));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Value.SingletonConstraintValue)));
						}

					}

					return result;
				}

				// Reached only for BETWEEN and NOT_BETWEEN, where no predicate is built and no
				// value is bound.
				return result;
			}

			/// <summary>
			/// The key is the single "name" attribute of the StringOption table.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity(((string)(@"StringOption")));
				return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(((string)(@"name"))), GetSimpleTableReference(((string)(@"StringOption")), entity))};
			}

			/// <summary>
			/// Value conditions are added first, but only when an operator is set. Ordering on
			/// "value" is requested whenever Value is present, even without an operator. The
			/// inherited criteria are then processed, and the base result becomes this method's
			/// result.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				StringOptionAccessor.QueryCriteria criteria = (StringOptionAccessor.QueryCriteria)(object)xcriteria;
				bool result = true;
				if ((criteria.Value) != null)
				{
					if ((criteria.Value.Operator) != null)
					{
						AddIfNonNull(conditions, GetValue(criteria, parameterBindings));
					}

					{
						ISimpleTableReference queryEntityReference = GetSimpleTableReference(((string)(@"StringOption")), Model.GetEntity(((string)(@"StringOption"))));
						AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(queryEntityReference.QueryEntity.GetAttribute(((string)(@"value"))), queryEntityReference), criteria.Value.Ordering, criteria.Value.OrderRank);
					}

				}

				result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// Stores a fresh table reference under "StringOption" once the base has run,
				// replacing any entry already held under that key.
				TableReferences[((string)(@"StringOption"))] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(((string)(@"StringOption"))), ((string)(@"StringOption")));
				{
					IEntityDefinition entity = Model.GetEntity(((string)(@"StringOption")));
					ISimpleTableReference queryEntityReference = GetSimpleTableReference(((string)(@"StringOption")), entity);
				}

				return result;
			}
		}
		#endregion
	}
}
