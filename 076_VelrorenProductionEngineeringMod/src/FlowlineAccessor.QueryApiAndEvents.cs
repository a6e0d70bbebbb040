namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using JetBrains.Annotations;
    using Infrastructure;
    using Infrastructure.Data;
    using Infrastructure.Hosting;
    using Infrastructure.Hosting.Bridge;
    using Infrastructure.Toolkit;
    using Infrastructure.Toolkit.Common;
    using Infrastructure.Toolkit.Query;
    using Infrastructure.System;

    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for Flowline")]
    public partial class FlowlineAccessor
    {
        #region Predefined queries

        public static IEnumerable<SimpleGeographicSurvey> PrimeSimpleGeographicSurveys(IEnumerable<Flowline> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 33709), propertyNames).Cast<SimpleGeographicSurvey>();
        }

        public static IEnumerable<BasicDeviationSurvey> PrimeDeviationSurveys(IEnumerable<Flowline> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 49143), propertyNames).Cast<BasicDeviationSurvey>();
        }

        public static IEnumerable<FlowlineGeothermalSurvey> PrimeGeoSurveys(IEnumerable<Flowline> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 13467), propertyNames).Cast<FlowlineGeothermalSurvey>();
        }


        public static IEnumerable<Pipe> PrimeSection(IEnumerable<Flowline> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 52584), propertyNames).Cast<Pipe>();
        }

        public static IEnumerable<HeatTransferOptions> PrimeOverrideTransferOptions(IEnumerable<Flowline> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("", 44962), propertyNames).Cast<HeatTransferOptions>();
        }

        #endregion
        #region Facade Events

        #region Created Event

        /// <summary>
        /// Represents the event handler for Created events on Flowline.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created {
            add {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }
        #endregion
        #region Deleted Event

        /// <summary>
        /// Represents the event handler for Deleted events on Flowline.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }
        #endregion
        #region Changed Event

        /// <summary>
        /// Represents the event handler for Changed events on Flowline.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed {
            add
            {
                base.Changed += value;
            }
            remove
            {
                base.Changed -= value;
            }
        }
        #endregion
        #endregion

        #region Facade construction

        /// <summary>
        /// Facade accessor constructor.
        /// </summary>
        /// <param name="host">Domain object host.</param>
        private FlowlineAccessor(IDomainObjectHost host)
            : base(host)
        { }

        /// <summary>
        /// Creates a new accessor instance for the given host.
        /// </summary>
        /// <param name="host">Domain object host.</param>
        /// <returns>Facade accessor.</returns>
        internal static FlowlineAccessor Create(IDomainObjectHost host)
        {
            return new FlowlineAccessor(host);
        }
        #endregion

        #region Abstract Methods

        /// <summary>
        /// Returns a list of types derived from this type.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[0];
            }
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Returns accessor instance on Flowline.
        /// </summary>
        /// <param name="host">Object host.</param>
        /// <returns>Facade accessor.</returns>
        public new static FlowlineAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (FlowlineAccessor)Accessor<Flowline, IImplFlowline>.GetFacadeAccessor(host);
        }
        #endregion

        #region Query API

        /// <summary>
        /// Provides a query that returns a collection of Flowline given a criteria.
        /// </summary>
        /// <param name="dataSource">Data source.</param>
        /// <param name="criteria">Query criteria.</param>
        /// <param name="parameterBindings">Parameter bindings.</param>
        /// <returns>An select query.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// This method converts the data model representation of Flowline ro the 
        /// facade representation.
        /// </summary>
        /// <param name="domainObjectImpl">Data layer representation.</param>
        /// <returns>Domain implementation.</returns>
        public override Flowline Materialize(IImplFlowline domainObjectImpl)
        {
            return new Flowline(this, domainObjectImpl);
        }

        /// <summary>
        /// Returns a collection of Flowline from the given data source.
        /// </summary>
        /// <param name="dataSource">Data source.</param>
        /// <param name="criteria">Query criteria.</param>
        /// <returns>Query results.</returns>
        public ICollection<Flowline> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Returns a collection of Flowline from the given data source and 
        /// in addition to it will prime the given object list with the given properties.
        /// </summary>
        /// <param name="dataSource">Data source.</param>
        /// <param name="criteria">Query criteria.</param>
        /// <param name="propertyNames">Property name list.</param>
        /// <returns>Query results.</returns>
        public ICollection<Flowline> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// Returns a count of Flowline from the given data source
        /// </summary>
        /// <param name="dataSource">Data source.</param>
        /// <param name="criteria">Query criteria.</param>
        /// <returns>Query results.</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        #endregion
    }
}
