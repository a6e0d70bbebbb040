/*
 * Maps the deviation-survey domain type onto the Seabed data store by sending each request to one
 * of three concrete subtype accessors (BasicDeviationSurvey, SimpleGeographicSurvey,
 * DetailedGeographicSurvey). The subtype name is read either from a root part's Type or from a
 * DurableId. That name picks a list of accessors from a lazily built dictionary, and the first
 * accessor that is compatible or returns a non-null result wins. Property names are translated to
 * root-part attribute names for the base class. The nested QueryProcessor turns Index,
 * MeasuredDistance, HorizontalDistance and Elevation criteria into predicates, positional
 * parameter bindings and orderings on the DEVIATIONSURVEY table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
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
   /// <b>DeviationSurveySeabedImplAccessor</b> is the implementation accessor for IImplDeviationSurvey mapped to the Seabed data store.
   /// </summary>
   [Description("<b>DeviationSurveySeabedImplAccessor</b> is the implementation accessor for IImplDeviationSurvey mapped to the Seabed data store.")]
   [ExcludeFromCodeCoverage]
   public partial class DeviationSurveySeabedImplAccessor : ImplAccessor<IImplDeviationSurvey>, IAbstractEntityImplAccessor<IImplDeviationSurvey>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      /// <summary>
      /// Private, so instances come only from Create; all three arguments go straight to the base
      /// accessor.
      /// </summary>
      private DeviationSurveySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
         : base(dataSource, host, associationService)
      {
      }

      /// <summary>
      /// Static, so every instance of this accessor returns the same DeviationSurvey model type
      /// object through DataModelType.
      /// </summary>
      private static StringDataModelType s_DataModelType = new StringDataModelType("DeviationSurvey");
      protected override StringDataModelType DataModelType
      {
         get
         {
            return s_DataModelType;
         }
      }
      /// <summary>
      /// Stays null until SubtypeAccessors is first read; after that it holds one single-element
      /// list per concrete subtype name.
      /// </summary>
      private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>>> m_SubtypeAccessors;
      private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>>> SubtypeAccessors
      {
         get
         {
            // When two threads race here, both may build a dictionary, but CompareExchange stores
            // only the first one, so every caller gets the same instance and the losing dictionary
            // is dropped.
            if (m_SubtypeAccessors == null)
               System.Threading.Interlocked.CompareExchange(ref m_SubtypeAccessors, CreateSubtypeAccessors(), null);
            return m_SubtypeAccessors;
         }
      }
      /// <summary>
      /// Lets other code in the assembly reach the protected base removal hook without extra logic;
      /// the result is whatever the base returns.
      /// </summary>
      internal
      bool CallOnImplRemoving(IImplDeviationSurvey impl)
      {
         return base.OnImplRemoving(impl);
      }
      internal static DeviationSurveySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new DeviationSurveySeabedImplAccessor(dataSource, host, associationService);
      }

      /// <summary>
      /// Asks the host's admin for the accessor of each concrete interface on the same data source
      /// and casts it to the deviation-survey accessor interface. The keys must match the strings
      /// IsCompatibleRootPart accepts and the names in ms_ConcreteSubtypeNames, or lookups by type
      /// name will miss.
      /// </summary>
      private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>>> CreateSubtypeAccessors()
      {
         var subtypes = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>>>();
         subtypes.Add("BasicDeviationSurvey", new[] { (IAbstractEntityImplAccessor<IImplDeviationSurvey>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBasicDeviationSurvey)) });
         subtypes.Add("SimpleGeographicSurvey", new[] { (IAbstractEntityImplAccessor<IImplDeviationSurvey>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSimpleGeographicSurvey)) });
         subtypes.Add("DetailedGeographicSurvey", new[] { (IAbstractEntityImplAccessor<IImplDeviationSurvey>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDetailedGeographicSurvey)) });
         return subtypes;
      }

      /// <summary>
      /// Plain dictionary indexing, so a type name other than the three registered subtypes throws
      /// KeyNotFoundException instead of returning an empty list.
      /// </summary>
      private IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>> GetSubtypeAccessors(string typeName)
      {
         return SubtypeAccessors[typeName];
      }

      /// <summary>
      /// Both explicit interface views forward to the public GetImpl, so model-item and
      /// deviation-survey callers share one subtype lookup.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
      {
         return GetImpl(durableId);
      }

      IImplDeviationSurvey IAbstractEntityImplAccessor<IImplDeviationSurvey>.GetImpl(DurableId durableId)
      {
         return GetImpl(durableId);
      }

      /// <summary>
      /// Translates a domain property name to a column on the root part; a null partName means no
      /// secondary part is involved. For example, "MD" gives attribute "MD", and the sequence
      /// identifier gives "Sequence". Names not matched here go to the base mapping, which also
      /// sets the out values.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
      {
         // The constant is on the left, so a null propertyName simply fails each test and reaches
         // the base call.
         if (ClassIdentifier.IDS_DOMAIN_SEQUENCE == propertyName)
         {
            partName = null;
            attributeNames = new[] { "Sequence" };
            return true;
         }
         if ("MD" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "MD" };
            return true;
         }
         if ("HorizontalDistance" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "HorizontalDistance" };
            return true;
         }
         if ("Elevation" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "Elevation" };
            return true;
         }
         if ("OID" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "OID" };
            return true;
         }
         if ("GeoXSurfaceLocation" == propertyName)
         {
            partName = null;
            attributeNames = new[] { "GeoxSurfaceLocation" };
            return true;
         }
         if (ClassIdentifier.IDS_DOMAIN_XSURFACELOCATION == propertyName)
         {
            partName = null;
            attributeNames = new[] { "XSurfaceLocation" };
            return true;
         }
         if (ClassIdentifier.IDS_DOMAIN_YSURFACELOCATION == propertyName)
         {
            partName = null;
            attributeNames = new[] { "YSurfaceLocation" };
            return true;
         }
         if (ClassIdentifier.IDS_DOMAIN_SURVEY == propertyName)
         {
            partName = null;
            attributeNames = new[] { "Survey" };
            return true;
         }
         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
      }

      /// <summary>
      /// Looks up the DeviationSurvey entity and its DEVIATIONSURVEY table reference, then returns
      /// an empty array, so no extra condition strings are added for any part name; the list
      /// arguments are left as they were.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
      {
         IEntityDefinition entity = metaModel.GetEntity("DeviationSurvey");
         ISimpleTableReference simpleTableReference = getSimpleTableReference("DEVIATIONSURVEY", entity);
         return new string[] { };
      }

      bool IAbstractEntityImplAccessor<IImplDeviationSurvey>.HasImpl(DurableId durableId)
      {
         return HasImpl(durableId);
      }

      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
      {
         return HasImpl(durableId);
      }

      /// <summary>
      /// Creates an impl from an existing root part. The part's type name picks the subtype list,
      /// each compatible accessor is asked in turn, and the first non-null impl is returned. Null
      /// means none produced one. An unregistered type name throws from the dictionary lookup
      /// before any accessor is tried.
      /// </summary>
      protected override IImplDeviationSurvey MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>> accs = GetSubtypeAccessors(((IDictionaryObject)rootPart).Type.ToString());
         for (int i = 0; i < accs.Count; i++)
         {
            IAbstractEntityImplAccessor<IImplDeviationSurvey> acc = accs[i];
            if (acc.IsCompatibleRootPart(rootPart))
            {
               IImplDeviationSurvey impl = acc.MakeNewImpl(rootPart);
               if (impl != null)
               {
                  return impl;
               }
            }
         }
         return null;
      }

      IImplDeviationSurvey IAbstractEntityImplAccessor<IImplDeviationSurvey>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return MakeNewImpl(rootPart);
      }

      /// <summary>
      /// Only root-part construction is supported; building from initial value pairs always throws.
      /// </summary>
      protected override IImplDeviationSurvey MakeNewImpl(object[] initValuePairs)
      {
         throw new NotSupportedException("Method not supported by this ImplAccessor.");
      }

      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return MakeNewImpl(rootPart);
      }

      /// <summary>
      /// Same dispatch as MakeNewImpl but returns the general IDomainObjectImpl. The object cast
      /// makes the null test a reference comparison, bypassing any == overload on the impl type.
      /// </summary>
      public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
      {
         IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>> accs = GetSubtypeAccessors(((IDictionaryObject)rootPart).Type.ToString());
         for (int i = 0; i < accs.Count; i++)
         {
            IAbstractEntityImplAccessor<IImplDeviationSurvey> acc = accs[i];
            if (acc.IsCompatibleRootPart(rootPart))
            {
               IDomainObjectImpl impl = acc.CreateImpl(rootPart);
               if ((object)impl != null)
               {
                  return impl;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// The &amp;&amp; chain stops at the first false. A bad impl is never touched, and the base
      /// removal runs only after the impl's own Delete reports success. The cast requires a
      /// DeviationSurveySeabedImpl; any other implementation throws InvalidCastException.
      /// </summary>
      public override bool DeleteImpl(IImplDeviationSurvey impl)
      {
         return impl.IsGood && ((DeviationSurveySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
      }

      /// <summary>
      /// The subtype comes from the type name carried in the DurableId, not from a stored part.
      /// Each registered accessor is asked in order and the first non-null impl wins; null means no
      /// accessor found the id.
      /// </summary>
      public override IImplDeviationSurvey GetImpl(DurableId DurableId)
      {
         IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>> accs = GetSubtypeAccessors(ObjectId.TypeNameOf(DurableId));
         for (int i = 0; i < accs.Count; i++)
         {
            IAbstractEntityImplAccessor<IImplDeviationSurvey> acc = accs[i];
            IImplDeviationSurvey impl = acc.GetImpl(DurableId);
            if (impl != null)
            {
               return impl;
            }
         }
         return null;
      }

      /// <summary>
      /// Mirrors GetImpl and stops at the first accessor that reports the id, so with one accessor
      /// per subtype this is that accessor's answer.
      /// </summary>
      public override bool HasImpl(DurableId DurableId)
      {
         IList<IAbstractEntityImplAccessor<IImplDeviationSurvey>> accs = GetSubtypeAccessors(ObjectId.TypeNameOf(DurableId));
         for (int i = 0; i < accs.Count; i++)
         {
            IAbstractEntityImplAccessor<IImplDeviationSurvey> acc = accs[i];
            if (acc.HasImpl(DurableId))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Accepts a root part only when its type name is exactly one of the three concrete subtypes;
      /// the base entity name "DeviationSurvey" itself returns false.
      /// </summary>
      public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
      {
         if ("BasicDeviationSurvey" == ((IDictionaryObject)obj).Type.ToString())
         {
            return true;
         }
         if ("SimpleGeographicSurvey" == ((IDictionaryObject)obj).Type.ToString())
         {
            return true;
         }
         if ("DetailedGeographicSurvey" == ((IDictionaryObject)obj).Type.ToString())
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Builds structured queries for deviation surveys on top of the model-item query processor,
      /// adding the four survey-specific criteria before the base criteria.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
      {
         public QueryProcessor(IModel metaModel)
            : base(metaModel)
         {
         }

         protected override string RootEntityTypeName
         {
            get
            {
               return "DeviationSurvey";
            }
         }

         /// <summary>
         /// Returns the shared static array, so callers that change it would change it for every
         /// processor.
         /// </summary>
         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }

         /// <summary>
         /// Builds the Elevation condition. IS_NULL and IS_NOT_NULL make a unary predicate and bind
         /// no parameter. BETWEEN and NOT_BETWEEN fall through and return null, so
         /// MakeQueryFromCriteria adds no condition for them. Any other operator compares the
         /// column with a parameter.
         /// </summary>
         protected IConditional GetElevation(DeviationSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional ret = null;
            ISimpleTableReference simpleTableReference = GetSimpleTableReference("DEVIATIONSURVEY", this.Model.GetEntity("DeviationSurvey"));
            if (criteria.Elevation.Operator == PredicateOperator.IS_NULL || criteria.Elevation.Operator == PredicateOperator.IS_NOT_NULL)
            {
               ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Elevation"), simpleTableReference), criteria.Elevation.Operator);
               return ret;
            }
            else if (criteria.Elevation.Operator != PredicateOperator.BETWEEN && criteria.Elevation.Operator != PredicateOperator.NOT_BETWEEN)
            {
               // The parameter operand takes the current binding count as its position, and
               // exactly one value is appended right after. With two bindings already present, the
               // operand gets index 2 and the new value lands at index 2.
               ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Elevation"), simpleTableReference), criteria.Elevation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MeasuredDistance"));
               if (criteria.Elevation.SetConstraintValues != null)
               {
                  // A set of values, as for an IN-style operator, is cast to double[] and bound as
                  // one array value; otherwise the single constraint value is bound.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Elevation.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Elevation.SingletonConstraintValue)));
               }
               return ret;
            }
            return ret;
         }

         /// <summary>
         /// Same pattern as GetElevation, applied to the HorizontalDistance column: unary predicate
         /// for null checks, null for range operators, otherwise one positional double parameter.
         /// </summary>
         protected IConditional GetHorizontalDistance(DeviationSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional ret = null;
            ISimpleTableReference simpleTableReference = GetSimpleTableReference("DEVIATIONSURVEY", this.Model.GetEntity("DeviationSurvey"));
            if (criteria.HorizontalDistance.Operator == PredicateOperator.IS_NULL || criteria.HorizontalDistance.Operator == PredicateOperator.IS_NOT_NULL)
            {
               ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("HorizontalDistance"), simpleTableReference), criteria.HorizontalDistance.Operator);
               return ret;
            }
            else if (criteria.HorizontalDistance.Operator != PredicateOperator.BETWEEN && criteria.HorizontalDistance.Operator != PredicateOperator.NOT_BETWEEN)
            {
               ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("HorizontalDistance"), simpleTableReference), criteria.HorizontalDistance.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MeasuredDistance"));
               if (criteria.HorizontalDistance.SetConstraintValues != null)
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.HorizontalDistance.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.HorizontalDistance.SingletonConstraintValue)));
               }
               return ret;
            }
            return ret;
         }

         /// <summary>
         /// The Index criterion filters the Sequence column and is bound as an NVARCHAR parameter.
         /// Null checks need no parameter, range operators return null, and other operators bind
         /// one value.
         /// </summary>
         protected IConditional GetIndex(DeviationSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional ret = null;
            ISimpleTableReference simpleTableReference = GetSimpleTableReference("DEVIATIONSURVEY", this.Model.GetEntity("DeviationSurvey"));
            if (criteria.Index.Operator == PredicateOperator.IS_NULL || criteria.Index.Operator == PredicateOperator.IS_NOT_NULL)
            {
               ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Sequence"), simpleTableReference), criteria.Index.Operator);
               return ret;
            }
            else if (criteria.Index.Operator != PredicateOperator.BETWEEN && criteria.Index.Operator != PredicateOperator.NOT_BETWEEN)
            {
               // For case-insensitive matching both sides are upper-cased: the column is wrapped
               // in UPPER and each value is upper-cased with the current culture. For example,
               // "a1" is bound as "A1".
               if (criteria.Index.IsCaseInsensitive)
               {
                  ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Sequence"), simpleTableReference)), criteria.Index.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Index"));
                  if (criteria.Index.SetConstraintValues != null)
                  {
                     // The set values are copied into a new array before upper-casing, so the
                     // caller's criteria collection keeps its original values.
                     string[] constraintValues = new string[criteria.Index.SetConstraintValues.Count];
                     criteria.Index.SetConstraintValues.CopyTo(constraintValues, 0);
                     for (int constraintValueIndex = 0; constraintValueIndex < constraintValues.Length; constraintValueIndex++)
                     {
#pragma warning disable 612, 618
                        constraintValues[constraintValueIndex] = constraintValues[constraintValueIndex].ToUpper();
#pragma warning restore 612, 618
                     }
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                  }
                  else
                  {
#pragma warning disable 612, 618
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Index.SingletonConstraintValue.ToUpper())));
#pragma warning restore 612, 618
                  }
               }
               else
               {
                  ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Sequence"), simpleTableReference), criteria.Index.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Index"));
                  if (criteria.Index.SetConstraintValues != null)
                  {
                     // The case-sensitive set path casts the collection straight to string[]
                     // rather than copying it.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Index.SetConstraintValues)));
                  }
                  else
                  {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Index.SingletonConstraintValue)));
                  }
               }
               return ret;
            }
            return ret;
         }

         /// <summary>
         /// Same pattern for MeasuredDistance, which is stored in the MD column.
         /// </summary>
         protected IConditional GetMeasuredDistance(DeviationSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional ret = null;
            ISimpleTableReference simpleTableReference = GetSimpleTableReference("DEVIATIONSURVEY", this.Model.GetEntity("DeviationSurvey"));
            if (criteria.MeasuredDistance.Operator == PredicateOperator.IS_NULL || criteria.MeasuredDistance.Operator == PredicateOperator.IS_NOT_NULL)
            {
               ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("MD"), simpleTableReference), criteria.MeasuredDistance.Operator);
               return ret;
            }
            else if (criteria.MeasuredDistance.Operator != PredicateOperator.BETWEEN && criteria.MeasuredDistance.Operator != PredicateOperator.NOT_BETWEEN)
            {
               ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("MD"), simpleTableReference), criteria.MeasuredDistance.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MeasuredDistance"));
               if (criteria.MeasuredDistance.SetConstraintValues != null)
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MeasuredDistance.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MeasuredDistance.SingletonConstraintValue)));
               }
               return ret;
            }
            return ret;
         }

         #region Data Methods

         #region QueryMaker methods

         /// <summary>
         /// The key is the single OID column of the DEVIATIONSURVEY table.
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            IEntityDefinition entity = this.Model.GetEntity("DeviationSurvey");
            return new[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OID"), GetSimpleTableReference("DEVIATIONSURVEY", entity)) };
         }

         /// <summary>
         /// Handles the criteria in a fixed order (Index, MeasuredDistance, HorizontalDistance,
         /// Elevation), then the base criteria. Order matters because each condition's parameter
         /// index is the binding count at the moment it is built. Reordering these blocks would
         /// change which positions the values take.
         /// </summary>
         public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
         {
            IStructuredQueryFactory qfactory = new StructuredQueryFactory();
            // A direct cast, so criteria of any other type throw InvalidCastException here.
            DeviationSurveyAccessor.QueryCriteria criteria = (DeviationSurveyAccessor.QueryCriteria)xcriteria;
            bool ret = true;

            // A missing criterion adds nothing. A present criterion with no operator still adds
            // its ordering, so sorting by a column works without filtering on it.
            if (criteria.Index != null)
            {
               if (criteria.Index.Operator != null)
               {
                  AddIfNonNull(conditions, GetIndex(criteria, parameterBindings));
               }
               ISimpleTableReference firstTableRef = GetSimpleTableReference("DEVIATIONSURVEY", this.Model.GetEntity("DeviationSurvey"));
               // Ordering direction and rank come from the criterion; the helper is the one place
               // that decides whether "none" skips the sort.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(firstTableRef.QueryEntity.GetAttribute("Sequence"), firstTableRef), criteria.Index.Ordering, criteria.Index.OrderRank);
            }

            if (criteria.MeasuredDistance != null)
            {
               if (criteria.MeasuredDistance.Operator != null)
               {
                  AddIfNonNull(conditions, GetMeasuredDistance(criteria, parameterBindings));
               }
               ISimpleTableReference firstTableRef = GetSimpleTableReference("DEVIATIONSURVEY", this.Model.GetEntity("DeviationSurvey"));
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(firstTableRef.QueryEntity.GetAttribute("MD"), firstTableRef), criteria.MeasuredDistance.Ordering, criteria.MeasuredDistance.OrderRank);
            }

            if (criteria.HorizontalDistance != null)
            {
               if (criteria.HorizontalDistance.Operator != null)
               {
                  AddIfNonNull(conditions, GetHorizontalDistance(criteria, parameterBindings));
               }
               ISimpleTableReference firstTableRef = GetSimpleTableReference("DEVIATIONSURVEY", this.Model.GetEntity("DeviationSurvey"));
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(firstTableRef.QueryEntity.GetAttribute("HorizontalDistance"), firstTableRef), criteria.HorizontalDistance.Ordering, criteria.HorizontalDistance.OrderRank);
            }

            if (criteria.Elevation != null)
            {
               if (criteria.Elevation.Operator != null)
               {
                  AddIfNonNull(conditions, GetElevation(criteria, parameterBindings));
               }
               ISimpleTableReference firstTableRef = GetSimpleTableReference("DEVIATIONSURVEY", this.Model.GetEntity("DeviationSurvey"));
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(firstTableRef.QueryEntity.GetAttribute("Elevation"), firstTableRef), criteria.Elevation.Ordering, criteria.Elevation.OrderRank);
            }

            // The result is the base result alone; the blocks above only add to the lists and
            // never make the result false.
            ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

            return ret;
         }

         #endregion QueryMaker methods

         /// <summary>
         /// The three concrete subtypes the query processor covers, in the same set as the subtype
         /// dictionary keys and the names IsCompatibleRootPart accepts.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new[]
			{
			   "BasicDeviationSurvey", 
			   "DetailedGeographicSurvey", 
			   "SimpleGeographicSurvey"
			};

         #endregion Data Methods
      }
   }
}
