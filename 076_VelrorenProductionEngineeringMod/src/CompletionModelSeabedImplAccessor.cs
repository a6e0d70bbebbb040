/*
 * Routes operations on completion models to one accessor per concrete subtype. The accessor builds
 * no completion model itself. To get, check, create or make an impl, it reads a type name from the
 * root part or the durable id, looks up the accessor registered for that name and returns that
 * accessor's first non-null answer. The table from names to accessors is built on first use from
 * the host's admin service, for the same data source. The nested QueryProcessor turns the
 * fluid-link constraint of completion-model criteria into conditionals with positional parameter
 * bindings, then passes the rest of the criteria to its base processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Threading;

   #pragma warning disable // Disable all warnings   
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

   [Description("<b>CompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplCompletionModel mapped to the Seabed data store.")]
   [ExcludeFromCodeCoverage]
   public partial class CompletionModelSeabedImplAccessor : ImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      /// <summary>
      /// Cache that maps each concrete subtype type name to its accessors. It stays null until the
      /// ConcreteSubtypeAccessors property first runs, and after that it holds whichever dictionary
      /// won the first exchange.
      /// </summary>
      private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplCompletionModel>>> mConcreteSubtypeAccessors;

      /// <summary>
      /// Private, so code outside the class gets instances only through Create.
      /// </summary>
      private CompletionModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
         : base(dataSource, host, associationService)
      {
      }

      /// <summary>
      /// Reports the shared static data model type, so every instance has the same value.
      /// </summary>
      protected override StringDataModelType DataModelType
      {
         get { return ms_DataModelType; }
      }

      private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplCompletionModel>>> ConcreteSubtypeAccessors
      {
         get
         {
            // If several threads find the field null at the same time, each builds its own
            // dictionary. CompareExchange stores only the first one, and the others are thrown
            // away. Because of this, PopulateConcreteSubtypeAccessors, and the host lookups inside
            // it, can run more than once.
            if (mConcreteSubtypeAccessors == null)
               Interlocked.CompareExchange(ref mConcreteSubtypeAccessors, PopulateConcreteSubtypeAccessors(), null);

            // Reads the field back instead of returning the local result, so every caller gets the
            // one stored dictionary, even a thread whose copy lost the exchange.
            return mConcreteSubtypeAccessors;
         }
      }

      /// <summary>
      /// Gives code in the same assembly access to the protected OnImplRemoving hook and returns
      /// its result unchanged.
      /// </summary>
      internal bool OnImplRemovingInternal(IImplCompletionModel impl)
      {
         return OnImplRemoving(impl);
      }

      internal static CompletionModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,
                                                                                         IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new CompletionModelSeabedImplAccessor(dataSource, host, associationService);
      }

      /// <summary>
      /// Builds the lookup table used by GetImpl, HasImpl, MakeNewImpl and CreateImpl. It has
      /// eleven keys, and each value is a one-element array holding the accessor that the host
      /// returns for that subtype's impl interface on this data source. A repeated key would make
      /// Dictionary.Add throw an ArgumentException.
      /// </summary>
      private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplCompletionModel>>> PopulateConcreteSubtypeAccessors()
      {
         var concreteSubtypeAccessors = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplCompletionModel>>>();
         // The cast assumes the host returns an accessor that also implements the completion-model
         // accessor interface. If it does not, an InvalidCastException is thrown while the table
         // is being built.
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_BACK_PRESSURE_COMPLETION_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplBackPressureCompletionModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_DARCY_COMPLETION_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplDarcyCompletionModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_DISTRIBUTED_COMPLETION_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplDistributedCompletionModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_FETKOVITCH_EQUATION_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplFetkovitchEquationModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_FORCHHEIMER_COMPLETION_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplForchheimerCompletionModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_HYDRAULIC_FRACTURE_COMPLETION_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplHydraulicFractureCompletionModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_JONES_COMPLETION_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplJonesCompletionModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_MULTI_POINT_IPR_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplMultiPointIPRModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_PI_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplPIModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_VOGEL_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplVogelModel))
         });
         concreteSubtypeAccessors.Add(ObjectTypes.IMPL_MANAGABLE_ENTITY_TRILINEAR_TRANSIENT_MODEL_CLASS_NAME, new IAbstractEntityImplAccessor<IImplCompletionModel>[] {
            (IAbstractEntityImplAccessor<IImplCompletionModel>) Host.Admin.GetImplAccessor(DataSource,typeof(IImplTrilinearTransientModel))
         });

         // The keys here are the same eleven type names that IsCompatibleRootPart accepts. Both
         // lists have to change together when a subtype is added.
         return concreteSubtypeAccessors;
      }

      /// <summary>
      /// The indexer throws KeyNotFoundException for any type name that is not one of the eleven
      /// registered subtypes. Every dispatching method here therefore fails with an exception,
      /// rather than returning null, for an unknown type.
      /// </summary>
      private IList<IAbstractEntityImplAccessor<IImplCompletionModel>> FindConcreteSubtypeAccessors(string rootTypeName)
      {
         return this.ConcreteSubtypeAccessors[rootTypeName];
      }

      // explicit cast to make IImplModelItem underlying explicit interface implementations private.
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
      {
         // Returns the completion-model impl from the public GetImpl as the wider model-item type.
         return GetImpl(durableId);
      }

      // explicit cast to make IImplCompletionModel underlying explicit interface implementations private.
      IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId durableId)
      {
            return GetImpl(durableId);
      }

      /// <summary>
      /// Maps a property name to the attributes that store it. A null part name means the attribute
      /// is on the root part. For example, "NumberOfContributingSeries" resolves to the single
      /// attribute "colsSeen" and the method returns true. Names that are not listed fall through
      /// to the base class.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
      {
         if (propertyName == "Id") 
         {
            partName = null;
            attributeNames = new string[] { "Id" };
            return true;
         }
         if (propertyName == "MultiPointIPRFluidLink") 
         {
            partName = null;
            attributeNames = new string[] { "FluidLink_id" };
            return true;
         }
         if (propertyName == "AppExtension") 
         {
            partName = null;
            attributeNames = new string[] { "ExtensionData" };
            return true;
         }
         if (propertyName == "NumberOfContributingSeries") 
         {
            partName = null;
            attributeNames = new string[] { "colsSeen" };
            return true;
         }
         if (propertyName == "Model") 
         {
            partName = null;
            attributeNames = new string[] { "IntegralParamsCache" };
            return true;
         }
         if (propertyName == "NumberOfReservoirPressure") 
         {
            partName = null;
            attributeNames = new string[] { "NumberOfReservoirPressure" };
            return true;
         }

         // Property names not matched above, including every inherited property, are resolved by
         // the base accessor.
         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
      }
      protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
                                                                 GetSimpleTableReference getSimpleTableReference,
                                                                 IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
                                                                 IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
      {
         IEntityDefinition completionModelEntity = metaModel.GetEntity("CompletionModel");
         ISimpleTableReference completionModelTable = getSimpleTableReference("T1184", completionModelEntity);

         if (String.IsNullOrEmpty(partName))
         {
            return Array.Empty<string>();
         }
         return Array.Empty<string>();
      }
      // explicit cast to make IImpl underlying explicit interface implementations private.
      bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId durableId)
      {
         return HasImpl(durableId);
      }

      // explicit cast to make IImpl underlying explicit interface implementations private.
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
      {
         return HasImpl(durableId);
      }

      /// <summary>
      /// Looks up the subtype accessors for the root part's type name. It asks each compatible one
      /// to make the impl and returns the first non-null result. It returns null if none produces
      /// one, and it throws through FindConcreteSubtypeAccessors if the type name is not
      /// registered.
      /// </summary>
      protected override IImplCompletionModel MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         IList<IAbstractEntityImplAccessor<IImplCompletionModel>> concreteSubtypes = FindConcreteSubtypeAccessors(rootPart.Type.ToString());
         for (int i = 0; i < concreteSubtypes.Count; ++i)
         {
            IAbstractEntityImplAccessor<IImplCompletionModel> concreteSubtypeAccessor = concreteSubtypes[i];
            // Checks compatibility before delegating, so a subtype accessor is asked to make an
            // impl only for a root part it accepts.
            if (concreteSubtypeAccessor.IsCompatibleRootPart(rootPart))
            {
               IImplCompletionModel concreteSubtypeImpl = concreteSubtypeAccessor.MakeNewImpl(rootPart);
               if (concreteSubtypeImpl != null)
                  return concreteSubtypeImpl;
            }
         }

         // Reached when every registered accessor was incompatible or returned null.
         return null;
      }

      // explicit cast to make IImpl underlying explicit interface implementations private.
      IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
            return MakeNewImpl(rootPart);
      }

      /// <summary>
      /// Completion models are built only through a subtype accessor from an existing root part, so
      /// making one from initial value pairs always throws NotSupportedException.
      /// </summary>
      protected override IImplCompletionModel MakeNewImpl(object[] initValuePairs)
      {
         throw new NotSupportedException("StarfishCE.Model.NoPreAssignedMakeNewImplForIImplCompletionModel");
      }

      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
            return MakeNewImpl(rootPart);
      }

      /// <summary>
      /// Works the same way as MakeNewImpl(rootPart), but calls each compatible subtype accessor's
      /// CreateImpl. It returns the first non-null domain-object impl, or null.
      /// </summary>
      public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
      {
         IList<IAbstractEntityImplAccessor<IImplCompletionModel>> concreteSubtypes = FindConcreteSubtypeAccessors(rootPart.Type.ToString());
         for (int i = 0; i < concreteSubtypes.Count; ++i)
         {
            IAbstractEntityImplAccessor<IImplCompletionModel> concreteSubtypeAccessor = concreteSubtypes[i];
            if (concreteSubtypeAccessor.IsCompatibleRootPart(rootPart))
            {
               IDomainObjectImpl concreteSubtypeImpl = concreteSubtypeAccessor.CreateImpl(rootPart);
               if (concreteSubtypeImpl != null)
                  return concreteSubtypeImpl;
            }
         }

         return null;
     }

     public override bool DeleteImpl(IImplCompletionModel impl)
     {
         // Uses short-circuit evaluation. An impl that is not good returns false without deleting
         // anything, and if the impl's own Delete returns false, the base DeleteImpl is skipped.
         // The cast throws InvalidCastException for an impl of any other class.
         return (impl.IsGood && ((CompletionModelSeabedImpl)impl).Delete() && base.DeleteImpl(impl));
     }

     /// <summary>
     /// Picks the subtype from the type name stored in the durable id, not from a root part. It
     /// returns the first impl that a registered accessor finds, or null if none finds one.
     /// </summary>
     public override IImplCompletionModel GetImpl(DurableId DurableId)
     {
         IList<IAbstractEntityImplAccessor<IImplCompletionModel>> concreteSubtypes = FindConcreteSubtypeAccessors(ObjectId.TypeNameOf(DurableId));
         for (int i = 0; i < concreteSubtypes.Count; ++i)
         {
             IAbstractEntityImplAccessor<IImplCompletionModel> concreteSubtypeAccessor = concreteSubtypes[i];
             IImplCompletionModel impl = concreteSubtypeAccessor.GetImpl(DurableId);
             if (impl != null)
                return impl;
         }

         return null;
     }

     /// <summary>
     /// Answers true as soon as any accessor registered for the durable id's type name has the
     /// impl. It throws through FindConcreteSubtypeAccessors for an unregistered type name.
     /// </summary>
     public override bool HasImpl(DurableId DurableId)
     {
         IList<IAbstractEntityImplAccessor<IImplCompletionModel>> concreteSubtypes = FindConcreteSubtypeAccessors(ObjectId.TypeNameOf(DurableId));
         for (int i = 0; i < concreteSubtypes.Count; ++i)
         {
             IAbstractEntityImplAccessor<IImplCompletionModel> concreteSubtypeAccessor = concreteSubtypes[i];
             if (concreteSubtypeAccessor.HasImpl(DurableId))
                return true;
         }

         return false;
      }

      public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
      {
         // Each check compares the root part's type name with one of the eleven concrete subtype
         // names. An unknown name reaches the final else and returns false, so callers can test
         // compatibility before any lookup that would throw.
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_BACK_PRESSURE_COMPLETION_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_DARCY_COMPLETION_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_DISTRIBUTED_COMPLETION_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_FETKOVITCH_EQUATION_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_FORCHHEIMER_COMPLETION_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_HYDRAULIC_FRACTURE_COMPLETION_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_JONES_COMPLETION_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_MULTI_POINT_IPR_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_PI_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_VOGEL_MODEL_CLASS_NAME) return true;
         if (obj.Type.ToString() == ObjectTypes.IMPL_MANAGABLE_ENTITY_TRILINEAR_TRANSIENT_MODEL_CLASS_NAME) return true;
         else return false;
      }

      /// <summary>
      /// Static, so every accessor instance reports the same "CompletionModel" data model type.
      /// </summary>
      private static StringDataModelType ms_DataModelType = new StringDataModelType("CompletionModel");

      /// <summary>
      /// Builds queries for completion models. It adds the fluid-link criterion on top of what the
      /// model-item query processor already handles.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
      {
         public QueryProcessor(IModel metaModel)
            : base(metaModel)
         {
         }

         /// <summary>
         /// Names the entity that both GetPrimaryKeyAttributes and GetFluidLink look up in the meta
         /// model.
         /// </summary>
         protected override string RootEntityTypeName
         {
            get { return "CompletionModel"; }
         }

         protected override string[] GetConcreteSubtypeNames()
         {
            // Returns the shared static array itself, so a caller that changes an element changes
            // it for every QueryProcessor.
            return ms_ConcreteSubtypeNames;
         }

         /// <summary>
         /// Turns the fluid-link criterion into one conditional on the "T1184" table reference.
         /// Null operators check two link attributes. Comparison and set operators compare one
         /// attribute with a parameter whose value is the integer "Id" of each linked impl's root
         /// part. It returns null for any other operator, and the caller treats that as a failed
         /// query.
         /// </summary>
         protected IConditional GetFluidLink(CompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IEntityDefinition entity = Model.GetEntity("CompletionModel");
            ISimpleTableReference table = GetSimpleTableReference("T1184", entity);
            IModel model = this.Model;

            if (criteria.FluidLink.Operator == PredicateOperator.IS_NULL)
            {
               // IS_NULL matches when either link attribute is null, because the two predicates
               // are combined with OR.
               return StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WaterLink_id"), table), PredicateOperator.IS_NULL), LogicalOperator.OR, StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("GasLink_id"), table), PredicateOperator.IS_NULL));
            }
            if (criteria.FluidLink.Operator == PredicateOperator.IS_NOT_NULL)
            {
               // IS_NOT_NULL needs both link attributes to be non-null, because the two predicates
               // are combined with AND.
               return StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WaterLink_id"), table), PredicateOperator.IS_NOT_NULL), LogicalOperator.AND, StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("GasLink_id"), table), PredicateOperator.IS_NOT_NULL));
            }
            if (criteria.FluidLink.Operator == PredicateOperator.EQUAL_TO)
            {
               // The parameter index is read from parameterBindings.Count before the value is
               // added, so the placeholder points at the value added next. For example, with two
               // bindings already present, the placeholder uses index 2 and the Id is stored at
               // position 2.
               IConditional predicate0 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("GasLink_id"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32", 0)); parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SingletonConstraintValue).GetRootPart().GetInt("Id"))));

               return predicate0;
            }
            if (criteria.FluidLink.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
               // Same binding scheme as EQUAL_TO, with the comparison reversed. The single
               // constraint value is converted to its root part's integer Id.
               IConditional predicate0 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("GasLink_id"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32", 0)); parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SingletonConstraintValue).GetRootPart().GetInt("Id"))));

               return predicate0;
            }
            if (criteria.FluidLink.Operator == PredicateOperator.IN)
            {
               IConditional predicate0 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("GasLink_id"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32", 0));
               // When a set of values is given, all their Ids go into one int array bound to a
               // single parameter. Otherwise the single constraint value becomes the only Id.
               // Either way exactly one binding is added, which matches the one placeholder.
               if (criteria.FluidLink.SetConstraintValues != null)
               {
                  // The array is sized to the set's count, so an empty set binds an empty array.
                  int[] ids = new int[criteria.FluidLink.SetConstraintValues.Count];
                  for (int i = 0; i < criteria.FluidLink.SetConstraintValues.Count; ++i)
                  {
                     ids[i] = ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SetConstraintValues[i]).GetRootPart().GetInt("Id");
                  }

                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SingletonConstraintValue).GetRootPart().GetInt("Id"))));
               }
               return predicate0;
            }
            if (criteria.FluidLink.Operator == PredicateOperator.NOT_IN)
            {
               // Built the same way as IN, with one parameter holding either the array of Ids or
               // the single Id, but it excludes those Ids instead of requiring them.
               IConditional predicate0 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("GasLink_id"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32", 0));
               if (criteria.FluidLink.SetConstraintValues != null)
               {
                  int[] ids = new int[criteria.FluidLink.SetConstraintValues.Count];
                  for (int i = 0; i < criteria.FluidLink.SetConstraintValues.Count; ++i)
                  {
                     ids[i] = ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SetConstraintValues[i]).GetRootPart().GetInt("Id");
                  }

                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SingletonConstraintValue).GetRootPart().GetInt("Id"))));
               }
               return predicate0;
            }
            // An operator not handled above yields null, and MakeQueryFromCriteria then returns
            // false without calling the base processor.
            return null;
         }

         /// <summary>
         /// Gets primary key attributes
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            IEntityDefinition entity = Model.GetEntity("CompletionModel");
            // The key is the single "Id" attribute of the completion-model entity, on the same
            // "T1184" table reference that GetFluidLink uses.
            return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), GetSimpleTableReference("T1184", entity)) };
         }

         /// <summary>
         /// Makes the query from criteria.
         /// </summary>
         /// <param name="xcriteria">The xcriteria.</param>
         /// <param name="conditions">The conditions.</param>
         /// <param name="parameterBindings">The parameter bindings.</param>
         /// <returns>true if query created, otherwise false</returns>
         public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
         {
            // Query Factory
            IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

            // The cast throws InvalidCastException if the criteria are not completion-model
            // criteria.
            CompletionModelAccessor.QueryCriteria criteria = (CompletionModelAccessor.QueryCriteria)xcriteria;

            bool createdQuery = true;

            // Without a fluid-link criterion, the conditions are left as they are and everything
            // is passed to the base processor.
            if (criteria.FluidLink != null)
            {
               IConditional condition = GetFluidLink(criteria, parameterBindings);
               if (condition != null)
               {
                  // The fluid-link condition is added before any base-class conditions, so its
                  // parameter bindings come earlier in the list.
                  AddIfNonNull(conditions, condition);
               }
               else
               {
                  // Stops as soon as the operator cannot be translated. The base processor never
                  // sees these criteria, and parameterBindings is unchanged, because each
                  // translated branch adds its binding only alongside a conditional it returns.
                  return false;
               }
               if (criteria.FluidLink.Ordering != Ordering.Unspecified)
               {
                  // Any ordering on the fluid link throws NotImplementedException. By then the
                  // condition and its binding have already been added to the caller's lists.
                  throw new NotImplementedException();
               }
            }

            // The result comes only from the base processor. Reaching this line means the
            // fluid-link part, if present, was translated.
            createdQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            return createdQuery;
         }

         /// <summary>
         /// Lists the same eleven subtype names as the accessor's table, which the processor
         /// reports through GetConcreteSubtypeNames.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new string[] {
            ObjectTypes.IMPL_MANAGABLE_ENTITY_BACK_PRESSURE_COMPLETION_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_DARCY_COMPLETION_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_DISTRIBUTED_COMPLETION_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_FETKOVITCH_EQUATION_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_FORCHHEIMER_COMPLETION_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_HYDRAULIC_FRACTURE_COMPLETION_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_JONES_COMPLETION_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_MULTI_POINT_IPR_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_PI_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_TRILINEAR_TRANSIENT_MODEL_CLASS_NAME,
            ObjectTypes.IMPL_MANAGABLE_ENTITY_VOGEL_MODEL_CLASS_NAME,
      };
      }
   }
}
