  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

  #pragma warning restore 1591

  namespace Velroren.Production.Engineering.Model.StandardDomain
  {
      #region GISShapeFileLayerPropertyAccessor

      /// <summary>
      /// Typed facade over the generic accessor for shape-file layer records; it adds no logic of
      /// its own and only narrows the base members to GISShapeFileLayerProperty and its
      /// QueryCriteria.
      /// </summary>
      [Description("Facade accessor for GISShapeFileLayerProperty")]
      [ExcludeFromCodeCoverage]
      public class GISShapeFileLayerPropertyAccessor : Accessor<GISShapeFileLayerProperty, IImplGISShapeFileLayerProperty>
      {
          #region constructor

          /// <summary>
          /// Private so that instances come only through Create, which keeps construction inside
          /// this assembly.
          /// </summary>
          private GISShapeFileLayerPropertyAccessor(IDomainObjectHost host)
              : base(host)
          {
          }

		#region immediate subtypes

		/// <summary>
		/// An empty list declares that no type derives from GISShapeFileLayerProperty, so queries
		/// need not cover any subtype.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes
			{
				get
				{
					// A new empty array is returned on each read, so a caller cannot change the
					// list that the next caller sees.
					return new Type[0];
				}
			}

		#endregion

		/// <summary>
		/// Constructs a new instance of the <code>GISShapeFileLayerPropertyAccessor</code> class. For internal use only.
		/// </summary>
		internal static GISShapeFileLayerPropertyAccessor Create(IDomainObjectHost host)
		{
			return new GISShapeFileLayerPropertyAccessor(host);
		}

          /// <summary>
          /// Retrieves a facade accessor for a given domain object host. For internal use only.
          /// </summary>
          public static new GISShapeFileLayerPropertyAccessor GetFacadeAccessor(IDomainObjectHost host)
          {
              // The cast holds only if the base registry stores an instance of this class for the
              // host; any other type there makes the cast throw InvalidCastException.
              return (GISShapeFileLayerPropertyAccessor)Accessor<GISShapeFileLayerProperty, IImplGISShapeFileLayerProperty>.GetFacadeAccessor(host);
          }

          #endregion

          #region GetQuery

          /// <summary>
          /// Converts the specified query criteria into a query.
          /// </summary>
          public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
          {
              // Only the parameter type differs from the base method, so callers must pass this
              // accessor's QueryCriteria and cannot pass criteria for another type.
              return base.GetQuery(dataSource, criteria, out parameterBindings);
          }

          #endregion

          #region Materialize
          /// <summary>
          /// Wraps the implementation object in a facade tied to this accessor, so every retrieved
          /// record shares the same host.
          /// </summary>
          public override GISShapeFileLayerProperty Materialize(IImplGISShapeFileLayerProperty domainObjectImpl)
          {
              return new GISShapeFileLayerProperty(this, domainObjectImpl);
          }
          #endregion

          #region Query

          /// <summary>
          /// Executes the query described by the specified criteria, loading the relevant attributes of all retrieved
          /// object instances.
          /// </summary>
          public ICollection<GISShapeFileLayerProperty> Query(INuDataSource dataSource, QueryCriteria criteria)
          {
              // Returns every match with its relevant attributes loaded; use QueryCount when only
              // the number is needed.
              return base.Query(dataSource, criteria);
          }

          /// <summary>
          /// Executes the query described by the specified criteria, loading the attributes specified by the
          /// <code>properyNames</code> parameter of all retrieved object instances. Properties not specified will
          /// have their default values (Numeric Types: 0, Boolean: false, others: null).
          /// </summary>
          /// <param name="dataSource">The datasource to query against</param>
          /// <param name="criteria">The criteria of the query</param>
          /// <param name="propertyNames">The list of property names</param>
          public ICollection<GISShapeFileLayerProperty> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
          {
              // Properties left out of propertyNames keep their type defaults, so a zero or null
              // here may simply mean the value was not loaded.
              return base.Query(dataSource, criteria, propertyNames);
          }

          #endregion

          #region QueryCount

          /// <summary>
          /// Counts the number of results that would be returned by a query for the specified criteria, which
          /// is often considerably faster than executing the actual query.
          /// </summary>
          public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
          {
              // Takes the same criteria as Query, so the count agrees with what Query would return
              // for those criteria.
              return base.QueryCount(dataSource, criteria);
          }

          #endregion

          #region events

          /// <summary>
          /// The event is passed through to the base so that handlers subscribe to the base event;
          /// adding and removing through this type or through the base reaches the same handler
          /// list.
          /// </summary>
          public new event EventHandler<DomainObjectEventGroup> Created
          {
            add { base.Created += value; }
            remove { base.Created -= value; }
          }

          public new event EventHandler<DomainObjectEventGroup> Deleted
          {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
          }

          public new event EventHandler<DomainObjectEventGroup> Changed
          {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
          }

          #endregion

		#region QueryCriteria class

		/// <summary>
		/// A lookup criteria class containing the full description of all properties with requisite
		/// value constraints and query options. An instance of this class can be used to retrieve
		/// a collection of object instances meeting the prescribed criteria.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
		{
			/// <summary>
			/// Used to apply a constraint to the ShapeFilePath property.
			/// </summary>
			public QueryConstraint<string> ShapeFilePath;
		}

		#endregion
      }
      #endregion
  }
  #pragma warning restore 1591
