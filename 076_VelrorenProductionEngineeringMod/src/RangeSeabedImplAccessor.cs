/*
 * Maps the Range entity of the domain model onto the Seabed data store. It tells the base accessor
 * which stored attribute backs each property, creates RangeSeabedImpl objects and their Range
 * facades, and lets a facade's accessor cancel a removal. The nested QueryProcessor turns a
 * RangeAccessor.QueryCriteria into query conditions, parameter bindings and orderings against the
 * table alias "a0". The constructor is private, so instances come from the static Create method,
 * and it subscribes to ImplRemoving so removals pass through the facade check. Deleting an impl
 * runs the impl's own Delete before the base removal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /// <summary>
   /// Implements both the typed ImplAccessor for IImplRange and IAbstractEntityImplAccessor for
   /// IImplModelItem, so a caller that holds only the model-item view can still fetch, test and
   /// create Range impls.
   /// </summary>
   [Description(
      "<b>RangeSeabedImplAccessor</b> is the implementation accessor for IImplRange mapped to the Seabed data store.")]
   [ExcludeFromCodeCoverage]
   public class RangeSeabedImplAccessor : ImplAccessor<IImplRange>,
      IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Private Variables

      /// <summary>
      /// A single static instance is shared by every accessor and handed to the base class through
      /// DataModelType; it carries the same "Range" name that the query code passes to
      /// Model.GetEntity.
      /// </summary>
      private static StringDataModelType _DataModelType = new StringDataModelType("Range");

      #endregion

      #region Protected Properties

      protected override StringDataModelType DataModelType
      {
         get { return _DataModelType; }
      }

      #endregion

      #region Private Constructors

      /// <summary>
      /// All three arguments go unchanged to the base constructor and are marked NotNull. Creation
      /// from outside goes through Create.
      /// </summary>
      private RangeSeabedImplAccessor([NotNull] OdtDataSource dataSource, [NotNull] IDomainObjectHost host,
         [NotNull] IDomainObjectAssociationService<AbstractDOGObject> associationService)
         : base(dataSource, host, associationService)
      {
         // Only the handler overload whose parameters fit the event's delegate type can be bound
         // here. With it, any removal of an impl raised by this accessor is first checked against
         // the facade.
         ImplRemoving += OnImplRemoving;
      }

      #endregion

      #region Internal Methods

      /// <summary>
      /// Each property listed here is stored as one attribute of the same name on the root part,
      /// signalled by a null partName. For example, "StartValue" gives partName null and
      /// attributeNames ["StartValue"], and the method returns true. The query code below filters
      /// StartValue on TopZ, EndValue on BottomZ and Step on TopDepth_MD, so this property mapping
      /// and the query mapping are set separately.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName,
         out IList<string> attributeNames)
      {
         if ("TopZ" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "TopZ" };
            return true;
         }
         if ("BottomZ" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "BottomZ" };
            return true;
         }
         if ("TopDepth_MD" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "TopDepth_MD" };
            return true;
         }
         if ("RangeType" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "RangeType" };
            return true;
         }
         if ("Sid" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "Sid" };
            return true;
         }
         if ("TableName" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "TableName" };
            return true;
         }
         if ("Step" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "Step" };
            return true;
         }
         if ("EndValue" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "EndValue" };
            return true;
         }
         if ("StartValue" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "StartValue" };
            return true;
         }

         // Any name not matched above, such as an inherited model-item property, is resolved by
         // the base implementation, which also decides the return value.
         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
      }

      /// <summary>
      /// Looks up the Range entity and obtains the "a0" table reference through the supplied
      /// delegate. It then returns an empty array whether or not partName is given, so it adds no
      /// part-specific conditions, joins or parameters to the lists passed in.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel,
         IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
         IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
         IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
      {
         IEntityDefinition RangeEntity = metaModel.GetEntity("Range");
         ISimpleTableReference RangeReference = getSimpleTableReference("a0",
            RangeEntity);

         if (string.IsNullOrEmpty(partName))
         {
            return new string[0];
         }
         return new string[0];
      }

      #endregion

      #region Internal Methods

      /// <summary>
      /// Forwards to the base removal check with the same impl. It is an overload separate from the
      /// private event handler further down.
      /// </summary>
      internal bool OnImplRemoving(IImplRange impl)
      {
         return base.OnImplRemoving(impl);
      }

      #endregion

      #region Internal Methods

      /// <summary>
      /// The only way to construct this accessor from outside, because the constructor is private.
      /// </summary>
      internal static RangeSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,
         IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new RangeSeabedImplAccessor(dataSource, host, associationService);
      }

      #endregion

      #region IAbstractEntityImplAccessor<IImplModelItem>

      /// <summary>
      /// The overridden GetImpl method which accommodates abstract types.
      /// </summary>
      /// <param name="id">The id to be retrieved.</param>
      /// <returns>The impl corresponding to the id.</returns>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
      {
         // Calls the typed GetImpl. The IImplRange result is returned as IImplModelItem.
         return GetImpl(id);
      }

      /// <summary>
      /// The overridden HasImpl method which accommodates abstract types.
      /// </summary>
      /// <param name="id">The id to be checked.</param>
      /// <returns>Whether an impl exists for the id.</returns>
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
      {
         // Delegates to the typed HasImpl for the same id.
         return HasImpl(id);
      }

      /// <summary>
      /// The overridden MakeNewImpl method which accommodates abstract types.
      /// </summary>
      /// <param name="rootPart">The dictionary object to pass to the construtor.</param>
      /// <returns>The corresponding impl.</returns>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         // Calls the typed root-part overload, so the impl is registered and gets its facade just
         // as in a direct call.
         return MakeNewImpl(rootPart);
      }

      #endregion

      #region Protected Methods

      /// <summary>
      /// Creates a new impl from the given name/value pairs.
      /// </summary>
      /// <param name="initValuePairs">Name/value pairs</param>
      /// <returns>RangeSeabedImpl</returns>
      protected override IImplRange MakeNewImpl(object[] initValuePairs)
      {
         // Builds an impl from name/value pairs only. Unlike the root-part overload, it does not
         // register the impl in ImplCache and does not create a facade here.
         return new RangeSeabedImpl(Cache, this, DataSource, initValuePairs);
      }

      /// <summary>
      /// Creates a new impl for the given root part, registers it and creates its facade.
      /// </summary>
      /// <param name="rootPart">RowSet with the values</param>
      /// <returns>RangeSeabedImpl</returns>
      protected override IImplRange MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         // Make the impl, register it, and then create the facade (if not already existing)
         IImplRange impl = new RangeSeabedImpl(Cache, this, DataSource,
            (DataObject)rootPart);
         // Registration comes before ToFacade, so the impl is already in ImplCache when the facade
         // is made. The cast above throws InvalidCastException if rootPart is not a DataObject.
         ImplCache.Register(impl);

         // Make the facade
         Host.Admin.ToFacade<Range>(impl);
         // Return the impl;
         return impl;
      }

      /// <summary>
      /// Supplies the nested QueryProcessor, which translates Range criteria into query conditions.
      /// </summary>
      protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
      {
         return new QueryProcessor(metaModel);
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// The &amp;&amp; chain short-circuits. An impl that is not IsGood is rejected at once. The
      /// impl's own Delete must return true before base.DeleteImpl runs, and a false at any step
      /// returns false. The cast requires the impl to be a RangeSeabedImpl, which is the only type
      /// this accessor creates.
      /// </summary>
      public override bool DeleteImpl(IImplRange impl)
      {
         return impl.IsGood && ((RangeSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
      }

      #endregion

      /// <summary>
      /// Resolves the Range facade for the impl being removed and asks that facade's accessor
      /// whether deletion may proceed. A false answer cancels the removal through SetCancelled. If
      /// no facade comes back, removal goes ahead. The cast of the facade accessor is evaluated
      /// before the null check on the facade.
      /// </summary>
      private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplRange> e)
      {
         var f = Host.Admin.ToFacade<Range>(e.Impl);
         var accessor = (Accessor<Range, IImplRange>)Host.Admin.GetFacadeAccessor(e.Impl);
         if (f != null && !accessor.OnFacadeDeleting(f))
         {
            e.SetCancelled();
         }
      }

      /// <summary>
      /// Extends the model-item query processor with the Range entity. Its root type name and its
      /// only concrete subtype are both "Range", and its criteria methods add Range-specific
      /// conditions before the base adds the inherited ones.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor

      {
         #region Constructor

         public QueryProcessor(IModel metaModel)
            : base(metaModel)
         {
         }

         #endregion

         #region Private Variables

         /// <summary>
         /// A static array shared by all processors and returned as-is by GetConcreteSubtypeNames.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new[] { "Range" };

         #endregion

         protected override string RootEntityTypeName
         {
            get { return "Range"; }
         }

         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }

         #region proc methods

         /// <summary>
         /// Builds the condition for the EndValue criterion on the BottomZ attribute. IS_NULL and
         /// IS_NOT_NULL give a unary predicate and bind nothing. Any other operator except BETWEEN
         /// and NOT_BETWEEN gives a binary predicate against a DOUBLE parameter and adds one
         /// binding. BETWEEN and NOT_BETWEEN return null, which AddIfNonNull skips.
         /// </summary>
         protected IConditional GetEndValue(RangeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional NullTest = null;
            /// "Entity": Range
            ISimpleTableReference RangeReference = GetSimpleTableReference("a0",
               Model.GetEntity("Range"));
            if (criteria.EndValue.Operator == PredicateOperator.IS_NULL || criteria.EndValue.Operator == PredicateOperator.IS_NOT_NULL)
            {
               NullTest = StarfishQueryFactory.CreatePredicate(
                  StarfishQueryFactory.CreateAttributeOperand(
                     RangeReference.QueryEntity.GetAttribute("BottomZ"), RangeReference),
                  criteria.EndValue.Operator
               );
               return NullTest;
            }
            if (criteria.EndValue.Operator != PredicateOperator.BETWEEN
                && criteria.EndValue.Operator != PredicateOperator.NOT_BETWEEN)
            {
               // The parameter index is parameterBindings.Count before the Add below, so the index
               // matches the slot the new binding takes. For example, with two bindings already
               // present, the parameter gets index 2 and the value lands at position 2.
               NullTest = StarfishQueryFactory.CreateBinaryPredicate(
                  StarfishQueryFactory.CreateAttributeOperand(
                     RangeReference.QueryEntity.GetAttribute("BottomZ"), RangeReference),
                  criteria.EndValue.Operator,
                  StarfishQueryFactory.CreateParameterOperand(
                     parameterBindings.Count,
                     QueryDataTypes.DOUBLE
                     , "X")
               );
               // A set of values is bound as one array value and must be a double[], or the cast
               // throws InvalidCastException. Otherwise the single constraint value is bound.
               if (criteria.EndValue.SetConstraintValues != null)
               {
                  parameterBindings.Add(
                     StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.EndValue.SetConstraintValues)
                     )
                  );
               }
               else
               {
                  parameterBindings.Add(
                     StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.EndValue.SingletonConstraintValue)
                     )
                  );
               }
               return NullTest;
            }
            return NullTest;
         }

         /// <summary>
         /// Builds the condition for the RangeType criterion on the RangeType attribute, using the
         /// same operator cases as GetEndValue. The parameter is NVARCHAR, and enum values are
         /// bound as their ToString text rather than as numbers.
         /// </summary>
         protected IConditional GetRangeType(RangeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional NullTest = null;
            /// "Entity": Range
            ISimpleTableReference RangeReference = GetSimpleTableReference("a0",
               Model.GetEntity("Range"));
            if (criteria.RangeType.Operator == PredicateOperator.IS_NULL || criteria.RangeType.Operator == PredicateOperator.IS_NOT_NULL)
            {
               NullTest = StarfishQueryFactory.CreatePredicate(
                  StarfishQueryFactory.CreateAttributeOperand(
                     RangeReference.QueryEntity.GetAttribute("RangeType"), RangeReference),
                  criteria.RangeType.Operator
               );
               return NullTest;
            }
            if (criteria.RangeType.Operator != PredicateOperator.BETWEEN
                && criteria.RangeType.Operator != PredicateOperator.NOT_BETWEEN)
            {
               NullTest = StarfishQueryFactory.CreateBinaryPredicate(
                  StarfishQueryFactory.CreateAttributeOperand(
                     RangeReference.QueryEntity.GetAttribute("RangeType"), RangeReference),
                  criteria.RangeType.Operator,
                  StarfishQueryFactory.CreateParameterOperand(
                     parameterBindings.Count,
                     QueryDataTypes.NVARCHAR
                     , "X")
               );
               // Set values are cast to List<RangeType>, and each element is converted with
               // ToString into a string array of the same length. Any other collection type makes
               // the cast throw.
               if (criteria.RangeType.SetConstraintValues != null)
               {
                  string[] strValues = new string[criteria.RangeType.SetConstraintValues.Count];
                  var values = (List<RangeType>)criteria.RangeType.SetConstraintValues;
                  for (int i = 0; i < criteria.RangeType.SetConstraintValues.Count; i++)
                  {
                     strValues[i] = values[i].ToString();
                  }
                  parameterBindings.Add(
                     StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(strValues)
                     )
                  );
               }
               else
               {
                  // The single enum value is bound as its ToString name, matching the text form
                  // used for sets.
                  parameterBindings.Add(
                     StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.RangeType.SingletonConstraintValue.ToString())
                     )
                  );
               }

               return NullTest;
            }
            return NullTest;
         }

         /// <summary>
         /// Builds the condition for the StartValue criterion on the TopZ attribute. It has the
         /// same cases as GetEndValue: unary for null tests, a DOUBLE parameter bound at index
         /// parameterBindings.Count for the other operators, and null for BETWEEN and NOT_BETWEEN.
         /// </summary>
         protected IConditional GetStartValue(RangeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional NullTest = null;
            /// "Entity": Range
            ISimpleTableReference RangeReference = GetSimpleTableReference("a0",
               Model.GetEntity("Range"));
            if (criteria.StartValue.Operator == PredicateOperator.IS_NULL || criteria.StartValue.Operator == PredicateOperator.IS_NOT_NULL)
            {
               NullTest = StarfishQueryFactory.CreatePredicate(
                  StarfishQueryFactory.CreateAttributeOperand(
                     RangeReference.QueryEntity.GetAttribute("TopZ"), RangeReference),
                  criteria.StartValue.Operator
               );
               return NullTest;
            }
            if (criteria.StartValue.Operator != PredicateOperator.BETWEEN
                && criteria.StartValue.Operator != PredicateOperator.NOT_BETWEEN)
            {
               NullTest = StarfishQueryFactory.CreateBinaryPredicate(
                  StarfishQueryFactory.CreateAttributeOperand(
                     RangeReference.QueryEntity.GetAttribute("TopZ"), RangeReference),
                  criteria.StartValue.Operator,
                  StarfishQueryFactory.CreateParameterOperand(
                     parameterBindings.Count,
                     QueryDataTypes.DOUBLE
                     , "X")
               );
               // Set values must be a double[], or the cast throws InvalidCastException. Otherwise
               // the single constraint value is bound.
               if (criteria.StartValue.SetConstraintValues != null)
               {
                  parameterBindings.Add(
                     StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.StartValue.SetConstraintValues)
                     )
                  );
               }
               else
               {
                  parameterBindings.Add(
                     StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.StartValue.SingletonConstraintValue)
                     )
                  );
               }
               return NullTest;
            }
            return NullTest;
         }

         /// <summary>
         /// Builds the condition for the Step criterion on the TopDepth_MD attribute. It uses the
         /// same operator cases and DOUBLE parameter binding as the other numeric criteria.
         /// </summary>
         protected IConditional GetStep(RangeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional NullTest = null;
            /// "Entity": Range
            ISimpleTableReference RangeReference = GetSimpleTableReference("a0",
               Model.GetEntity("Range"));
            if (criteria.Step.Operator == PredicateOperator.IS_NULL || criteria.Step.Operator == PredicateOperator.IS_NOT_NULL)
            {
               NullTest = StarfishQueryFactory.CreatePredicate(
                  StarfishQueryFactory.CreateAttributeOperand(
                     RangeReference.QueryEntity.GetAttribute("TopDepth_MD"), RangeReference),
                  criteria.Step.Operator
               );
               return NullTest;
            }
            if (criteria.Step.Operator != PredicateOperator.BETWEEN
                && criteria.Step.Operator != PredicateOperator.NOT_BETWEEN)
            {
               NullTest = StarfishQueryFactory.CreateBinaryPredicate(
                  StarfishQueryFactory.CreateAttributeOperand(
                     RangeReference.QueryEntity.GetAttribute("TopDepth_MD"), RangeReference),
                  criteria.Step.Operator,
                  StarfishQueryFactory.CreateParameterOperand(
                     parameterBindings.Count,
                     QueryDataTypes.DOUBLE
                     , "X")
               );
               // Set values must be a double[], or the cast throws InvalidCastException. Otherwise
               // the single constraint value is bound.
               if (criteria.Step.SetConstraintValues != null)
               {
                  parameterBindings.Add(
                     StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.Step.SetConstraintValues)
                     )
                  );
               }
               else
               {
                  parameterBindings.Add(
                     StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.Step.SingletonConstraintValue)
                     )
                  );
               }
               return NullTest;
            }
            return NullTest;
         }

         #endregion

         #region Query methods

         /// <summary>
         /// PrimaryKeyAttributes method
         /// This method returns an array of attribute IOperands belonging to the primary key of 
         /// the entity being queried.
         /// </summary>
         /// <returns></returns>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            // The key is the single Sid attribute of Range, read through the "a0" alias that the
            // criteria conditions also use.
            IEntityDefinition RangeEntity = Model.GetEntity("Range");

            return new[]
            {
               StarfishQueryFactory.CreateAttributeOperand(
                  RangeEntity.GetAttribute("Sid"),
                  GetSimpleTableReference("a0", RangeEntity))
            };
         }

         /// <summary>
         /// This method takes a criteria and constructs a query object from it
         /// It returns true if the criteria is not empty, else it returns false.
         /// </summary>
         /// <param name="xcriteria"></param>
         /// <param name="conditions"></param>
         /// <param name="parameterBindings"></param>
         /// <returns></returns>
         public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
            IList<IConditional> conditions,
            IList<IValueOperand> parameterBindings
         )
         {
            IStructuredQueryFactory QueryFactory = new StructuredQueryFactory();
            // The cast throws InvalidCastException if the caller passes criteria of another type.
            RangeAccessor.QueryCriteria criteria = (RangeAccessor.QueryCriteria)xcriteria;
            bool result = true;

            /// "Entity": Range
            ISimpleTableReference RangeReference;
            IEntityDefinition RangeEntity;

            // In each criterion block, a condition is built only when an operator is set. The
            // ordering on the mapped attribute is passed to AddOrderingIfNotNone whether or not an
            // operator is set, so a criterion can sort without filtering.
            if (criteria.StartValue != null)
            {
               if (criteria.StartValue.Operator != null)
               {
                  AddIfNonNull(conditions,
                     GetStartValue(criteria, parameterBindings));
               }
               var ARangeReference = GetSimpleTableReference("a0", Model.GetEntity("Range"));
               AddOrderingIfNotNone(
                  StarfishQueryFactory.CreateAttributeOperand(ARangeReference.QueryEntity.GetAttribute("TopZ"),
                     ARangeReference),
                  criteria.StartValue.Ordering, criteria.StartValue.OrderRank);
            }

            // EndValue filters and orders on BottomZ.
            if (criteria.EndValue != null)
            {
               if (criteria.EndValue.Operator != null)
               {
                  AddIfNonNull(conditions,
                     GetEndValue(criteria, parameterBindings));
               }
               var ARangeReference = GetSimpleTableReference("a0", Model.GetEntity("Range"));
               AddOrderingIfNotNone(
                  StarfishQueryFactory.CreateAttributeOperand(
                     ARangeReference.QueryEntity.GetAttribute("BottomZ"), ARangeReference),
                  criteria.EndValue.Ordering, criteria.EndValue.OrderRank);
            }

            // Step filters and orders on TopDepth_MD.
            if (criteria.Step != null)
            {
               if (criteria.Step.Operator != null)
               {
                  AddIfNonNull(conditions,
                     GetStep(criteria, parameterBindings));
               }
               var ARangeReference = GetSimpleTableReference("a0", Model.GetEntity("Range"));
               AddOrderingIfNotNone(
                  StarfishQueryFactory.CreateAttributeOperand(
                     ARangeReference.QueryEntity.GetAttribute("TopDepth_MD"), ARangeReference),
                  criteria.Step.Ordering, criteria.Step.OrderRank);
            }

            // RangeType can filter, but any ordering other than NONE throws
            // NotImplementedException, so it cannot be used for sorting.
            if (criteria.RangeType != null)
            {
               if (criteria.RangeType.Operator != null)
               {
                  AddIfNonNull(conditions,
                     GetRangeType(criteria, parameterBindings));
               }
               if (criteria.RangeType.Ordering != Ordering.NONE)
               {
                  throw new NotImplementedException();
               }
            }

            // The base processor adds the inherited model-item criteria after the Range ones, so
            // Range conditions and bindings come first in the lists. The base result replaces the
            // initial true and is the value returned.
            result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            // After the base call, the "a0" entry in TableReferences is set to a new reference for
            // the Range entity, which replaces any earlier entry under that alias.
            TableReferences["a0"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("Range"), "a0");

            RangeEntity = Model.GetEntity("Range");
            RangeReference = GetSimpleTableReference("a0", RangeEntity);

            return result;
         }

         #endregion

      }
   }
}
