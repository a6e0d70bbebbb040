using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for MeasuredDataPoint
    /// </summary>
    [Description("Facade accessor for MeasuredDataPoint")]
    [ExcludeFromCodeCoverage]
    public class MeasuredDataPointAccessor :
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<MeasuredDataPoint, IImplMeasuredDataPoint>
    {
        /// <summary>
        /// Raised when a <see cref="MeasuredDataPoint" /> instance has been created.
        /// </summary>
        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
        /// <summary>
        /// Raised when a <see cref="MeasuredDataPoint" /> instance has been deleted.
        /// </summary>
        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
        /// <summary>
        /// Raised when an instance of <see cref="MeasuredDataPoint" /> has been updated.
        /// </summary>
        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        private MeasuredDataPointAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>Gets the types immediately derived from the accessed type.</summary>
        
        protected override IList<global::System.Type> ImmediateSubtypes => new global::System.Type[] {};

        /// <summary>Creates a new accessor.</summary>
        /// <param name="host">The <see cref="Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost" />
        /// instance to which accessing object is attached.</param>
		internal static MeasuredDataPointAccessor Create(IDomainObjectHost host)
		{
			return new MeasuredDataPointAccessor(host);
		}

        /// <summary>Gets the accessor object from the object host.</summary>
        /// <param name="host">Object host.</param>
        /// <returns>MeasuredDataPoint accessor.</returns>
        public static new MeasuredDataPointAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return (MeasuredDataPointAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<MeasuredDataPoint, IImplMeasuredDataPoint>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Returns a database query for the given query criteria.
        /// </summary>
        /// <param name="dataSource">The data source to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="parameterBindings">Output parameter: Value operands for parameterized query evaluation.</param>
        /// <returns>The database query.</returns>
        public ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, MeasuredDataPointAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
             return base.GetQuery(dataSource, criteria, out parameterBindings);
        }


        /// <summary>Creates a facade object given its corresponding domain object.</summary>
        /// <remarks>
        /// Materialization is the process of creating a facade object to represent a given domain object.
        /// It distinguishes the facade object graph from the domain object graph. As such, the facade object
        /// serves as a light weight "presenter" for the domain object and caches copies of the domain object's
        /// property values.
        /// </remarks>
        /// <param name="domainObjectImpl">The domain object whose properties will be exposed by
        /// the facade object being created.</param>
        public override Velroren.Production.Engineering.Model.StandardDomain.MeasuredDataPoint Materialize(IImplMeasuredDataPoint domainObjectImpl)
        {
            return new Velroren.Production.Engineering.Model.StandardDomain.MeasuredDataPoint(this, domainObjectImpl);
        }
        /// <summary>
        /// Queries for MeasuredDataPoint instances from the given database source.
        /// </summary>
        /// <param name="dataSource">The database to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>A collection of MeasuredDataPoint instances.</returns>
        public System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.MeasuredDataPoint> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, MeasuredDataPointAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Queries for MeasuredDataPoint instances from the given database source.
        /// </summary>
        /// <param name="dataSource">The database to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="propertyNames">The properties to query.</param>
        /// <returns>A collection of MeasuredDataPoint instances.</returns>
        public System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.MeasuredDataPoint> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, MeasuredDataPointAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Queries count of MeasuredDataPoint instances from the given data source.</summary>
        /// <param name="dataSource">The data source to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>Count of instances.</returns>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, MeasuredDataPointAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

		/// <summary>Query criteria for MeasuredDataPoint.</summary>
        [ExcludeFromCodeCoverage]
		public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
		{
			/// <summary>MeasuredDepth</summary>
		    public QueryConstraint<double> MeasuredDepth;

			/// <summary>Pressure</summary>
		    public QueryConstraint<double> Pressure;

			/// <summary>Temperature</summary>
		    public QueryConstraint<double> Temperature;

			/// <summary>LiquidHoldup</summary>
		    public QueryConstraint<double> LiquidHoldup;

			/// <summary>WellModelCalibrationOperation</summary>
		    public QueryConstraint<ModelCalibrationOperation> WellModelCalibrationOperation;

			/// <summary>FlowlineModelCalibrationOperation</summary>
		    public QueryConstraint<ModelCalibrationOperation> FlowlineModelCalibrationOperation;
		}
    }
}
