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
      #region GISWMSLayerPropertyAccessor

      /// <summary>
      /// Typed facade over the generic accessor for web-map-service layer records; it mirrors the
      /// shape-file accessor and differs only in the record type and in the criteria fields.
      /// </summary>
      [Description("Facade accessor for GISWMSLayerProperty")]
      [ExcludeFromCodeCoverage]
      public class GISWMSLayerPropertyAccessor : Accessor<GISWMSLayerProperty, IImplGISWMSLayerProperty>
      {
          #region constructor

          /// <summary>
          /// Private so that instances come only through Create, which is internal to this
          /// assembly.
          /// </summary>
          private GISWMSLayerPropertyAccessor(IDomainObjectHost host)
              : base(host)
          {
          }

		#region immediate subtypes

		/// <summary>
		/// No type derives from GISWMSLayerProperty, so the base does not widen queries to
		/// subtypes.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes
			{
				get
				{
					// A fresh empty array per read keeps callers from altering a shared list.
					return new Type[0];
				}
			}

		#endregion

		/// <summary>
		/// Constructs a new instance of the <code>GISWMSLayerPropertyAccessor</code> class. For internal use only.
		/// </summary>
		internal static GISWMSLayerPropertyAccessor Create(IDomainObjectHost host)
		{
			return new GISWMSLayerPropertyAccessor(host);
		}

          /// <summary>
          /// Retrieves a facade accessor for a given domain object host. For internal use only.
          /// </summary>
          public static new GISWMSLayerPropertyAccessor GetFacadeAccessor(IDomainObjectHost host)
          {
              // The cast relies on the base registry holding an instance of this class for the
              // host; a different type there throws InvalidCastException instead of returning
              // null.
              return (GISWMSLayerPropertyAccessor)Accessor<GISWMSLayerProperty, IImplGISWMSLayerProperty>.GetFacadeAccessor(host);
          }

          #endregion

          #region GetQuery

          /// <summary>
          /// Converts the specified query criteria into a query.
          /// </summary>
          public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
          {
              // Only the parameter type differs from the base method, so callers must pass this
              // accessor's QueryCriteria; the URL, CRS, Layers, ServerVersion and Format
              // constraints go through the same base conversion.
              return base.GetQuery(dataSource, criteria, out parameterBindings);
          }

          #endregion

          #region Materialize
          /// <summary>
          /// Every retrieved record is bound to this accessor, so a facade built here shares its
          /// host.
          /// </summary>
          public override GISWMSLayerProperty Materialize(IImplGISWMSLayerProperty domainObjectImpl)
          {
              return new GISWMSLayerProperty(this, domainObjectImpl);
          }
          #endregion

          #region Query

          /// <summary>
          /// Executes the query described by the specified criteria, loading the relevant attributes of all retrieved
          /// object instances.
          /// </summary>
          public ICollection<GISWMSLayerProperty> Query(INuDataSource dataSource, QueryCriteria criteria)
          {
              // Loads the relevant attributes of every matching record; for a count alone,
              // QueryCount avoids building the objects.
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
          public ICollection<GISWMSLayerProperty> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
          {
              // Any property not named in propertyNames keeps its default, for example Format
              // stays at the default value of MapServiceFormat, so that value alone does not show
              // what is stored.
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
              // Uses the same criteria as Query, so the count agrees with what Query would return.
              return base.QueryCount(dataSource, criteria);
          }

          #endregion

          #region events

          /// <summary>
          /// These pass-through events only re-expose the base events under this type; handlers
          /// live in the base, so removing one through either type detaches it.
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
			/// Used to apply a constraint to the URL property.
			/// </summary>
			public QueryConstraint<string> URL;
			/// <summary>
			/// Used to apply a constraint to the CRS property.
			/// </summary>
			public QueryConstraint<string> CRS;
			/// <summary>
			/// Used to apply a constraint to the Layers property.
			/// </summary>
			public QueryConstraint<string> Layers;
			/// <summary>
			/// Used to apply a constraint to the ServerVersion property.
			/// </summary>
			public QueryConstraint<string> ServerVersion;
			/// <summary>
			/// Used to apply a constraint to the Format property.
			/// </summary>
			public QueryConstraint<MapServiceFormat> Format;
		}

		#endregion
      }
      #endregion
  }
  #pragma warning restore 1591
