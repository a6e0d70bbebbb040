/*
 * Maps WaterTempVelocitySurveyPoint domain objects onto the Seabed data store. It creates and
 * deletes implementation objects, translates property names to stored attribute names, and turns
 * query criteria into Starfish conditionals. The nested QueryProcessor walks a QueryCriteria in
 * MakeQueryFromCriteria and calls one helper per constrained property. Each helper returns its
 * conditional and appends the matching value to a shared parameterBindings list, so the order of
 * these calls fixes the parameter indices. Removal passes through an event handler wired in the
 * constructor that can cancel it through the facade accessor. New implementations built from a
 * root part are registered in the implementation cache before their facade is created.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using Velroren.Production.Engineering.Model.Infrastructure;
   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
   using Velroren.Production.Common.Diagnostics;
   using Velroren.Production.Common.Radix;
   using Velroren.Production.Common.ActiveServices;
   using Velroren.Production.Engineering.Model.Infrastructure;
   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;


   /// <summary>
   /// <b>WaterTempVelocitySurveyPointSeabedImplAccessor</b> is the implementation accessor for IImplWaterTempVelocitySurveyPoint mapped to the Seabed data store.
   /// </summary>
   [Description("<b>WaterTempVelocitySurveyPointSeabedImplAccessor</b> is the implementation accessor for IImplWaterTempVelocitySurveyPoint mapped to the Seabed data store.")]
   [ExcludeFromCodeCoverage]
   public class WaterTempVelocitySurveyPointSeabedImplAccessor : ImplAccessor<IImplWaterTempVelocitySurveyPoint>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Internals

      /// <summary>
      /// One instance is shared by every accessor of this type; DataModelType returns this same
      /// object rather than building a new one per call.
      /// </summary>
      private static readonly StringDataModelType ms_DataModelType = new StringDataModelType("WaterTempVelocitySurveyPoint");

      protected override StringDataModelType DataModelType
      {
         get { return ms_DataModelType; }
      }


      /// <summary>
      /// Private, so instances are made only through Create. The base accessor receives the data
      /// source, host and association service first, and then the removal handler is subscribed.
      /// </summary>
      private WaterTempVelocitySurveyPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) :
         base(dataSource, host, associationService)
      {
         // Once subscribed, every removal signalled through ImplRemoving reaches
         // OnWaterTempVelocitySurveyPointImplRemoving, which can cancel it before the base removal
         // logic runs.
         ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplWaterTempVelocitySurveyPoint>>(OnWaterTempVelocitySurveyPointImplRemoving);
      }


      #region QueryProcessor
      /// <summary>
      /// Extends the model-item query processor. It adds conditionals and orderings for Elevation,
      /// Temperature, CurrentVelocity and the owning survey reference, then lets the base handle
      /// the properties it inherits.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
      {
         public QueryProcessor(IModel metaModel) : base(metaModel)
         {
         }

         /// <summary>
         /// Names the same entity that every helper below looks up with Model.GetEntity, so
         /// conditionals and table references all refer to one entity definition.
         /// </summary>
         protected override string RootEntityTypeName
         {
            get { return "WaterTempVelocitySurveyPoint"; }
         }
         /// <summary>
         /// Static and shared by every processor. GetConcreteSubtypeNames returns this array
         /// itself, not a copy, so a caller that changed it would change it for all processors.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new string[] {
            "WaterTempVelocitySurveyPoint"
         };
         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }

         #region Criteria helper methods

         /// <summary>
         /// Builds the Starfish conditional for constraint property <code>CurrentVelocity</code> and its corresponding parameter bindings.
         /// </summary>
         /// <param name="criteria">The criteria object being transformed.</param>
         /// <param name="parameterBindings">The list of parameter values.</param>
         /// <returns>Returns the built conditional.</returns>
         protected IConditional GetCurrentVelocity(WaterTempVelocitySurveyPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            // Stays null for BETWEEN and NOT_BETWEEN, which match neither branch below.
            // AddIfNonNull in MakeQueryFromCriteria then skips the null, and no parameter binding
            // is added for this property.
            IConditional conditional = null;

            // Get the table reference from the base selected entity
            ISimpleTableReference mainTableReference = GetSimpleTableReference("THIS", Model.GetEntity("WaterTempVelocitySurveyPoint"));

            // IS_NULL and IS_NOT_NULL are unary: they test the column alone and bind no parameter,
            // so parameterBindings is left unchanged.
            if (criteria.CurrentVelocity.Operator == PredicateOperator.IS_NULL ||
               criteria.CurrentVelocity.Operator == PredicateOperator.IS_NOT_NULL)
            {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("CurrentVelocity"), mainTableReference), criteria.CurrentVelocity.Operator);
            }
            else if (criteria.CurrentVelocity.Operator != PredicateOperator.BETWEEN && criteria.CurrentVelocity.Operator != PredicateOperator.NOT_BETWEEN)
            {
               // The parameter operand takes parameterBindings.Count as its index before the value
               // is appended, so the index equals the slot the value lands in. For example, with
               // two bindings already present the operand gets index 2 and the value added below
               // becomes element 2. Appending the value first would shift it out of line with its
               // placeholder.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("CurrentVelocity"), mainTableReference), criteria.CurrentVelocity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Simulation/Point/CurrentVelocity"));
               // A set of constraint values is cast to double[] and bound as one value; otherwise
               // the single value is bound. Either way exactly one binding is added, matching the
               // one parameter operand created above.
               if (criteria.CurrentVelocity.SetConstraintValues != null)
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CurrentVelocity.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CurrentVelocity.SingletonConstraintValue)));
               }
            }
            return conditional;
         }

         /// <summary>
         /// Builds the Starfish conditional for constraint property <code>Elevation</code> and its corresponding parameter bindings.
         /// </summary>
         /// <param name="criteria">The criteria object being transformed.</param>
         /// <param name="parameterBindings">The list of parameter values.</param>
         /// <returns>Returns the built conditional.</returns>
         protected IConditional GetElevation(WaterTempVelocitySurveyPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            // Follows the same scheme as GetCurrentVelocity, applied to the Elevation column; the
            // result is null for BETWEEN and NOT_BETWEEN.
            IConditional conditional = null;

            // Get the table reference from the base selected entity
            ISimpleTableReference mainTableReference = GetSimpleTableReference("THIS", Model.GetEntity("WaterTempVelocitySurveyPoint"));

            if (criteria.Elevation.Operator == PredicateOperator.IS_NULL ||
               criteria.Elevation.Operator == PredicateOperator.IS_NOT_NULL)
            {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("Elevation"), mainTableReference), criteria.Elevation.Operator);
            }
            else if (criteria.Elevation.Operator != PredicateOperator.BETWEEN && criteria.Elevation.Operator != PredicateOperator.NOT_BETWEEN)
            {
               // The index is again taken from the current binding count before the value is
               // added, keeping the Elevation placeholder aligned with its value.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("Elevation"), mainTableReference), criteria.Elevation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Simulation/Point/Elevation"));
               if (criteria.Elevation.SetConstraintValues != null)
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Elevation.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Elevation.SingletonConstraintValue)));
               }
            }
            return conditional;
         }

         /// <summary>
         /// Builds the Starfish conditional for constraint property <code>Temperature</code> and its corresponding parameter bindings.
         /// </summary>
         /// <param name="criteria">The criteria object being transformed.</param>
         /// <param name="parameterBindings">The list of parameter values.</param>
         /// <returns>Returns the built conditional.</returns>
         protected IConditional GetTemperature(WaterTempVelocitySurveyPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            // Follows the same scheme as GetCurrentVelocity, applied to the Temperature column,
            // including the null result for BETWEEN and NOT_BETWEEN.
            IConditional conditional = null;

            // Get the table reference from the base selected entity
            ISimpleTableReference mainTableReference = GetSimpleTableReference("THIS", Model.GetEntity("WaterTempVelocitySurveyPoint"));

            if (criteria.Temperature.Operator == PredicateOperator.IS_NULL ||
               criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL)
            {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("Temperature"), mainTableReference), criteria.Temperature.Operator);
            }
            else if (criteria.Temperature.Operator != PredicateOperator.BETWEEN && criteria.Temperature.Operator != PredicateOperator.NOT_BETWEEN)
            {
               // The index is again taken from the current binding count before the value is
               // added, keeping the Temperature placeholder aligned with its value.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("Temperature"), mainTableReference), criteria.Temperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Simulation/Point/Temperature"));
               if (criteria.Temperature.SetConstraintValues != null)
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Temperature.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
               }
            }
            return conditional;
         }

         /// <summary>
         /// Builds the Starfish conditional for constraint property <code>WaterTempVelocitySurvey</code> and its corresponding parameter bindings.
         /// </summary>
         /// <param name="criteria">The criteria object being transformed.</param>
         /// <param name="parameterBindings">The list of parameter values.</param>
         /// <returns>Returns the built conditional.</returns>
         protected IConditional GetWaterTempVelocitySurvey(WaterTempVelocitySurveyPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            // Matches the survey reference by identity rather than by value. Each survey in the
            // criteria is converted to its Seabed impl, and the integer "objectId" of that impl's
            // root part is bound as an INTEGER parameter labelled "RootId". Any operator other
            // than the six handled below returns null, which makes MakeQueryFromCriteria return
            // false.
            IConditional conditional;
            IEntityDefinition entityDefinition = Model.GetEntity("WaterTempVelocitySurveyPoint");
            ISimpleTableReference mainReference = GetSimpleTableReference("THIS", entityDefinition);
            IModel originalModel = Model;

            // The null tests compare the reference column directly and add no parameter binding.
            if (criteria.WaterTempVelocitySurvey.Operator == PredicateOperator.IS_NULL)
            {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("waterTempVelocitySurvey"), mainReference), PredicateOperator.IS_NULL);
               return conditional;
            }
            else if (criteria.WaterTempVelocitySurvey.Operator == PredicateOperator.IS_NOT_NULL)
            {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("waterTempVelocitySurvey"), mainReference), PredicateOperator.IS_NOT_NULL);
               return conditional;
            }
            else if (criteria.WaterTempVelocitySurvey.Operator == PredicateOperator.EQUAL_TO)
            {
               // The operand index is taken from the binding count before the root-part objectId
               // is appended, the same alignment rule the numeric helpers follow.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("waterTempVelocitySurvey"), mainReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "RootId", 0));
               parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((WaterTempVelocitySurveySeabedImpl)ToImpl<WaterTempVelocitySurveySeabedImpl>(criteria.WaterTempVelocitySurvey.SingletonConstraintValue)).GetRootPart(EntityCreateOption.Create).GetInt("objectId"))));
               return conditional;
            }
            else if (criteria.WaterTempVelocitySurvey.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("waterTempVelocitySurvey"), mainReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "RootId", 0));
               parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((WaterTempVelocitySurveySeabedImpl)ToImpl<WaterTempVelocitySurveySeabedImpl>(criteria.WaterTempVelocitySurvey.SingletonConstraintValue)).GetRootPart(EntityCreateOption.Create).GetInt("objectId"))));
               return conditional;
            }
            else if (criteria.WaterTempVelocitySurvey.Operator == PredicateOperator.IN)
            {
               // IN binds a single parameter that can hold either an int array or one id,
               // depending on whether a set was supplied.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("waterTempVelocitySurvey"), mainReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "RootId", 0));
               if (criteria.WaterTempVelocitySurvey.SetConstraintValues != null)
               {
                  // The array has exactly as many slots as the constraint set. For example, three
                  // surveys become a three-element int[] of their root-part object ids, in list
                  // order, bound as one value.
                  int[] valueArray = new int[criteria.WaterTempVelocitySurvey.SetConstraintValues.Count];
                  for (int i = 0; i < criteria.WaterTempVelocitySurvey.SetConstraintValues.Count; i++)
                  {
                     // SetConstraintValues is read as IList<WaterTempVelocitySurvey>; element i is
                     // converted to its Seabed impl and its root objectId fills slot i.
                     valueArray[i] = ((WaterTempVelocitySurveySeabedImpl)ToImpl<WaterTempVelocitySurveySeabedImpl>(((IList<WaterTempVelocitySurvey>)criteria.WaterTempVelocitySurvey.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.Create).GetInt("objectId");
                  }
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
               }
               else
               {
                  // Without a set, the single constraint value is bound in place of an array under
                  // the same IN operand.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((WaterTempVelocitySurveySeabedImpl)ToImpl<WaterTempVelocitySurveySeabedImpl>(criteria.WaterTempVelocitySurvey.SingletonConstraintValue)).GetRootPart(EntityCreateOption.Create).GetInt("objectId"))));
               }
               return conditional;
            }
            else if (criteria.WaterTempVelocitySurvey.Operator == PredicateOperator.NOT_IN)
            {
               // NOT_IN builds the same bindings as IN, with only the predicate operator
               // differing.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("waterTempVelocitySurvey"), mainReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "RootId", 0));
               if (criteria.WaterTempVelocitySurvey.SetConstraintValues != null)
               {
                  int[] valueArray = new int[criteria.WaterTempVelocitySurvey.SetConstraintValues.Count];
                  for (int i = 0; i < criteria.WaterTempVelocitySurvey.SetConstraintValues.Count; i++)
                  {
                     valueArray[i] = ((WaterTempVelocitySurveySeabedImpl)ToImpl<WaterTempVelocitySurveySeabedImpl>(((IList<WaterTempVelocitySurvey>)criteria.WaterTempVelocitySurvey.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.Create).GetInt("objectId");
                  }
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((WaterTempVelocitySurveySeabedImpl)ToImpl<WaterTempVelocitySurveySeabedImpl>(criteria.WaterTempVelocitySurvey.SingletonConstraintValue)).GetRootPart(EntityCreateOption.Create).GetInt("objectId"))));
               }
               return conditional;
            }
            // Reached for every operator outside the six above, for example BETWEEN; the null
            // return is the signal the caller turns into a false result.
            return null;
         }

         #endregion

         /// <summary>
         /// Get the attributes used by the primary key constraint.
         /// </summary>
         /// <returns>Returns an array with all the attributes used by the primary key constraint.</returns>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            // The key is a single operand: the objectId attribute of this entity on the "THIS"
            // table reference.
            IEntityDefinition entity = Model.GetEntity("WaterTempVelocitySurveyPoint");

            return new IOperand[]{
               StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("objectId"), GetSimpleTableReference("THIS", entity)),
            };
         }

         /// <summary>
         /// Constraints are processed in a fixed order: Elevation, Temperature, CurrentVelocity,
         /// the survey reference, then the base properties. This order decides parameter indices.
         /// For example, if only Elevation and CurrentVelocity hold single values and the list
         /// starts empty, Elevation's value is binding 0 and CurrentVelocity's is binding 1.
         /// </summary>
         public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
         {
            IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
            var criteria = (WaterTempVelocitySurveyPointAccessor.QueryCriteria)xcriteria;

            bool allSucceeded = true;

            // First test null constraints to remove branches from the query
            if (criteria.Elevation != null)
            {
               // A constraint object may carry only an ordering with no operator. In that case no
               // conditional or binding is built, but the ordering below is still registered.
               if (criteria.Elevation.Operator != null)
               {
                  AddIfNonNull(conditions, GetElevation(criteria, parameterBindings));
               }
               // Verify whether Elevation has an order modifier on it
               ISimpleTableReference mainTableReference = GetSimpleTableReference("THIS", Model.GetEntity("WaterTempVelocitySurveyPoint"));
               // The ordering and its rank are passed on for every present Elevation constraint;
               // the helper's name shows that an ordering of None is meant to add nothing.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("Elevation"), mainTableReference), criteria.Elevation.Ordering, criteria.Elevation.OrderRank);
            }
            if (criteria.Temperature != null)
            {
               if (criteria.Temperature.Operator != null)
               {
                  AddIfNonNull(conditions, GetTemperature(criteria, parameterBindings));
               }
               // Verify whether Temperature has an order modifier on it
               ISimpleTableReference mainTableReference = GetSimpleTableReference("THIS", Model.GetEntity("WaterTempVelocitySurveyPoint"));
               // Temperature is handled in the same way, so its ordering is registered even when
               // no operator is set.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("Temperature"), mainTableReference), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
            }
            if (criteria.CurrentVelocity != null)
            {
               if (criteria.CurrentVelocity.Operator != null)
               {
                  AddIfNonNull(conditions, GetCurrentVelocity(criteria, parameterBindings));
               }
               // Verify whether CurrentVelocity has an order modifier on it
               ISimpleTableReference mainTableReference = GetSimpleTableReference("THIS", Model.GetEntity("WaterTempVelocitySurveyPoint"));
               // CurrentVelocity is handled in the same way, so its ordering is registered even
               // when no operator is set.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute("CurrentVelocity"), mainTableReference), criteria.CurrentVelocity.Ordering, criteria.CurrentVelocity.OrderRank);
            }
            // The survey constraint goes to its helper without an operator check. A null result
            // ends the method with false, before any base conditions are added.
            if (criteria.WaterTempVelocitySurvey != null)
            {
               IConditional waterTempVelocitySurveyConditional = GetWaterTempVelocitySurvey(criteria, parameterBindings);
               if (waterTempVelocitySurveyConditional != null)
                  AddIfNonNull(conditions, waterTempVelocitySurveyConditional);
               else
                  return false;

               // Any ordering on the survey reference throws NotImplementedException, after its
               // conditional and bindings have already been added to the lists.
               if (criteria.WaterTempVelocitySurvey.Ordering != Ordering.None)
                  throw new System.NotImplementedException();
            }

            // The base appends its own conditionals and bindings to the same lists, after this
            // entity's, and its result becomes the method's return value.
            allSucceeded = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

            // Build the table reference list             
            TableReferences["THIS"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("WaterTempVelocitySurveyPoint"), "THIS");
            IEntityDefinition entityDefinition = Model.GetEntity("WaterTempVelocitySurveyPoint");
            ISimpleTableReference mainReference = GetSimpleTableReference("THIS", entityDefinition);
            return allSucceeded;
         }
      }
      #endregion QueryProcessor
      #endregion

      #region IImplAccessor implementation

      /// <summary>
      /// Lets other types in the assembly reach the base class's OnImplRemoving directly.
      /// </summary>
      internal bool BaseOnImplRemoving(IImplWaterTempVelocitySurveyPoint impl)
      {
         return base.OnImplRemoving(impl);
      }
      /// <summary>
      /// The only way to construct this accessor, because the constructor is private.
      /// </summary>
      internal static WaterTempVelocitySurveyPointSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new WaterTempVelocitySurveyPointSeabedImplAccessor(dataSource, host, associationService);
      }

      /// <summary>
      /// Explicit interface member that forwards to the typed GetImpl, so this accessor can serve
      /// callers that only know IImplModelItem.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
      {
         return GetImpl(id);
      }

      /// <summary>
      /// Every property matched here is stored on the root (partName null) under a single
      /// attribute, and names are compared case-sensitively. Most map to an attribute of the same
      /// name, but "waterTempVelocitySurvey" maps to "inSimulationPoint". Anything unmatched, for
      /// example "elevation" in lower case, falls through to the base.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
      {
         if ("objectId" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "objectId" };
            return true;
         }
         else if ("CurrentVelocity" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "CurrentVelocity" };
            return true;
         }
         else if ("instanceId" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "instanceId" };
            return true;
         }
         else if ("Elevation" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "Elevation" };
            return true;
         }
         else if ("Temperature" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "Temperature" };
            return true;
         }
         else if ("waterTempVelocitySurvey" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "inSimulationPoint" };
            return true;
         }
         else if ("description" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "description" };
            return true;
         }
         else if ("shortDescription" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "shortDescription" };
            return true;
         }
         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
      }

      /// <summary>
      /// Returns an empty array for any part name and adds nothing to the conditions, joins or
      /// bindings it receives.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplWaterTempVelocitySurveyPoint>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
      {
         IEntityDefinition WaterTempVelocitySurveyPointEntity = metaModel.GetEntity("WaterTempVelocitySurveyPoint");
         ISimpleTableReference WaterTempVelocitySurveyPointTableReference = getSimpleTableReference("THIS", WaterTempVelocitySurveyPointEntity);
         return new string[0];
      }

      #endregion

      /// <summary>
      /// Explicit interface member that forwards to the typed HasImpl.
      /// </summary>
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
      {
         return HasImpl(id);
      }

      /// <summary>
      /// Cancels the removal only when a facade exists and its accessor's OnFacadeDeleting returns
      /// false. When ToFacade yields null, the removal goes ahead without consulting the accessor.
      /// </summary>
      private void OnWaterTempVelocitySurveyPointImplRemoving(object sender, ImplDeletingEventArgs<IImplWaterTempVelocitySurveyPoint> args)
      {
         var facade = Host.Admin.ToFacade<WaterTempVelocitySurveyPoint>(args.Impl);
         var accessor = (Accessor<WaterTempVelocitySurveyPoint, IImplWaterTempVelocitySurveyPoint>)Host.Admin.GetFacadeAccessor(args.Impl);
         if ((facade != null) && !accessor.OnFacadeDeleting(facade))
         {
            args.SetCancelled();
         }
      }

      /// <summary>
      /// Builds an impl from initial value pairs. Unlike the root-part overload, it does not
      /// register the impl in ImplCache or create a facade here.
      /// </summary>
      protected override IImplWaterTempVelocitySurveyPoint MakeNewImpl(object[] initValuePairs)
      {
         return new WaterTempVelocitySurveyPointSeabedImpl(Cache, this, DataSource, initValuePairs);
      }

      protected override IImplWaterTempVelocitySurveyPoint MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         // Wraps an existing root part, so the impl starts from stored data rather than from
         // initial values.
         IImplWaterTempVelocitySurveyPoint impl = new WaterTempVelocitySurveyPointSeabedImpl(Cache, (AbstractImplAccessor)this, DataSource, (IDictionaryObject)rootPart);

         // Registration comes before facade creation, as the comment below requires.
         ImplCache.Register(impl);

         // Create facade object here AFTER setting root AND registering with cache
         Host.Admin.ToFacade<WaterTempVelocitySurveyPoint>(impl);

         return impl;
      }

      /// <summary>
      /// Explicit interface member that delegates to the root-part overload, so registration and
      /// facade creation also happen on this path.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return (IImplModelItem)MakeNewImpl(rootPart);
      }

      /// <summary>
      /// Each call returns a new QueryProcessor bound to the given meta-model.
      /// </summary>
      protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
      {
         return new QueryProcessor(metaModel);
      }

      /// <summary>
      /// The &amp;&amp; operators short-circuit. An impl whose IsGood is false returns false
      /// untouched. If the Seabed Delete fails, base.DeleteImpl is not called. Only when both
      /// earlier steps succeed does the base delete run.
      /// </summary>
      public override bool DeleteImpl(IImplWaterTempVelocitySurveyPoint impl)
      {
         return impl.IsGood && ((WaterTempVelocitySurveyPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
      }
   }
}
