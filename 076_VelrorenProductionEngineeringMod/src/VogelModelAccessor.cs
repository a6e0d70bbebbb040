/*
 * Gives callers a typed view of VogelModel objects over the generic Accessor base. A caller finds
 * the accessor with GetFacadeAccessor, fills the nested QueryCriteria, and calls Query, QueryCount
 * or GetQuery. Those criteria extend CompletionModelAccessor.QueryCriteria with constraints on
 * absolute open flow potential and the Vogel coefficient. Materialize turns each implementation
 * object into a VogelModel bound to this accessor, and the events forward to the base's own
 * events.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    
    
    [Description("Facade accessor for VogelModel")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class VogelModelAccessor : Accessor<
        VogelModel,
        IImplVogelModel>
    {
    	
    	/// <summary>
    	/// Handlers added here go straight onto the base Created event, so they are shared with the
    	/// base.
    	/// </summary>
    	public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
        
    	/// <summary>
    	/// The Deleted subscription also lives on the base event, not on this class.
    	/// </summary>
    	public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
        
    	public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        
        
        /// <summary>
        /// Being private, the constructor can only be reached through Create below.
        /// </summary>
        private VogelModelAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        
        /// <summary>
        /// Gets the sequence of subclasses of the object type for which this is a facade.
        /// </summary>
        protected override System.Collections.Generic.IList<Type> ImmediateSubtypes
        {
            // A new empty array each time shows that VogelModel has no subtypes; callers cannot
            // change a shared list through it.
            get { return new System.Type[] {
                        }; }
        }
#region Factories
        internal static VogelModelAccessor Create(IDomainObjectHost host)
        {
            return new VogelModelAccessor(host);
        }
#endregion
        /// <summary>
        /// Gets the accessor associated with the specified host.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>
        /// The access, or <see lang="null" />, if no accessor is associated with the host or the host is not associated with a data store.
        /// </returns>
        public static VogelModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // A null lookup result passes through the cast unchanged. An accessor of any other
            // class registered for the host would raise InvalidCastException.
            return (VogelModelAccessor)Accessor<VogelModel, IImplVogelModel>.GetFacadeAccessor(
                    host);
        }
        
        /// <summary>
        /// Accepts only the VogelModel criteria type and hands it to the base; the out array comes
        /// from the base call.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// Builds the public VogelModel around the given implementation, keeping a reference to
        /// this accessor.
        /// </summary>
        public override VogelModel Materialize(IImplVogelModel domainObjectImpl)
        {
            return new VogelModel(this,
                    domainObjectImpl);
        }
        
        /// <summary>
        /// Typed pass-through to the base query; the result is a collection of VogelModel.
        /// </summary>
        public System.Collections.Generic.ICollection<VogelModel> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// This overload also passes a list of property names to the base.
        /// </summary>
        public System.Collections.Generic.ICollection<VogelModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Counts matching VogelModel objects for the given criteria without returning them.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
        {
            /// <summary>
            /// Criterion for AbsoluteOpenFlowPotential.
            /// </summary>
            public QueryConstraint<double> AbsoluteOpenFlowPotential;
            
            /// <summary>
            /// Criterion for VogelCoefficient.
            /// </summary>
            public QueryConstraint<double> VogelCoefficient;
            
            /// <summary>
            /// A default constructor for objects of type QueryCriteria
            /// </summary>
            public QueryCriteria()
            {
            }
        }
    }
}
