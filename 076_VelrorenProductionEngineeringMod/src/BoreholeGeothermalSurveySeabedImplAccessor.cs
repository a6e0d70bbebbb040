/*
 * Maps the borehole geothermal survey entity onto rows of a shared base table and creates, finds,
 * checks and deletes its implementation objects through the data source's cache. Lookups run
 * select queries that are built once per meta model and kept in static fields. Their first
 * parameter is the entity type name, and a second integer parameter holds a row's
 * "_______________NameID" when a single root part is checked. New impls are built either from raw
 * init values or from an existing root part, and only the root-part path registers the impl and
 * creates its facade. The nested query processor turns criteria into conditions plus parameter
 * bindings, and removal passes through an event handler that lets the facade accessor cancel it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Description("<b>BoreholeGeothermalSurveySeabedImplAccessor</b> is the implementation accessor for IImplBoreholeGeothermalSurvey mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class BoreholeGeothermalSurveySeabedImplAccessor : ImplAccessor<IImplBoreholeGeothermalSurvey>, IAbstractEntityImplAccessor<IImplGeothermalSurvey>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Private, so instances come only from Create; each instance subscribes its removal
		/// handler exactly once, here.
		/// </summary>
		private BoreholeGeothermalSurveySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService):
				base(dataSource, host, associationService)
		{
			// Without this subscription, removals would skip the facade veto in the handler below.
			ImplRemoving += OnImplRemoving;
		}
		
		/// <summary>
		/// Shared by all instances; it is returned as DataModelType and passed to every cache
		/// FindObject call in this class.
		/// </summary>
		private static StringDataModelType ms_EntityTypeName = new StringDataModelType("BOREHOLEGEOTHERMALSURVEY");
		
		/// <summary>
		/// Returns the data model type for this implementation. Usually equal to entity type name.
		/// </summary>
		protected override StringDataModelType DataModelType { get { return ms_EntityTypeName; } }
		
		/// <summary>
		/// Calls the inherited single-argument OnImplRemoving overload, not the private
		/// two-argument event handler, so internal callers can reach it.
		/// </summary>
		internal bool OnImplRemoving_Public(IImplBoreholeGeothermalSurvey myImpl)
		{
			return OnImplRemoving(myImpl);
		}
		
		/// <summary>
		/// The only way to construct this accessor, since the constructor is private.
		/// </summary>
		internal static BoreholeGeothermalSurveySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new BoreholeGeothermalSurveySeabedImplAccessor(dataSource, host, associationService);
		}
		
		/// <summary>
		/// Lazily load a collection of all root parts.
		/// </summary>
		protected override IList<IDictionaryObjectEx> FindAllImpl()
		{
			// Reuses the cached query when the meta model is unchanged; see GetFindAllQuery.
			ISelectQuery opq = GetFindAllQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
			
			// The single bound value fills parameter 0 of the query, the VARCHAR equality on
			// "_____________CreateTime". ZERO_OR_MORE lets an empty store yield an empty list
			// rather than a failure.
			return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, opq, new IValueOperand[]
				{
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("BOREHOLEGEOTHERMALSURVEY"))
				}, Cardinality.ZERO_OR_MORE);
		}

		
		/// <summary>
		/// Explicit interface members delegate to the typed GetImpl, so lookups through either
		/// base-entity interface return the same impl.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		
		/// <summary>
		/// Same delegation for the geothermal survey interface.
		/// </summary>
		IImplGeothermalSurvey IAbstractEntityImplAccessor<IImplGeothermalSurvey>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}
		
		/// <summary>
		/// Maps a property name to the attributes (and thus table) holding its storage for all entity roots.
		/// </summary>
		protected override Boolean GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames)
		{
			// Every property handled here lives on the root part, so partName is always null and
			// one attribute is returned; most map to an attribute of the same name.
			if ("Comments" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"Comments"};
				return true;
			}
			
			if ("CompositionQuality" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"CompositionQuality"};
				return true;
			}
			
			if ("_______________NameID" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"_______________NameID"};
				return true;
			}
			
			if ("DateOfSurvey" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"DateOfSurvey"};
				return true;
			}
			
			if ("Deadmass" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"Deadmass"};
				return true;
			}
			
			if ("Depth" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"Depth"};
				return true;
			}
			
			if ("Gradient" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"Gradient"};
				return true;
			}
			
			if ("IsNegative" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"IsNegative"};
				return true;
			}
			
			if ("IsPerturbed" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"IsPerturbed"};
				return true;
			}
			
			// Here the names differ: the Name property is stored in the "ObjectName" attribute.
			if ("Name" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"ObjectName"};
				return true;
			}
			
			// WaterDepth is stored in "WaterDepthValue", not an attribute of the same name.
			if ("WaterDepth" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"WaterDepthValue"};
				return true;
			}
			
			// LastModifiedDate maps to "LastModifiedTime".
			if ("LastModifiedDate" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"LastModifiedTime"};
				return true;
			}
			
			// SurveyType maps to "SurveyTypeCode".
			if ("SurveyType" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"SurveyTypeCode"};
				return true;
			}
			
			if ("Source" == propertyName)
			{
				partName = null;
				attributeNames = new String[] {"Source"};
				return true;
			}

			// Any name not matched above, for example "Foo", falls through to the base mapping,
			// which then sets the out values and the result.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Optionally modify the query to instances of a single part (if supported, else ignored).
		/// </summary>
		protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel,
			IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
			IDictionary<String,ISimpleTableReference> tableReferences, 
			IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
			IList<IJoinedTableReference> joins, IList<String> otherAttributes)
		{
			/* By default not partitioned. */
			IEntityDefinition r_Entity = metaModel.GetEntity("BOREHOLEGEOTHERMALSURVEY");
			ISimpleTableReference r_Table = getSimpleTableReference("BaseEndObjectTbl", r_Entity);
			// Returns no extra conditions, and none of the passed lists are modified, so queries
			// over this entity are not split by part.
			return new string[0];
		}

		
		/// <summary>
		/// Delegates to the typed HasImpl so both interfaces answer the same way for an id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplGeothermalSurvey>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		
		/// <summary>
		/// Runs before an impl is removed and can veto the removal through the event arguments.
		/// </summary>
		private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplBoreholeGeothermalSurvey> eventArgs)
		{
			var facade = Host.Admin.ToFacade<BoreholeGeothermalSurvey>(eventArgs.Impl);
			// A hard cast, so an accessor of another type throws InvalidCastException here.
			var accessor = (Accessor<BoreholeGeothermalSurvey, IImplBoreholeGeothermalSurvey>) Host.Admin.GetFacadeAccessor(eventArgs.Impl);
			// A null facade leaves the removal alone; otherwise the removal is cancelled only when
			// OnFacadeDeleting returns false.
			if (facade != null && !accessor.OnFacadeDeleting(facade))
			{
				eventArgs.SetCancelled();
			}
		}

		
		/// <summary>
		/// Builds from raw init values; unlike the root-part overload, it neither registers the
		/// impl in ImplCache nor creates a facade.
		/// </summary>
		protected override IImplBoreholeGeothermalSurvey MakeNewImpl(object[] initValuePairs)
		{
			return new BoreholeGeothermalSurveySeabedImpl(Cache, this, DataSource, initValuePairs);
		}
		
		/// <summary>
		/// Passing an IDictionaryObjectEx binds to the root-part overload, not the object[] one, so
		/// impls made through these interfaces are registered and given a facade.
		/// </summary>
		IImplGeothermalSurvey IAbstractEntityImplAccessor<IImplGeothermalSurvey>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
		{
			return MakeNewImpl(initValuePairs);
		}
		
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
		{
			return MakeNewImpl(initValuePairs);
		}

		/// <summary>
		/// Support type narrowing.
		/// </summary>
		protected override IImplBoreholeGeothermalSurvey MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The root part is cast to IDictionaryObject, so the constructor receives it through
			// that narrower interface.
			IImplBoreholeGeothermalSurvey impl = new BoreholeGeothermalSurveySeabedImpl(Cache, this, DataSource, (IDictionaryObject) rootPart);
			ImplCache.Register(impl);
			// The facade returned here is discarded; only the impl is returned to the caller.
			Host.Admin.ToFacade<BoreholeGeothermalSurvey>(impl);
			return impl;
		}

		/// <summary>
		/// Returns an appropriate abstract query processor for an impl for this entity and its subentities.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// Each call returns a fresh processor bound to the given meta model.
			return new QueryProcessor(metaModel);
		}
		
		/// <summary>
		/// Adds Borehole criteria, the primary key and this entity's type condition on top of the
		/// geothermal survey processor.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : GeothermalSurveySeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(IModel metaModel) : base(metaModel) {}
			
			protected override string RootEntityTypeName => "BOREHOLEGEOTHERMALSURVEY";
			
			/// <summary>
			/// Turns the Borehole criterion into one predicate on the "Comments" column of the base
			/// table. Value comparisons bind the related borehole's integer
			/// "_______________NameID", read from its root part. Any operator not handled here
			/// returns null, which MakeQueryFromCriteria treats as failure.
			/// </summary>
			protected IConditional GetBorehole(BoreholeGeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition r_Entity = Model.GetEntity("BOREHOLEGEOTHERMALSURVEY");
				ISimpleTableReference r_Table = GetSimpleTableReference("BaseEndObjectTbl", r_Entity);
				
				// Null tests compare against nothing, so they add no parameter binding.
				if (criteria.Borehole.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(r_Entity.GetAttribute("Comments"), r_Table), PredicateOperator.IS_NULL);
				}
				
				if (criteria.Borehole.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(r_Entity.GetAttribute("Comments"), r_Table), PredicateOperator.IS_NOT_NULL);
				}
				
				if (criteria.Borehole.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter index is parameterBindings.Count taken before the Add below,
					// so operand and value line up; with two bindings present, the operand gets
					// index 2 and the value lands at position 2.
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(r_Entity.GetAttribute("Comments"), r_Table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_NEW).GetInt("_______________NameID"))));
					return condition;
				}
				
				if (criteria.Borehole.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(r_Entity.GetAttribute("Comments"), r_Table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_NEW).GetInt("_______________NameID"))));
					return condition;
				}
				
				if (criteria.Borehole.Operator == PredicateOperator.IN)
				{
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(r_Entity.GetAttribute("Comments"), r_Table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					// With a set given, all ids go into one int array bound as one parameter; for
					// example, boreholes with ids 4, 9 and 12 bind [4, 9, 12]. Without a set, the
					// singleton value is bound instead.
					if (criteria.Borehole.SetConstraintValues != null)
					{
						int[] ids = new int[criteria.Borehole.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Borehole.SetConstraintValues.Count; i++)
						{
							ids[i] = ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CREATE_NEW).GetInt("_______________NameID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_NEW).GetInt("_______________NameID"))));
					}
					
					return condition;
				}
				
				if (criteria.Borehole.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with NOT_IN, including the fallback to the singleton
					// value.
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(r_Entity.GetAttribute("Comments"), r_Table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					if (criteria.Borehole.SetConstraintValues != null)
					{
						int[] ids = new int[criteria.Borehole.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Borehole.SetConstraintValues.Count; i++)
						{
							ids[i] = ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CREATE_NEW).GetInt("_______________NameID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_NEW).GetInt("_______________NameID"))));
					}
					
					return condition;
				}
				
				// Reached for any other operator; no binding has been added on this path.
				return null;
			}
			
			
			/// <summary>
			/// Only this entity's own type name is listed as a concrete subtype.
			/// </summary>
			protected override String[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Najduje primary key atributes za izdvojenu tabelu.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				// The key is the single "_______________NameID" attribute on the base table.
				IEntityDefinition r_Entity = Model.GetEntity("BOREHOLEGEOTHERMALSURVEY");
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(r_Entity.GetAttribute("_______________NameID"), GetSimpleTableReference("BaseEndObjectTbl", r_Entity)) };
			}
			
			/// <summary>
			/// Resolve conditions from criteria and add to list, including inherited, updating TableReferences.
			/// </summary>
			public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				// A hard cast: criteria of any other type throw InvalidCastException.
				BoreholeGeothermalSurveyAccessor.QueryCriteria criteria = (BoreholeGeothermalSurveyAccessor.QueryCriteria) xcriteria;
				Boolean allConditionsOk = true;
				
				if (criteria.Borehole != null)
				{
					// The Borehole condition is built before the base call, so its bindings come
					// before those the base adds.
					IConditional c = GetBorehole(criteria, parameterBindings);
					if (c != null)
					{
						AddIfNonNull(conditions, c);
					}
					else
					{
						// Returns at once, before the base conditions and the type condition are
						// added.
						return false;
					}
					
					if (criteria.Borehole.Ordering != Ordering.NONE)
					{
						// A non-NONE ordering throws, even though the Borehole condition was
						// already added to the list.
						throw new NotImplementedException();
					}
				}
				
				// The base result becomes the return value; the type condition below is added
				// whatever it is.
				allConditionsOk = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				
				// Replaces any existing entry, so later GetSimpleTableReference lookups for
				// "BaseEndObjectTbl" use this entity's table.
				TableReferences["BaseEndObjectTbl"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("BOREHOLEGEOTHERMALSURVEY"), "BaseEndObjectTbl");
				IEntityDefinition r_EntityBOREHOLEGEOTHERMALSURVEY = Model.GetEntity("BOREHOLEGEOTHERMALSURVEY");
				ISimpleTableReference r_TblRef_BaseEndObjectTbl = GetSimpleTableReference("BaseEndObjectTbl", r_EntityBOREHOLEGEOTHERMALSURVEY);
				IConditional r_TypeCondition =
					StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(r_EntityBOREHOLEGEOTHERMALSURVEY.GetAttribute("_____________CreateTime"), r_TblRef_BaseEndObjectTbl),  
						PredicateOperator.EQUAL_TO,  
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "", 0));
				// The condition and its value are appended together, so the index taken from Count
				// on the parameter operand matches the binding.
				conditions.Add(r_TypeCondition);
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("BOREHOLEGEOTHERMALSURVEY")));
				return allConditionsOk;
			}

			/// <summary>
			/// Returned by GetConcreteSubtypeNames.
			/// </summary>
			static string[] ms_ConcreteSubtypeNames = new string[] { "BOREHOLEGEOTHERMALSURVEY" };
		}
		
		/// <summary>
		/// Static query caches shared by all accessor instances, each paired with the meta model it
		/// was built from.
		/// </summary>
		static IModel ms_QueryModel = null;
		static ISelectQuery ms_FindAllQuery = null;
		static ISelectQuery ms_CompatibleRootPartQuery = null;
		static IModel ms_CompatibleRootPartQueryModel = null;
		
		
		private static ISelectQuery GetFindAllQuery(IModel metaModel, IStructuredQueryFactory sqf)
		{
			// IModel is an interface, so == here compares references; a different model instance
			// forces a rebuild.
			if (ms_FindAllQuery != null && metaModel == ms_QueryModel)
			{
				return ms_FindAllQuery;
			}

			IEntityDefinition entity_60 = metaModel.GetEntity("BOREHOLEGEOTHERMALSURVEY");
			ISimpleTableReference tableRef_60 = sqf.CreateSimpleTableReference(entity_60, "BaseEndObjectTbl");
			// Selects the "Comments" and "_______________NameID" columns of the base table.
			IAttributeExpression attrExprP = sqf.CreateAttributeExpression(false, false, (IOperand) sqf.CreateAttributeOperand(entity_60.GetAttribute("Comments"), tableRef_60), 
				(IOperand) sqf.CreateAttributeOperand(entity_60.GetAttribute("_______________NameID"), tableRef_60));
	
			// The query has one VARCHAR parameter at index 0, which FindAllImpl supplies.
			ms_FindAllQuery = sqf.CreateSelectQuery(attrExprP, tableRef_60, 
				sqf.CreateBinaryPredicate((IOperand) sqf.CreateAttributeOperand(entity_60.GetAttribute("_____________CreateTime"), tableRef_60), PredicateOperator.EQUAL_TO, (IOperand) sqf.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "", 0)), null);

			// Recording the model makes later calls with the same model return the cached query.
			ms_QueryModel = metaModel;
			return ms_FindAllQuery;
		}
		
		
		/// <summary>
		/// Builds the query that selects the id column where parameter 0 matches the entity type
		/// name and parameter 1 matches one integer "_______________NameID".
		/// </summary>
		private static ISelectQuery GetCompatibleRootPartQuery(IModel metaModel, IStructuredQueryFactory sqf)
		{
			if (ms_CompatibleRootPartQuery != null && metaModel == ms_CompatibleRootPartQueryModel)
			{
				return ms_CompatibleRootPartQuery;
			}

			IEntityDefinition entity_61 = metaModel.GetEntity("BOREHOLEGEOTHERMALSURVEY");
			ISimpleTableReference tableRef_61 = sqf.CreateSimpleTableReference(entity_61, "BaseEndObjectTbl");
			IAttributeExpression attrExprP = sqf.CreateAttributeExpression(false, false, 
				(IOperand) sqf.CreateAttributeOperand(entity_61.GetAttribute("_______________NameID"), tableRef_61));
	
			ms_CompatibleRootPartQuery = sqf.CreateSelectQuery(attrExprP, tableRef_61, 
				sqf.CreateBinaryConditional(sqf.CreateBinaryPredicate((IOperand) sqf.CreateAttributeOperand(entity_61.GetAttribute("_____________CreateTime"), tableRef_61), PredicateOperator.EQUAL_TO, (IOperand) sqf.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "", 0)), LogicalOperator.AND, (IConditional) sqf.CreateBinaryPredicate((IOperand) sqf.CreateAttributeOperand(entity_61.GetAttribute("_______________NameID"), tableRef_61), PredicateOperator.EQUAL_TO, (IOperand) sqf.CreateParameterOperand(1, QueryDataTypes.INTEGER, "", 0))), null);
			// Cached the same way as the find-all query, keyed on its own model field.
			ms_CompatibleRootPartQueryModel = metaModel;
			return ms_CompatibleRootPartQuery;
		}

		/// <summary>
		/// Delete an impl.
		/// </summary>
		public override Boolean DeleteImpl(IImplBoreholeGeothermalSurvey impl)
		{
			// Short-circuits: an impl that is not good returns false with nothing deleted, and the
			// base delete runs only after the impl's own Delete succeeds. The cast throws for
			// impls of another class.
			return impl.IsGood && ((BoreholeGeothermalSurveySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}
		
		/// <summary>
		/// Checks if the root part is compatible.
		/// </summary>
		public override Boolean IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			// The cheaper base check runs first; the store is queried only if it passes.
			if (base.IsCompatibleRootPart(obj))
			{
				ISelectQuery sq = GetCompatibleRootPartQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// ZERO_OR_ONE expects at most one row per id, and Contains checks that the result
				// holds this exact object. For example, a root part with id 7 whose row does not
				// match this type yields an empty list and false.
				return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, sq, new IValueOperand[]
					{
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("BOREHOLEGEOTHERMALSURVEY")),
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object) obj.GetInt("_______________NameID"), QueryDataTypes.INTEGER, ""))
					}, Cardinality.ZERO_OR_ONE).Contains(obj);
			}
				
			return false;
		}
	}
}
