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
    /// Facade accessor for MFLFluid
    /// </summary>
    [Description("Facade accessor for MFLFluid")]
    [ExcludeFromCodeCoverage]
    public class MFLFluidAccessor :
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<MFLFluid, IImplMFLFluid>
    {
        /// <summary>
        /// Raised when a <see cref="MFLFluid" /> instance has been created.
        /// </summary>
        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
        /// <summary>
        /// Raised when a <see cref="MFLFluid" /> instance has been deleted.
        /// </summary>
        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
        /// <summary>
        /// Raised when an instance of <see cref="MFLFluid" /> has been updated.
        /// </summary>
        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        private MFLFluidAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>Gets the types immediately derived from the accessed type.</summary>
        
        protected override IList<global::System.Type> ImmediateSubtypes => new global::System.Type[] {};

        /// <summary>Creates a new accessor.</summary>
        /// <param name="host">The <see cref="Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost" />
        /// instance to which accessing object is attached.</param>
		internal static MFLFluidAccessor Create(IDomainObjectHost host)
		{
			return new MFLFluidAccessor(host);
		}

        /// <summary>Gets the accessor object from the object host.</summary>
        /// <param name="host">Object host.</param>
        /// <returns>MFLFluid accessor.</returns>
        public static new MFLFluidAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return (MFLFluidAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<MFLFluid, IImplMFLFluid>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Returns a database query for the given query criteria.
        /// </summary>
        /// <param name="dataSource">The data source to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="parameterBindings">Output parameter: Value operands for parameterized query evaluation.</param>
        /// <returns>The database query.</returns>
        public ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, MFLFluidAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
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
        public override Velroren.Production.Engineering.Model.StandardDomain.MFLFluid Materialize(IImplMFLFluid domainObjectImpl)
        {
            return new Velroren.Production.Engineering.Model.StandardDomain.MFLFluid(this, domainObjectImpl);
        }
        /// <summary>
        /// Queries for MFLFluid instances from the given database source.
        /// </summary>
        /// <param name="dataSource">The database to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>A collection of MFLFluid instances.</returns>
        public System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.MFLFluid> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, MFLFluidAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Queries for MFLFluid instances from the given database source.
        /// </summary>
        /// <param name="dataSource">The database to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="propertyNames">The properties to query.</param>
        /// <returns>A collection of MFLFluid instances.</returns>
        public System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.MFLFluid> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, MFLFluidAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Queries count of MFLFluid instances from the given data source.</summary>
        /// <param name="dataSource">The data source to query from.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>Count of instances.</returns>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, MFLFluidAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

		/// <summary>Query criteria for MFLFluid.</summary>
        [ExcludeFromCodeCoverage]
		public partial class QueryCriteria : FileBasedFluidAccessor.QueryCriteria
		{
			/// <summary>LiquidViscosityCalc</summary>
		    public QueryConstraint<EmulsionViscosityMethod> LiquidViscosityCalc;

			/// <summary>UseBraunerUllmanEquation</summary>
		    public QueryConstraint<bool> UseBraunerUllmanEquation;

			/// <summary>UserWatercutCutOff</summary>
		    public QueryConstraint<double> UserWatercutCutOff;

			/// <summary>VandUserk1</summary>
		    public QueryConstraint<double> VandUserk1;

			/// <summary>VandUserk2</summary>
		    public QueryConstraint<double> VandUserk2;

			/// <summary>Richardsonkoiw</summary>
		    public QueryConstraint<double> Richardsonkoiw;

			/// <summary>Richardsonkwio</summary>
		    public QueryConstraint<double> Richardsonkwio;

			/// <summary>EmulsionData</summary>
		    public QueryConstraint<EmulsionCollection> EmulsionData;
		}
    }
}
