/*
 * Connects CalibrationPoint domain objects to rows of the SCABD_MAIN table in a Seabed data
 * source: it creates, looks up and deletes the backing implementation objects and translates query
 * criteria into table conditions. Instances come only from the static Create factory, and each
 * constructor hooks the instance's own removal handler, so any delete can be vetoed by the
 * object's facade accessor. Property names are mapped to column names for direct attribute access.
 * The nested QueryProcessor walks the criteria fields in a fixed order and appends one condition
 * and one positional parameter binding per constrained field, then hands the same lists to its
 * base processor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

#pragma warning disable CS0168 // Suppress unused variable warnings
#pragma warning disable CS1591 // Suppress Missing XML comment warnings
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>CalibrationPointSeabedImplAccessor</b> is the implementation accessor for IImplCalibrationPoint mapped to the Seabed data store.
	///		
	/// </summary>
	[Description(@"<b>CalibrationPointSeabedImplAccessor</b> is the implementation accessor for IImplCalibrationPoint mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class CalibrationPointSeabedImplAccessor: ImplAccessor<IImplCalibrationPoint>,  IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Static, so every accessor instance reports the same CalibrationPoint model type through
		/// DataModelType.
		/// </summary>
		private static StringDataModelType mt_ModelType = new StringDataModelType(@"CalibrationPoint");

		#region Constructor

		/// <summary>
		/// Private so that instances are made only through Create; the base class receives the data
		/// source, host and association service.
		/// </summary>
		private CalibrationPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService): base(dataSource, host, associationService)
		{
			// Subscribing here means every instance runs the veto check in OnImplRemoving before
			// an implementation is removed, with no extra setup by callers.
			ImplRemoving += OnImplRemoving;
		}
		#endregion

		/// <summary>
		/// Supplies the shared CalibrationPoint model type to the base accessor.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return mt_ModelType;
			}
		}

		#region Non-virtual impl members

		/// <summary>
		/// Gives internal callers access to the impl-based OnImplRemoving overload, which is a
		/// different member from the private event handler of the same name further down; the
		/// boolean it returns is passed through unchanged.
		/// </summary>
		internal bool XOnImplRemoving(  IImplCalibrationPoint impl)
		{
			return OnImplRemoving(impl);
		}

		#endregion
		/// <summary>
		/// Only way to build this accessor from outside; it forwards its arguments unchanged to the
		/// private constructor.
		/// </summary>
		internal static CalibrationPointSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new CalibrationPointSeabedImplAccessor(dataSource ,host ,associationService);
		}
		#region Explicit Members

		#region IAbstractEntityImplAccessor<IImplModelItem> Members
		/// <summary>
		/// Satisfies the untyped interface by calling the strongly typed GetImpl and returning its
		/// IImplCalibrationPoint result as an IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}
		#endregion
		#endregion

	#region Direct attribute access members

	/// <summary>
	///	Returns the part and the names of the attributes that hold the property whose name matches the given propertyName.
	///	If the propertyName is not matched here, the query is delegated to the base class.
	///	<para></para>
	/// </summary>	
	protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
	{
		// String == compares ordinally, so property names must match exactly, including case; each
		// matched name sets partName to null, meaning the default part.
		if (propertyName == @"target_value")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "target_value"};
			return true;
		}
		if (propertyName == @"pressure")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "pressure"};
			return true;
		}
		if (propertyName == @"temperature")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "temperature"};
			return true;
		}
		if (propertyName == @"calibration_position")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "calibration_position"};
			return true;
		}
		// Here the property name and the column name differ: CalibrationPointVisible is stored in
		// the is_visible column.
		if (propertyName == @"CalibrationPointVisible")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "is_visible"};
			return true;
		}
		// CalibrationCollectionId is stored in calibration_collection_id, the same column that
		// GetCollection filters on.
		if (propertyName == @"CalibrationCollectionId")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "calibration_collection_id"};
			return true;
		}
		if (propertyName == @"gvfuniqueid")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "gvfuniqueid"};
			return true;
		}
		if (propertyName == @"gvfchecksum")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "gvfchecksum"};
			return true;
		}
		if (propertyName == @"stringid")
		{
			// ATTRIB_PART_MAPPING
			partName = null; // default part
			attributeNames = new String[] { "stringid"};
			return true;
		}

		// Unknown property from the Point of View of this accessor.
		// Delegate to super-class for query.
		return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
	}

	#endregion


	/// <summary>
	/// Both branches return an empty array, so this accessor adds no part-specific conditions or
	/// parameter names, whether or not a part name is given.
	/// </summary>
	protected override string[] GetPartConditionsAndParameters(string partName,
			IModel metaModel, 
			IStructuredQueryFactory queryFactory, 
			GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions,
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes )

	{
		IEntityDefinition entity = metaModel.GetEntity(@"CalibrationPoint");
			ISimpleTableReference tableRef = getSimpleTableReference(@"SCABD_MAIN", entity);

		// A null or empty part name stands for the default part, matching the null partName used
		// in GetPartAndAttributeForProperty.
		if (string.IsNullOrEmpty(partName))
		{
			return new String[0];
		}
		else
		{
			return new String[0];
		}
	}

		#region IAbstractEntityImplAccessor<IImplModelItem> Members
		/// <summary>
		/// Interface form of HasImpl; it forwards the id to the typed accessor's HasImpl and
		/// returns its answer.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}
		#endregion
		/// <summary>
		/// Handles the ImplRemoving event subscribed in the constructor; calling e.SetCancelled
		/// stops the removal.
		/// </summary>
		private void OnImplRemoving(object source, ImplDeletingEventArgs<IImplCalibrationPoint> e)
		{
			// Give the object a chance to veto the delete operation if things aren't cool right now.
			// If the object vetoes the delete, then this domain object is not deleted.
			CalibrationPoint facadeInstance = this.Host.Admin.ToFacade<CalibrationPoint>(e.Impl);
			// The cast assumes the host returns an Accessor for CalibrationPoint facades for this
			// impl; any other accessor type throws InvalidCastException here, before the null
			// check below runs.
			Accessor<CalibrationPoint, IImplCalibrationPoint> calibrationPointAccessor = (Accessor<CalibrationPoint, IImplCalibrationPoint>)this.Host.Admin.GetFacadeAccessor(e.Impl);
			// When no facade exists the removal goes ahead; otherwise the facade accessor decides,
			// and a false answer from OnFacadeDeleting cancels it.
			if ((facadeInstance != null) && (!calibrationPointAccessor.OnFacadeDeleting(facadeInstance)))
			{
				e.SetCancelled();
			}
		}
		public override bool DeleteImpl(IImplCalibrationPoint impl)
		{
			// The && chain short-circuits: a bad impl returns false and nothing is deleted; if the
			// Seabed-level Delete fails, base.DeleteImpl never runs, so the base accessor state
			// stays unchanged.
			return impl.IsGood && ((CalibrationPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}


		/// <summary>
		/// Builds a fresh impl from initial name/value pairs using the accessor's cache and data
		/// source; unlike the root-part overload below, this method does not register the impl in
		/// ImplCache or create a facade itself.
		/// </summary>
		protected override IImplCalibrationPoint MakeNewImpl(object[] initValuePairs)
		{
			return new CalibrationPointSeabedImpl(base.Cache, this, this.DataSource, initValuePairs);
		}
		/// <summary>
		/// The root part is cast to IDictionaryObject, so callers must pass an object that also
		/// implements that interface, or an InvalidCastException follows.
		/// </summary>
		protected override IImplCalibrationPoint MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// In the case of SEABED CalibrationPointSeabedImpl can be created with
			// a rootpart representing the underlying rdbms schema for
			// that entity.
			IImplCalibrationPoint newMagicCalibrationPointImpl = new CalibrationPointSeabedImpl(base.Cache, this, this.DataSource, (IDictionaryObject)rootPart);
			// Registering before the facade is built means later lookups through the cache find
			// this impl.
			ImplCache.Register(newMagicCalibrationPointImpl);
			// Called for its side effect of creating or attaching the facade; the returned facade
			// is discarded.
			Host.Admin.ToFacade<CalibrationPoint>(newMagicCalibrationPointImpl);
			return newMagicCalibrationPointImpl;
		}

		/// <summary>
		/// Interface form of the root-part overload; it returns the typed impl as an
		/// IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Each call returns a new QueryProcessor bound to the given meta-model, so processors are
		/// not shared between calls.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new CalibrationPointSeabedImplAccessor.QueryProcessor(metaModel);
		}
		#region query members    
      
    #region QueryProcessor

    /// <summary>
    /// From a user's criteria, constructs a query and parameter bindings
    /// allocates operands for the query and placed them and their types in the query's parameter binding
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
    {
			/// <summary>
			/// CalibrationPoint is the only concrete subtype that queries through this processor
			/// cover.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new String[] { @"CalibrationPoint" };

      public QueryProcessor(IModel metaModel)
          : base(metaModel)
      { }

      /// <summary>
      /// Names the entity at the root of the queries that this processor builds.
      /// </summary>
      protected override string RootEntityTypeName
      {
          get { return @"CalibrationPoint"; }
      }
      /// <summary>
      /// Filters on the calibration_collection_id column; each collection object in the criteria is
      /// turned into its integer id by reading CalibrationCollectionId from its Seabed root part
      /// with NoCreate.
      /// </summary>
      protected IConditional GetCollection(CalibrationPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IEntityDefinition entity = Model.GetEntity(@"CalibrationPoint");
            ISimpleTableReference tableRef;
            tableRef = GetSimpleTableReference(@"SCABD_MAIN", entity);
            
            
            IModel metaModel = Model;
            // IS_NULL and IS_NOT_NULL need no value, so they add no parameter binding.
            if (criteria.Collection.Operator == PredicateOperator.IS_NULL)
            {
              return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"calibration_collection_id"), tableRef), PredicateOperator.IS_NULL);
            }
            if (criteria.Collection.Operator == PredicateOperator.IS_NOT_NULL)
            {
              return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"calibration_collection_id"), tableRef), PredicateOperator.IS_NOT_NULL);
            }
            if (criteria.Collection.Operator == PredicateOperator.EQUAL_TO)
            {
              // The parameter operand takes parameterBindings.Count as its index just before the
              // matching value is appended, so operand and value share a position; for example,
              // with two bindings already present the operand gets index 2 and the id lands at
              // index 2.
              IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"calibration_collection_id"), tableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"calibration_collection_id", 0));
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((ToImpl<CalibrationCollectionSeabedImpl>(criteria.Collection.SingletonConstraintValue)).GetRootPart(EntityCreateOption.NoCreate).GetInt(@"CalibrationCollectionId"))));
              return condition;
            }
            if (criteria.Collection.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
              IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"calibration_collection_id"), tableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"calibration_collection_id", 0));
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((ToImpl<CalibrationCollectionSeabedImpl>(criteria.Collection.SingletonConstraintValue)).GetRootPart(EntityCreateOption.NoCreate).GetInt(@"CalibrationCollectionId"))));
              return condition;
                     }
            if (criteria.Collection.Operator == PredicateOperator.IN)
            {
              // For IN, a set of collections becomes a single int[] binding; for example, three
              // collections with ids 4, 9 and 12 produce the binding {4, 9, 12} under one
              // parameter index.
              IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"calibration_collection_id"), tableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"calibration_collection_id", 0));
              if (criteria.Collection.SetConstraintValues != null) {
                int[] intValues = new int[criteria.Collection.SetConstraintValues.Count];
                for (int i = 0; i < criteria.Collection.SetConstraintValues.Count; ++i) {
                    intValues[i] = (ToImpl<CalibrationCollectionSeabedImpl>(criteria.Collection.SetConstraintValues[i])).GetRootPart(EntityCreateOption.NoCreate).GetInt(@"CalibrationCollectionId");
                }
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
              }
              else {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((ToImpl<CalibrationCollectionSeabedImpl>(criteria.Collection.SingletonConstraintValue)).GetRootPart(EntityCreateOption.NoCreate).GetInt(@"CalibrationCollectionId"))));
              }
              return condition;
                     }
            if (criteria.Collection.Operator == PredicateOperator.NOT_IN)
            {
              IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"calibration_collection_id"), tableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"calibration_collection_id", 0));
              if (criteria.Collection.SetConstraintValues != null) {
                int[] intValues = new int[criteria.Collection.SetConstraintValues.Count];
                for (int i = 0; i < criteria.Collection.SetConstraintValues.Count; ++i) {
                    intValues[i] = (ToImpl<CalibrationCollectionSeabedImpl>(criteria.Collection.SetConstraintValues[i])).GetRootPart(EntityCreateOption.NoCreate).GetInt(@"CalibrationCollectionId");
                }
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
              }
              else {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((ToImpl<CalibrationCollectionSeabedImpl>(criteria.Collection.SingletonConstraintValue)).GetRootPart(EntityCreateOption.NoCreate).GetInt(@"CalibrationCollectionId"))));
              }
              return condition;
                     }
            // Any other operator gives null; MakeQueryFromCriteria treats that as a query it
            // cannot build and returns false.
            return null;
       }
      /// <summary>
      /// Returns the shared static array itself, not a copy.
      /// </summary>
      protected override string[] GetConcreteSubtypeNames()
      {
    	  return ms_ConcreteSubtypeNames;
      }
      /// <summary>
      /// Builds the pressure condition on the pressure column, binding doubles under the name
      /// x_pressure.
      /// </summary>
      protected IConditional GetPressure(CalibrationPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("SCABD_MAIN", Model.GetEntity("CalibrationPoint"));
            // Null checks go through CreatePredicate with the caller's operator and consume no
            // parameter slot.
            if ((criteria.Pressure.Operator == PredicateOperator.IS_NULL) || (criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL))
            {
                result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"pressure"), tableRef), criteria.Pressure.Operator);
                return result;
            }
            // BETWEEN and NOT_BETWEEN return null here with no binding added, so these operators
            // put no pressure condition into the query.
            if ((criteria.Pressure.Operator == PredicateOperator.BETWEEN) || (criteria.Pressure.Operator == PredicateOperator.NOT_BETWEEN))
            {
                return result;
            }
            result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"pressure"), tableRef), criteria.Pressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"x_pressure"));
            // A set of values must be a double[] or the cast throws InvalidCastException;
            // otherwise the single constraint value is bound.
            if (criteria.Pressure.SetConstraintValues != null)
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Pressure.SetConstraintValues)));
            }
            else
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
            }
            return result;
        }
      /// <summary>
      /// Same pattern as GetPressure, applied to the temperature column with the parameter name
      /// x_temperature.
      /// </summary>
      protected IConditional GetTemperature(CalibrationPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("SCABD_MAIN", Model.GetEntity("CalibrationPoint"));
            if ((criteria.Temperature.Operator == PredicateOperator.IS_NULL) || (criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL))
            {
                result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"temperature"), tableRef), criteria.Temperature.Operator);
                return result;
            }
            // BETWEEN and NOT_BETWEEN return null here with no binding added.
            if ((criteria.Temperature.Operator == PredicateOperator.BETWEEN) || (criteria.Temperature.Operator == PredicateOperator.NOT_BETWEEN))
            {
                return result;
            }
            result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"temperature"), tableRef), criteria.Temperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"x_temperature"));
            if (criteria.Temperature.SetConstraintValues != null)
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Temperature.SetConstraintValues)));
            }
            else
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
            }
            return result;
        }
      /// <summary>
      /// The criteria field Value maps to the target_value column and binds under dtarget_value;
      /// otherwise the steps match GetPressure.
      /// </summary>
      protected IConditional GetValue(CalibrationPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("SCABD_MAIN", Model.GetEntity("CalibrationPoint"));
            if ((criteria.Value.Operator == PredicateOperator.IS_NULL) || (criteria.Value.Operator == PredicateOperator.IS_NOT_NULL))
            {
                result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"target_value"), tableRef), criteria.Value.Operator);
                return result;
            }
            if ((criteria.Value.Operator == PredicateOperator.BETWEEN) || (criteria.Value.Operator == PredicateOperator.NOT_BETWEEN))
            {
                return result;
            }
            result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"target_value"), tableRef), criteria.Value.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"dtarget_value"));
            if (criteria.Value.SetConstraintValues != null)
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Value.SetConstraintValues)));
            }
            else
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Value.SingletonConstraintValue)));
            }
            return result;
        }

    /// <summary>
    /// The primary key is the single ID attribute of CalibrationPoint, read through the SCABD_MAIN
    /// table reference.
    /// </summary>
    public override IOperand[] GetPrimaryKeyAttributes()
    {
      IEntityDefinition entity = Model.GetEntity(@"CalibrationPoint");
      return new IOperand[] { 
        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(DatabaseCommon.PropertyNames.ID), GetSimpleTableReference(@"SCABD_MAIN", entity)) };
    }

      /// <summary>
      /// Handles the fields in the order Value, Pressure, Temperature, Collection, then calls the
      /// base processor; bindings are appended in that order, so their parameter indexes follow it
      /// too.
      /// </summary>
      public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
      IStructuredQueryFactory factory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
      // The criteria must be CalibrationPointAccessor.QueryCriteria; any other type throws
      // InvalidCastException.
      CalibrationPointAccessor.QueryCriteria criteria = (CalibrationPointAccessor.QueryCriteria)xcriteria;
      bool rtn = true;

        if (criteria.Value != null)
        {
            // With a null operator no condition is built, yet ordering is still applied below, so
            // a field can be used only for sorting.
            if (criteria.Value.Operator != null)
            {
                AddIfNonNull(conditions, GetValue(criteria, parameterBindings));
            }
            ISimpleTableReference tableAlias = GetSimpleTableReference("SCABD_MAIN", Model.GetEntity("CalibrationPoint"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(@"target_value"), tableAlias), criteria.Value.Ordering, criteria.Value.OrderRank);
        }
        if (criteria.Pressure != null)
        {
            if (criteria.Pressure.Operator != null)
            {
                AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
            }
            ISimpleTableReference tableAlias = GetSimpleTableReference("SCABD_MAIN", Model.GetEntity("CalibrationPoint"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(@"pressure"), tableAlias), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
        }
        if (criteria.Temperature != null)
        {
            if (criteria.Temperature.Operator != null)
            {
                AddIfNonNull(conditions, GetTemperature(criteria, parameterBindings));
            }
            ISimpleTableReference tableAlias = GetSimpleTableReference("SCABD_MAIN", Model.GetEntity("CalibrationPoint"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(@"temperature"), tableAlias), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
        }
        // Unlike the numeric fields, the collection condition is built with no check on its
        // operator; an operator GetCollection does not handle makes the whole method return false
        // before the base processor runs.
        if (criteria.Collection != null)
        {
            IConditional conditional = GetCollection(criteria, parameterBindings);
            if (conditional != null)
            {
                AddIfNonNull(conditions, conditional);
            }
            else
            {
                return false;
            }
            // The collection condition has already been added when this check throws, so callers
            // should not reuse the conditions and bindings lists after this exception.
            if ((criteria.Collection.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None))
            {
                throw new NotSupportedException("Ordering by calibration collection is not supported.");
            }
        }
        // The base processor receives the same lists, so anything it adds comes after this class's
        // conditions and bindings.
        rtn = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
        // After the base call, the SCABD_MAIN entry in TableReferences is replaced with a new
        // simple table reference for CalibrationPoint, discarding whatever reference was stored
        // under that key before.
        this.TableReferences[@"SCABD_MAIN"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("CalibrationPoint"), "SCABD_MAIN");
        IEntityDefinition qdO = Model.GetEntity("CalibrationPoint");
        ISimpleTableReference xO_1 = GetSimpleTableReference("SCABD_MAIN", qdO);
        return rtn;
      }
    }
    #endregion
		#endregion
  }

}
#pragma warning restore CS1591 // Restore warnings
