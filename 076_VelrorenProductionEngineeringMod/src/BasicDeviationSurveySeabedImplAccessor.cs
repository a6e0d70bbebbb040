/*
 * Connects basic deviation survey implementation objects to a Seabed-backed data source. It
 * creates them, finds them, deletes them and builds queries for them. The constructor subscribes a
 * removal handler that asks the facade accessor whether deletion may go ahead and cancels the
 * event if it may not. The nested QueryProcessor turns BasicDeviationSurveyAccessor.QueryCriteria
 * into conditions and parameter bindings. It adds the flowline condition first, then calls the
 * base class, then replaces the survey table reference. Property names from the facade are mapped
 * to schema attribute names, and new implementations built from a root part are registered with
 * the cache and given a facade.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>BasicDeviationSurveySeabedImplAccessor</b> is the implementation accessor for IImplBasicDeviationSurvey mapped to the Seabed data store.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class BasicDeviationSurveySeabedImplAccessor : ImplAccessor<IImplBasicDeviationSurvey>, IAbstractEntityImplAccessor<IImplDeviationSurvey>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Private members

		/// <summary>
		/// Built once from the entity name and shared by every instance; DataModelType returns this
		/// same object.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType(BasicDeviationSurveySeabedImpl.ms_EntityName);

		#endregion

		#region Private ctors

		/// <summary>
		/// Private, so instances come only from Create; the base constructor receives the data
		/// source, host and association service unchanged.
		/// </summary>
		private BasicDeviationSurveySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Each instance handles its own removal events, so the facade layer can veto a
			// deletion before the implementation is removed.
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplBasicDeviationSurvey>>(OnBasicDeviationSurveyImplRemoving);
		}

		#endregion

		/// <summary>
		/// Inherits the deviation survey query logic and narrows the root entity and the subtype
		/// list to the basic survey entity only.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : DeviationSurveySeabedImplAccessor .QueryProcessor
		{

			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{ }

			/// <summary>
			/// Holds one entry, and GetConcreteSubtypeNames hands back this same array instance on
			/// every call.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[]
			{
				BasicDeviationSurveySeabedImpl.ms_EntityName
			};

			protected override string RootEntityTypeName
			{
				get { return BasicDeviationSurveySeabedImpl.ms_EntityName; }
			}

			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Builds one predicate on the flowline attribute of the survey table, chosen by the
			/// criterion's operator. Each parameter operand takes its index from
			/// parameterBindings.Count before the value is appended, so index and list position
			/// stay aligned. For example, with two bindings already present, the operand gets index
			/// 2 and the flowline id becomes the third binding. Operators not handled here yield
			/// null.
			/// </summary>
			protected IConditional GetFlowline(BasicDeviationSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{

				IEntityDefinition entity = Model.GetEntity(BasicDeviationSurveySeabedImpl.ms_EntityName);

				ISimpleTableReference simpleTableReference = GetSimpleTableReference(BasicDeviationSurveySeabedImpl.ms_TableName, entity);
				
				IModel mymodel = Model;
				// IS_NULL and IS_NOT_NULL compare the column against nothing, so they add no
				// parameter binding.
				if (criteria.Flowline.Operator == PredicateOperator.IS_NULL)
				{
					IConditional condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(BasicDeviationSurveySeabedImpl.Attributes.ms_GARREDEX_OBJECT_AS_FLOWLINE), simpleTableReference), PredicateOperator.IS_NULL);

					return condition;
				}

				else if (criteria.Flowline.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(BasicDeviationSurveySeabedImpl.Attributes.ms_GARREDEX_OBJECT_AS_FLOWLINE), simpleTableReference), PredicateOperator.IS_NOT_NULL);

					return condition;
				}

				else if (criteria.Flowline.Operator == PredicateOperator.EQUAL_TO)
				{
					// The bound value is the integer read with the ms_ID attribute name from the
					// flowline's root part, opened read-only so that no part is created.
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(BasicDeviationSurveySeabedImpl.Attributes.ms_GARREDEX_OBJECT_AS_FLOWLINE), simpleTableReference),
														 PredicateOperator.EQUAL_TO,
														 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, DeviationSurveySeabedImpl.Columns.ms_DEVSUR_ID, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.ReadOnly).GetInt(BasicDeviationSurveySeabedImpl.Attributes.ms_ID))));

					return condition;
				}
				else if (criteria.Flowline.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Same shape as EQUAL_TO, only the operator differs; exactly one binding is
					// appended.
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(BasicDeviationSurveySeabedImpl.Attributes.ms_GARREDEX_OBJECT_AS_FLOWLINE), simpleTableReference),
														 PredicateOperator.NOT_EQUAL_TO,
														 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, DeviationSurveySeabedImpl.Columns.ms_DEVSUR_ID, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.ReadOnly).GetInt(BasicDeviationSurveySeabedImpl.Attributes.ms_ID))));

					return condition;
				}
				else if (criteria.Flowline.Operator == PredicateOperator.IN)
				{
					// IN binds a single parameter that holds either an array of ids or one id,
					// depending on whether a set of values was supplied.
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(BasicDeviationSurveySeabedImpl.Attributes.ms_GARREDEX_OBJECT_AS_FLOWLINE), simpleTableReference),
														 PredicateOperator.IN,
														 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, DeviationSurveySeabedImpl.Columns.ms_DEVSUR_ID, 0));
					// The set is cast to IList<Flowline> and read by index, so ids keep the set's
					// order. Three flowlines give an int[3] bound as one value, and an empty set
					// gives an empty array.
					if (criteria.Flowline.SetConstraintValues != null)
					{
						int[] ids = new int[criteria.Flowline.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Flowline.SetConstraintValues.Count; i++)
						{
							ids[i] = ToImpl<FlowlineSeabedImpl>(((IList<Flowline>)criteria.Flowline.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.ReadOnly).GetInt(BasicDeviationSurveySeabedImpl.Attributes.ms_ID);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
					else
					{
						// With no set, the singleton constraint value is bound instead, just as
						// for EQUAL_TO.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.ReadOnly).GetInt(BasicDeviationSurveySeabedImpl.Attributes.ms_ID))));
					}
					return condition;
				}
				else if (criteria.Flowline.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with the NOT_IN operator, including the fallback to
					// the singleton value.
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(BasicDeviationSurveySeabedImpl.Attributes.ms_GARREDEX_OBJECT_AS_FLOWLINE), simpleTableReference),
														 PredicateOperator.NOT_IN,
														 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, DeviationSurveySeabedImpl.Columns.ms_DEVSUR_ID, 0));
					if (criteria.Flowline.SetConstraintValues != null)
					{
						int[] ids = new int[criteria.Flowline.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Flowline.SetConstraintValues.Count; i++)
						{
							ids[i] = ToImpl<FlowlineSeabedImpl>(((IList<Flowline>)criteria.Flowline.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.ReadOnly).GetInt(BasicDeviationSurveySeabedImpl.Attributes.ms_ID);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.ReadOnly).GetInt(BasicDeviationSurveySeabedImpl.Attributes.ms_ID))));
					}
					return condition;
				}

				// Any other operator ends here, and MakeQueryFromCriteria then returns false.
				return null;
			}

			/// <summary>
			/// The key is the single ID attribute of the survey table, returned as a one-element
			/// operand array.
			/// </summary>
			public override IOperand [] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity(BasicDeviationSurveySeabedImpl.ms_EntityName);

				return new IOperand []
				{
					StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(BasicDeviationSurveySeabedImpl.Attributes.ms_ID), GetSimpleTableReference(BasicDeviationSurveySeabedImpl.ms_TableName, entity))
				};
			}

			/// <summary>
			/// The flowline condition is appended before the base class adds its own conditions.
			/// Casting xcriteria throws InvalidCastException for any other criteria type.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory qfact = new StructuredQueryFactory();
				BasicDeviationSurveyAccessor.QueryCriteria criteria = (BasicDeviationSurveyAccessor.QueryCriteria)xcriteria;

				bool bRet = true;

				// Handle the other query selector column ...
				if (criteria.Flowline != null)
				{
					IConditional cond = GetFlowline(criteria, parameterBindings);
					if (cond != null)
					{
						AddIfNonNull(conditions, cond);
					}
					else
					{
						// Leaves early, so the base conditions are not added and the table
						// reference is not replaced.
						return false;
					}

					// A flowline ordering throws, and the flowline condition has already been
					// appended to conditions by this point.
					if (criteria.Flowline.Ordering != Ordering.Unspecified)
					{
						throw new NotImplementedException();
					}
				}

			// The base result replaces bRet, so a successful flowline step does not force a true
			// result.
			bRet =  base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

			// Since the base class will try to make a table reference to a specialization of DOG_OBJECT_GENERAL
			// delete any existing reference and create one to DEVIATION_SURVEY
			TableReferences[BasicDeviationSurveySeabedImpl.ms_TableName] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(BasicDeviationSurveySeabedImpl.ms_EntityName),
				BasicDeviationSurveySeabedImpl.ms_TableName);

			IEntityDefinition entity = Model.GetEntity(BasicDeviationSurveySeabedImpl.ms_EntityName);
			ISimpleTableReference simpleTableReference = GetSimpleTableReference(BasicDeviationSurveySeabedImpl.ms_TableName, entity);

			return bRet;
		}

		}
		
		#region IAbstractEntityImplAccessor interface

		/// <summary>
		/// Explicit interface members let callers that hold the more general IImplModelItem or
		/// IImplDeviationSurvey accessor types reach the base lookups; the results are widened to
		/// those types.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// This resolves to the protected MakeNewImpl(IDictionaryObjectEx) override, so cache
			// registration and facade creation happen here as well.
			return MakeNewImpl(rootPart);
		}

		IImplDeviationSurvey IAbstractEntityImplAccessor<IImplDeviationSurvey>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		bool IAbstractEntityImplAccessor<IImplDeviationSurvey>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		IImplDeviationSurvey IAbstractEntityImplAccessor<IImplDeviationSurvey>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// Same forwarding as the IImplModelItem version, with the result typed as
			// IImplDeviationSurvey.
			return MakeNewImpl(rootPart);
		}

		#endregion

		#region Private event handlers

		/// <summary>
		/// Runs when ImplRemoving is raised. If no facade exists for the implementation, nothing is
		/// cancelled.
		/// </summary>
		private void OnBasicDeviationSurveyImplRemoving(object sender, ImplDeletingEventArgs<IImplBasicDeviationSurvey> e)
		{
			BasicDeviationSurvey facade = Host.Admin.ToFacade<BasicDeviationSurvey>(e.Impl);

			Accessor<BasicDeviationSurvey, IImplBasicDeviationSurvey> facadeAccessor = (Accessor<BasicDeviationSurvey, IImplBasicDeviationSurvey>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (facade != null)
			{
				// Special stuff needed to cancel deletion depending on the Host...
				if (!facadeAccessor.OnFacadeDeleting(facade))
				{
					// Only marks the event arguments; whoever raised the event decides whether to
					// stop the removal.
					e.SetCancelled();
				}
			}
		}

		#endregion

		#region Internal interface

		/// <summary>
		/// Exposes the base OnImplRemoving to other classes in the assembly and returns its result
		/// unchanged.
		/// </summary>
		internal bool OnBasicDeviationSurveyRemoving(IImplBasicDeviationSurvey impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// Make a new BasicDeviationSurveyImplAccessor instance
		/// </summary>
		/// <param name="dataSource">The OdtDataSource</param>
		/// <param name="host">The IDomainObjectHost</param>
		/// <param name="associationService">The association service</param>
		/// <returns>A new imple accessor </returns>
		internal static BasicDeviationSurveySeabedImplAccessor Create(OdtDataSource dataSource,
						 IDomainObjectHost host,
						 IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			// The only way to construct an instance, since the constructor is private.
			return new BasicDeviationSurveySeabedImplAccessor(dataSource, host, associationService);
		}

		#endregion

		#region Protected 

		/// <summary>
		/// Returns the shared static model type that was built from the entity name.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get { return ms_DataModelType; }
		}

		/// <summary>
		/// Each known property maps to exactly one attribute with a null part name and returns
		/// true. Comment, Name, OwnerId and StartedByUserName map to general object attributes, for
		/// example ms_Name to ms_OBJECT_NAME, while the rest map to basic survey attributes.
		/// Matching uses string equality, so a name that differs only in case falls through to the
		/// base class.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if (BasicDeviationSurveyFacade.Properties.ms_ID == propertyName)
			{
				partName = null;
				attributeNames = new string [1] {Schema_BasicDeviationSurvey.Attributes.ms_DOG_ID};
				return true;
			}

			if (BasicDeviationSurveyFacade.Properties.ms_Version == propertyName)
				{
					partName = null;
					attributeNames = new string[1] { Schema_BasicDeviationSurvey.Attributes.ms_Version};
					return true;
				}

			if (BasicDeviationSurveyFacade.Properties.ms_HEAD_REFERENCE == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { Schema_BasicDeviationSurvey.Attributes.ms_HEAD_REFERENCE };
				return true;
			}

			if (BasicDeviationSurveyFacade.Properties.ms_MD_KILLOFF == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { Schema_BasicDeviationSurvey.Attributes.ms_MD_KILLOFF };
				return true;
			}

			if (BasicDeviationSurveyFacade.Properties.ms_MD_REFERENCE == propertyName)
				{
					partName = null;
					attributeNames = new string[1] { Schema_BasicDeviationSurvey.Attributes.ms_MD_REFERENCE };
					return true;
				}

			if (BasicDeviationSurveyFacade.Properties.ms_Comment == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { Schema_DOG_OBJECT_GENERAL.Attributes.ms_RMRKS};
				return true;
			}

			if (BasicDeviationSurveyFacade.Properties.ms_Name == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { Schema_DOG_OBJECT_GENERAL.Attributes.ms_OBJECT_NAME};
				return true;
			}
		
			if (BasicDeviationSurveyFacade.Properties.ms_OwnerId == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { Schema_DOG_OBJECT_GENERAL.Attributes.ms_OPER_CO_ID };
				return true;
			}

			if (BasicDeviationSurveyFacade.Properties.ms_StartedByUserName == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { Schema_DOG_OBJECT_GENERAL.Attributes.ms_CREATE_USER_NAME};
				return true;
			}

			if (BasicDeviationSurveyFacade.Properties.ms_CALCULATION_METHOD == propertyName)
			{
				partName = null;
				attributeNames = new string[1] { Schema_BasicDeviationSurvey.Attributes.ms_CALCULATION_METHOD };
				return true;
			}

			// Properties not listed above are resolved by the base class, which sets the out
			// values.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Looks up the entity and table reference, but appends nothing to conditions, joins,
		/// parameters or otherAttributes and returns an empty array.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entity = metaModel.GetEntity(BasicDeviationSurveySeabedImpl.ms_EntityName);

			ISimpleTableReference simpleTableReference = getSimpleTableReference(BasicDeviationSurveySeabedImpl.ms_TableName, entity);

			return new string[0];
		}

		/// <summary>
		/// Builds from initial value pairs; unlike the root-part overload, it neither registers the
		/// result in the implementation cache nor creates a facade here.
		/// </summary>
		protected override IImplBasicDeviationSurvey MakeNewImpl(object[] initValuePairs)
		{
			return new BasicDeviationSurveySeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		protected override IImplBasicDeviationSurvey MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The root part is cast to IDictionaryObject for the implementation constructor.
			IImplBasicDeviationSurvey newImpl = new BasicDeviationSurveySeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
			// Needed for DictionaryCache to issue a 'created new' notification.
			ImplCache.Register(newImpl);

			// Create an associated Facade
			Host.Admin.ToFacade<BasicDeviationSurvey>(newImpl);

			return newImpl;
		}

		/// <summary>
		/// Returns a new AbstractQueryProcessor
		/// </summary>
		/// <param name="metaModel">An IModel</param>
		/// <returns>A new AbstractQueryProcessor</returns>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// Each call returns a new processor bound to the given model.
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Delete an Impl
		/// </summary>
		/// <remarks>
		/// <para>This override is to remove the BasicDeviationSurvey child parts from its data source.</para>
		/// </remarks>
		/// <param name="impl">The Impl to delete</param>
		/// <returns>True if successful, else false</returns>
		public override bool DeleteImpl(IImplBasicDeviationSurvey impl)
		{
			// The checks short-circuit. An implementation that is not good is neither deleted nor
			// passed to the base class, and if Delete returns false the base deletion is skipped.
			// The cast throws InvalidCastException for any other implementation type.
			bool rc = impl.IsGood
				&& ((BasicDeviationSurveySeabedImpl)impl).Delete()

				&& base.DeleteImpl(impl);

			// True only when all three steps succeeded.
			return rc;
		}

		#endregion
	}
}
