/*
 * Implements an operation domain object on top of a root dictionary part. Scalar properties read
 * and write attributes of that part. The model, study and option collection references are stored
 * as integer columns and resolved lazily through select queries built once per meta model. The
 * context is held as an association parent, and three child collections are loaded by queries
 * filtered on this object's root part type and integer key. Each loaded value sits in a cache that
 * is cleared on uncache or when the referenced object reports deletion, so the next read queries
 * again. Deletion gathers and locks dependents through CanDelete before deleting them together,
 * and versioning and cloning copy attributes and follow references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[ExcludeFromCodeCoverage]
	public abstract partial class OperationSeabedImpl : ModelItemSeabedImpl, IImplOperation, IEquatable<IImplOperation>
	{
		/// <summary>
		/// Meta model that the static queries were last built against. All six query builders
		/// compare against this single field and overwrite it.
		/// </summary>
		private static IModel queryModel;
		/// <summary>
		/// Part-to-attribute map shared by every instance. GetPartToAttributePropertyPairsMap
		/// builds it on first request.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		/// <summary>
		/// Select query for the referenced model. It is built by GetModelQuery and reused while
		/// queryModel is unchanged.
		/// </summary>
		private static ISelectQuery modelQuery;
		/// <summary>
		/// Select query for the referenced study, built and reused by GetStudyQuery.
		/// </summary>
		private static ISelectQuery studyQuery;
		/// <summary>
		/// Select query for the referenced option collection, built and reused by GetOptionsQuery.
		/// </summary>
		private static ISelectQuery optionsQuery;
		/// <summary>
		/// Select query for the boundary pair children, built and reused by
		/// GetBoundaryConditionsQuery.
		/// </summary>
		private static ISelectQuery boundaryConditionsQuery;
		/// <summary>
		/// Select query for the rate constraint children, built and reused by
		/// GetRateConstraintsQuery.
		/// </summary>
		private static ISelectQuery rateConstraintsQuery;
		/// <summary>
		/// Select query for the sensitivity variable children, built and reused by
		/// GetSensitivityListQuery.
		/// </summary>
		private static ISelectQuery sensitivityListQuery;

		#region Support for custom code extensions
		/// <summary>
		/// Only exactly 1 maps to true. Any other value, such as 2 or -1, yields false, whereas
		/// ConvertToBooleanInternal treats every nonzero value as true.
		/// </summary>
		public static bool ConvertToBoolean(int originalValue)
		{
			if (originalValue == 1)
				return true;
			return false;
		}

		/// <summary>
		/// Pairs with ConvertToString. The FlowRateCondition setter stores the enum member's text,
		/// and the getter parses that text back here through EnumHelper.
		/// </summary>
		public static FlowRateCondition ConvertToFlowRateCondition(string originalValue)
		{
			return EnumHelper.FromString<FlowRateCondition>(originalValue);
		}

		/// <summary>
		/// Maps true to 1 and false to 0, which is the inverse of ConvertToBoolean for the inputs 0
		/// and 1.
		/// </summary>
		public static int ConvertToInt32(bool originalValue)
		{
			if (originalValue)
				return 1;
			return 0;
		}

		/// <summary>
		/// Enum ToString yields the member name. For a value with no named member, it yields the
		/// number as text.
		/// </summary>
		public static string ConvertToString(FlowRateCondition originalValue)
		{
			return originalValue.ToString();
		}

		/// <summary>
		/// Holds the boundary pair children once loaded. BoundaryConditions fills it through
		/// getBoundaryConditions, and UncacheBoundaryConditions empties it.
		/// </summary>
		private CollectionCache<IImplBoundaryPair> boundaryConditionsCache =
 new CollectionCache<IImplBoundaryPair> ();
		/// <summary>
		/// Holds the resolved association parent used as Context. It is filled by getContext and
		/// replaced directly by the Context setter.
		/// </summary>
		private CacheReference<IImplModelItem> contextCache =
 new CacheReference<IImplModelItem> ();
        /// <summary>
        /// Holds the resolved model. It is filled by getModel from the stored column and replaced
        /// directly by the Model setter.
        /// </summary>
        private CacheReference<IImplModel> modelCache =
 new CacheReference<IImplModel>();
		/// <summary>
		/// Holds the resolved option collection. It is filled by getOptions and replaced directly
		/// by the Options setter.
		/// </summary>
		private CacheReference<IImplOptionCollection> optionsCache =
 new CacheReference<IImplOptionCollection> ();
		/// <summary>
		/// Holds the rate constraint children. It is filled by getRateConstraints and emptied by
		/// UncacheRateConstraints.
		/// </summary>
		private CollectionCache<IImplRateConstraintItem> rateConstraintsCache =
 new CollectionCache<IImplRateConstraintItem> ();
		/// <summary>
		/// Holds the sensitivity variable children. It is filled by getSensitivityList and emptied
		/// by UncacheSensitivityList.
		/// </summary>
		private CollectionCache<IImplSensitivityVariable> sensitivityListCache =
 new CollectionCache<IImplSensitivityVariable> ();
		/// <summary>
		/// Holds the resolved study. It is filled by getStudy and replaced directly by the Study
		/// setter.
		/// </summary>
		private CacheReference<IImplStudy> studyCache =
 new CacheReference<IImplStudy> ();
		#endregion

		/// <summary>
		/// Constructor for new instances.
		/// </summary>
		internal OperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		/// <summary>
		/// Constructor for already persistent instances.
		/// </summary>
		internal OperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		/// <summary>
		/// Read-only child collection. The cache is given getBoundaryConditions as its loader, so
		/// the query runs only when nothing is cached.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplBoundaryPair> BoundaryConditions
		{
			get { return boundaryConditionsCache.Get(getBoundaryConditions); }
		}

		/// <summary>
		/// Unlike Model, Study and Options, the context is not an integer column. It is stored as
		/// an association parent of this object's root part under its own key.
		/// </summary>
		[Cached]
		public IImplModelItem Context
		{
			get { return contextCache.Get(getContext); }
			set
			{
				// Assigning null always runs the body, so clearing goes through even when the
				// current value is already null.
				if (value == null || value != Context)
				{
					IImplModelItem old = Context;

					// Registers the deletion handler for the new value, so a later deletion of
					// that object clears this cache.
					SubscribeToObjectDeleted(value, this, OnContextDeletedDispatched);
					// The cache is emptied before the store is changed, and Update at the end puts
					// the new value in directly.
					contextCache.Uncache();
					// Only a value that reports IsGood becomes the association parent. Null or a
					// value that is not good removes the parent under the same key instead. Both
					// branches create this root part if needed.
					if (value != null && value.IsGood)
						SetAssocParent(GetRootPart(EntityCreateOption.CreateIfNotExisting), ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 51024));
					else
						RemoveAssocParent(GetRootPart(EntityCreateOption.CreateIfNotExisting), null, dh17u8.mf5ztghr("", 51024));
					// Stores the assigned value directly, so the next Context read does not look
					// up the association again.
					contextCache.Update(value);
				}
			}
		}

		/// <summary>
		/// The getter uses DoNotCreate, so reading never creates a root part. The setter creates
		/// one if needed and passes 255 to PutString, as Name and OperationID also do.
		/// </summary>
		public string Description
		{
			get { return this.GetString(GetRootPart(EntityCreateOption.DoNotCreate), dh17u8.mf5ztghr("", 60636)); }
			set { this.PutString(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 60636), value, false, 255); }
		}

		/// <summary>
		/// Stored as text rather than as a number, and the setter passes 64 to PutString.
		/// ConvertToString and ConvertToFlowRateCondition translate in each direction.
		/// </summary>
		public FlowRateCondition FlowRateCondition
		{
			get { return ConvertToFlowRateCondition(this.GetString(GetRootPart(EntityCreateOption.DoNotCreate), dh17u8.mf5ztghr("", 44093))); }
			set { this.PutString(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 44093), ConvertToString(value), false, 64); }
		}

		/// <summary>
		/// Tagged with the Pressure unit measurement. The value is stored as a plain double under
		/// its own attribute key.
		/// </summary>
		[UnitMeasurement("Pressure")]
		public double FlowRateConditionPressure
		{
			get { return this.GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), dh17u8.mf5ztghr("", 61567)); }
			set { this.PutDouble(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 61567), value, false); }
		}

		/// <summary>
		/// Tagged with the Temperature unit measurement. The value is stored as a plain double
		/// under its own attribute key.
		/// </summary>
		[UnitMeasurement("Temperature")]
		public double FlowRateConditionTemperature
		{
			get { return this.GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), dh17u8.mf5ztghr("", 8476)); }
			set { this.PutDouble(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 8476), value, false); }
		}

		/// <summary>
		/// Reports IImplOperation as the interface this implementation serves.
		/// </summary>
		public override Type InterfaceType
		{
			get { return typeof(IImplOperation); }
		}

		/// <summary>
		/// The link is stored as an integer column on this root part. getModel reads that column
		/// and queries the model whose key matches it.
		/// </summary>
		[Cached]
		public IImplModel Model
		{
			get { return modelCache.Get(getModel); }

			set
			{
				if (value == null || value != Model)
				{
					IImplModel old = Model;

					SubscribeToObjectDeleted(value, this, OnModelDeletedDispatched);
					modelCache.Uncache();
					// The column is written only when the value is good and already has a root
					// part. Otherwise the column is set to null, so a value without a root part
					// leaves no stored link.
					if (value != null && value.IsGood && ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						// Copies the integer read from the model's root part into this operation's
						// model column. That same key is the one GetModelQuery filters on.
						PutColumn(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 31204), ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(dh17u8.mf5ztghr("", 1541)));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 31204), null);
					}
					// Both the previous and the new model drop their cached operations and raise a
					// collection change. Each model's operation list is then re-read, and both
					// sides see the move.
					if (old != null)
					{
						((ModelSeabedImpl)old).UncacheOperations(false);
						((AbstractDOGObject)old).RaiseCollectionChanged(dh17u8.mf5ztghr("", 27834));
					}
					if (value != null)
					{
						((ModelSeabedImpl)value).UncacheOperations(false);
						((AbstractDOGObject)value).RaiseCollectionChanged(dh17u8.mf5ztghr("", 27834));
					}
					// Caches the assigned model directly after the column write, so the next read
					// does not run GetModelQuery.
					modelCache.Update(value);
				}
			}
		}

		/// <summary>
		/// The getter never creates the root part. The setter creates it and passes 255 to
		/// PutString.
		/// </summary>
		public string Name
		{
			get { return this.GetString(GetRootPart(EntityCreateOption.DoNotCreate), dh17u8.mf5ztghr("", 52606)); }
			set { this.PutString(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 52606), value, false, 255); }
		}

		/// <summary>
		/// Same storage pattern as Name, under a separate attribute key.
		/// </summary>
		public string OperationID
		{
			get { return this.GetString(GetRootPart(EntityCreateOption.DoNotCreate), dh17u8.mf5ztghr("", 34312)); }
			set { this.PutString(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 34312), value, false, 255); }
		}

		/// <summary>
		/// Stored as an integer column, like Model. Reassigning it does not notify the option
		/// collections involved.
		/// </summary>
		[Cached]
		public IImplOptionCollection Options
		{
			get { return optionsCache.Get(getOptions); }
			set
			{
				if (value == null || value != Options)
				{
					IImplOptionCollection old = Options;

					SubscribeToObjectDeleted(value, this, OnOptionsDeletedDispatched);
					optionsCache.Uncache();
					// The column is set only for a good value that already has a root part. Any
					// other value writes null to the column.
					if (value != null && value.IsGood && ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 36009), ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(dh17u8.mf5ztghr("", 1541)));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 36009), null);
					}
					optionsCache.Update(value);
				}
			}
		}

		/// <summary>
		/// Read-only child collection, loaded through getRateConstraints when nothing is cached.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplRateConstraintItem> RateConstraints
		{
			get { return rateConstraintsCache.Get(getRateConstraints); }
		}

		/// <summary>
		/// Derives the root model type from the type name that ObjectId extracts from DurableId. A
		/// new instance is created on every read.
		/// </summary>
		public override IDataModelType RootModelType
		{
			get { return new StringDataModelType(ObjectId.TypeNameOf(this.DurableId)); }
		}

		/// <summary>
		/// Read-only child collection, loaded through getSensitivityList when nothing is cached.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplSensitivityVariable> SensitivityList
		{
			get { return sensitivityListCache.Get(getSensitivityList); }
		}

		/// <summary>
		/// Stored as an integer column, like Model. Reassigning it does not notify the studies
		/// involved.
		/// </summary>
		[Cached]
		public IImplStudy Study
		{
			get { return studyCache.Get(getStudy); }

			set
			{
				if (value == null || value != Study)
				{
					IImplStudy old = Study;

					SubscribeToObjectDeleted(value, this, OnStudyDeletedDispatched);
					studyCache.Uncache();
					// The column is set only for a good value that already has a root part. Any
					// other value writes null to the column.
					if (value != null && value.IsGood && ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 24745), ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(dh17u8.mf5ztghr("", 1541)));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 24745), null);
					}
					studyCache.Update(value);
				}
			}
		}

		/// <summary>
		/// Stored as an integer. For example, a stored 5 reads as true, and setting true afterwards
		/// stores 1.
		/// </summary>
		public bool UsePhaseRatio
		{
			get
			{
 int storedValue =
 this.GetInt (GetRootPart(EntityCreateOption.DoNotCreate), dh17u8.mf5ztghr("", 44576)); 
 bool result =
 false; 
 // Any nonzero value counts as true, not only 1.
 if (storedValue != 0) 
 result = true; 
 return result; }
			set
			{
 int storedValue =
 0; 
 // Only 0 or 1 is ever written by this setter.
 if (value) 
 storedValue = 1; 
 this.PutInt (GetRootPart(EntityCreateOption.CreateIfNotExisting), dh17u8.mf5ztghr("", 44576), storedValue, false); }
		}

		/// <summary>
		/// Static handler. It takes the operation from args.TargetObject and forwards the deleted
		/// object to the instance handler with null event args.
		/// </summary>
		private static void OnContextDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((OperationSeabedImpl)args.TargetObject).OnContextDeleted(args.DeletedObject, null);
		}

		private static void OnModelDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((OperationSeabedImpl)args.TargetObject).OnModelDeleted(args.DeletedObject, null);
		}

		private static void OnOptionsDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((OperationSeabedImpl)args.TargetObject).OnOptionsDeleted(args.DeletedObject, null);
		}

		private static void OnRateConstraintDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((OperationSeabedImpl)args.TargetObject).OnRateConstraintDeleted(args.DeletedObject, null);
		}

		/// <summary>
		/// On first use, builds a select over the model entity. It returns fourteen attributes and
		/// keeps rows whose key attribute equals integer parameter 0. The built query is reused
		/// while the meta model passed in is the one recorded in queryModel.
		/// </summary>
		private static ISelectQuery GetModelQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			// Returns the cached query only for the meta model it was recorded against.
			if (modelQuery != null && model == queryModel)
				return modelQuery;
			var entity =
 model.GetEntity (dh17u8.mf5ztghr("", 23221));
			var tableReference =
 queryFactory.CreateSimpleTableReference (entity, dh17u8.mf5ztghr("", 63763));
			var attributes =
 queryFactory.CreateAttributeExpression (false, false, queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 5884)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 10244)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 53628)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 23367)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 22037)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 36962)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 5654)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 36022)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 33551)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 36009)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 34189)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 35667)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 27372)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference));
			// Parameter 0 is an integer. getModel binds the model id stored in this operation's
			// column to it.
			modelQuery =
 queryFactory.CreateSelectQuery (attributes, tableReference, queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
			// Records the meta model so later calls can skip rebuilding.
			queryModel = model;
			return modelQuery;
		}

		/// <summary>
		/// Builds a select over the study entity returning two attributes, filtered by the integer
		/// key as parameter 0. getStudy binds the stored study id to that parameter.
		/// </summary>
		private static ISelectQuery GetStudyQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (studyQuery != null && model == queryModel)
				return studyQuery;
			var entity =
 model.GetEntity (dh17u8.mf5ztghr("", 41922));
			var tableReference =
 queryFactory.CreateSimpleTableReference (entity, dh17u8.mf5ztghr("", 47232));
			var attributes =
 queryFactory.CreateAttributeExpression (false, false, queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 26256)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference));
			studyQuery =
 queryFactory.CreateSelectQuery (attributes, tableReference, queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
			queryModel = model;
			return studyQuery;
		}

		/// <summary>
		/// Builds a select over the option collection entity returning only its key, filtered by
		/// that key as integer parameter 0.
		/// </summary>
		private static ISelectQuery GetOptionsQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (optionsQuery != null && model == queryModel)
				return optionsQuery;
			var entity =
 model.GetEntity (dh17u8.mf5ztghr("", 41929));
			var tableReference =
 queryFactory.CreateSimpleTableReference (entity, dh17u8.mf5ztghr("", 54551));
			var attributes =
 queryFactory.CreateAttributeExpression (false, false, queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference));
			optionsQuery =
 queryFactory.CreateSelectQuery (attributes, tableReference, queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
			queryModel = model;
			return optionsQuery;
		}

		/// <summary>
		/// Builds a select over the boundary pair entity returning six attributes. Rows must match
		/// both a text parameter 0 and an integer parameter 1, each compared with its own
		/// attribute. getBoundaryConditions binds this root part's type text and integer key, in
		/// that order.
		/// </summary>
		private static ISelectQuery GetBoundaryConditionsQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (boundaryConditionsQuery != null && model == queryModel)
				return boundaryConditionsQuery;
			var entity =
 model.GetEntity (dh17u8.mf5ztghr("", 1534));
			var tableReference =
 queryFactory.CreateSimpleTableReference (entity, dh17u8.mf5ztghr("", 25794));
			var attributes =
 queryFactory.CreateAttributeExpression (false, false, queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 27712)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 8683)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 33369)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 21011)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 33834)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference));
			// Parameter indexes fix the binding order. Index 0 is the text value and index 1 is
			// the integer value, so the value operand array must follow the same order.
			boundaryConditionsQuery =
 queryFactory.CreateSelectQuery (attributes, tableReference, queryFactory.CreateBinaryConditional (queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 21011)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (0, QueryDataTypes.VARCHAR, dh17u8.mf5ztghr("", 61914), 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 33369)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (1, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0))), null);
			queryModel = model;
			return boundaryConditionsQuery;
		}

		/// <summary>
		/// Same filter shape as the boundary pair query: text parameter 0 AND integer parameter 1.
		/// It returns five attributes of the rate constraint entity.
		/// </summary>
		private static ISelectQuery GetRateConstraintsQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (rateConstraintsQuery != null && model == queryModel)
				return rateConstraintsQuery;
			var entity =
 model.GetEntity (dh17u8.mf5ztghr("", 50421));
			var tableReference =
 queryFactory.CreateSimpleTableReference (entity, dh17u8.mf5ztghr("", 26180));
			var attributes =
 queryFactory.CreateAttributeExpression (false, false, queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 27712)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 8683)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 33369)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 21011)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference));
			rateConstraintsQuery =
 queryFactory.CreateSelectQuery (attributes, tableReference, queryFactory.CreateBinaryConditional (queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 21011)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (0, QueryDataTypes.VARCHAR, dh17u8.mf5ztghr("", 61914), 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 33369)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (1, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0))), null);
			queryModel = model;
			return rateConstraintsQuery;
		}

		/// <summary>
		/// Same two-parameter filter shape, over the sensitivity variable entity. It returns four
		/// attributes.
		/// </summary>
		private static ISelectQuery GetSensitivityListQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (sensitivityListQuery != null && model == queryModel)
				return sensitivityListQuery;
			var entity =
 model.GetEntity (dh17u8.mf5ztghr("", 54922));
			var tableReference =
 queryFactory.CreateSimpleTableReference (entity, dh17u8.mf5ztghr("", 36306));
			var attributes =
 queryFactory.CreateAttributeExpression (false, false, queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 33369)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 21011)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 13346)), tableReference), queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 1541)), tableReference));
			sensitivityListQuery =
 queryFactory.CreateSelectQuery (attributes, tableReference, queryFactory.CreateBinaryConditional (queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 21011)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (0, QueryDataTypes.VARCHAR, dh17u8.mf5ztghr("", 61914), 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate (queryFactory.CreateAttributeOperand (entity.GetAttribute (dh17u8.mf5ztghr("", 33369)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand (1, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0))), null);
			queryModel = model;
			return sensitivityListQuery;
		}

		/// <summary>
		/// Static handler that forwards a sensitivity variable deletion to the operation found in
		/// args.TargetObject.
		/// </summary>
		private static void OnSensitivityVariableDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((OperationSeabedImpl)args.TargetObject).OnSensitivityVariableDeleted(args.DeletedObject, null);
		}

		/// <summary>
		/// Static handler that forwards a study deletion to the operation found in
		/// args.TargetObject.
		/// </summary>
		private static void OnStudyDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((OperationSeabedImpl)args.TargetObject).OnStudyDeleted(args.DeletedObject, null);
		}

		#region Custom code methods
		/// <summary>
		/// The result follows Convert.ToBoolean, where 0 gives false and any other value gives
		/// true. For example, 2 gives true, while ConvertToBoolean(2) gives false.
		/// </summary>
		public static Boolean ConvertToBooleanInternal( Int32 originalValue)
		{
			Type t = typeof(Int32);

			// Using Convert to convert to boolean value to stay consistent with Query (integers are converted into
			// their boolean equivalent):
			if ((originalValue).GetType() == typeof(Int32))
				return global::System.Convert.ToBoolean(originalValue);

			return ConvertToBoolean(originalValue);
		}

		/// <summary>
		/// Convert.ToInt32 on a boolean gives 1 for true and 0 for false, matching ConvertToInt32.
		/// </summary>
		public static Int32 ConvertToInt32Internal( Boolean originalValue)
		{
			Type t = typeof(Boolean);

			// Using Convert to convert to integer value to stay consistent with Query (booleans are converted into
			// their integer equivalent):
			if ((originalValue).GetType() == typeof(Boolean))
				return global::System.Convert.ToInt32(originalValue);

			return ConvertToInt32(originalValue);
		}
		#endregion

		/// <summary>
		/// Static handler that forwards a boundary pair deletion to the operation found in
		/// args.TargetObject.
		/// </summary>
		private static void OnBoundaryPairDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((OperationSeabedImpl)args.TargetObject).OnBoundaryPairDeleted(args.DeletedObject, null);
		}

		/// <summary>
		/// The cast assumes the deleted object implements IDictionaryObjectEx. The cache is cleared
		/// only when the Deleted flag is set in its state, and other notifications leave the cache
		/// as is.
		/// </summary>
		private void OnBoundaryPairDeleted(object deleted, EventArgs args)
		{
			IDictionaryObjectEx deletedObj =
 (IDictionaryObjectEx)deleted;
			if ((deletedObj.State & DeletionState.Deleted)==DeletionState.Deleted)
			{
				UncacheBoundaryConditions(true);
			}
		}

		/// <summary>
		/// Fills the given collection with this operation's dependents, in this order: accessor
		/// veto, options, boundary pairs, rate constraints, sensitivity variables, then the base
		/// check. Each accepted dependent is locked in the current transaction and added to the
		/// collection. A refusal at any step returns false at once, and items added and locks taken
		/// before that point remain.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> collection)
		{
 var objectsToDelete=
 collection; 
 // The accessor may refuse the deletion before any dependent is loaded or locked.
 if (!((OperationSeabedImplAccessor)this.GetImplAccessor<IImplOperation> (this.DataSource)).CanDelete(this)) 
 return false; 
 // Locks below are taken in the transaction current for the default context.
 var txn=
 Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent (OdtTransactionManager.DefaultCurrentContext); 
 // Options take part only when present. They are checked against the same collection, so their own
 // dependents join the same set.
 if (this.Options!=null) 
 { 
 if (((OptionCollectionSeabedImpl)this.Options).CanDelete (objectsToDelete)) 
 { 
 txn.Lock (this.Accessor.Host.Admin.ToFacade (this.Options)); 
 objectsToDelete.Add ((AbstractDOGObject)this.Options); 
 } 
 else 
 return false; 
 } 
 // TrueForAll loads the children through getBoundaryConditions if needed. Every child must agree
 // before any of them is locked or added.
 if (boundaryConditionsCache.TrueForAll (getBoundaryConditions, impl => ((BoundaryPairSeabedImpl)impl).CanDelete (objectsToDelete))) 
 { 
 boundaryConditionsCache.ForEach (getBoundaryConditions, obj => { txn.Lock (this.Accessor.Host.Admin.ToFacade (obj)); objectsToDelete.Add ((AbstractDOGObject)obj); }); 
 } 
 else 
 return false; 
 // Same all-or-nothing check for rate constraints, run only after the boundary pairs were
 // accepted.
 if (rateConstraintsCache.TrueForAll (getRateConstraints, impl => ((RateConstraintItemSeabedImpl)impl).CanDelete (objectsToDelete))) 
 { 
 rateConstraintsCache.ForEach (getRateConstraints, obj => { txn.Lock (this.Accessor.Host.Admin.ToFacade (obj)); objectsToDelete.Add ((AbstractDOGObject)obj); }); 
 } 
 else 
 return false; 
 // Same all-or-nothing check for sensitivity variables.
 if (sensitivityListCache.TrueForAll (getSensitivityList, impl => ((SensitivityVariableSeabedImpl)impl).CanDelete (objectsToDelete))) 
 { 
 sensitivityListCache.ForEach (getSensitivityList, obj => { txn.Lock (this.Accessor.Host.Admin.ToFacade (obj)); objectsToDelete.Add ((AbstractDOGObject)obj); }); 
 } 
 else 
 return false; 
			// The base class makes the final decision, with the collection gathered so far.
			return base.CanDelete(objectsToDelete);
		}

		/// <summary>
		/// Starts from an empty collection, lets CanDelete gather and lock every dependent, and
		/// only then deletes them through the base class. If any check fails, it returns false and
		/// deletes nothing here.
		/// </summary>
		internal override bool Delete()
		{
 var objectsToDelete=
 DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection (); 
 if (!this.CanDelete (objectsToDelete)) 
 return false; 
			return base.Delete(objectsToDelete);
		}

		#region IEquatable Members

		/// <summary>
		/// Typed equality defers to Equals(object), so both forms give the same answer.
		/// </summary>
		bool IEquatable<IImplOperation>.Equals(IImplOperation other)
		{
			return Equals((object)other);
		}

		#endregion

		/// <summary>
		/// Loads boundary pairs whose text attribute matches this root part's Type text and whose
		/// integer attribute matches its key. The third argument is true only when the root part is
		/// not new. The collection is marked partially cached and watched for deletions of its
		/// items.
		/// </summary>
		private DomainObjectCollection<IImplBoundaryPair> getBoundaryConditions()
		{
			var obj=
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<IImplBoundaryPair>.NewCollection (); 
 var query = GetBoundaryConditionsQuery (OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory); 
 // The value operands follow the query's parameter order: the Type text first (parameter 0), then
 // the integer key (parameter 1).
 obj.AddRange (this.QueryEntities<IImplBoundaryPair> (query.TableReference as ISimpleTableReference, query, GetRootPart (EntityCreateOption.DoNotCreate).IsNew == false, new IValueOperand[] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue (GetRootPart (EntityCreateOption.DoNotCreate).Type.ToString ())), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue (GetRootPart (EntityCreateOption.DoNotCreate).GetInt (dh17u8.mf5ztghr("", 1541)))) })); 
 // Marks the loaded collection as only partially cached.
 obj.CacheState=CollectionCacheState.Partial; 
 // A deleted item triggers OnBoundaryPairDeleted, which empties the cache so the next read queries
 // again.
 SubscribeToObjectDeleted (obj, this, OnBoundaryPairDeletedDispatched); 
 return obj; 
		}

		/// <summary>
		/// Resolves the context from the association parents stored under the context key. No
		/// parent gives null, one parent gives that parent, and more than one raises a cardinality
		/// error with an expected count of 1.
		/// </summary>
		private IImplModelItem getContext()
		{
 DomainObjectCollection<IImplModelItem> parents=
 GetAssocParents<IImplModelItem> ((IDictionaryObjectEx)GetRootPart (EntityCreateOption.DoNotCreate), dh17u8.mf5ztghr("", 51024)); 
 IImplModelItem result=
 null; 
 if (parents != null) 
 { 
 if (parents.Count == 1) 
 result = (IImplModelItem)parents[0]; 
 else if (parents.Count > 1) 
 ThrowDataStoreCardinalityError (dh17u8.mf5ztghr("", 51024), 1, parents); 
 } 
 // Watches the resolved context so its deletion clears contextCache.
 SubscribeToObjectDeleted (result, this, OnContextDeletedDispatched); 
 return result; 
		}

		/// <summary>
		/// DBNull in the model column, or a missing root part, means no model is linked and the
		/// result is null. Otherwise the stored id is bound as the integer parameter of
		/// GetModelQuery.
		/// </summary>
		private IImplModel getModel()
		{
			IImplModel model = null;
			object modelId = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null)
				modelId = rootPart.Get(dh17u8.mf5ztghr("", 31204));
			if (modelId != DBNull.Value)
			{
				ISelectQuery query = null;
                query = GetModelQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				// QueryEntity returns the single model matched by the stored id.
				if (model == null)
					model = QueryEntity<IImplModel> ((ISimpleTableReference)query.TableReference, query, new[] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue (modelId, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227))) });
			}
			// Watches the loaded model so its deletion clears modelCache.
			SubscribeToObjectDeleted(model, this, OnModelDeletedDispatched);
			return model;
		}

		/// <summary>
		/// Same lookup as getModel, but it reads the options column and runs GetOptionsQuery.
		/// DBNull or no root part gives null.
		/// </summary>
		private IImplOptionCollection getOptions()
		{
			IImplOptionCollection options = null;
			object optionsId = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null)
				optionsId = rootPart.Get(dh17u8.mf5ztghr("", 36009));
			if (optionsId != DBNull.Value)
			{
				ISelectQuery query = null;
				query = GetOptionsQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if (options == null)
					options = QueryEntity<IImplOptionCollection> ((ISimpleTableReference)query.TableReference, query, new[] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue (optionsId, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227))) });
			}
			// Watches the loaded option collection so its deletion clears optionsCache.
			SubscribeToObjectDeleted(options, this, OnOptionsDeletedDispatched);
			return options;
		}

		/// <summary>
		/// Built once and shared by every instance. It holds a single part entry mapping fifteen
		/// attribute keys to one-element lists. The first eight map each key to itself. The model,
		/// study and options column keys map to the keys that ExecuteOnDomainObjectFields passes to
		/// GetCloningRule for those references.
		/// </summary>
		protected override IDictionary<string,IDictionary<string,IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (partToAttributePropertyPairsMap==null)
			{
				partToAttributePropertyPairsMap=
 new Dictionary<string,IDictionary<string,IList<string>>> (); 
 // The capacity of 15 equals the number of entries added below.
 var attributeMap = new Dictionary<string, IList<string>> (15); 
 attributeMap.Add (dh17u8.mf5ztghr("", 34312), new[] { dh17u8.mf5ztghr("", 34312)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 52606), new[] { dh17u8.mf5ztghr("", 52606)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 60636), new[] { dh17u8.mf5ztghr("", 60636)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 44576), new[] { dh17u8.mf5ztghr("", 44576)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 44093), new[] { dh17u8.mf5ztghr("", 44093)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 8476), new[] { dh17u8.mf5ztghr("", 8476)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 61567), new[] { dh17u8.mf5ztghr("", 61567)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 1541), new[] { dh17u8.mf5ztghr("", 1541)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 50336), new[] { dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938)}); 
 attributeMap.Add (dh17u8.mf5ztghr("", 64642), new[] { dh17u8.mf5ztghr("", 25802)});
 attributeMap.Add(dh17u8.mf5ztghr("", 47889), new[] { dh17u8.mf5ztghr("", 37841) });
 attributeMap.Add(dh17u8.mf5ztghr("", 19869), new[] { dh17u8.mf5ztghr("", 62186) });
 // The model column key pairs with the key used when reading the Model cloning rule.
 attributeMap.Add(dh17u8.mf5ztghr("", 31204), new[] { dh17u8.mf5ztghr("", 20464) });
 // The study column key pairs with the key used when reading the Study cloning rule.
 attributeMap.Add(dh17u8.mf5ztghr("", 24745), new[] { dh17u8.mf5ztghr("", 1696) });
 // The options column key pairs with the Options cloning rule key. The whole attribute map is then
 // stored as the only part entry, under string.Empty.
 attributeMap.Add(dh17u8.mf5ztghr("", 36009), new[] { dh17u8.mf5ztghr("", 42962) }); partToAttributePropertyPairsMap.Add(string.Empty, attributeMap);
			}
			return partToAttributePropertyPairsMap;
		}

		/// <summary>
		/// Same shape as getBoundaryConditions. It binds the Type text and integer key of this root
		/// part, marks the result partially cached and watches it for item deletions.
		/// </summary>
		private DomainObjectCollection<IImplRateConstraintItem> getRateConstraints()
		{
			var collection =
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<IImplRateConstraintItem>.NewCollection(); 
 var query = GetRateConstraintsQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
 collection.AddRange(this.QueryEntities<IImplRateConstraintItem>(query.TableReference as
 ISimpleTableReference, query, GetRootPart(EntityCreateOption.DoNotCreate).IsNew == false, new
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[]{
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.DoNotCreate).Type.ToString())),
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.DoNotCreate).GetInt(dh17u8.mf5ztghr("", 1541))))}));
 collection.CacheState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.Partial;
 SubscribeToObjectDeleted(collection,
 this,
 OnRateConstraintDeletedDispatched);
			return collection;
		}

		/// <summary>
		/// Same shape as getBoundaryConditions, loading sensitivity variables through
		/// GetSensitivityListQuery.
		/// </summary>
		private DomainObjectCollection<IImplSensitivityVariable> getSensitivityList()
		{
			var collection =
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<IImplSensitivityVariable>.NewCollection(); 
 var query = GetSensitivityListQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
 collection.AddRange(this.QueryEntities<IImplSensitivityVariable>(query.TableReference as
 ISimpleTableReference, query, GetRootPart(EntityCreateOption.DoNotCreate).IsNew == false, new
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[]{
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.DoNotCreate).Type.ToString())),
 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.DoNotCreate).GetInt(dh17u8.mf5ztghr("", 1541))))}));
 collection.CacheState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.Partial;
 SubscribeToObjectDeleted(collection,
 this,
 OnSensitivityVariableDeletedDispatched);
			return collection;
		}

		/// <summary>
		/// Same lookup as getModel, but it reads the study column and runs GetStudyQuery. DBNull or
		/// no root part gives null.
		/// </summary>
		private IImplStudy getStudy()
		{
			IImplStudy study = null;
			object studyId = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null)
				studyId = rootPart.Get(dh17u8.mf5ztghr("", 24745));
			if (studyId != DBNull.Value)
			{
				ISelectQuery query = null;
                query = GetStudyQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if (study == null)
					study = QueryEntity<IImplStudy> ((ISimpleTableReference)query.TableReference, query, new[] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue (studyId, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227))) });
			}
			SubscribeToObjectDeleted(study, this, OnStudyDeletedDispatched);
			return study;
		}

		/// <summary>
		/// Runs the base uncache first, then empties all seven caches with fromDeletion false. Each
		/// property then loads from the store on its next read.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheModel(false);
			UncacheContext(false);
			UncacheStudy(false);
			UncacheOptions(false);
			UncacheBoundaryConditions(false);
			UncacheRateConstraints(false);
			UncacheSensitivityList(false);
		}

		/// <summary>
		/// Returns false for every part name, so this class takes no part assignment by name.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}

		/// <summary>
		/// Empties only the cache. The stored data and deletion subscriptions are left as they are.
		/// </summary>
		internal void UncacheBoundaryConditions(bool fromDeletion)
		{
			boundaryConditionsCache.Uncache();
		}

		/// <summary>
		/// Clears the context cache only when the deleted object's state carries the Deleted flag.
		/// </summary>
		private void OnContextDeleted(object deleted, EventArgs args)
		{
			IDictionaryObjectEx deletedObj = (IDictionaryObjectEx)deleted;
			if ((deletedObj.State & DeletionState.Deleted)==DeletionState.Deleted)
			{
				UncacheContext(true);
			}
		}

		internal void UncacheContext(bool fromDeletion)
		{
			contextCache.Uncache();
		}

		/// <summary>
		/// Clears the model cache only when the deleted object's state carries the Deleted flag.
		/// </summary>
		private void OnModelDeleted(object deleted, EventArgs args)
		{
			IDictionaryObjectEx deletedObj = (IDictionaryObjectEx)deleted;
			if ((deletedObj.State & DeletionState.Deleted)==DeletionState.Deleted)
			{
				UncacheModel(true);
			}
		}

		internal void UncacheModel(bool fromDeletion)
		{
			modelCache.Uncache();
		}

		/// <summary>
		/// Clears the options cache only when the deleted object's state carries the Deleted flag.
		/// </summary>
		private void OnOptionsDeleted(object deleted, EventArgs args)
		{
			IDictionaryObjectEx deletedObj = (IDictionaryObjectEx)deleted;
			if ((deletedObj.State & DeletionState.Deleted)==DeletionState.Deleted)
			{
				UncacheOptions(true);
			}
		}

		internal void UncacheOptions(bool fromDeletion)
		{
			optionsCache.Uncache();
		}

		/// <summary>
		/// Clears the whole rate constraint collection cache when any watched item is marked
		/// Deleted.
		/// </summary>
		private void OnRateConstraintDeleted(object deleted, EventArgs args)
		{
			IDictionaryObjectEx deletedObj = (IDictionaryObjectEx)deleted;
			if ((deletedObj.State & DeletionState.Deleted)==DeletionState.Deleted)
			{
				UncacheRateConstraints(true);
			}
		}

		internal void UncacheRateConstraints(bool fromDeletion)
		{
			rateConstraintsCache.Uncache();
		}

		/// <summary>
		/// Clears the whole sensitivity list cache when any watched item is marked Deleted.
		/// </summary>
		private void OnSensitivityVariableDeleted(object deleted, EventArgs args)
		{
			IDictionaryObjectEx deletedObj = (IDictionaryObjectEx)deleted;
			if ((deletedObj.State & DeletionState.Deleted)==DeletionState.Deleted)
			{
				UncacheSensitivityList(true);
			}
		}

		internal void UncacheSensitivityList(bool fromDeletion)
		{
			sensitivityListCache.Uncache();
		}

		/// <summary>
		/// Clears the study cache only when the deleted object's state carries the Deleted flag.
		/// </summary>
		private void OnStudyDeleted(object deleted, EventArgs args)
		{
			IDictionaryObjectEx deletedObj = (IDictionaryObjectEx)deleted;
			if ((deletedObj.State & DeletionState.Deleted)==DeletionState.Deleted)
			{
				UncacheStudy(true);
			}
		}

		internal void UncacheStudy(bool fromDeletion)
		{
			studyCache.Uncache();
		}

		/// <summary>
		/// Copies references onto the target version according to per-property cloning rules read
		/// from implVersion. Clone runs the visitor and assigns its result. Link resolves the
		/// counterpart in the destination through a callback. NotChase clears the reference on the
		/// target. Unset source references are skipped. For child collections, only Clone does
		/// anything, and it runs the visitor on each item.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			OperationSeabedImpl implVersionOperation = (OperationSeabedImpl)implVersion;
			// A null implVersion yields null here. A non-null object of another type fails the
			// cast before this check.
			if (implVersionOperation == null)
			{
				return null;
			}

			if (this.Model != null)
			{
 // Reads the rule with the key that the attribute map pairs with the model column.
 ChasingTechnique rule=
 implVersion.GetCloningRule (dh17u8.mf5ztghr("", 20464), cloningContext); 
 if (rule==ChasingTechnique.Clone 
 ) 
 { 
 var modelselfchase = 
 (ModelSeabedImpl)this.Model; 
 implVersionOperation.Model =(IImplModel)visitor.Execute (modelselfchase, destinationDataSource); 
 } if (rule==ChasingTechnique.Link 
 ) 
 { 
 var linkedModel = 
 (ModelSeabedImpl)this.Model; 
 // The target's Model is set only when the visitor calls back with the resolved object.
 visitor.Resolve (linkedModel, destinationDataSource, obj => { implVersionOperation.Model = (ModelSeabedImpl)obj; }); 
 } if (rule == ChasingTechnique.NotChase)
 implVersionOperation.Model = null; 
			}

			if (this.Context != null)
			{
 // Reads the context rule under the association key that getContext also uses.
 ChasingTechnique rule=
 implVersion.GetCloningRule (dh17u8.mf5ztghr("", 51024), cloningContext); 
 if (rule==ChasingTechnique.Clone 
 ) 
 { 
 var modelitemselfchase = 
 (ModelItemSeabedImpl)this.Context; 
 implVersionOperation.Context =(IImplModelItem)visitor.Execute (modelitemselfchase, destinationDataSource); 
 } if (rule==ChasingTechnique.Link 
 ) 
 { 
 var linkedContext = 
 (ModelItemSeabedImpl)this.Context; 
 visitor.Resolve (linkedContext, destinationDataSource, obj => { implVersionOperation.Context = (ModelItemSeabedImpl)obj; }); 
 } if (rule == ChasingTechnique.NotChase)
 implVersionOperation.Context = null; 
			}

			if (this.Study != null)
			{
 // Reads the rule with the key that the attribute map pairs with the study column.
 ChasingTechnique rule=
 implVersion.GetCloningRule (dh17u8.mf5ztghr("", 1696), cloningContext); 
 if (rule==ChasingTechnique.Clone 
 ) 
 { 
 var studyselfchase = 
 (StudySeabedImpl)this.Study; 
 implVersionOperation.Study =(IImplStudy)visitor.Execute (studyselfchase, destinationDataSource); 
 } if (rule==ChasingTechnique.Link 
 ) 
 { 
 var linkedStudy = 
 (StudySeabedImpl)this.Study; 
 visitor.Resolve (linkedStudy, destinationDataSource, obj => { implVersionOperation.Study = (StudySeabedImpl)obj; }); 
 } if (rule == ChasingTechnique.NotChase)
 implVersionOperation.Study = null; 
			}

			if (this.Options != null)
			{
 // Reads the rule with the key that the attribute map pairs with the options column.
 ChasingTechnique rule=
 implVersion.GetCloningRule (dh17u8.mf5ztghr("", 42962), cloningContext); 
 if (rule==ChasingTechnique.Clone 
 ) 
 { 
 var optioncollectionselfchase = 
 (OptionCollectionSeabedImpl)this.Options; 
 implVersionOperation.Options =(IImplOptionCollection)visitor.Execute (optioncollectionselfchase, destinationDataSource); 
 } if (rule==ChasingTechnique.Link 
 ) 
 { 
 var linkedOptions = 
 (OptionCollectionSeabedImpl)this.Options; 
 visitor.Resolve (linkedOptions, destinationDataSource, obj => { implVersionOperation.Options = (OptionCollectionSeabedImpl)obj; }); 
 } if (rule == ChasingTechnique.NotChase)
 implVersionOperation.Options = null; 
			}

			if (this.BoundaryConditions!=null)
			{
 ChasingTechnique rule=
 implVersion.GetCloningRule (dh17u8.mf5ztghr("", 25229), cloningContext); 
 if (rule==ChasingTechnique.Clone 
 ) 
 { 
 // Items are visited in ascending Id order, so clones are created in a fixed order on every run.
 foreach (var item in BoundaryConditions.OrderBy (x => x.Id)) 
 { 
 var boundarypairselfchase = 
 (BoundaryPairSeabedImpl)item; 
 var itemClone =visitor.Execute (boundarypairselfchase, destinationDataSource); 
 } 
 } } if (this.RateConstraints!=null)
 {
 ChasingTechnique rule=
 implVersion.GetCloningRule (dh17u8.mf5ztghr("", 63240), cloningContext); 
 if (rule==ChasingTechnique.Clone 
 ) 
 { 
 // Rate constraints are also visited in ascending Id order.
 foreach (var item in RateConstraints.OrderBy (x => x.Id)) 
 { 
 var rateconstraintitemselfchase = 
 (RateConstraintItemSeabedImpl)item; 
 var itemClone =visitor.Execute (rateconstraintitemselfchase, destinationDataSource); 
 } 
 } } if (this.SensitivityList!=null)
 {
 ChasingTechnique rule=
 implVersion.GetCloningRule (dh17u8.mf5ztghr("", 59121), cloningContext); 
 if (rule==ChasingTechnique.Clone 
 ) 
 { 
 // Sensitivity variables are also visited in ascending Id order.
 foreach (var item in SensitivityList.OrderBy (x => x.Id)) 
 { 
 var sensitivityvariableselfchase = 
 (SensitivityVariableSeabedImpl)item; 
 var itemClone =visitor.Execute (sensitivityvariableselfchase, destinationDataSource); 
 } 
 } } return implVersionOperation;
		}

		/// <summary>
		/// Creates a new operation in the destination through the facade accessor and copies raw
		/// root attribute values into it. The version info is stored under its own key. The model,
		/// study and options columns are not among the copied attributes, and
		/// ExecuteOnDomainObjectFields sets those references.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			OperationSeabedImpl versionDestinationRoot = null;
			// The new object is created with no initial values. The destination implementation is
			// then taken from that facade.
			IDomainObject versionDest = ((OperationAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			versionDestinationRoot = (OperationSeabedImpl)Accessor.Host.Admin.ToImpl<IImplOperation>(versionDest);

			// If the source has no root part, the new version is returned with no attributes set.
			if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
			{
				IDictionaryObjectEx rootDest = versionDestinationRoot.GetRootPart(EntityCreateOption.CreateIfNotExisting);
				// Stores the versionInfo argument, then copies twelve attribute values unchanged
				// from the source root part.
				rootDest.Set(dh17u8.mf5ztghr("", 12496), versionInfo);
				rootDest.Set(dh17u8.mf5ztghr("", 60636), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 60636)));
				rootDest.Set(dh17u8.mf5ztghr("", 44093), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 44093)));
				rootDest.Set(dh17u8.mf5ztghr("", 61567), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 61567)));
				rootDest.Set(dh17u8.mf5ztghr("", 8476), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 8476)));
				rootDest.Set(dh17u8.mf5ztghr("", 52606), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 52606)));
				rootDest.Set(dh17u8.mf5ztghr("", 34312), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 34312)));
				rootDest.Set(dh17u8.mf5ztghr("", 44576), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 44576)));
				rootDest.Set(dh17u8.mf5ztghr("", 27119), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 27119)));
				rootDest.Set(dh17u8.mf5ztghr("", 45048), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 45048)));
				rootDest.Set(dh17u8.mf5ztghr("", 64642), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 64642)));
				rootDest.Set(dh17u8.mf5ztghr("", 50336), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 50336)));
				rootDest.Set(dh17u8.mf5ztghr("", 35631), GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 35631)));
			}

			return versionDestinationRoot;
		}

		#region Collection cache updater methods
		
		/// <summary>
		/// Replaces the cached boundary pairs with the given items and registers the boundary pair
		/// deletion handler for them.
		/// </summary>
		public virtual void UpdateBoundaryConditionsCache(IEnumerable<IImplBoundaryPair> collection)
		{
 UpdateCollectionCache (boundaryConditionsCache, collection, OnBoundaryPairDeletedDispatched); 
		}

		
		/// <summary>
		/// Replaces the cached rate constraints and registers the rate constraint deletion handler.
		/// </summary>
		public virtual void UpdateRateConstraintsCache(IEnumerable<IImplRateConstraintItem> collection)
		{
 UpdateCollectionCache (rateConstraintsCache, collection, OnRateConstraintDeletedDispatched); 
		}

		
		/// <summary>
		/// Replaces the cached sensitivity variables and registers the sensitivity variable
		/// deletion handler.
		/// </summary>
		public virtual void UpdateSensitivityListCache(IEnumerable<IImplSensitivityVariable> collection)
		{
 UpdateCollectionCache (sensitivityListCache, collection, OnSensitivityVariableDeletedDispatched); 
		}

		#endregion
	}
}
