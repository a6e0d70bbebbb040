using JetBrains.Annotations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /// <summary>
   /// <b>CheckValveSeabedImplAccessor</b> is the implementation accessor for IImplCheckValve mapped to the Seabed data store.
   /// </summary>
   /// <see cref="CheckValve">CheckValve</see>
   /// <see cref="CheckValveAccessor">CheckValveAccessor</see>
   /// <see cref="IImplCheckValve">IImplCheckValve</see>
   [ExcludeFromCodeCoverage]
   [Description("<b>CheckValveSeabedImplAccessor</b> is the implementation accessor for IImplCheckValve mapped to the Seabed data store.")]
   public class CheckValveSeabedImplAccessor : ImplAccessor<IImplCheckValve>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Constructors

      /// <summary>
      /// Initializes a new CheckValveSeabedImplAccessor instance.
      /// </summary>
      /// <param name="dataSource"></param>
      /// <param name="host"></param>
      /// <param name="associationService"></param>
      private CheckValveSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
      {
         ImplRemoving += OnCheckValveImplRemoving;
      }

      /// <summary>
      /// Initializes a new CheckValveSeabedImplAccessor instance.
      /// </summary>
      /// <param name="dataSource"></param>
      /// <param name="host"></param>
      /// <param name="associationService"></param>
      /// <returns></returns>
      internal static CheckValveSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new CheckValveSeabedImplAccessor(dataSource, host, associationService);
      }

      #endregion Constructors

      #region Fields

      private static StringDataModelType sm_CheckValveStringDataModelType = new StringDataModelType(TE.Path.CheckValve);

      #endregion Fields

      #region Properties

      /// <summary>
      /// Gets the cache key for use with the DictionaryCache
      /// </summary>
      protected override StringDataModelType DataModelType
      {
         get { return sm_CheckValveStringDataModelType; }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Raises the ImplRemoving event.
      /// </summary>
      /// <param name="impl">The instance of type IImplCheckValve being deleted.</param>
      internal bool RaiseCheckValveImplRemoving(IImplCheckValve impl)
      {
         return OnImplRemoving(impl);
      }

      /// <summary>
      /// Gets the implementation for the given key.
      /// </summary>
      /// <param name="key">The DurableId key of the instance required.</param>
      /// <returns>The impl or null.</returns>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId key)
      {
         return GetImpl(key);
      }

      /// <summary>
      /// Gets the implementation for the given key.
      /// </summary>
      /// <param name="key">The DurableId key of the instance required.</param>
      /// <returns>The impl or null.</returns>
      IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId key)
      {
         return GetImpl(key);
      }

      /// <summary>
      /// Gets the implementation for the given key.
      /// </summary>
      /// <param name="key">The DurableId key of the instance required.</param>
      /// <returns>The impl or null.</returns>
      IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId key)
      {
         return GetImpl(key);
      }

      /// <summary>
      /// Gets the underlying metatype attribute mapping information for the specified client-side property name.
      /// </summary>
      /// <param name="propertyName">The client-side property name.</param>
      /// <param name="partName">If successful, filled with the persistent part name for the client-side property. Otherwise filled with null.</param>
      /// <param name="attributeNames">If successful, filled with the persistent attribute name for the persistent part of the client-side property. Otherwise filled with null.</param>
      /// <returns>If successful, returns true. Otherwise returns false.</returns>
      protected override bool GetPartAndAttributeForProperty([NotNull] string propertyName, out string partName, out IList<string> attributeNames)
      {
         if (CheckValveAccessor.PropertyNames.CheckValveSetting == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.CheckValveSetting}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.Black == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.Black}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.CentreX == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.CentreX}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.CentreY == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.CentreY}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.Comment == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.Comment}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.Expanded == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.Expanded}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.Horizontal == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.Horizontal}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.OriginalLabel == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.OriginalLabel}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.Value == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.Value}; 
            return true;
         }


         if (EquipmentAccessor.PropertyNames.White == propertyName)
         {
            partName = null;
            attributeNames = new string[]{TE.AtomicAttributeName.White}; 
            return true;
         }

         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
      }

      ///<summary>
      ///Performs getting and validating the table references per input queryProcessor.
      ///</summary>
      ///<param name="partName"></param>
      ///<param name="metaModel"></param>
      ///<param name="queryFactory"></param>
      ///<param name="getSimpleTableReference"></param>
      ///<param name="tableReferences"></param>
      ///<param name="parameterBindings"></param>
      ///<param name="conditions"></param>
      ///<param name="joins"></param>
      ///<param name="otherAttributes"></param>
      ///<returns>
      ///A string array. It contains other attribute names.
      ///</returns>
      protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
      {
         IEntityDefinition xCheckValveEntity = metaModel.GetEntity(TE.Path.CheckValve);
         ISimpleTableReference CheckValveTableRef = getSimpleTableReference(TE.Part.CheckValve, xCheckValveEntity);

         return new string[] { };
      }

      /// <summary>
      /// Determines whether an item with the specified key exists.
      /// </summary>
      /// <param name="key">The DurableId key of the instance required.</param>
      /// <returns>True if the item exists in the DataObject system.</returns>
      bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId key)
      {
         return HasImpl(key);
      }

      /// <summary>
      /// Determines whether an item with the specified key exists.
      /// </summary>
      /// <param name="key">The DurableId key of the instance required.</param>
      /// <returns>True if the item exists in the DataObject system.</returns>
      bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId key)
      {
         return HasImpl(key);
      }

      /// <summary>
      /// Determines whether an item with the specified key exists.
      /// </summary>
      /// <param name="key">The DurableId key of the instance required.</param>
      /// <returns>True if the item exists in the DataObject system.</returns>
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId key)
      {
         return HasImpl(key);
      }

      private void OnCheckValveImplRemoving(object sender, ImplDeletingEventArgs<IImplCheckValve> args)
      {
         // Get the accessor
         CheckValve facade = Host.Admin.ToFacade<CheckValve>(args.Impl);
         Accessor<CheckValve, IImplCheckValve> accessor = (Accessor<CheckValve, IImplCheckValve>)Host.Admin.GetFacadeAccessor(args.Impl);

         // It is possible that no one has asked for the facade yet, in which case there is nothing to validate.
         if ((facade != null) && !accessor.OnFacadeDeleting(facade)){args.SetCancelled();}
      }

        /// <summary>
        /// Gets an impl for a given key or creates a new impl for initializing from the exportDataTable.
        /// </summary>
        /// <param name="rootPart">DataObject.</param>
        /// <returns>IImplCheckValve.</returns>
        protected override IImplCheckValve MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplCheckValve impl = new CheckValveSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register((IImplCheckValve)impl);
            Host.Admin.ToFacade<CheckValve>(impl);
            return impl;

        }

        /// <summary>
        /// Gets an impl for a given key or creates a new impl for initializing from the exportDataTable.
        /// </summary>
        /// <param name="initValuePairs">An array with name/value pairs to be passes to the impl initializer.</param>
        /// <returns>IImplCheckValve.</returns>
        protected override IImplCheckValve MakeNewImpl(object[] initValuePairs)
        {
            return new CheckValveSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

      /// <summary>
      /// Performs creating the query processor.
      /// </summary>
      /// <param name="metaModel"></param>
      /// <returns></returns>
      protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
      {
         return new QueryProcessor(metaModel);
      }

      /// <summary>
      /// Deletes the given data object implementation.
      /// </summary>
      /// <param name="impl">The impl to be deleted from the underlying storage.</param>
      /// <returns>If deleted successfully, returns true.  Otherwise false.</returns>
      public override bool DeleteImpl(IImplCheckValve impl)
      {
         return impl.IsGood && ((CheckValveSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
      }

      #endregion Methods

        #region internal class QueryProcessor
        /// <summary>
        /// Builds store queries for check valves from query criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            static private string[] ms_ConcreteSubtypeNames = new string[] { TE.Path.CheckValve };

            #region Constructors
            /// <summary>
            /// Initializes a new QueryProcessor instance.
            /// </summary>
            /// <param name="metaModel"></param>
            public QueryProcessor(IModel metaModel) : base(metaModel) {}

            #endregion

            #region Properties

            /// <summary>
            /// Gets the name of the root entity type.
            /// </summary>
            override protected string RootEntityTypeName
            {
                get
                {
                    return TE.Path.CheckValve;
                }
            }

            #endregion


        
            #region Protected Methods




            ///<summary>
            ///Performs returns predicate for Property CheckValveSetting,
            ///according to the criteria's operator and value, adding the needed parameter bindings.
            ///</summary>
            ///<param name="criteria">the criteria of the querying</param>
            ///<param name="parameterBindings"></param>
            ///<returns>The predicate, or null if the operator is not handled.</returns>
            protected IConditional GetCheckValveSetting(CheckValveAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
               IConditional predicate = null;
               ISimpleTableReference tableRef = GetSimpleTableReference(TE.Part.CheckValve, Model.GetEntity(TE.Path.CheckValve));

               if ((criteria.CheckValveSetting.Operator == PredicateOperator.IS_NULL) || (criteria.CheckValveSetting.Operator == PredicateOperator.IS_NOT_NULL))
               {
                  predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TE.AtomicAttributeName.CheckValveSetting),  tableRef), criteria.CheckValveSetting.Operator);
                  return predicate;
               }
               else if ((criteria.CheckValveSetting.Operator != PredicateOperator.BETWEEN) && (criteria.CheckValveSetting.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TE.AtomicAttributeName.CheckValveSetting),  tableRef), criteria.CheckValveSetting.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CheckValveParameterBinding.CheckValveSetting));
                  if (criteria.CheckValveSetting.SetConstraintValues != null)
                  {
                     string[] values = new string[criteria.CheckValveSetting.SetConstraintValues.Count];
                     var vals = (List<CheckValveOptions>)criteria.CheckValveSetting.SetConstraintValues;
                     for (int i = 0; i < criteria.CheckValveSetting.SetConstraintValues.Count; i++)
                     {
                        values[i] = CheckValveSeabedImpl.ConvertToString(vals[i]);
                     }
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                  }
                  else
                  {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(CheckValveSeabedImpl.ConvertToString(criteria.CheckValveSetting.SingletonConstraintValue))));
                  }
                  return predicate;
               }

               return predicate;
            }

            ///<summary>
            ///Performs get the ConcreteSubtypeNames of this type and all of the concrete subtypes.
            ///</summary>
            ///<returns>
            ///The ConcreteSubtypeNames of this type and all of the concrete subtypes.
            ///</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
               return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Performs collecting all attributes in primary key of this type.
            /// </summary>
            ///<returns>
            ///A list of all attributes of primary key.
            ///</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
               var CheckValveEntityDef = Model.GetEntity(TE.Path.CheckValve);
               return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(CheckValveEntityDef.GetAttribute(TE.AtomicAttributeName.Id), GetSimpleTableReference(TE.Part.CheckValve, CheckValveEntityDef)) };
            }

            /// <summary>
            /// Performs making the query based on the input XCriteria.
            /// </summary>
            /// <param name="xcriteria">
            /// The input query criteria for search purpose.
            /// </param>
            /// <param name="conditions">
            /// Query conditions container.
            /// Note: the query conditions inside will be combined by starfish with OperatorType.AND .
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter binding container that the this query will use for binding the condition parameters placed holders.
            /// Note: the query conditions AND these bindings is the warpper of the query. 
            /// </param>
            ///<returns>
            ///Boolean true if the query is good to proceeed with rest of query pipeline with the input query criteria.
            ///</returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
               IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
               CheckValveAccessor.QueryCriteria criteria = (CheckValveAccessor.QueryCriteria)xcriteria;

               bool proceedQuery = true;

               if (criteria.CheckValveSetting != null)
               {
                  if (criteria.CheckValveSetting.Operator != null)
                  {
                     AddIfNonNull(conditions, GetCheckValveSetting(criteria, parameterBindings));
                  }
                  
                  if (criteria.CheckValveSetting.Ordering != Ordering.None)
                  {
                     throw new NotSupportedException();
                  }
               }
               
               proceedQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

               
               TableReferences[TE.Part.CheckValve] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(TE.Path.CheckValve), TE.Part.CheckValve);
               var CheckValveEntity = Model.GetEntity(TE.Path.CheckValve);
               var CheckValveTableRef = GetSimpleTableReference(TE.Part.CheckValve, CheckValveEntity);

               return proceedQuery;
            }
            #endregion


        }
        #endregion // internal class QueryProcessor


   }
}
