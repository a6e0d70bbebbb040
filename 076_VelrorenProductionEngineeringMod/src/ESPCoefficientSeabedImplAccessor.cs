/*
 * Connects one data-model entity type to the Seabed data store. The outer accessor creates,
 * fetches and deletes IImplESPCoefficient impls, and it can veto their removal. The nested
 * QueryProcessor turns ESPCoefficientAccessor.QueryCriteria into predicates, parameter bindings
 * and orderings. Every entity, attribute and alias key passes through Nx, which returns its text
 * unchanged, so keys match by exact string. Removal is vetoed through an ImplRemoving handler that
 * the constructor wires up. In the query path, each helper creates a parameter operand numbered by
 * the current binding count and then appends the matching value. MakeQueryFromCriteria calls these
 * helpers in a fixed order before it hands off to the base processor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   [Description("<b>ESPCoefficientSeabedImplAccessor</b> is the implementation accessor for IImplESPCoefficient mapped to the Seabed data store.")]
   [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
   [ExcludeFromCodeCoverage]
   public partial class ESPCoefficientSeabedImplAccessor : ImplAccessor<IImplESPCoefficient>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Private/Internal

      #region Fields

      // Some names are given with ids past int's range; they too hand back their text.
      private static string Nx(string text, uint id) => text;

      /// <summary>
      /// One static instance is shared by every accessor of this type and handed out through the
      /// DataModelType override. Its key is the same text used as the entity name throughout the
      /// query processor.
      /// </summary>
      private static readonly StringDataModelType DataModelTypeF = new StringDataModelType(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470)  // ESPCoefficient
                                                                                          );
      #endregion Fields

      #region Manager methods

      /// <summary>
      /// The constructor is private, so instances come only from Create. The data source, host and
      /// association service are passed straight to the ImplAccessor base, which exposes them later
      /// as DataSource and Host.
      /// </summary>
      private ESPCoefficientSeabedImplAccessor(OdtDataSource dataSource,
                                               Infrastructure.Hosting.IDomainObjectHost host,
                                               IDomainObjectAssociationService<AbstractDOGObject> associationService)
         : base(dataSource,
                host,
                associationService)
      {
         // Two methods are named On_ImplRemoving. The += picks the (object, ImplDeletingEventArgs)
         // overload, because only that one fits the event's handler signature. Each instance
         // subscribes exactly once, at construction.
         ImplRemoving += On_ImplRemoving;
      }

      /// <summary>
      /// Returns the shared static descriptor, so all instances report the same data model type.
      /// </summary>
      protected override StringDataModelType DataModelType
      {
         get { return DataModelTypeF; }
      }

      /// <summary>
      /// Forwards the impl unchanged to the base OnImplRemoving and returns its verdict. The
      /// parameter list tells it apart from the private event handler that has the same name.
      /// </summary>
      internal bool On_ImplRemoving(IImplESPCoefficient impl)
      {
         return OnImplRemoving(impl);
      }

      #endregion Manager methods

      #region Construction

      /// <summary>
      /// This is the only way to build the accessor outside the class. It does nothing beyond
      /// calling the private constructor with the same three arguments.
      /// </summary>
      internal static ESPCoefficientSeabedImplAccessor Create(OdtDataSource dataSource,
                                                                 Infrastructure.Hosting.IDomainObjectHost host,
                                                                 IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new ESPCoefficientSeabedImplAccessor(dataSource, host, associationService);
      }

      #endregion Construction

      #region Unbridged Methods

      /// <summary>
      /// Lets callers that see only IImplModelItem fetch through the typed GetImpl. The typed
      /// result is returned as the wider interface.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
      {
         return GetImpl(durableId);
      }

      /// <summary>
      /// Maps a property name to the attributes that store it. Every recognised property lives on
      /// the root, so partName is null in each branch. Any name not matched here is passed to the
      /// base implementation.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName,
                                                             out string partName,
                                                             out IList<string> attributeNames)
      {
         // Example: if propertyName equals this key, the result is partName null, a one-element
         // list holding that same key, and a return of true. The three branches that follow work
         // the same way, each with its own key.
         if (Nx("275530756E4B473CC59840210B81D99A", 1252476048 /* CoefficientType */) == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                {
                                Nx("275530756E4B473CC59840210B81D99A", 1252476048 /* CoefficientType */)
                                };
            return true;
         }
         if (Nx("744F1220F53D43FE97BF482296181E5A", 29748610 /* CoefficientValue */) == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                {
                                Nx("744F1220F53D43FE97BF482296181E5A", 29748610 /* CoefficientValue */)
                                };
            return true;
         }
         if (Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */) == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                {
                                Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */)
                                };
            return true;
         }
         // In this branch only, the property key and the attribute it maps to are different
         // strings. The attribute text is also not the same as the key matched one branch earlier.
         if (Nx("77173CD31C364666AC65BED17C3EFA46", 23609059 /* CatalogData */) == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                {
                                Nx("2445BB71749F45059E984E81DA18970E", 758698949 /* ESPCatalogDataIdentity */)
                                };
            return true;
         }
         if (Nx("F3E6AC4978EB46FFAD731A9C1E00B0EF", 1260238126 /* EspCoefficient */) == propertyName)
         {
            partName = null;
            attributeNames = new[]
                                {
                                Nx("F3E6AC4978EB46FFAD731A9C1E00B0EF", 1260238126 /* EspCoefficient */)
                                };
            return true;
         }
         // Unrecognised names fall through here, so the base decides both the out values and the
         // return value.
         return base.GetPartAndAttributeForProperty(propertyName,
                                                    out partName,
                                                    out attributeNames);
      }

      /// <summary>
      /// Whether partName is null, empty or set, the method returns a new zero-length array. This
      /// type therefore contributes no part conditions of its own.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(string partName,
                                                                 IModel metaModel,
                                                                 IStructuredQueryFactory queryFactory,
                                                                 GetSimpleTableReference getSimpleTableReference,
                                                                 IDictionary<string, ISimpleTableReference> tableReferences,
                                                                 IList<IValueOperand> parameterBindings,
                                                                 IList<IConditional> conditions,
                                                                 IList<IJoinedTableReference> joins,
                                                                 IList<string> otherAttributes)
      {
         var qEntity = metaModel.GetEntity(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */));

         var qAlias = getSimpleTableReference(Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */),
                                              qEntity);

         var result = new string[0];

         if (string.IsNullOrEmpty(partName))
         {
            return result;
         }
         return result;
      }

      #endregion Unbridged Methods

      /// <summary>
      /// Lets callers typed on IImplModelItem ask about existence through the typed HasImpl, using
      /// the same durable id.
      /// </summary>
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
      {
         return HasImpl(durableId);
      }

      #region Event Handlers

      /// <summary>
      /// Runs before an impl is removed. It resolves the impl's facade and that facade's accessor,
      /// then cancels the removal if the accessor refuses deletion.
      /// </summary>
      private void On_ImplRemoving(object sender,
                                   ImplDeletingEventArgs<IImplESPCoefficient> args)
      {
         var espCoefficient = Host.Admin.ToFacade<ESPCoefficient>(args.Impl);
         // The value returned by GetFacadeAccessor must be an Accessor<ESPCoefficient,
         // IImplESPCoefficient>, or this cast throws. The cast is evaluated before the facade is
         // checked for null.
         var accessor = (Accessor<ESPCoefficient, IImplESPCoefficient>)Host.Admin.GetFacadeAccessor(args.Impl);
         // If no facade comes back, removal goes ahead without consulting the accessor. If
         // OnFacadeDeleting returns false, SetCancelled marks the event args as cancelled.
         if (espCoefficient != null && !accessor.OnFacadeDeleting(espCoefficient))
         {
            args.SetCancelled();
         }
      }

      #endregion Event Handlers

      #endregion Private/Internal

      #region Protected Methods

      /// <summary>
      /// Builds an impl from initial value pairs. Unlike the root-part overload below, it neither
      /// registers the impl in ImplCache nor requests a facade.
      /// </summary>
      protected override IImplESPCoefficient MakeNewImpl(object[] initValuePairs)
      {
         return new ESPCoefficientSeabedImpl(Cache,
                                             this,
                                             DataSource,
                                             initValuePairs);
      }

      /// <summary>
      /// Wraps an existing root part in a new impl. The rootPart must really be a DataObject,
      /// because the cast throws otherwise.
      /// </summary>
      protected override IImplESPCoefficient MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         var impl = new ESPCoefficientSeabedImpl(Cache,
                                                 this,
                                                 DataSource,
                                                 (DataObject)rootPart);
         // The impl is registered in ImplCache before the facade is requested on the next line.
         ImplCache.Register(impl);
         // The facade returned here is not kept. The method returns the impl itself.
         Host.Admin.ToFacade<ESPCoefficient>(impl);
         return impl;
      }

      /// <summary>
      /// Bridges the untyped interface to the typed root-part overload, so it also registers the
      /// impl and requests a facade.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return MakeNewImpl(rootPart);
      }

      /// <summary>
      /// Each call builds a fresh nested QueryProcessor over the given meta model.
      /// </summary>
      protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
      {
         return new QueryProcessor(metaModel);
      }

      #endregion Protected Methods

      #region Public Methods

      /// <summary>
      ///  Marks the specified impl to be deleted on ImplAccessor.Flush().
      /// </summary>
      /// <returns>
      ///  Returns true if the specified object was in good state.
      ///  Returns false if the impl was already deleted.
      /// </returns>
      public override bool DeleteImpl(IImplESPCoefficient impl)
      {
         // The && chain stops early. An impl that is not IsGood returns false without Delete or
         // the base being called. If Delete returns false, the base DeleteImpl is skipped. The
         // impl must be an ESPCoefficientSeabedImpl for the cast to succeed.
         return impl.IsGood && ((ESPCoefficientSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
      }

      #endregion Public Methods

      #region Nested type: QueryProcessor

      /// <summary>
      /// Query criteria evaluation class for the <see cref="ESPCoefficient"/> entity type in the Seabed
      /// data source.
      /// </summary>
      [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
      {
         #region Private/Internal

         /// <summary>
         /// Holds exactly one name, the same key as RootEntityTypeName. Queries therefore cover the
         /// root entity type only and no further concrete subtypes.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames =
                        {
                  Nx("E20B2E90707A4E27B9CFF6BC1BA7079E",
                     906791470 /* ESPCoefficient */
                     )
               };

         #region Construction

         /// <summary>
         /// Only passes the meta model to the base processor. All query state comes from the base
         /// members, such as Model and TableReferences.
         /// </summary>
         public QueryProcessor(IModel metaModel)
            : base(metaModel)
         {
         }

         #endregion Construction

         #region Unbridged Methods

         /// <summary>
         /// The same key is used for Model.GetEntity throughout this class, so the root type and
         /// the queried entity agree.
         /// </summary>
         protected override string RootEntityTypeName
         {
            get { return Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */); }
         }

         /// <summary>
         /// Builds the condition for the CatalogData criterion on the entity's reference attribute.
         /// It handles exactly six operators: IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and
         /// NOT_IN. Any other operator, including a null one, makes it return null.
         /// </summary>
         protected IConditional GetCatalogData(ESPCoefficientAccessor.QueryCriteria criteria,
                                               IList<IValueOperand> parameterBindings)
         {
            var entity = Model.GetEntity(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */));
            var tableAlias = GetSimpleTableReference(Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */),
                                                     entity);
            var model = Model;

            // The null and not-null tests use a unary predicate and add no parameter binding.
            if (Equals(criteria.CatalogData.Operator,
                       PredicateOperator.IS_NULL))
            {
               var conditional = StarfishQueryFactory.CreatePredicate(
                                                                      StarfishQueryFactory.CreateAttributeOperand(
                                                                                                          entity.GetAttribute(Nx("ECD81F764E024EBC85615E162695124D", 528831686 /* OidCatalogData */)),
                                                                                                          tableAlias),
                                                                      PredicateOperator.IS_NULL);

               return conditional;
            }
            if (Equals(criteria.CatalogData.Operator,
                       PredicateOperator.IS_NOT_NULL))
            {
               var conditional = StarfishQueryFactory.CreatePredicate(
                                                                      StarfishQueryFactory.CreateAttributeOperand(
                                                                                                          entity.GetAttribute(Nx("ECD81F764E024EBC85615E162695124D", 528831686 /* OidCatalogData */)),
                                                                                                          tableAlias),
                                                                      PredicateOperator.IS_NOT_NULL);

               return conditional;
            }
            if (Equals(criteria.CatalogData.Operator,
                       PredicateOperator.EQUAL_TO))
            {
               // The parameter index is read before anything is appended. Example: with two
               // bindings already present, the operand gets index 2, and the Add below puts its
               // value at position 2.
               var conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                                            StarfishQueryFactory.CreateAttributeOperand(
                                                                                                                entity.GetAttribute(Nx("ECD81F764E024EBC85615E162695124D", 528831686 /* OidCatalogData */)),
                                                                                                                tableAlias),
                                                                            PredicateOperator.EQUAL_TO,
                                                                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                        QueryDataTypes.INTEGER,
                                                                                                                        Nx("DE1C6EE1A81B43488C3F02303565E00F", 0 /* OidCatalogDataBinding */),
                                                                                                                        0
                                                                                                                        )
                                                                            );

               // The bound value is not the constraint object itself. It is an integer read from
               // the root part of the constraint's ESPCatalogDataSeabedImpl, using the identity
               // key. The constraint must convert to that impl type.
               parameterBindings.Add(
                                     StarfishQueryFactory.CreateValueOperand(
                                                                             StarfishQueryFactory.CreateDataValue(
                                                                                                                  ToImpl<ESPCatalogDataSeabedImpl>(
                                                                                                                                                   criteria.
                                                                                                                                                      CatalogData.
                                                                                                                                                      SingletonConstraintValue).
                                                                                                                     GetRootPart().GetInt(
                                                                                                                                          Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */)
                                                                                                                                          )
                                                                                                                  )
                                                                             )
                                     );

               return conditional;
            }
            if (Equals(criteria.CatalogData.Operator,
                       PredicateOperator.NOT_EQUAL_TO))
            {
               // Mirrors EQUAL_TO exactly, changing only the operator. It takes the same integer
               // from the singleton constraint's root part.
               var conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                                            StarfishQueryFactory.CreateAttributeOperand(
                                                                                                                entity.GetAttribute(Nx("ECD81F764E024EBC85615E162695124D", 528831686 /* OidCatalogData */)),
                                                                                                                tableAlias),
                                                                            PredicateOperator.NOT_EQUAL_TO,
                                                                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                        QueryDataTypes.INTEGER,
                                                                                                                        Nx("DE1C6EE1A81B43488C3F02303565E00F", 0 /* OidCatalogDataBinding */),
                                                                                                                        0
                                                                                                                        )
                                                                            );

               parameterBindings.Add(
                                     StarfishQueryFactory.CreateValueOperand(
                                                                             StarfishQueryFactory.CreateDataValue(
                                                                                                                  ToImpl<ESPCatalogDataSeabedImpl>(
                                                                                                                                                   criteria.
                                                                                                                                                      CatalogData.
                                                                                                                                                      SingletonConstraintValue).
                                                                                                                     GetRootPart().GetInt(
                                                                                                                                          Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */)
                                                                                                                                          )
                                                                                                                  )
                                                                             )
                                     );

               return conditional;
            }
            // IN binds one parameter operand. Its value is either an array of identities or a
            // single identity, depending on whether a set was supplied.
            if (Equals(criteria.CatalogData.Operator,
                       PredicateOperator.IN))
            {

               var conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                                            StarfishQueryFactory.CreateAttributeOperand(
                                                                                                                entity.GetAttribute(Nx("ECD81F764E024EBC85615E162695124D", 528831686 /* OidCatalogData */)),
                                                                                                                tableAlias),
                                                                            PredicateOperator.IN,
                                                                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                        QueryDataTypes.INTEGER,
                                                                                                                        Nx("DE1C6EE1A81B43488C3F02303565E00F", 0 /* OidCatalogDataBinding */),
                                                                                                                        0
                                                                                                                        )
                                                                            );

               // A non-null set is converted element by element, preserving order. An empty set
               // gives a zero-length int array, which is still bound.
               if (criteria.CatalogData.SetConstraintValues != null)
               {

                  var values = new int[criteria.CatalogData.SetConstraintValues.Count];

                  for (int ii = 0; ii < criteria.CatalogData.SetConstraintValues.Count; ii++)
                  {
                     values[ii] = ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SetConstraintValues[ii]).GetRootPart().GetInt(Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */));
                  }


                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
               }
               else
               {
                  // With no set, the singleton constraint's identity is bound as one integer
                  // instead of an array.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart().GetInt(Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */)))));
               }
               return conditional;
            }
            // Same structure as the IN branch with NOT_IN as the operator, including the set and
            // singleton paths.
            if (Equals(criteria.CatalogData.Operator,
                       PredicateOperator.NOT_IN))
            {

               var conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                                            StarfishQueryFactory.CreateAttributeOperand(
                                                                                                                entity.GetAttribute(Nx("ECD81F764E024EBC85615E162695124D", 528831686 /* OidCatalogData */)),
                                                                                                                tableAlias),
                                                                            PredicateOperator.NOT_IN,
                                                                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                        QueryDataTypes.INTEGER,
                                                                                                                        Nx("DE1C6EE1A81B43488C3F02303565E00F", 0 /* OidCatalogDataBinding */),
                                                                                                                        0
                                                                                                                        )
                                                                            );

               if (criteria.CatalogData.SetConstraintValues != null)
               {

                  var values = new int[criteria.CatalogData.SetConstraintValues.Count];

                  for (int ii = 0; ii < criteria.CatalogData.SetConstraintValues.Count; ii++)
                  {
                     values[ii] = ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SetConstraintValues[ii]).GetRootPart().GetInt(Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */));
                  }

                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart().GetInt(Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */)))));
               }
               return conditional;
            }
            // Reached for any other operator. MakeQueryFromCriteria treats this null as a failure
            // and returns false.
            return null;
         }

         /// <summary>
         /// Builds the CoefficientType condition. Its parameter operand is typed NVARCHAR, because
         /// enum values are bound as strings.
         /// </summary>
         protected IConditional GetCoefficientType(ESPCoefficientAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
         {
            IConditional conditional = null;

            var table = GetSimpleTableReference(Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */), Model.GetEntity(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */)));

            // For null tests the criterion's own operator is passed through, giving a unary
            // predicate with no binding.
            if (criteria.CoefficientType.Operator == PredicateOperator.IS_NULL || criteria.CoefficientType.Operator == PredicateOperator.IS_NOT_NULL)
            {
               conditional = StarfishQueryFactory.CreatePredicate(
                                                                  StarfishQueryFactory.CreateAttributeOperand(
                                                                                                      table.QueryEntity.GetAttribute
                                                                                                         (Nx("275530756E4B473CC59840210B81D99A", 1252476048 /* CoefficientType */)), table),
                                                                  criteria.CoefficientType.Operator);
               return conditional;
            }
            // All other operators except the two range forms get a binary predicate with one
            // parameter operand.
            if (criteria.CoefficientType.Operator != PredicateOperator.BETWEEN &&
                criteria.CoefficientType.Operator != PredicateOperator.NOT_BETWEEN)
            {
               conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                                        StarfishQueryFactory.CreateAttributeOperand(
                                                                                                            table.QueryEntity.GetAttribute
                                                                                                               (Nx("275530756E4B473CC59840210B81D99A", 1252476048 /* CoefficientType */)), table),
                                                                        criteria.CoefficientType.Operator,
                                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                    QueryDataTypes.NVARCHAR,
                                                                                                                    Nx("3FBDB550F2804726B9275998F015263D", 1582046429 /* CoefficientTypeBinding */))
                                                                        );
               if (criteria.CoefficientType.SetConstraintValues != null)
               {
                  string[] convertedValues = new string[criteria.CoefficientType.SetConstraintValues.Count];
                  // When a set is given, SetConstraintValues must really be a
                  // List<PumpCoefficientType>, because the cast throws otherwise. Each element is
                  // converted to text by ESPCoefficientSeabedImpl.ConvertToString, in list order.
                  List<PumpCoefficientType> valueType = (List<PumpCoefficientType>)criteria.CoefficientType.SetConstraintValues;
                  for (int i = 0; i < criteria.CoefficientType.SetConstraintValues.Count; i++)
                  {
                     convertedValues[i] = ESPCoefficientSeabedImpl.ConvertToString(valueType[i]);
                  }
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
               }

               else
               {
                  // With no set, the single enum value is converted the same way and bound as one
                  // string.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ESPCoefficientSeabedImpl.ConvertToString(criteria.CoefficientType.SingletonConstraintValue))));
               }

               return conditional;
            }
            // BETWEEN and NOT_BETWEEN skip both branches, so null comes back and no binding is
            // added.
            return conditional;
         }

         /// <summary>
         /// Same shape as GetCoefficientType, but the parameter operand is typed DOUBLE and the
         /// values are bound without conversion.
         /// </summary>
         protected IConditional GetCoefficientValue(ESPCoefficientAccessor.QueryCriteria criteria,
                                                    IList<IValueOperand> parameterBindings)
         {
            IConditional conditional = null;

            var table = GetSimpleTableReference(Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */), Model.GetEntity(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */)));

            if (criteria.CoefficientValue.Operator == PredicateOperator.IS_NULL ||
                criteria.CoefficientValue.Operator == PredicateOperator.IS_NOT_NULL)
            {
               conditional = StarfishQueryFactory.CreatePredicate(
                                                                  StarfishQueryFactory.CreateAttributeOperand(
                                                                                                      table.QueryEntity.GetAttribute
                                                                                                         (Nx("744F1220F53D43FE97BF482296181E5A", 29748610 /* CoefficientValue */)), table),
                                                                  criteria.CoefficientValue.Operator);
               return conditional;
            }

            if (criteria.CoefficientValue.Operator != PredicateOperator.BETWEEN &&
                criteria.CoefficientValue.Operator != PredicateOperator.NOT_BETWEEN)
            {
               conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                                        StarfishQueryFactory.CreateAttributeOperand(
                                                                                                            table.QueryEntity.GetAttribute
                                                                                                               (Nx("744F1220F53D43FE97BF482296181E5A", 29748610 /* CoefficientValue */)), table),
                                                                        criteria.CoefficientValue.Operator,
                                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                    QueryDataTypes.DOUBLE,
                                                                                                                    Nx("6BCC57FD66F9470395317009F1D16331", 1877553899 /* CoefficientValueBinding */))
                                                                        );
               if (criteria.CoefficientValue.SetConstraintValues != null)
               {
                  // When a set is supplied, SetConstraintValues must be a double[], since it is
                  // cast directly rather than copied element by element.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CoefficientValue.SetConstraintValues)));
               }

               else
               {
                  // With no set, the singleton value is bound as it stands.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CoefficientValue.SingletonConstraintValue)));
               }

               return conditional;
            }
            // As with the coefficient type, BETWEEN and NOT_BETWEEN give null and add no binding.
            return conditional;
         }

         /// <summary>
         /// Returns the shared static array itself rather than a copy.
         /// </summary>
         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }

         /// <summary>
         /// The key has a single attribute, looked up on the root entity's table alias. It uses the
         /// same key text as the identity read from catalog data root parts in GetCatalogData.
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            var entity = Model.GetEntity(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */));
            IOperand[] result = {
                                   StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Nx("EC52BBF7CDD84780A959F4A7C1292F68", 5764500 /* ESPCatalogDataIdentity */)), GetSimpleTableReference(Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */), entity))
                                };
            return result;
         }
         /// <summary>
         /// Applies the criteria in a fixed order: CoefficientType, then CoefficientValue, then
         /// CatalogData, then the base criteria. Parameter bindings build up in that same order, so
         /// the operand indexes stay in line with the positions of their values.
         /// </summary>
         public override bool MakeQueryFromCriteria(
                        AbstractQueryCriteria xcriteria,
                        IList<IConditional> conditions,
                        IList<IValueOperand> parameterBindings)
         {

            IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

            // xcriteria must be an ESPCoefficientAccessor.QueryCriteria, or this cast throws.
            ESPCoefficientAccessor.QueryCriteria criteria = (ESPCoefficientAccessor.QueryCriteria)xcriteria;
            bool result = true;


            if (criteria.CoefficientType != null)
            {
               // CoefficientType is filtered only when it has an operator. A criterion set only
               // for ordering skips the condition but still reaches the ordering check.
               if (criteria.CoefficientType.Operator != null)
               {
                  AddIfNonNull(conditions, GetCoefficientType(criteria, parameterBindings));
               }


               // Sorting on CoefficientType is not supported: any ordering other than NONE throws
               // NotImplementedException. By this point its condition has already been added.
               if (criteria.CoefficientType.Ordering != Ordering.NONE)
               {
                  throw new NotImplementedException();
               }

            }

            // CoefficientValue is the only criterion here whose ordering is applied. It is passed
            // with its OrderRank.
            if (criteria.CoefficientValue != null)
            {
               if (criteria.CoefficientValue.Operator != null)
               {
                  AddIfNonNull(conditions, GetCoefficientValue(criteria, parameterBindings));
               }

               // The alias is looked up even when the ordering is NONE. AddOrderingIfNotNone
               // receives the ordering and decides whether to use it.
               var valueTableAlias = GetSimpleTableReference(Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */), Model.GetEntity(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */)));

               AddOrderingIfNotNone(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                                                        valueTableAlias.QueryEntity.GetAttribute
                                                                           (Nx("744F1220F53D43FE97BF482296181E5A", 29748610 /* CoefficientValue */)), valueTableAlias),
                                    criteria.CoefficientValue.Ordering, criteria.CoefficientValue.OrderRank);
            }

            // Unlike the other two criteria, CatalogData is not checked for a non-null operator.
            // Its operator is handed straight to GetCatalogData.
            if (criteria.CatalogData != null)
            {
               IConditional action = GetCatalogData(criteria, parameterBindings);
               if (action != null)
               {
                  AddIfNonNull(conditions, action);
               }
               else
               {
                  // An unsupported or missing operator returns false at once. The base criteria
                  // are not applied, although conditions and bindings added earlier stay in the
                  // lists.
                  return false;
               }

               if (criteria.CatalogData.Ordering != Ordering.NONE)
               {
                  // As with CoefficientType, any CatalogData ordering other than NONE throws
                  // NotImplementedException, after its condition has been added.
                  throw new NotImplementedException();
               }

            }


            // The value returned here replaces the initial true. It is what this method returns
            // whenever CatalogData did not fail first.
            result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);


            // After the base has run, the alias key is assigned a simple table reference for the
            // root entity under that same key.
            TableReferences[Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */)] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */)), Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */));

            var entity = Model.GetEntity(Nx("E20B2E90707A4E27B9CFF6BC1BA7079E", 906791470 /* ESPCoefficient */));
            var tableAlias = GetSimpleTableReference(Nx("F1B11A9489314EE093E19DC7FAA784B1", 3013331216 /* Velroren_Production_Engineering_Model_StandardDomain_ESPCoefficient */), entity);

            // Returns the base result unchanged. The table reference assignment above does not
            // affect it.
            return result;
         }



         #endregion Unbridged Methods
         #endregion Private/Internal
      }

      #endregion Nested type: QueryProcessor
   }
}
