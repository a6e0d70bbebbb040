using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using IImplMAOPModel = Velroren.Production.Engineering.Model.StandardDomain.IImplMAOPModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// This object represents the properties and methods of a MAOPModelAccessor.
	/// </summary>
	[Description("Facade accessor for MAOPModel")]
	[ExcludeFromCodeCoverage]
	public class MAOPModelAccessor : Accessor<MAOPModel, IImplMAOPModel>
	{
		#region Prime

		/// <summary>
		/// Bulk loading of multiple objects into the memory
		/// </summary>
		/// <param name="MAOPModels">Objects to be loaded</param>
		public static void Prime(IEnumerable<MAOPModel> MAOPModels)
		{
			using (FacadeAccessor.StartPriming())
			{
				MAOPModelAccessor accessor = MAOPModelAccessor.GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>());
				accessor.PrimeRelationship(MAOPModels, @"ModelItemFacade", null);
				accessor.PrimeRelationship(MAOPModels, @"NamedFacade", null);
				accessor.PrimeRelationship(MAOPModels, @"SolverModelItemFacade", null);
				accessor.PrimeRelationship(MAOPModels, @"VersionedFacade", null);
			}
		}
		#endregion

		#region Event declarations
		
		
		/// <summary>
		/// Event delegate called after creation of an MAOPModel object.
		/// </summary>
		public new event EventHandler<DomainObjectEventGroup> Created
		{
			add
			{
				base.Created += value;
			}
			remove
			{
				base.Created -= value;
			}
		}

		/// <summary>
		/// Event delegate called after a deletion of an MAOPModel object.
		/// </summary>
		public new event EventHandler<DomainObjectEventGroup> Deleted
		{
			add
			{
				base.Deleted += value;
			}
			remove
			{
				base.Deleted -= value;
			}
		}

		/// <summary>
		/// Event delegate called after a change in an MAOPModel object.
		/// </summary>
		public new event EventHandler<DomainObjectEventGroup> Changed
		{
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
		private MAOPModelAccessor(IDomainObjectHost host)
			: base(host)
		{
		}

		#region ImmediateSubtypes

		/// <summary>
		/// Immediate subtypes of MAOPModel
		/// </summary>
		protected override IList<Type> ImmediateSubtypes
		{
			get
			{
				return new Type[0];
			}
		}
		#endregion
		
		internal static MAOPModelAccessor CreateMAOPModelAccessor(IDomainObjectHost host)
		{
			return new MAOPModelAccessor(host);
		}

		/// <summary>
		/// Retrieve the facade accessor object given a domain object host.
		/// </summary>
		/// <param name="host"> 
		/// The host which is used to retrieve the accessor.
		/// </param>
		public static MAOPModelAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			return (MAOPModelAccessor)Accessor<MAOPModel, IImplMAOPModel>.GetFacadeAccessor(host);
		}

		/// <summary>
		/// Returns the definition of a query to select all objects of this type in <paramref name="dataSource"/>
		/// satisfying certain criteria.
		/// </summary>
		/// <param name="dataSource">
		/// Specifies where the objects to query on is located.
		/// </param>
		/// <param name="criteria">
		/// The query criteria to be used.
		/// </param>
		/// <param name="parameterBindings">
		/// Returns the values of all parameters involved in the query;
		/// the prameters are bound in the sequence as they occur in the returned query,
		/// when the output of this method is passed to the database.
		/// </param>
		/// <returns>
		/// The query definition.
		/// </returns>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria,
			out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		/// <summary>
		/// This method transforms a domain object implementation into its corresponding MAOPModel object.
		/// </summary>
		/// <param name="domainObjectImpl">
		/// Domain object implementation to materialise.
		/// </param>
		/// <returns>
		/// MAOPModel object
		/// </returns>
		public override MAOPModel Materialize(IImplMAOPModel domainObjectImpl)
		{
			return new MAOPModel(this, domainObjectImpl);
		}

		/// <summary>
		/// This method returns all matching MAOPModel objects in the specified NuDataSource.
		/// The query follows the object relationship defined by the Relationship attributes.
		/// </summary>
		/// <param name="dataSource">
		/// The data source on which the query will be performed.
		/// </param>
		/// <param name="criteria">
		/// The criteria used for searching.
		/// </param>
		/// <returns>
		/// A collection of matching MAOPModel objects matched in the specified NuDataSource.
		/// </returns>
		/// <remarks>See QueryCriteria for possible criteria.</remarks>
		public new ICollection<MAOPModel> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		/// <summary>
		/// This method returns all matching MAOPModels objects in the specified NuDataSource.
		/// The query follows the object relationship defined by the Relationship attributes.
		/// </summary>
		/// <param name="dataSource">
		/// The data source on which the query will be performed.
		/// </param>
		/// <param name="criteria">
		/// The criteria used for searching.
		/// </param>
		/// <param name="propertyNames">
		/// Array of properties names to be queried for.
		/// </param>
		/// <returns>
		/// A collection of matching MAOPModels objects matched in the specified NuDataSource.
		/// </returns> 
		/// <remarks>See QueryCriteria for possible criteria.</remarks>
		public new ICollection<MAOPModel> Query(INuDataSource dataSource, QueryCriteria criteria,
			string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		/// <summary>
		/// This method returns the total number of MAOPModel objects in the specified NuDataSource satisfying the given criteria.
		/// The query follows the object relationship defined by the Relationship attributes.
		/// </summary>
		/// <param name="dataSource">
		/// The data source on which the query will be performed.
		/// </param>
		/// <param name="criteria">
		/// The criteria used for searching.
		/// </param>
		/// <returns>
		/// The total number of MAOPModels objects in the specified NuDataSource satisfying the given criteria.
		/// </returns>
		/// <remarks>See QueryCriteria for possible criteria.</remarks>
		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
		#region QueryCriteria - Public class

		/// <summary>
		/// The criteria to use when querying the underlying data source.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
		{
			/// <summary>
			/// Retrieve the MAOPModel objects whose CalculateRatio property match this value.
			/// </summary>
			public QueryConstraint<bool> CalculateRatio;

			/// <summary>
			/// Retrieve the MAOPModel objects whose MinimumPipeYieldStrength property match this value.
			/// </summary>
			public QueryConstraint<double> MinimumPipeYieldStrength;

			/// <summary>
			/// Retrieve the MAOPModel objects whose ConstructionDesignTypeFactor property match this value.
			/// </summary>
			public QueryConstraint<double> ConstructionDesignTypeFactor;

			/// <summary>
			/// Retrieve the MAOPModel objects whose LongitudinalJointFactor property match this value.
			/// </summary>
			public QueryConstraint<double> LongitudinalJointFactor;

			/// <summary>
			/// Retrieve the MAOPModel objects whose MAOPValue property match this value.
			/// </summary>
			public QueryConstraint<double> MAOPValue;
		}
		#endregion
	}
}
