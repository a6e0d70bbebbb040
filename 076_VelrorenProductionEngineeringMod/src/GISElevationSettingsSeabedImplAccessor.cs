/*
 * Maps GISElevationSettings domain objects onto the Seabed store, where each property is one
 * column of a single entity with no parts. The accessor is built through Create, and its
 * constructor subscribes the removal handler. That handler asks the facade accessor whether a
 * delete may go ahead before any row is removed. New impls are made either from name/value pairs
 * or from an existing root data object; the second path also registers the impl and creates its
 * facade. The nested QueryProcessor turns QueryCriteria for elevation interval, max points and
 * source type into conditions, parameter bindings and orderings, then hands the rest of the
 * criteria to the model-item base processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;

   using Velroren.Production.Engineering.Model.Infrastructure;
   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

   /// <summary>
   /// <b>GISElevationSettingsSeabedImplAccessor</b> is the implementation accessor for IImplGISElevationSettings mapped to the Seabed data store.
   /// </summary>
   [Description(@"<b>GISElevationSettingsSeabedImplAccessor</b> is the implementation accessor for IImplGISElevationSettings mapped to the Seabed data store.")]
   [ExcludeFromCodeCoverage]
   public class
      GISElevationSettingsSeabedImplAccessor : ImplAccessor<IImplGISElevationSettings>,
         IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Constructors

      #region Private

      /// <summary>
      /// The constructor is private, so instances come only from Create; every instance gets the
      /// removal handler attached before it is returned.
      /// </summary>
      private GISElevationSettingsSeabedImplAccessor(OdtDataSource dataSource,
         IDomainObjectHost host,
         IDomainObjectAssociationService<AbstractDOGObject> associationService)
         : base(dataSource, host, associationService)
      {
         // Delegate for running on delete operations
         ImplRemoving += this.OnImplRemoving;
      }

      #endregion

      #endregion

      #region Properties

      #region Protected

      /// <summary>
      /// Always returns the one static ms_DataModelType instance, so every accessor of this class
      /// reports the same model type.
      /// </summary>
      protected override StringDataModelType DataModelType
      {
         get
         {
            return ms_DataModelType;
         }
      }

      #endregion

      #endregion

      #region Methods

      #region Internal

      /// <summary>
      /// Calls the base class method with the impl argument, not the private event handler of the
      /// same name below, and returns its result unchanged.
      /// </summary>
      internal bool InvokeOnImplRemoving(IImplGISElevationSettings impl)
      {
         return base.OnImplRemoving(impl);
      }

      internal static GISElevationSettingsSeabedImplAccessor Create(OdtDataSource dataSource,
         IDomainObjectHost host,
         IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new GISElevationSettingsSeabedImplAccessor(dataSource, host, associationService);
      }

      #endregion

      #region Protected

      /// <summary>
      /// Explicit interface member so callers that work with model items generically can fetch this
      /// entity; it forwards to the typed base lookup and returns the result as IImplModelItem.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
      {
         return base.GetImpl(id);
      }

      /// <summary>
      /// Parts live in different way in different mapping to document.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
      {
         // Every property handled here is a plain column: partName is null and a single attribute
         // is named. Some names differ from the property: ModelItem maps to MODELITEM_ID, and
         // Name, UnitSystemType and Version map to upper-case columns. For example, "Name" gives
         // partName null, attributeNames { "NAME" } and true. Any other name falls through to the
         // base mapping.
         if ("ElevationInterval" == propertyName)
         {
            partName = null; // For doc (non-part property)
            attributeNames = new string[] { "ElevationInterval" }; // For doc (non-part property)
            return true;
         }

         if ("ElevationMaxPoints" == propertyName)
         {
            partName = null; // For doc (non-part property)
            attributeNames = new string[] { "ElevationMaxPoints" }; // For doc (non-part property)
            return true;
         }

         if ("ElevationSourceType" == propertyName)
         {
            partName = null; // For doc (non-part property)
            attributeNames = new string[] { "ElevationSourceType" }; // For doc (non-part property)
            return true;
         }

         if ("Id" == propertyName)
         {
            partName = null; // For doc (non-part property)
            attributeNames = new string[] { "Id" }; // For doc (non-part property)
            return true;
         }

         if ("ModelItem" == propertyName)
         {
            partName = null; // For doc (non-part property)
            attributeNames = new string[] { "MODELITEM_ID" }; // For doc (non-part property)
            return true;
         }

         if ("Name" == propertyName)
         {
            partName = null; // For doc (non-part property)
            attributeNames = new string[] { "NAME" }; // For doc (non-part property)
            return true;
         }

         if ("UnitSystemType" == propertyName)
         {
            partName = null; // For doc (non-part property)
            attributeNames = new string[] { "UNITSYSTEMTYPE" }; // For doc (non-part property)
            return true;
         }

         if ("Version" == propertyName)
         {
            partName = null; // For doc (non-part property)
            attributeNames = new string[] { "VERSION" }; // For doc (non-part property)
            return true;
         } return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
         
      }

      /// <summary>
      /// Looks up the part conditions and parameters what are needed to retrieve items from the given part target.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(
         string partName, 
         IModel metaModel, 
         IStructuredQueryFactory queryFactory,
         ImplAccessor<IImplGISElevationSettings>.GetSimpleTableReference getSimpleTableReference,
         IDictionary<string, ISimpleTableReference> tableReferences, 
         IList<IValueOperand> parameterBindings, 
         IList<IConditional> conditions,
         IList<IJoinedTableReference> joins,
         IList<string> otherAttributes)
      {
         // The entity is looked up by name and given the "DOT" alias, the same alias the query
         // processor uses. The joins, conditions, bindings and attribute lists passed in are left
         // as they are.
         IEntityDefinition entityDefinition = metaModel.GetEntity(@"GISElevationSettings");

			// Create a table reference for the store entity for the impl's concrete type.
			ISimpleTableReference storeEntityTable = getSimpleTableReference("DOT", entityDefinition);

         // Specify parts as part of query
         // Not applicable
         if (!string.IsNullOrEmpty(partName))
         {
				/* No parts */
			}

			return new string[] { }; // no extra key columns returned
		}

		#endregion

		/// <summary>
		/// Explicit interface forwarder matching GetImpl above, so generic model-item code can test
		/// whether an id exists.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return base.HasImpl(id);
		}

		#region Event handlers

		/// <summary>
		/// Invoked just before we delete a SQL row for specified GISElevationSettings.
		/// </summary>
		private void OnImplRemoving(object sender,
			ImplDeletingEventArgs<IImplGISElevationSettings> e)
		{
			// The facade and its accessor are both fetched for the impl that is about to be
			// deleted; the accessor is cast to the typed Accessor so its OnFacadeDeleting can be
			// called.
			GISElevationSettings facade = this.Host.Admin.ToFacade<GISElevationSettings>(e.Impl);
			Accessor<GISElevationSettings, IImplGISElevationSettings> accessor = (Accessor<GISElevationSettings, IImplGISElevationSettings>)this.Host.Admin.GetFacadeAccessor(e.Impl);

			// A null facade skips the check, so the delete proceeds; otherwise a false result from
			// OnFacadeDeleting marks the event cancelled and the row is kept.
			if (facade != null && !accessor.OnFacadeDeleting(facade))
			{
				// Handler has cancelled this operation
				e.SetCancelled();
				return;
			}
		}

		#endregion

		#region Create implementation

		/// <summary>
		/// Make a new implementation for this accessor based on the propertyname / propertyvalue given.
		/// </summary>
		protected override IImplGISElevationSettings MakeNewImpl(object[] initValuePairs)
		{
			// Builds the impl from the property name/value pairs; unlike the root-part overload,
			// it does not register the impl or create a facade here.
			return new GISElevationSettingsSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
		}

      /// <summary>
      /// Wraps data that already exists in the store. The rootPart must really be a DataObject, or
      /// the cast throws InvalidCastException.
      /// </summary>
      protected override IImplGISElevationSettings MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         IImplGISElevationSettings impl = new GISElevationSettingsSeabedImpl(base.Cache, this, this.DataSource, (DataObject)rootPart);
         // The impl is registered in the impl cache first, and only then is a facade made for it.
         base.ImplCache.Register(impl);
         // ToFacade is called for its effect; the facade it returns is not kept.
         this.Host.Admin.ToFacade<GISElevationSettings>(impl);
         return impl;
      }

		/// <summary>
		/// Explicit interface forwarder that routes to the root-part overload, so it also registers
		/// the impl and creates its facade.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx file)
		{
			return this.MakeNewImpl(file);
		}

		#endregion

		#region Create query processor

		/// <summary>
		/// Make the query processor object that can be used to define the query that gets all GISElevationSettings for this accessor.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// Returns the nested QueryProcessor, which adds the three elevation properties on top
			// of the model-item query handling.
			return new QueryProcessor(metaModel);
		}

		#endregion

		#region Delete implementation

		public override bool DeleteImpl(IImplGISElevationSettings impl)
		{
			// The && chain stops at the first false. A bad impl does nothing; the Seabed impl's
			// own Delete runs next, and base.DeleteImpl runs only if that succeeded. The cast
			// throws if the impl is not a GISElevationSettingsSeabedImpl.
			return impl.IsGood && ((GISElevationSettingsSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		#endregion

		#endregion

		#region Member data

		/// <summary>
		/// Static and shared by all instances; its name matches the entity name used in every
		/// metamodel lookup in this class.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType(@"GISElevationSettings");

		#endregion

		#region Inner types

		/// <summary>
		/// Extends the model-item query processor with predicates for this entity's own columns;
		/// inherited properties are handled by the base MakeQueryFromCriteria.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			#region Constructors

			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			#endregion

			#region Properties

			/// <summary>
			/// Names the entity the query starts from; it is the same name used for every GetEntity
			/// call in this class.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "GISElevationSettings";
				}
			}

			#endregion

			#region Methods

			/// <summary>
			/// The only concrete type listed is the entity itself, so queries cover no other
			/// subtypes.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			#region Predicate helpers

         protected IConditional GetElevationInterval(GISElevationSettingsAccessor.QueryCriteria criteria,
            IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;

            // Each predicate helper uses the "DOT" alias, so every condition refers to the one
            // table reference that MakeQueryFromCriteria also uses for ordering.
            ISimpleTableReference subject = GetSimpleTableReference("DOT", this.Model.GetEntity("GISElevationSettings"));
            // IS_NULL and IS_NOT_NULL need no value, so they build a unary predicate and add no
            // binding; later parameter indexes are not shifted.
            if ((criteria.ElevationInterval.Operator == PredicateOperator.IS_NULL) || (criteria.ElevationInterval.Operator == PredicateOperator.IS_NOT_NULL))
            {
               condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(subject.QueryEntity.GetAttribute(@"ElevationInterval"), subject), criteria.ElevationInterval.Operator); // special case, no attribute required
               return condition;
            } 
            else if ((criteria.ElevationInterval.Operator != PredicateOperator.BETWEEN) && (criteria.ElevationInterval.Operator != PredicateOperator.NOT_BETWEEN))
            {
               // The parameter index is read from parameterBindings.Count before the value is
               // added, so the index matches the position the value is stored at. For example,
               // with no bindings yet, ElevationInterval gets index 0 and ElevationMaxPoints gets
               // index 1.
               condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(subject.QueryEntity.GetAttribute(@"ElevationInterval"), subject), criteria.ElevationInterval.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"ep"));
               // A set of values, used for list operators, is bound as one double array in a
               // single binding; otherwise the single constraint value is cast to double and
               // bound.
               if (criteria.ElevationInterval.SetConstraintValues != null)
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.ElevationInterval.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double)criteria.ElevationInterval.SingletonConstraintValue)));
               }

               return condition;
            }
            return condition;
         }

         protected IConditional GetElevationMaxPoints(GISElevationSettingsAccessor.QueryCriteria criteria,
            IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;

            ISimpleTableReference subject = GetSimpleTableReference("DOT", this.Model.GetEntity("GISElevationSettings"));
            if ((criteria.ElevationMaxPoints.Operator == PredicateOperator.IS_NULL) || (criteria.ElevationMaxPoints.Operator == PredicateOperator.IS_NOT_NULL))
            {
               condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(subject.QueryEntity.GetAttribute(@"ElevationMaxPoints"), subject), criteria.ElevationMaxPoints.Operator); // special case, no attribute required
               return condition;
            } 
            else if ((criteria.ElevationMaxPoints.Operator != PredicateOperator.BETWEEN) && (criteria.ElevationMaxPoints.Operator != PredicateOperator.NOT_BETWEEN))
            {
               // Same scheme as ElevationInterval, except the operand is typed INTEGER and the
               // values are cast to Int32 or Int32[].
               condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(subject.QueryEntity.GetAttribute(@"ElevationMaxPoints"), subject), criteria.ElevationMaxPoints.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"e6"));
               if (criteria.ElevationMaxPoints.SetConstraintValues != null)
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32[])criteria.ElevationMaxPoints.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32)criteria.ElevationMaxPoints.SingletonConstraintValue)));
               }

               return condition;
            }
            return condition;
         }

         protected IConditional GetElevationSourceType(GISElevationSettingsAccessor.QueryCriteria criteria,
            IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;

            ISimpleTableReference subject = GetSimpleTableReference("DOT", this.Model.GetEntity("GISElevationSettings"));
            if ((criteria.ElevationSourceType.Operator == PredicateOperator.IS_NULL) || (criteria.ElevationSourceType.Operator == PredicateOperator.IS_NOT_NULL))
            {
               condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(subject.QueryEntity.GetAttribute(@"ElevationSourceType"), subject), criteria.ElevationSourceType.Operator); // special case, no attribute required
               return condition;
            } 
            else if ((criteria.ElevationSourceType.Operator != PredicateOperator.BETWEEN) && (criteria.ElevationSourceType.Operator != PredicateOperator.NOT_BETWEEN))
            {
               // The source type is an enum held as text, so the parameter is typed NVARCHAR and
               // every value passes through ConvertToString before it is bound.
               condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(subject.QueryEntity.GetAttribute(@"ElevationSourceType"), subject), criteria.ElevationSourceType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"es"));
               if (criteria.ElevationSourceType.SetConstraintValues != null)
               {
                  // Enum type
                  String[] val = new String[criteria.ElevationSourceType.SetConstraintValues.Count];
                  // Converts each set member in order into a string array of the same length,
                  // which is then bound as one value.
                  for (Int32 i = 0; i < criteria.ElevationSourceType.SetConstraintValues.Count; i++)
                  {
                     val[i] = GISElevationSettingsSeabedImpl.ConvertToString(criteria.ElevationSourceType.SetConstraintValues[i]);
                  }

                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(val)));
               }
               else
               {
                  // Must be a singleton
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GISElevationSettingsSeabedImpl.ConvertToString(criteria.ElevationSourceType.SingletonConstraintValue))));
               }

               return condition;
            }
            return condition;
         }

			#endregion

			#region Overrides of StarfishQueryProcessor

			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = this.Model.GetEntity("GISElevationSettings");
            // The key is the single Id column, read through the same "DOT" table reference as the
            // other columns.
            return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"Id"), GetSimpleTableReference("DOT", entity)) };
			}

         public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
            IList<IConditional> conditions,
            IList<IValueOperand> parameterBindings)
         {
            IStructuredQueryFactory starfish = new StructuredQueryFactory();
            // The criteria must be this entity's QueryCriteria; any other type makes the cast
            // throw.
            GISElevationSettingsAccessor.QueryCriteria criteria = (GISElevationSettingsAccessor.QueryCriteria)xcriteria;
            Boolean simpleSelectListApplied = true;
            // A property's criteria can sort without filtering: a condition is added only when
            // Operator is set, but ordering is applied whenever the criteria object exists.
            if (criteria.ElevationInterval != null)
            {
               if (criteria.ElevationInterval.Operator != null)
               {
                  // Each helper adds its condition and its parameter binding together, so the
                  // order of these blocks fixes the parameter indexes.
                  AddIfNonNull(conditions, GetElevationInterval(criteria, parameterBindings));
               }
               ISimpleTableReference order = GetSimpleTableReference("DOT", this.Model.GetEntity("GISElevationSettings"));
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(order.QueryEntity.GetAttribute(@"ElevationInterval"), order), criteria.ElevationInterval.Ordering, criteria.ElevationInterval.OrderRank);
            }

            if (criteria.ElevationMaxPoints != null)
            {
               if (criteria.ElevationMaxPoints.Operator != null)
               {
                  AddIfNonNull(conditions, GetElevationMaxPoints(criteria, parameterBindings));
               }
               ISimpleTableReference order1 = GetSimpleTableReference("DOT", this.Model.GetEntity("GISElevationSettings"));
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(order1.QueryEntity.GetAttribute(@"ElevationMaxPoints"), order1), criteria.ElevationMaxPoints.Ordering, criteria.ElevationMaxPoints.OrderRank);
            }

            if (criteria.ElevationSourceType != null)
            {
               if (criteria.ElevationSourceType.Operator != null)
               {
                  AddIfNonNull(conditions, GetElevationSourceType(criteria, parameterBindings));
               }
               if (criteria.ElevationSourceType.Ordering != Ordering.None)
               {
                  throw new NotImplementedException();
               }
            }

            // The base processor adds the conditions for inherited model-item properties, and its
            // result becomes the return value, replacing the initial true.
            simpleSelectListApplied = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            // After the base call, the "DOT" entry is replaced with a fresh simple table reference
            // to this entity.
            TableReferences[@"DOT"] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(@"GISElevationSettings"), @"DOT");

            IEntityDefinition entity = this.Model.GetEntity(@"GISElevationSettings");
            ISimpleTableReference table = GetSimpleTableReference("DOT", entity);
            

            return simpleSelectListApplied;
         }
			#endregion

			#endregion

			#region Member data

			/// <summary>
			/// Holds the single name returned by GetConcreteSubtypeNames.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] {
				"GISElevationSettings"
			};

			#endregion
		}

		#endregion
	}
}
