/*
 * Maps junction implementation objects onto the Seabed structured data source, and creates,
 * caches, deletes and queries them through the base ImplAccessor. The same junction impls are also
 * served through three abstract-entity interfaces, whose calls forward to this accessor's own
 * GetImpl, HasImpl and MakeNewImpl. Removal passes through an ImplRemoving handler that lets the
 * junction facade accessor veto it, while DeleteImpl runs the impl's own delete before the base
 * removal. The nested QueryProcessor turns junction query criteria into conditions, parameter
 * bindings and orderings against a table reference aliased "SD_LOC", then hands the rest of the
 * criteria to the equipment query processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using JetBrains.Annotations;
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;
   using System.Linq;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;


   /// <summary>
   /// Instances come only from Create, because the constructor is private, and each instance
   /// subscribes its own removal handler when it is built.
   /// </summary>
   [ExcludeFromCodeCoverage]
   [Description("<b>JunctionSeabedImplAccessor</b> is the implementation accessor for IImplJunction mapped to the Seabed data store.")]
   public class JunctionSeabedImplAccessor : ImplAccessor<IImplJunction>,
      IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>,
      IAbstractEntityImplAccessor<IImplModelItem>
   {
      /// <summary>
      /// One static value shared by every instance and returned by DataModelType; it is built from
      /// StringTable.SD, the same entity name the query code looks up.
      /// </summary>
      private static StringDataModelType ms_DataModelType = new StringDataModelType(StringTable.SD);
      private JunctionSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base((IStructuredDataSource)dataSource, host, associationService)
      {
         // Subscribing here routes every removal raised by the base class through the facade check
         // in OnImplRemoving, so a facade can cancel it.
         ImplRemoving += OnImplRemoving;
      }
      protected override StringDataModelType DataModelType
      {
         get
         {
            return ms_DataModelType;
         }
      }
      /// <summary>
      /// Internal entry point that forwards to the one-argument OnImplRemoving overload and returns
      /// its bool; it is separate from the two-argument event handler further down.
      /// </summary>
      internal bool RemovingOnImplRemoving(IImplJunction impl)
      {
         return OnImplRemoving(impl);
      }
      /// <summary>
      /// Factory for the private constructor; it takes the concrete OdtDataSource, which the
      /// constructor casts to IStructuredDataSource for the base class.
      /// </summary>
      internal static JunctionSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
      {
         return new JunctionSeabedImplAccessor(dataSource, host, associationService);
      }
      /// <summary>
      /// The three explicit GetImpl implementations all forward to the base GetImpl, so a caller
      /// gets the same junction impl through any of the interface views; the IImplJunction result
      /// is returned as each interface type.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId impl_id)
      {
         return this.GetImpl(impl_id);
      }
      IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId impl_id)
      {
         return this.GetImpl(impl_id);
      }
      IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId impl_id)
      {
         return this.GetImpl(impl_id);
      }

      /// <summary>
      /// Maps a facade property name to the stored attribute that holds it. Every case listed here
      /// uses the root part (partName null), names one attribute and returns true; for example
      /// "Diameter" yields null and {"Diameter"}. Most names map to an attribute of the same name,
      /// but "Star.TableColumnInfo.Encoding" maps to "hook_kind_code". Any name not listed falls
      /// through to the base mapping, so a new stored property needs its own case here.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
      {
         if ("OrdinalId".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "OrdinalId" };
            return true;
         }
         if ("DisplayName".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "DisplayName" };
            return true;
         }
         if ("Hook".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "Hook" };
            return true;
         }
         if ("ImplId".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "ImplId" };
            return true;
         }
         if ("Star.TableColumnInfo.Encoding".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "hook_kind_code" };
            return true;
         }
         if ("Source".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "Source" };
            return true;
         }
         if ("BarrierDepth".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "BarrierDepth" };
            return true;
         }
         if ("Diameter".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "Diameter" };
            return true;
         }
         if ("Code".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "Code" };
            return true;
         }
         if ("Slot".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "Slot" };
            return true;
         }
         if ("SealId".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "SealId" };
            return true;
         }
         if ("DbModifiedDate".Equals(propertyName))
         {
            partName = null;
            attributeNames = new string[1] { "DbModifiedDate" };
            return true;
         }
         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
      }

      /// <summary>
      /// Fetches the "SD_LOC" reference to the StringTable.SD entity through the supplied callback,
      /// then returns an empty array; the conditions, joins, bindings and attribute lists passed in
      /// are left untouched.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory,
         GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
         IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
      {
         IEntityDefinition queryEntity = metaModel.GetEntity(StringTable.SD);
         ISimpleTableReference tableRef;
         tableRef = getSimpleTableReference("SD_LOC", queryEntity);
         return new string[0];
      }
      /// <summary>
      /// Like GetImpl above, each explicit HasImpl forwards to the base HasImpl, so the three views
      /// agree on whether an impl exists.
      /// </summary>
      bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId impl_id)
      {
         return this.HasImpl(impl_id);
      }
      bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId impl_id)
      {
         return this.HasImpl(impl_id);
      }
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId impl_id)
      {
         return this.HasImpl(impl_id);
      }
      /// <summary>
      /// Runs before a junction impl is removed. It gets the impl's facade and facade accessor, and
      /// cancels the event when a facade exists and OnFacadeDeleting returns false. With no facade
      /// the removal goes ahead. The cast to Accessor&lt;Junction, IImplJunction&gt; runs before
      /// the null check, so a host that returns another accessor type causes an
      /// InvalidCastException.
      /// </summary>
      private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplJunction> e)
      {
         Junction facade = this.Host.Admin.ToFacade<Junction>(e.Impl);
         Accessor<Junction, IImplJunction> accessor = (Accessor<Junction, IImplJunction>)this.Host.Admin.GetFacadeAccessor(e.Impl);
         if (facade != null && !accessor.OnFacadeDeleting(facade))
         {
            e.SetCancelled();
         }
      }
      /// <summary>
      /// Wraps an existing root data part, which must be a DataObject for the cast to succeed. The
      /// new impl is registered in ImplCache so later lookups find it, and ToFacade is called so
      /// the host has a facade for it; the facade itself is not kept here.
      /// </summary>
      protected override IImplJunction MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         IImplJunction result = new JunctionSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
         this.ImplCache.Register(result);
         this.Host.Admin.ToFacade<Junction>(result);
         return result;
      }
      /// <summary>
      /// The explicit MakeNewImpl implementations forward to the root-part overload, so the cache
      /// registration and facade creation happen for every view.
      /// </summary>
      IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return this.MakeNewImpl(rootPart);
      }
      IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return this.MakeNewImpl(rootPart);
      }
      /// <summary>
      /// Builds an impl from the initValuePairs array. Unlike the root-part overload, it neither
      /// registers the impl in ImplCache nor asks the host for a facade.
      /// </summary>
      protected override IImplJunction MakeNewImpl(object[] initValuePairs)
      {
         return new JunctionSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
      }
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return this.MakeNewImpl(rootPart);
      }
      protected override AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
      {
         return new QueryProcessor(metaModel);
      }

      /// <summary>
      /// Short-circuit order matters: an impl that is not IsGood returns false at once, and the
      /// base removal runs only if the Seabed impl's own Delete returns true. A false at any step
      /// skips the steps after it. The cast requires the impl to be a JunctionSeabedImpl.
      /// </summary>
      public override bool DeleteImpl(IImplJunction impl)
      {
         return impl.IsGood &&
            ((JunctionSeabedImpl)impl).Delete() &&
            base.DeleteImpl(impl);
      }

      /// <summary>
      /// Adds the junction criteria to the equipment query processor, rooted at the StringTable.SD
      /// entity, which is also its only concrete subtype.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
      {
         public QueryProcessor(IModel metaModel)
            : base(metaModel)
         {
         }
         protected override string RootEntityTypeName
         {
            get { return StringTable.SD; }
         }
         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }
         /// <summary>
         /// Builds one condition on the SourceId attribute of "SD_LOC" from the SimpleSource
         /// criterion. IS_NULL and IS_NOT_NULL take no parameter. The other handled operators
         /// create a parameter operand at index parameterBindings.Count and then append the value,
         /// so the index matches the binding added next. For example, with two bindings already
         /// present, EQUAL_TO on a source whose ImplId is 42 uses index 2 and appends 42. Any other
         /// operator returns null.
         /// </summary>
         protected IConditional GetSimpleSource(JunctionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IEntityDefinition queryEntity = this.Model.GetEntity(StringTable.SD);
            ISimpleTableReference tableRef;
            tableRef = this.GetSimpleTableReference("SD_LOC", queryEntity);
            IModel model = Model;
            if(criteria.SimpleSource.Operator == PredicateOperator.IS_NULL)
            {
               return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(StringTable.SourceId), tableRef), PredicateOperator.IS_NULL);
            }
            if(criteria.SimpleSource.Operator == PredicateOperator.IS_NOT_NULL)
            {
               return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(StringTable.SourceId), tableRef), PredicateOperator.IS_NOT_NULL);
            }
            if(criteria.SimpleSource.Operator == PredicateOperator.EQUAL_TO)
            {
               IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(StringTable.SourceId), tableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringTable.PARA, 0)
               );
               // A Source is bound as the integer ImplId read from its Seabed impl's root part.
               parameterBindings.Add(
                  StarfishQueryFactory.CreateValueOperand(
                     StarfishQueryFactory.CreateDataValue(
                        ToImpl<SourceSeabedImpl>(criteria.SimpleSource.SingletonConstraintValue).GetRootPart(EntityCreateOption.RETURN_NULL).GetInt("ImplId")
                     )
                  )
               );
               return result;
            }
            if(criteria.SimpleSource.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
               IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(StringTable.SourceId), tableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringTable.PARA, 0)
               );
               parameterBindings.Add(
                  StarfishQueryFactory.CreateValueOperand(
                     StarfishQueryFactory.CreateDataValue(
                        ToImpl<SourceSeabedImpl>(criteria.SimpleSource.SingletonConstraintValue).GetRootPart(EntityCreateOption.RETURN_NULL).GetInt("ImplId")
                     )
                  )
               );
               return result;
            }
            if(criteria.SimpleSource.Operator == PredicateOperator.IN)
            {
               IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(StringTable.SourceId), tableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringTable.PARA, 0)
               );
               // A set becomes one int array bound to the single parameter; for example, sources
               // with ImplIds 5, 8 and 9 bind {5, 8, 9}. Without a set, the singleton's ImplId is
               // bound. The set must be an IList<Source> for the cast to succeed.
               if(criteria.SimpleSource.SetConstraintValues != null)
               {
                  int[] ids = new int[criteria.SimpleSource.SetConstraintValues.Count];
                  for(int i = 0; i < criteria.SimpleSource.SetConstraintValues.Count; i++)
                  {
                     ids[i] = ToImpl<SourceSeabedImpl>(((IList<Source>)criteria.SimpleSource.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.RETURN_NULL).GetInt("ImplId");
                  }
                  parameterBindings.Add(
                  StarfishQueryFactory.CreateValueOperand(
                     StarfishQueryFactory.CreateDataValue(ids)
                  )
               );
               }
               else
               {
                  parameterBindings.Add(
                  StarfishQueryFactory.CreateValueOperand(
                     StarfishQueryFactory.CreateDataValue(
                        ToImpl<SourceSeabedImpl>(criteria.SimpleSource.SingletonConstraintValue).GetRootPart(EntityCreateOption.RETURN_NULL).GetInt("ImplId")
                     )
                  )
               );
               }
               return result;
            }
            if(criteria.SimpleSource.Operator == PredicateOperator.NOT_IN)
            {
               IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(StringTable.SourceId), tableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringTable.PARA, 0)
               );
               // Follows the same set-or-singleton binding as the IN branch above.
               if(criteria.SimpleSource.SetConstraintValues != null)
               {
                  int[] ids = new int[criteria.SimpleSource.SetConstraintValues.Count];
                  for(int i = 0; i < criteria.SimpleSource.SetConstraintValues.Count; i++)
                  {
                     ids[i] = ToImpl<SourceSeabedImpl>(((IList<Source>)criteria.SimpleSource.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.RETURN_NULL).GetInt("ImplId");
                  }
                  parameterBindings.Add(
                  StarfishQueryFactory.CreateValueOperand(
                     StarfishQueryFactory.CreateDataValue(ids)
                  )
               );
               }
               else
               {
                  parameterBindings.Add(
                  StarfishQueryFactory.CreateValueOperand(
                     StarfishQueryFactory.CreateDataValue(
                        ToImpl<SourceSeabedImpl>(criteria.SimpleSource.SingletonConstraintValue).GetRootPart(EntityCreateOption.RETURN_NULL).GetInt("ImplId")
                     )
                  )
               );
               }
               return result;
            }
            return null;
         }
         /// <summary>
         /// Builds a condition on the OrdinalId attribute of "SD_LOC" from TreatAsSource, whose
         /// bool values NamedItemSeabedImpl.ConvertToInt32Internal turns into ints. IS_NULL and
         /// IS_NOT_NULL pass the operator through with no parameter. BETWEEN and NOT_BETWEEN return
         /// null, which the caller skips without adding a condition. Any other operator gets a
         /// parameter at index parameterBindings.Count and then has its value appended.
         /// </summary>
         protected IConditional GetTreatAsSource(JunctionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional result = null;
            ISimpleTableReference tableRef;
            tableRef = GetSimpleTableReference("SD_LOC", Model.GetEntity(StringTable.SD));
            if(criteria.TreatAsSource.Operator == PredicateOperator.IS_NULL || criteria.TreatAsSource.Operator == PredicateOperator.IS_NOT_NULL)
            {
               result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("OrdinalId"), tableRef), criteria.TreatAsSource.Operator);
               return result;
            }
            if(criteria.TreatAsSource.Operator == PredicateOperator.BETWEEN || criteria.TreatAsSource.Operator == PredicateOperator.NOT_BETWEEN)
            {
               return result;
            }
            else
            {
               result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("OrdinalId"), tableRef), criteria.TreatAsSource.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringTable.PARA)
                  );
               if(criteria.TreatAsSource.SetConstraintValues != null)
               {
                  int[] ids = new int[criteria.TreatAsSource.SetConstraintValues.Count];
                  // The set must be a List<bool> for this cast to succeed; each entry becomes one
                  // int in the bound array.
                  List<bool> values = (List<bool>)criteria.TreatAsSource.SetConstraintValues;
                  for(int i = 0; i < criteria.TreatAsSource.SetConstraintValues.Count; i++)
                  {
                     ids[i] = NamedItemSeabedImpl.ConvertToInt32Internal(values[i]);
                  }
                  parameterBindings.Add(
                  StarfishQueryFactory.CreateValueOperand(
                     StarfishQueryFactory.CreateDataValue(ids)
                  )
               );
               }
               else
               {
                  parameterBindings.Add(
                  StarfishQueryFactory.CreateValueOperand(
                     StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.TreatAsSource.SingletonConstraintValue))
                  )
               );
               }
               return result;
            }
         }

         /// <summary>
         /// The key is the single ImplId attribute on the "SD_LOC" reference to the StringTable.SD
         /// entity.
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            IEntityDefinition queryEntity = Model.GetEntity(StringTable.SD);
            return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(
               queryEntity.GetAttribute("ImplId"), GetSimpleTableReference("SD_LOC", queryEntity)
               )};
         }
         /// <summary>
         /// Junction criteria are added before delegating to the equipment processor. A condition
         /// is added for TreatAsSource only when its operator is set, but its OrdinalId ordering is
         /// applied either way. A SimpleSource that yields no condition makes this return false
         /// before the base runs. After the base call, the "SD_LOC" entry in TableReferences is
         /// replaced with a fresh reference to the entity, and the base result is returned.
         /// </summary>
         public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
         {
            IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
            JunctionAccessor.QueryCriteria criteria = (JunctionAccessor.QueryCriteria)xcriteria;
            bool result = true;
            if(criteria.TreatAsSource != null)
            {
               if(criteria.TreatAsSource.Operator != null)
               {
                  AddIfNonNull(conditions, GetTreatAsSource(criteria, parameterBindings));
               }
               ISimpleTableReference orderingTableRef = GetSimpleTableReference("SD_LOC", Model.GetEntity(StringTable.SD));
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderingTableRef.QueryEntity.GetAttribute("OrdinalId"), orderingTableRef), criteria.TreatAsSource.Ordering, criteria.TreatAsSource.OrderRank);
            }
            if(criteria.SimpleSource != null)
            {
               IConditional condition = GetSimpleSource(criteria, parameterBindings);
               if(condition != null)
               {
                  AddIfNonNull(conditions, condition);
               }
               else
               {
                  return false;
               }
               if(criteria.SimpleSource.Ordering != Ordering.NONE)
               {
                  throw new NotImplementedException();
               }
            }
            result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            TableReferences["SD_LOC"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(StringTable.SD), "SD_LOC");
            IEntityDefinition queryEntity = this.Model.GetEntity(StringTable.SD);
            ISimpleTableReference tableRef = this.GetSimpleTableReference("SD_LOC", queryEntity);
            return result;
         }
         /// <summary>
         /// Static and shared by every processor, this holds the only concrete subtype name that
         /// GetConcreteSubtypeNames returns.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new string[] { StringTable.SD };
      }
   }
}
