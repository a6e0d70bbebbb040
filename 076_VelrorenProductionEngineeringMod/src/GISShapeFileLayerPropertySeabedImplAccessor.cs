/*
 * Maps the GISShapeFileLayerProperty entity onto Seabed storage: it builds impl objects, resolves
 * property names to table columns, turns query criteria into conditions, and governs removal and
 * deletion. Instances come from the static Create factory, since the constructor is private. The
 * constructor wires the ImplRemoving event so the facade layer can veto a removal. The nested
 * QueryProcessor converts a ShapeFilePath criterion into a predicate plus a positional parameter
 * binding and an ordering, then hands the remaining criteria to the ModelItem base processor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <para>
	/// <b>GISShapeFileLayerPropertySeabedImplAccessor</b> is the implementation accessor for
	/// IImplGISShapeFileLayerProperty mapped to the Seabed data store.
	/// </para>
	/// </summary>
	[Description("<b>GISShapeFileLayerPropertySeabedImplAccessor</b> is the implementation accessor for IImplGISShapeFileLayerProperty mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class GISShapeFileLayerPropertySeabedImplAccessor : ImplAccessor<IImplGISShapeFileLayerProperty>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		private GISShapeFileLayerPropertySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// The removal handler looks up the facade and facade accessor for the impl being
			// removed. Removal is cancelled only when a facade exists and its accessor's
			// OnFacadeDeleting returns false. An impl with no facade is removed without consulting
			// the facade layer.
			ImplRemoving += (sender, e) =>
			{
				var facade = Host.Admin.ToFacade<GISShapeFileLayerProperty>(e.Impl);
				var accessor = (Accessor<GISShapeFileLayerProperty, IImplGISShapeFileLayerProperty>)(object)Host.Admin.GetFacadeAccessor(e.Impl);

				if (facade != null && !accessor.OnFacadeDeleting(facade))
				{
					e.SetCancelled();
				}
			};
		}

		/// <summary>
		/// Returns the static ms_DataModelType, so every instance reports the same
		/// "GISShapeFileLayerProperty" model type.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get { return ms_DataModelType; }
		}

		#region nested type: QueryProcessor

		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// The only concrete subtype listed is the root type itself, so queries target just
			/// this one entity.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] {"GISShapeFileLayerProperty"};

			public QueryProcessor(IModel metaModel) : base(metaModel)
			{
			}

			#region Abstract method implementation

			protected override string RootEntityTypeName
			{
				get { return "GISShapeFileLayerProperty"; }
			}

			#endregion

			protected override String[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			#region Query generation

			

			#region Query criteria processors

			

			/// <summary>
			/// Builds the condition for the ShapeFilePath criterion and appends any parameter value
			/// it needs to parameterBindings. It returns null for BETWEEN and NOT_BETWEEN, and the
			/// caller's AddIfNonNull then adds no condition.
			/// </summary>
			protected IConditional GetShapeFilePath(GISShapeFileLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				var tr1 = GetSimpleTableReference("GISShapeFileLayerProperty", Model.GetEntity("GISShapeFileLayerProperty"));

				// If the query operator is something like IS NULL we don't add a parameter, else we do
				if (criteria.ShapeFilePath.Operator == PredicateOperator.IS_NULL ||
					criteria.ShapeFilePath.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// IS NULL and IS NOT NULL compare against no value, so nothing is added to
					// parameterBindings and the binding positions stay aligned.
					result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tr1.QueryEntity.GetAttribute("SHAPEFILEPATH"), tr1),
						criteria.ShapeFilePath.Operator);

					return result;
				}


				if (criteria.ShapeFilePath.Operator != PredicateOperator.BETWEEN &&
					criteria.ShapeFilePath.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.ShapeFilePath.IsCaseInsensitive)
					{
						// The parameter index is parameterBindings.Count taken before the value is
						// added, so it points at the binding appended just below. For example,
						// with two existing bindings the operand uses index 2, and the uppercased
						// value becomes element 2.
						result = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
																			 StarfishQueryFactory.CreateAttributeOperand(
																				 tr1.QueryEntity.GetAttribute("SHAPEFILEPATH"), tr1)),
							criteria.ShapeFilePath.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "p1"));

						// Comparing UPPER(column) with uppercased values gives a case-insensitive
						// match. For example, "Maps/a.shp" and "MAPS/A.SHP" both compare as
						// "MAPS/A.SHP".
						if (criteria.ShapeFilePath.SetConstraintValues != null)
						{
							// The set values are uppercased in a new array, so the criteria's own
							// collection keeps its original casing. A null entry would throw in
							// ToUpper.
							var constraints = new string[criteria.ShapeFilePath.SetConstraintValues.Count];
							criteria.ShapeFilePath.SetConstraintValues.CopyTo(constraints, 0);
							for (var i = 0; i < constraints.Length; i++)
							{
								constraints[i] = constraints[i].ToUpper();
							}
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraints)));
						}
						else
						{
							// For a single value, ToUpper is applied directly, so a null
							// SingletonConstraintValue throws here rather than binding null.
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(
									StarfishQueryFactory.CreateDataValue(criteria.ShapeFilePath.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// For a case-sensitive match, the raw column is compared and the values
						// are bound unchanged, using the same index-then-add order as above.
						result = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(tr1.QueryEntity.GetAttribute("SHAPEFILEPATH"), tr1),
							criteria.ShapeFilePath.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "p1"));

						if (criteria.ShapeFilePath.SetConstraintValues != null)
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(
									StarfishQueryFactory.CreateDataValue((String[]) criteria.ShapeFilePath.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(
									StarfishQueryFactory.CreateDataValue(criteria.ShapeFilePath.SingletonConstraintValue)));
						}
					}

					return result;
				}

				return result;

			}

			#endregion

			/// <summary>
			/// The primary key is the single KEY column of this entity's table.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				var subEntity = Model.GetEntity("GISShapeFileLayerProperty");
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(subEntity.GetAttribute("KEY"), GetSimpleTableReference("GISShapeFileLayerProperty", subEntity)) };
			}

			/// <summary>
			/// Adds this entity's ShapeFilePath condition and ordering before delegating to the
			/// base, which handles inherited criteria. The boolean returned is whatever the base
			/// returns.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				var criteria = (GISShapeFileLayerPropertyAccessor.QueryCriteria)xcriteria;
				var result = true;

				#region Query Criteria Conditional Generation

				

				#region Query criteria attribute condition generation.

				

				if (criteria.ShapeFilePath != null)
				{
					if (criteria.ShapeFilePath.Operator != null)
					{
						// A criterion with a null Operator contributes no filter and is used only
						// for ordering.
						AddIfNonNull(conditions, GetShapeFilePath(criteria, parameterBindings));
					}

					// Ordering
					var tr1 = GetSimpleTableReference("GISShapeFileLayerProperty", Model.GetEntity("GISShapeFileLayerProperty"));
					// The ordering is registered whenever ShapeFilePath is present, even if it
					// added no condition.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tr1.QueryEntity.GetAttribute("SHAPEFILEPATH"), tr1), criteria.ShapeFilePath.Ordering, criteria.ShapeFilePath.OrderRank);
				}


				#endregion


				#endregion

				result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base runs, the "GISShapeFileLayerProperty" table-reference entry is
				// replaced with a fresh reference that uses the entity name as its alias.
				TableReferences["GISShapeFileLayerProperty"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("GISShapeFileLayerProperty"), "GISShapeFileLayerProperty");

				var myEntity = Model.GetEntity("GISShapeFileLayerProperty");
				var pkTableReference = GetSimpleTableReference("GISShapeFileLayerProperty", myEntity);

				return result;
			}

			#endregion
		}

		#endregion

		/// <summary>
		/// Gives internal callers access to the inherited protected OnImplRemoving check.
		/// </summary>
		internal bool OnImplRemoving1(IImplGISShapeFileLayerProperty impl)
		{
			return OnImplRemoving(impl);
		}

		internal static GISShapeFileLayerPropertySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new GISShapeFileLayerPropertySeabedImplAccessor(dataSource, host, associationService);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId key)
		{
			return GetImpl(key);
		}

		/// <summary>
		/// Resolves a facade property name to its column. Every column here lives in the main
		/// table, so partName is null. Matching is exact and case-sensitive: "Order" maps to
		/// "LAYERORDER", while "order" falls through to the base.
		/// </summary>
		protected override Boolean GetPartAndAttributeForProperty(string propertyName, out string partName,
																  out IList<string> attributeNames)
		{
			if ("SHAPEFILEPATH" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "SHAPEFILEPATH" };
				return true;
			}

			if ("KEY" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "KEY" };
				return true;
			}

			if ("IsGISProject" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "ISGISPROJECT" };
				return true;
			}

			if ("Order" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "LAYERORDER" };
				return true;
			}

			if ("SourceCoordinateSystem" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "SOURCECOORDINATESYSTEM" };
				return true;
			}

			if ("Opacity" == propertyName)
			{
				partName = null;
				attributeNames = new[] { "OPACITY" };
				return true;
			}

			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// No extra parts exist, so no joins, conditions or bindings are added, and the returned
		/// attribute list is empty whatever partName is.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			var entity = metaModel.GetEntity("GISShapeFileLayerProperty");
			var subTableReference = getSimpleTableReference("GISShapeFileLayerProperty", entity);
			if (!String.IsNullOrEmpty(partName))
			{
				// This implementation accessor does not take any extra part, as all part data exists in the main table
			}

			return new string[0];
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId key)
		{
			return HasImpl(key);
		}

		/// <summary>
		/// Builds an impl from init value pairs. Unlike the root-part overload, it neither
		/// registers the impl in ImplCache nor creates a facade here.
		/// </summary>
		protected override IImplGISShapeFileLayerProperty MakeNewImpl(object[] initValuePairs)
		{
			return new GISShapeFileLayerPropertySeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		protected override IImplGISShapeFileLayerProperty MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			var gisShapeFileLayerPropertyImpl = new GISShapeFileLayerPropertySeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			// The new impl is registered in ImplCache before its facade is requested, so the
			// facade lookup can find a cached impl.
			ImplCache.Register(gisShapeFileLayerPropertyImpl);
			Host.Admin.ToFacade<GISShapeFileLayerProperty>(gisShapeFileLayerPropertyImpl);

			return gisShapeFileLayerPropertyImpl;
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}


		#region IImplTmplMetadata Members

		/// <summary>
		/// A single model type is shared by all instances and returned by DataModelType.
		/// </summary>
		static StringDataModelType ms_DataModelType = new StringDataModelType("GISShapeFileLayerProperty");


		#endregion

		#region Operations

		#region Creation Operations

		#endregion

		#region Deletion Operations

		public override bool DeleteImpl(IImplGISShapeFileLayerProperty impl)
		{
			// Short-circuit order matters: an impl that is not IsGood returns false without
			// touching storage, and the base deletion runs only after the Seabed impl's own Delete
			// succeeds. The cast requires the impl to be a GISShapeFileLayerPropertySeabedImpl.
			return impl.IsGood && ((GISShapeFileLayerPropertySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		#endregion

		#endregion
	} // of class

} // of namespace
