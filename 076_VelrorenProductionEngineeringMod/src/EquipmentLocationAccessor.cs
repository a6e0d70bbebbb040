using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	
namespace Velroren.Production.Engineering.Model.StandardDomain
{
#region Facades

#pragma warning disable 162
#pragma warning disable 1635
			
	/// <summary>Facade accessor for EquipmentLocation</summary>
	[Description("Facade accessor for EquipmentLocation")]
	[ExcludeFromCodeCoverage]
    public partial class EquipmentLocationAccessor: Accessor<EquipmentLocation, IImplEquipmentLocation>
    {
		
        /// <summary>Facade accessor for EquipmentLocation</summary>
        private EquipmentLocationAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>The immediate subtypes of current class.</summary>
        protected override IList<System.Type> ImmediateSubtypes
        {
            // Lists the two concrete subtypes; a query on this abstract type covers
            // DownholeLocation and SurfaceLocation rows too, so a new subtype must be added here.
            get
            {
                // New array on each call; the order of the two types has no meaning shown here.
                return new System.Type[]{typeof(DownholeLocation), typeof(SurfaceLocation)};
            }
        }

        /// <summary>Generated internal accessor retrieval method for EquipmentLocation class</summary>
        internal static EquipmentLocationAccessor CreateAccessor(IDomainObjectHost host)
        {
            // Only way to build the accessor besides the shared lookup, because the constructor is
            // private.
            return new EquipmentLocationAccessor(host);
        }

        /// <summary>Generated shared, public facade accessor retrieval method for EquipmentLocation class</summary>
        public static new EquipmentLocationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast assumes the registry holds this type for EquipmentLocation; any other type
            // would throw InvalidCastException.
            return (EquipmentLocationAccessor)Accessor<EquipmentLocation,IImplEquipmentLocation>.GetFacadeAccessor(host);
        }

        /// <summary>Get querycriteria with parameterBindings from the EquipmentLocationAccessor.QueryCriteria.</summary>
        /// <param name="dataSource">The current data source</param>
        /// <param name="criteria">EquipmentLocationAccessor.QueryCriteria</param>
        /// <param name="parameterBindings">out parameters for querycriteria that contains object reference</param>
        public new ISelectQuery GetQuery(INuDataSource dataSource, EquipmentLocationAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Typed overload hiding the base; bindings come back for criteria values that refer to
            // other objects.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>Materialize a facade domain object.</summary>
        /// <param name="domainObjectImpl">The materialized underlying domain object.</param>
        /// <returns>The materialized domain object.</returns>
        public override EquipmentLocation Materialize(IImplEquipmentLocation domainObjectImpl)
        {
			// EquipmentLocation is abstract, so a good underlying object arriving here can't be
			// given a concrete facade.
			if (domainObjectImpl.IsGood)
			{
				// Throwing here, rather than returning a placeholder, stops a good row from being
				// wrapped as the abstract type.
				throw new System.InvalidOperationException("Cannot materialize a concrete instance of class EquipmentLocation, it is defined as abstract in the logical model.");
			} 
			else 
			{
				// Underlying objects that are not good get a placeholder facade, so callers get an
				// object rather than null.
				return new NullEquipmentLocation(this, domainObjectImpl);
			}	
        } 

        /// <summary>Query database data. Only members defined in returnedProperties are guaranteed to be set.</summary>
        /// <returns>An enumerator that enumerates the materialized domain objects returned from the query.</returns>
        public new System.Collections.Generic.ICollection<EquipmentLocation> Query(INuDataSource dataSource, EquipmentLocationAccessor.QueryCriteria criteria)
        {
			// Results may hold subtype instances from the listed subtypes; only members named in
			// the returned properties are sure to be set.
			return base.Query(dataSource, criteria);
        }
		
		/// <summary>Query database data by property names specified.</summary>
        /// <returns>An enumerator that enumerates the materialized domain objects returned from the query.</returns>
        public new System.Collections.Generic.ICollection<EquipmentLocation> Query(INuDataSource dataSource, EquipmentLocationAccessor.QueryCriteria criteria, string[] propertyNames)
        {
			return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Query database data and return the number of results, based on matching the specified inputs.</summary>
        /// <returns>Int The number of query results</returns>
        public new int QueryCount(INuDataSource dataSource, EquipmentLocationAccessor.QueryCriteria criteria)
        {
			// Counts with the same criteria as Query, including rows of both subtypes.
			return base.QueryCount(dataSource, criteria);
        }

        /// <summary>Query conditions for EquipmentLocation</summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria: ModelItemAccessor.QueryCriteria
        {
			
        }
    
		/// <summary>
		/// Private placeholder used only by Materialize for objects that are not good; it adds
		/// nothing to EquipmentLocation and exists only so the abstract type can be instantiated.
		/// </summary>
		private class NullEquipmentLocation : EquipmentLocation 
		{
			/// <summary>Constructor for NullEquipmentLocation</summary> 
			[ExcludeFromCodeCoverage]
			public NullEquipmentLocation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
			{
					
			}	
		}
    }

#pragma warning restore 1635
#pragma warning restore 162

#endregion //Facades
} //end of namespace Velroren.Production.Engineering.Model.StandardDomain
