namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Immutable;

	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


	using Velroren.Production.Common.Radix;

	/// <summary>
	/// ZoneLinkSeabedImplAccessor is the implementation accessor for IImplZoneLink mapped to the Seabed data store.
	/// </summary>
	[System.ComponentModel.Description("<b>ZoneLinkSeabedImplAccessor</b> is the implementation accessor for IImplZoneLink mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class ZoneLinkSeabedImplAccessor : ImplAccessor<IImplZoneLink>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Class Instance Variables
		
		private static StringDataModelType ms_DataModelTypeStatic = new StringDataModelType("ZoneLink");

		#endregion Class Instance Variables

		#region Construction And Registration

		// Note: Construction of ImplAccessor objects is _always_ managed through the DomainObjectAdministration.
		// Do _not_ make calls to IDomainObject.Admin.ImplAccessors.GetOrAdd(...) or IDomainObject.Admin.ImplAccessors.Register(...)
		// directly from this class or from any other client code.  These calls are reserved for framework use only.

		/// <summary>
		/// Factory method for creating instances of this class. Only for framework use.
		/// </summary>
		/// <param name="dataSource">Owning data-source.</param>
		/// <param name="host">Host in which this instance is to be loaded.</param>
		/// <param name="associationService">Service for injection, used by framework internals.</param>
		/// <returns>A new ZoneLinkSeabedImplAccessor.</returns>
		internal static ZoneLinkSeabedImplAccessor Create(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new ZoneLinkSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Private constructor - _Never_ call from outside the class.
		/// </summary>
		/// <param name="dataSource">Our associated data source.</param>
		/// <param name="host">Our associated host.</param>
		/// <param name="associationService">Our association service.</param>
		private ZoneLinkSeabedImplAccessor(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			this.ImplRemoving += this_ImplRemoving;
		}
		#endregion Construction And Registration

		#region Instance Methods

		/// <see cref="ImplAccessor{T}.GetPartAndAttributeForProperty"/>
		protected override bool GetPartAndAttributeForProperty(
			string propertyName,
			out string partName,
			out IList<string> attributeNames)
		{
			if (propertyName == "p_LinkZoneTopMeasuredDepth")
			{
				partName = null; // root part
				attributeNames = new [] { "p_LinkZoneTopMeasuredDepth" };
				return true;
			}
			else if (propertyName == "p_LinkZoneBottomMeasuredDepth")
			{
				partName = null; // root part
				attributeNames = new [] { "p_LinkZoneBottomMeasuredDepth" };
				return true;
			}
			else if (propertyName == "d_ObjectID")
			{
				partName = null; // root part
				attributeNames = new [] { "d_ObjectID" };
				return true;
			}
			else if (propertyName == "p_BoreholeID")
			{
				partName = null; // root part
				attributeNames = new [] { "p_BoreholeID" };
				return true;
			}
			else if (propertyName == "p_AssociatedZoneID")
			{
				partName = null; // root part
				attributeNames = new [] { "p_AssociatedZoneID" };
				return true;
			}
			else if (propertyName == "DurableId")
			{
				partName = null; // root part
				attributeNames = new [] { "d_ObjectID" };
				return true;
			}
			else if (propertyName == "p_UInfo1")
			{
				partName = null; // root part
				attributeNames = new [] { "p_UInfo1" };
				return true;
			}
			else if (propertyName == "p_UInfo2")
			{
				partName = null; // root part
				attributeNames = new [] { "p_UInfo2" };
				return true;
			}
			else if (propertyName == "p_UInfo3")
			{
				partName = null; // root part
				attributeNames = new [] { "p_UInfo3" };
				return true;
			}
			else
			{
				return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
			}
		}

		/// <see cref="ImplAccessor{T}.GetPartConditionsAndParameters"/>
		protected override string[] GetPartConditionsAndParameters(
			string partName,
			IModel metaModel,
			IStructuredQueryFactory queryFactory,
			ImplAccessor<IImplZoneLink>.GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions,
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes)
		{
			var entity = metaModel.GetEntity("ZoneLink");
			var tref = getSimpleTableReference("p_ZoneLink", entity); // t1

			return new string[0];
		}
		#endregion Instance Methods

		#region ImplAccessor virtual overrides
		/// <see cref="ImplAccessor{T}.DataModelType"/>
		protected override StringDataModelType DataModelType
		{
			get { return ms_DataModelTypeStatic; }
		}

		/// <see cref="ImplAccessor{T}.OnImplRemoving"/>
		internal bool OnImplRemoving(IImplZoneLink impl)
		{
			return base.OnImplRemoving(impl);
		}

		/// <see cref="ImplAccessor{T}.DeleteImpl"/>
		public override bool DeleteImpl(IImplZoneLink impl)
		{
			return impl.IsGood && ((ZoneLinkSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		#endregion ImplAccessor virtual overrides

		#region ImplAccessor abstract overrides
		/// <see cref="ImplAccessor{T}.MakeNewImpl(object[])"/>
		protected override IImplZoneLink MakeNewImpl(object[] initValuePairs)
		{
										return new ZoneLinkSeabedImpl(
					this.Cache, 
					this,
					this.DataSource,
					initValuePairs);
		}
		/// <see cref="ImplAccessor{T}.MakeNewImpl(IDictionaryObject)"/>
		protected override IImplZoneLink MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplZoneLink impl;

			impl = new ZoneLinkSeabedImpl(
					this.Cache, 
					this,
					this.DataSource,
					rootPart);
			this.ImplCache.Register(impl);
			this.Host.Admin.ToFacade<ZoneLink>(impl);
			return impl;
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return this.MakeNewImpl(rootPart);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return this.GetImpl(durableId);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return this.HasImpl(durableId);
		}
#region Query Processor Classes
		/// <see cref="ImplAccessor{T}.MakeQueryProcessor"/>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}
		/// <summary>
		/// QueryProcessor implements translation from criteria to the SeabedQuery abstraction
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Creates a query processor for the given meta model.
			/// </summary>
			/// <param name="metaModel">The meta model to query against.</param>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			#region Instance Methods


			/// <summary>
			/// The root entity type name for the entity
			/// </summary>										
			protected override string RootEntityTypeName
			{
				get { return "ZoneLink"; }
			}

			/// <summary>
			/// Returns the query associated with the AssociatedZone match
			/// </summary>
			/// <param name="criteria">The query critera for the entity</param>
			/// <param name="parameterBindings">The parameter binding list to be added to</param>
			/// <returns>The newly created query conditional</returns>
			protected IConditional GetAssociatedZone(
				ZoneLinkAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				var entity = this.Model.GetEntity("ZoneLink");
				var tref = this.GetSimpleTableReference("p_ZoneLink", entity);
				var model = this.Model;

				if (criteria.AssociatedZone.Operator == PredicateOperator.IS_NULL)
				{
					return 
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_AssociatedZoneID"),
								tref),
							PredicateOperator.IS_NULL);
				}
				else if (criteria.AssociatedZone.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_AssociatedZoneID"),
								tref),
							PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.AssociatedZone.Operator == PredicateOperator.EQUAL_TO)
				{
					var condition =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_AssociatedZoneID"),
								tref),
							PredicateOperator.EQUAL_TO,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								PersistenceDataType.DBl_Zone_ObjectID,
								0));
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<ZoneSeabedImpl>(criteria.AssociatedZone.SingletonConstraintValue)
									.GetRootPart()
									.GetInt("d_ObjectID"))));
					return condition;
				}
				else if (criteria.AssociatedZone.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					var condition =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_AssociatedZoneID"),
								tref),
							PredicateOperator.NOT_EQUAL_TO,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								PersistenceDataType.DBl_Zone_ObjectID,
								0));
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<ZoneSeabedImpl>(criteria.AssociatedZone.SingletonConstraintValue)
									.GetRootPart()
									.GetInt("d_ObjectID"))));
					return condition;
				}
				else if (criteria.AssociatedZone.Operator == PredicateOperator.IN)
				{
					var condition =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_AssociatedZoneID"),
								tref),
							PredicateOperator.IN,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								PersistenceDataType.DBl_Zone_ObjectID,
								0));
					if (criteria.AssociatedZone.SetConstraintValues != null)
					{
						var values = new int[criteria.AssociatedZone.SetConstraintValues.Count];
						for (int i=0; i<criteria.AssociatedZone.SetConstraintValues.Count; i++)
						{
							values[i] = ToImpl<ZoneSeabedImpl>(criteria.AssociatedZone.SetConstraintValues[i])
										.GetRootPart()
										.GetInt("d_ObjectID");
						}
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(values)));
					}
					else {
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									ToImpl<ZoneSeabedImpl>(criteria.AssociatedZone.SingletonConstraintValue)
										.GetRootPart()
										.GetInt("d_ObjectID"))));
					}
					return condition;
				}
				else if (criteria.AssociatedZone.Operator == PredicateOperator.NOT_IN)
				{
					var condition =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_AssociatedZoneID"),
								tref),
							PredicateOperator.NOT_IN,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								PersistenceDataType.DBl_Zone_ObjectID,
								0));
					if (criteria.AssociatedZone.SetConstraintValues != null)
					{
						var values = new int[criteria.AssociatedZone.SetConstraintValues.Count];
						for (int i=0; i<criteria.AssociatedZone.SetConstraintValues.Count; i++)
						{
							values[i] = ToImpl<ZoneSeabedImpl>(criteria.AssociatedZone.SetConstraintValues[i])
										.GetRootPart()
										.GetInt("d_ObjectID");
						}
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(values)));
					}
					else {
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									ToImpl<ZoneSeabedImpl>(criteria.AssociatedZone.SingletonConstraintValue)
										.GetRootPart()
										.GetInt("d_ObjectID"))));
					}
					return condition;
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// Returns the query associated with the Borehole match
			/// </summary>
			/// <param name="criteria">The query critera for the entity</param>
			/// <param name="parameterBindings">The parameter binding list to be added to</param>
			/// <returns>The newly created query conditional</returns>
			protected IConditional GetBorehole(
				ZoneLinkAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				var entity = this.Model.GetEntity("ZoneLink");
				var tref = this.GetSimpleTableReference("p_ZoneLink", entity);
				var model = this.Model;

				if (criteria.Borehole.Operator == PredicateOperator.IS_NULL)
				{
					return 
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_BoreholeID"),
								tref),
							PredicateOperator.IS_NULL);
				}
				else if (criteria.Borehole.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_BoreholeID"),
								tref),
							PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.Borehole.Operator == PredicateOperator.EQUAL_TO)
				{
					var condition =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_BoreholeID"),
								tref),
							PredicateOperator.EQUAL_TO,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								PersistenceDataType.DBl_Borehole_ObjectID,
								0));
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue)
									.GetRootPart()
									.GetInt("d_ObjectID"))));
					return condition;
				}
				else if (criteria.Borehole.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					var condition =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_BoreholeID"),
								tref),
							PredicateOperator.NOT_EQUAL_TO,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								PersistenceDataType.DBl_Borehole_ObjectID,
								0));
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue)
									.GetRootPart()
									.GetInt("d_ObjectID"))));
					return condition;
				}
				else if (criteria.Borehole.Operator == PredicateOperator.IN)
				{
					var condition =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_BoreholeID"),
								tref),
							PredicateOperator.IN,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								PersistenceDataType.DBl_Borehole_ObjectID,
								0));
					if (criteria.Borehole.SetConstraintValues != null)
					{
						var values = new int[criteria.Borehole.SetConstraintValues.Count];
						for (int i=0; i<criteria.Borehole.SetConstraintValues.Count; i++)
						{
							values[i] = ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SetConstraintValues[i])
										.GetRootPart()
										.GetInt("d_ObjectID");
						}
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(values)));
					}
					else {
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue)
										.GetRootPart()
										.GetInt("d_ObjectID"))));
					}
					return condition;
				}
				else if (criteria.Borehole.Operator == PredicateOperator.NOT_IN)
				{
					var condition =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(
								entity.GetAttribute("p_BoreholeID"),
								tref),
							PredicateOperator.NOT_IN,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.INTEGER,
								PersistenceDataType.DBl_Borehole_ObjectID,
								0));
					if (criteria.Borehole.SetConstraintValues != null)
					{
						var values = new int[criteria.Borehole.SetConstraintValues.Count];
						for (int i=0; i<criteria.Borehole.SetConstraintValues.Count; i++)
						{
							values[i] = ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SetConstraintValues[i])
										.GetRootPart()
										.GetInt("d_ObjectID");
						}
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(values)));
					}
					else {
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue)
										.GetRootPart()
										.GetInt("d_ObjectID"))));
					}
					return condition;
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// Gets the names of the subtypes of the entity for which this is the query processor.
			/// </summary>
			/// <returns>An array of entity names.</returns>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Returns the query associated with the ZoneBottomMeasuredDepth match
			/// </summary>
			/// <param name="criteria">The query critera for the entity</param>
			/// <param name="parameterBindings">The parameter binding list to be added to</param>
			/// <returns>The newly created query conditional</returns>
			protected IConditional GetZoneBottomMeasuredDepth(
				ZoneLinkAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tref = this.GetSimpleTableReference("p_ZoneLink", this.Model.GetEntity("ZoneLink"));

				if (criteria.ZoneBottomMeasuredDepth.Operator == PredicateOperator.IS_NULL ||
				    criteria.ZoneBottomMeasuredDepth.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tref.QueryEntity.GetAttribute("p_LinkZoneBottomMeasuredDepth"), tref),
						criteria.ZoneBottomMeasuredDepth.Operator);
					return condition;
				}
				else if (criteria.ZoneBottomMeasuredDepth.Operator == PredicateOperator.BETWEEN ||
				         criteria.ZoneBottomMeasuredDepth.Operator == PredicateOperator.NOT_BETWEEN)
				{
					return condition;
				}
				else
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tref.QueryEntity.GetAttribute("p_LinkZoneBottomMeasuredDepth"), tref),
						criteria.ZoneBottomMeasuredDepth.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, PersistenceDataType.DBl_AbstractLink_MeasuredDepth));

					if (criteria.ZoneBottomMeasuredDepth.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.ZoneBottomMeasuredDepth.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(criteria.ZoneBottomMeasuredDepth.SingletonConstraintValue)));
					}
					return condition;
				}
			}

			/// <summary>
			/// Returns the query associated with the ZoneTopMeasuredDepth match
			/// </summary>
			/// <param name="criteria">The query critera for the entity</param>
			/// <param name="parameterBindings">The parameter binding list to be added to</param>
			/// <returns>The newly created query conditional</returns>
			protected IConditional GetZoneTopMeasuredDepth(
				ZoneLinkAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tref = this.GetSimpleTableReference("p_ZoneLink", this.Model.GetEntity("ZoneLink"));

				if (criteria.ZoneTopMeasuredDepth.Operator == PredicateOperator.IS_NULL ||
				    criteria.ZoneTopMeasuredDepth.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tref.QueryEntity.GetAttribute("p_LinkZoneTopMeasuredDepth"), tref),
						criteria.ZoneTopMeasuredDepth.Operator);
					return condition;
				}
				else if (criteria.ZoneTopMeasuredDepth.Operator == PredicateOperator.BETWEEN ||
				         criteria.ZoneTopMeasuredDepth.Operator == PredicateOperator.NOT_BETWEEN)
				{
					return condition;
				}
				else
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tref.QueryEntity.GetAttribute("p_LinkZoneTopMeasuredDepth"), tref),
						criteria.ZoneTopMeasuredDepth.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, PersistenceDataType.DBl_AbstractLink_MeasuredDepth));

					if (criteria.ZoneTopMeasuredDepth.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.ZoneTopMeasuredDepth.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(criteria.ZoneTopMeasuredDepth.SingletonConstraintValue)));
					}
					return condition;
				}
			}

			/// <summary>
			/// Returns an array of query operand concrete references to the database primary keys, as strings.
			/// </summary>
			/// <returns>An array of operands.</returns>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				var entity = this.Model.GetEntity("ZoneLink");
				return new IOperand [] { 
					StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("d_ObjectID"), this.GetSimpleTableReference("p_ZoneLink", entity)) //t1
					};
			}

			/// <summary>
			/// Make a structured Query from the criteria passed in
			/// </summary>
			/// <param name="xcriteria">The query criteria abstract class. Must be passed in as ZoneLinkAccessor.QueryCriteria.</param>
			/// <param name="conditions">A list to which additional query clauses are to be added</param>
			/// <param name="parameterBindings">A list to which new parameter bindings are to be added</param>
			/// <returns>false if a query cannot be built, true otherwise. NOTE: Returning false means that this accessor
			///     will never pick up any of the criteria, so the caller may decide I can pick it up in a post filter step</returns>
			public override bool MakeQueryFromCriteria(
				AbstractQueryCriteria xcriteria,
				IList<IConditional> conditions,
				IList<IValueOperand> parameterBindings)
			{
				var queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				var criteria = (ZoneLinkAccessor.QueryCriteria)xcriteria;
				bool baseQueryBuilt = true;
				
				if (criteria.ZoneTopMeasuredDepth != null)
				{
					if (criteria.ZoneTopMeasuredDepth.Operator != null)
					{
						this.AddIfNonNull(conditions, this.GetZoneTopMeasuredDepth(criteria, parameterBindings));
					}

					// Compute and add the ordering criteria.
					var topTref = this.GetSimpleTableReference("p_ZoneLink", this.Model.GetEntity("ZoneLink"));

					this.AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(topTref.QueryEntity.GetAttribute("p_LinkZoneTopMeasuredDepth"), topTref),
						criteria.ZoneTopMeasuredDepth.Ordering,
						criteria.ZoneTopMeasuredDepth.OrderRank);
				}

				if (criteria.ZoneBottomMeasuredDepth != null)
				{
					if (criteria.ZoneBottomMeasuredDepth.Operator != null)
					{
						this.AddIfNonNull(conditions, this.GetZoneBottomMeasuredDepth(criteria, parameterBindings));
					}

					// Compute and add the ordering criteria.
					var bottomTref = this.GetSimpleTableReference("p_ZoneLink", this.Model.GetEntity("ZoneLink"));

					this.AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(bottomTref.QueryEntity.GetAttribute("p_LinkZoneBottomMeasuredDepth"), bottomTref),
						criteria.ZoneBottomMeasuredDepth.Ordering,
						criteria.ZoneBottomMeasuredDepth.OrderRank);
				}

				if (criteria.Borehole != null)
				{
					var condition = this.GetBorehole(criteria, parameterBindings);
					if (condition != null)
					{
						this.AddIfNonNull(conditions, condition);
					}
					else
					{
						return false;
					}
										
					if (criteria.Borehole.Ordering != Ordering.Independent)
					{
						// Ordering by this association is not supported.
						throw new System.NotSupportedException();
					}
				}

				if (criteria.AssociatedZone != null)
				{
					var condition = this.GetAssociatedZone(criteria, parameterBindings);
					if (condition != null)
					{
						this.AddIfNonNull(conditions, condition);
					}
					else
					{
						return false;
					}
										
					if (criteria.AssociatedZone.Ordering != Ordering.Independent)
					{
						// Ordering by this association is not supported.
						throw new System.NotSupportedException();
					}
				}


				baseQueryBuilt = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				this.TableReferences["p_ZoneLink"] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity("ZoneLink"), "p_ZoneLink");  //t1
				
				var entity = this.Model.GetEntity("ZoneLink");
				var tref = this.GetSimpleTableReference("p_ZoneLink", entity); //t1

				return baseQueryBuilt;
			}

			/// <summary>Array of concrete subtype entity names.</summary>
			private static string[] ms_ConcreteSubtypeNames = new[] { "ZoneLink" };

			#endregion Instance Methods
		}
#endregion Query Processor Classes
		#endregion ImplAccessor abstract overrides

		#region Event Handlers
		/// <summary>
		/// Called when an impl is removing.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Deletion arguments.</param>
		void this_ImplRemoving(object sender, ImplDeletingEventArgs<IImplZoneLink> e)
		{
			// Only allow the removal of the impl if it has no associated facade.  Note: If
			// the facade has been created, then it means that someone has a reference to it
			// (potentially).

			ZoneLink facade = this.Host.Admin.ToFacade<ZoneLink>(e.Impl);
			var accessor = (Accessor<ZoneLink, IImplZoneLink>)(object)this.Host.Admin.GetFacadeAccessor(e.Impl);
			if (facade != null && !accessor.OnFacadeDeleting(facade))
			{
				e.SetCancelled();
			}
		}

		#endregion Event Handlers
	}
	
}
