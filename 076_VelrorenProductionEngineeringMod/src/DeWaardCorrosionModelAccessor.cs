/*
 * Gives typed access to DeWaardCorrosionModel domain objects on top of the generic Accessor base:
 * querying, counting, loading relationships ahead of use, and wrapping implementation objects into
 * facade objects. Most public members shadow base members with new so that callers get the
 * concrete accessor, criteria and result types, and they pass straight through to the base. The
 * constructor is private, so instances come only from CreateAccessor, while callers normally reach
 * the shared instance for a host through GetFacadeAccessor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Facade accessor for DeWaardCorrosionModel
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.DescriptionAttribute(@"Facade accessor for DeWaardCorrosionModel")]
    public partial class DeWaardCorrosionModelAccessor : Accessor<DeWaardCorrosionModel, IImplDeWaardCorrosionModel>
    {
        /// <summary>
        /// Resolves the facade accessor from the IDomainObjectHost service and loads the three
        /// named relationships for every model in the collection, one after another, inside a
        /// single priming scope.
        /// </summary>
        public static void Prime(IEnumerable<DeWaardCorrosionModel> corrosionModels)
        {
            // The using block ends the priming scope even if one of the PrimeRelationship calls
            // throws.
            using (FacadeAccessor.StartPriming())
            {
                DeWaardCorrosionModelAccessor facadeAccessor = GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>());

                facadeAccessor.PrimeRelationship(corrosionModels, "WellFluids", null);
                facadeAccessor.PrimeRelationship(corrosionModels, "Well", null);
                facadeAccessor.PrimeRelationship(corrosionModels, "CorrosionModelPushback", null);
            }
        }

        /// <summary>
        /// These event declarations store no handlers of their own; adding or removing a handler
        /// acts directly on the base event, so subscribers through this type and through the base
        /// share one list.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Created
        {
          add    { base.Created += value; }
          remove { base.Created -= value; }
        }

        new public event EventHandler<DomainObjectEventGroup> Deleted
        {
          add    { base.Deleted += value; }
          remove { base.Deleted -= value; }
        }

        new public event EventHandler<DomainObjectEventGroup> Changed
        {
          add    { base.Changed += value; }
          remove { base.Changed -= value; }
        }

        private DeWaardCorrosionModelAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Returns a new empty array on each call, declaring no immediate subtypes for this type.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {}; }
        }

        internal static DeWaardCorrosionModelAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new DeWaardCorrosionModelAccessor(host);
        }

        public static new DeWaardCorrosionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the base returns an accessor of another
            // class for this host.
            return (DeWaardCorrosionModelAccessor)Accessor<DeWaardCorrosionModel, IImplDeWaardCorrosionModel>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// The base fills parameterBindings with the values bound to the parameters of the returned
        /// query.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// Pairs the implementation object with this accessor to build the facade object callers
        /// use.
        /// </summary>
        public override DeWaardCorrosionModel Materialize(IImplDeWaardCorrosionModel domainObjectImpl)
        {
            return new DeWaardCorrosionModel(this, domainObjectImpl);
        }
        
        public new ICollection<DeWaardCorrosionModel> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// The propertyNames argument is handed to the base unchanged.
        /// </summary>
        public new ICollection<DeWaardCorrosionModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains the matching model property when a query uses this criteria
            /// object.
            /// </summary>
            public QueryConstraint<double> Efficiency;
            public QueryConstraint<bool> CalculatePH;
            public QueryConstraint<double> PHValue;
        }
    }
}
